using System.Collections;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Verbindung zum Server im selben Prozess: BridgeForm.HandleCommand einer laufenden Bridge
	/// (ServerConnection.SetTheBridge, für Server mit ServerRunsAtDLL)
	/// </summary>
	public delegate string BridgeHandle(SortedList HttpGetArguments, string ArchivePath);
}

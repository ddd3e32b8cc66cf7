namespace BrameRia.Connection
{
	/// <summary>
	/// Art der Verbindung in ConnectionSettings.Mode (ein Objekt, null = keine Vorgabe); niemand liest sie.
	/// </summary>
	public class ConnectionMode
	{
	}
}

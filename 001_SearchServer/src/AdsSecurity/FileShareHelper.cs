using System;

namespace BrameRia.Fileshares
{
	/// <summary>
	/// Pfade im Netz: eine lokale Datei (Laufwerk:\...) über die Administrator-Freigabe des Laufwerks
	/// (\\Rechner\c$\...); ein UNC-Pfad bleibt wie er ist.
	/// </summary>
	public partial class FileShareHelper
	{
		public static string ConvertLocalPathToUNCPath(string LocalPath)
		{
			if(LocalPath.Length < 2 || LocalPath[1] != ':')
			{
				return LocalPath;
			}
			return @"\\" + Environment.MachineName + @"\" + LocalPath.Substring(0, 1).ToLower() + "$" + LocalPath.Substring(2);
		}
	}
}

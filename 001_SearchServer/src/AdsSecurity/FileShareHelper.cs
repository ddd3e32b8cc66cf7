using System;

namespace BrameRia.Fileshares
{
	/// <summary>
	/// Pfade im Netz: eine lokale Datei (Laufwerk:\...) über die Administrator-Freigabe des Laufwerks
	/// (\\Rechner\c$\...); ein Unix-Pfad (/...) über die Wurzel des Rechners (\\Rechner\...); ein UNC-Pfad bleibt wie er ist.
	/// </summary>
	public class FileShareHelper
	{
		public static string ConvertLocalPathToUNCPath(string LocalPath)
		{
			if(LocalPath.StartsWith("/"))
			{
				return @"\\" + Environment.MachineName + LocalPath.Replace('/', '\\');
			}
			if(LocalPath.Length < 2 || LocalPath[1] != ':')
			{
				return LocalPath;
			}
			return @"\\" + Environment.MachineName + @"\" + LocalPath.Substring(0, 1).ToLower() + "$" + LocalPath.Substring(2);
		}
	}
}

using System;
using System.Management;
using System.Windows.Forms;

namespace BrameRia.Fileshares
{
	/// <summary>
	/// Local paths as other computers reach them.
	/// </summary>
	public partial class FileShareHelper
	{
		/// <summary>
		/// The UNC path of a local path: on a network drive the share the drive is mapped to
		/// (\\server\share\rest), in a shared folder of this computer \\computer\share\rest; otherwise (also for a
		/// path that is UNC already) the path itself. Drives and shares come from WMI (Win32_LogicalDisk, Win32_Share).
		/// </summary>
		public static string GetUncPath(string localPath)
		{
			try
			{
				ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + localPath.Substring(0, 2) + "\"");
				disk.Get();
				if (disk["DriveType"].ToString() == "4")
				{
					return disk["ProviderName"].ToString() + localPath.Substring(2);
				}
			}
			catch
			{
				return localPath;
			}

			string bestPath = "";
			string bestName = "";
			foreach (ManagementObject share in new ManagementClass("Win32_Share").GetInstances())
			{
				string sharePath = share["Path"].ToString().TrimEnd('\\', '/');
				if (Convert.ToUInt32(share["Type"]) != 0 || sharePath.Length <= bestPath.Length)
				{
					continue;
				}
				string path = localPath.ToLower();
				if (path == sharePath.ToLower() || (path.StartsWith(sharePath.ToLower()) && (path[sharePath.Length] == '\\' || path[sharePath.Length] == '/')))
				{
					bestPath = sharePath;
					bestName = share["Name"].ToString();
				}
			}
			if (bestName == "")
			{
				return localPath;
			}
			return "\\\\" + SystemInformation.ComputerName + "\\" + bestName + localPath.Substring(bestPath.Length).Replace('/', '\\');
		}
	}
}

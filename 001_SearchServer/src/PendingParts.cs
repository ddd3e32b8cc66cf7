// Placeholders so that the engine builds before the issues that own these classes bring their files in.
// Each class below names the issue that replaces it; that issue deletes it here (this file is not first-commit code).
// They hold only what the engine's own files name, with the result the real code gives when nothing is set up.
using System;

namespace DalbeLia.SearchServer
{
	// issue 12 (SearchServerConsole.cs:131 declares the real one)
	public class MainConsoleForm
	{
		public static object Instance;
		// the FTP service and its sessions (SearchServerConsole.cs:138-140), used by ConsoleForm
		public static FtpServerHost FtpServerHost = new FtpServerHost();
		public static System.Threading.Thread FTPClientThread = null;
		public static System.Collections.Hashtable ftpSessions = new System.Collections.Hashtable();

		// the program starts with issue 12; until then it ends at once
		[STAThread]
		static void Main(string[] args)
		{
		}
	}
}

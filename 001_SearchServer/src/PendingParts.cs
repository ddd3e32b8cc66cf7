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

// issue 9: the Office importers. Placeholders so that the import console (az.cs) and ImportProgressForm (du.cs) of
// issue 8 build before issue 9 brings its files in; issue 9 deletes this section. Only what issue 8's files call;
// a file of their type is logged as not imported, as the real importers do when Office is not there.
namespace DalbeLia.Importer
{
	// issue 9 (Data_Search/Server/ExcelImport.cs)
	public class ExcelImportForm : System.Windows.Forms.Form
	{
		public string ImportSingleFile(string fileName)
		{
			return "Excel import is not in the build (issue 9): " + fileName;
		}
	}

	// issue 9 (SearchMaster/DATA_Import/PPT_Import.cs)
	public class PowerPointImportForm : System.Windows.Forms.Form
	{
		public string ImportSingleFile(string fileName)
		{
			return "PowerPoint import is not in the build (issue 9): " + fileName;
		}
	}

	// issue 9 (missing class, Word documents)
	public class DocReader : System.Windows.Forms.Form
	{
		public string ImportFile(string fileName)
		{
			return "Word import is not in the build (issue 9): " + fileName;
		}
	}

	// issue 9 (Search-7/Importer/AccessImportForm.cs)
	public class AccessImportForm : System.Windows.Forms.Form
	{
	}
}

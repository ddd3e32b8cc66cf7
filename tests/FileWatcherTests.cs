using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using BrameRia.Connection;
using BrameRia.FileWatcher;
using BrameRia.RedDog;
using DalbeLia.SearchServer;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The FileWatcher (FirstImportForm.RunImport, as the menu "Refresh FW index" and the scheduler run it: btnConfirm.Tag 3)
	/// and the AutoImporter, against a database made as in the engine tests; the console's Settings.ServerLink reaches
	/// the server through the connection's bridge (server in the process). RedDog's "Index aktualisieren" reaches it
	/// through the HTTP command service and the FTP service.
	/// </summary>
	[Collection("SearchServer")]
	public class FileWatcherTests : IDisposable
	{
		string root;
		string watched;
		ServerConnection connection;
		BridgeForm bridge;
		ServerConnection serverLink = Settings.ServerLink;
		string[] icons;

		public FileWatcherTests()
		{
			root = TestServer.Root("filewatcher");
			watched = root + "Watched";
			Directory.CreateDirectory(watched);
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			bridge = new BridgeForm();
			connection = new ServerConnection("", 0, 0, true);
			connection.TheServer[0].bServerRunsAtDLL = true;
			connection.SetTheBridge(new BridgeHandle(bridge.HandleCommand));
			Settings.ServerLink = connection;
			ImportRegistry.watchEntries.Clear();
			// the forms load their icon from the program folder, by the path they name
			icons = new string[] { Application.StartupPath + "\\RedDog.ico", Application.StartupPath + "\\EVVAREL.ico", Application.StartupPath + "\\G10.ico" };
			foreach (string icon in icons)
			{
				FileStream file = File.Create(icon);
				SystemIcons.Application.Save(file);
				file.Close();
			}
		}

		public void Dispose()
		{
			foreach (string icon in icons)
			{
				File.Delete(icon);
			}
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", null);
			ImportRegistry.watchEntries.Clear();
			Settings.ServerLink = serverLink;
			bridge.Dispose();
			TestServer.Stop(null, root);
		}

		static int Hits(string word)
		{
			string result = CommandDispatcher.ExecuteCommand("select * where " + word, 1, "g10_intern").ToString();
			return Convert.ToInt32(result.Substring(0, result.IndexOf(' ')));
		}

		// as mnu_RefreshFWIndex_Click: the wizard on its last step, the index update unattended
		void RefreshIndex()
		{
			FirstImportForm form = new FirstImportForm(Settings.ServerLink);
			form.SetServerConnection(Settings.ServerLink);
			form.Show();
			form.btnConfirm.Tag = 3;
			form.tabControl.SelectedIndex = 3;
			form.RunImport(null, null);
			Assert.True(form.IsDisposed);
		}

		// as the console's timer starts the Auto-Importer: the form imports on its first tick and closes
		static void AutoImport()
		{
			AutoImportForm form = new AutoImportForm();
			form.Show();
			DateTime end = DateTime.Now.AddSeconds(20);
			while (!form.IsDisposed && DateTime.Now < end)
			{
				Application.DoEvents();
			}
		}

		// RedDog's menu entry "Index aktualisieren" (its handler reads only AppState.Connection), the FileWatcher's
		// message answered; then the server's console timer runs the Auto-Importer the client asked for
		static void IndexUpdateFromRedDog()
		{
			object redDog = FormatterServices.GetUninitializedObject(typeof(BrameRia.RedDog.SearchForm));
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == "FileWatcher") { answer.Stop(); f.Close(); return; }
			};
			answer.Start();
			Call(redDog, "OnIndexUpdateClick");
			answer.Dispose();
			Assert.True(Settings.IsConfigLoaded);
			Settings.IsConfigLoaded = false;
			AutoImport();
		}

		[Fact]
		public void WatchedFolderIsImportedAndKeptInStepByRunImport()
		{
			string a = Path.Combine(watched, "a.txt");
			string b = Path.Combine(watched, "b.txt");
			File.WriteAllText(a, "Zebra crossing at the corner");
			File.WriteAllText(b, "Giraffe feeding times");
			ImportRegistry.AddEntry(watched, 0);
			ImportRegistry.Save();

			RefreshIndex();

			Assert.Equal(1, Hits("zebra"));
			Assert.Equal(1, Hits("giraffe"));

			File.WriteAllText(a, "Pelican crossing at the corner");
			File.SetLastWriteTimeUtc(a, DateTime.UtcNow.AddMinutes(1));
			File.Delete(b);

			RefreshIndex();

			Assert.Equal(1, Hits("pelican"));
			Assert.Equal(0, Hits("zebra"));
			Assert.Equal(0, Hits("giraffe"));
			// the watch list in the data folder knows what is in the index
			ImportRegistry.Load();
			ImportRegistry.WatchEntry entry = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries[watched];
			Assert.Equal(new object[] { a }, entry.ImportedFiles.ToArray());
			Assert.True(entry.CheckAfterStart);
		}

		[Fact]
		public void CancelledRunSavesTheFilesImportedBeforeTheCancel()
		{
			File.WriteAllText(Path.Combine(watched, "a.txt"), "Zebra crossing at the corner");
			File.WriteAllText(Path.Combine(watched, "b.txt"), "Giraffe feeding times");
			ImportRegistry.AddEntry(watched, 0);
			ImportRegistry.Save();
			// Cancel pressed while the first file is imported: the run stops after it
			AppSettings.isCancelled = true;

			RefreshIndex();

			ImportRegistry.Load();
			Assert.Single(((ImportRegistry.WatchEntry)ImportRegistry.watchEntries[watched]).ImportedFiles);
			// the server stopped without saving and started again with the database
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Settings.DataFolder = root + "Data" + Path.DirectorySeparatorChar;
			TestServer.Database("cmdLoadGM_Click");
			Assert.Equal(1, Hits("zebra") + Hits("giraffe"));
		}

		[Fact]
		public void MailOfTheOutlookStoreIsImportedAndFoundBySubject()
		{
			string inbox = root + "Store" + Path.DirectorySeparatorChar + "Personal" + Path.DirectorySeparatorChar + "Inbox";
			Directory.CreateDirectory(inbox);
			File.WriteAllText(Path.Combine(inbox, "001.xml"), "<Mail><Subject>Quarterly budget review</Subject><SenderName>Anna Berg</SenderName>"
				+ "<Body>See the figures.</Body><ReceivedTime>2024-05-31T14:30:00</ReceivedTime><Recipient Name=\"Max\" Address=\"max@example.org\"/></Mail>");
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", root + "Store");
			ImportRegistry.AddEntry("EMail:Personal/Inbox", 1);
			ImportRegistry.Save();

			RefreshIndex();

			Assert.Equal(1, Hits("budget"));
			string handle = CommandDispatcher.ExecuteCommand("select * where budget", 1, "g10_intern").ToString().Substring(7).TrimEnd(';');
			Assert.Contains("<SenderName>Anna Berg</SenderName>", bridge.HandleCommand(new System.Collections.SortedList { { "cmd", "fetch " + handle } }, ""));
		}

		[Fact]
		public void FilesWaitingInImportGoToArchivOrNotPossible()
		{
			string import = Settings.DataFolder + "Import";
			File.WriteAllText(Path.Combine(import, "20240101120000memo.txt"), "Walrus colony census");
			File.WriteAllText(Path.Combine(import, "20240101120000memo.txt.ipi"), "ImportedFrom=PC1;\nType=Office;\nDirectory=C:\\Docs;\nFileName=memo.txt;\nExtension=.txt;\n");
			File.WriteAllText(Path.Combine(import, "20240101120000plan.doc"), "binary");
			File.WriteAllText(Path.Combine(import, "20240101120000plan.doc.ipi"), "ImportedFrom=PC1;\nFileName=plan.doc;\n");

			AutoImport();

			Assert.Equal(1, Hits("walrus"));
			Assert.Empty(Directory.GetFiles(import));
			string[] archived = Directory.GetFiles(Settings.DataFolder + "Archiv");
			Assert.Single(archived);
			Assert.EndsWith("_org.txt", archived[0]);
			Assert.Equal(2, Directory.GetFiles(Settings.DataFolder + "Import\\NotPossible").Length);
			Assert.True(Settings.IsAutoImportPending);
			// deletebyarchiv finds the record by computer and file
			Assert.Contains("deleted", CommandDispatcher.ExecuteCommand("deletebyarchiv PC1 C:\\Docs\\memo.txt", 1, "g10_intern").ToString());
			Assert.Equal(0, Hits("walrus"));
			// the same file fails again; the file after it in the queue is still imported
			File.WriteAllText(Path.Combine(import, "20240101120000plan.doc"), "binary");
			File.WriteAllText(Path.Combine(import, "20240101120000plan.doc.ipi"), "ImportedFrom=PC1;\nFileName=plan.doc;\n");
			File.WriteAllText(Path.Combine(import, "20240101120001memo.txt"), "Orca pod sighting");
			File.WriteAllText(Path.Combine(import, "20240101120001memo.txt.ipi"), "ImportedFrom=PC1;\nType=Office;\nDirectory=C:\\Docs;\nFileName=memo2.txt;\nExtension=.txt;\n");
			AutoImport();
			Assert.Equal(1, Hits("orca"));
			Assert.Empty(Directory.GetFiles(import));
		}

		[Fact]
		public void RedDogsIndexUpdateSendsNewFilesToTheServerAndTakesDeletedOnesOut()
		{
			XmlEscaper service = TestServer.StartService();
			Settings.SecondaryPort = FreePort();
			FtpServerHost ftp = new FtpServerHost();
			ftp.StartClientThread();
			ftp.HomeFolder = Settings.DataFolder + "Import";
			TestServer.ConnectClient();
			AppState.Connection.TheServer[0].iFTPPort = Settings.SecondaryPort;
			string a = Path.Combine(watched, "a.txt");
			File.WriteAllText(a, "Zebra crossing at the corner");
			ImportRegistry.AddEntry(watched, 0);
			string inbox = root + "Store" + Path.DirectorySeparatorChar + "Personal" + Path.DirectorySeparatorChar + "Inbox";
			Directory.CreateDirectory(inbox);
			File.WriteAllText(Path.Combine(inbox, "001.xml"), "<Mail><Subject>Review</Subject><Body>Penguin parade at noon</Body></Mail>");
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", root + "Store");
			ImportRegistry.AddEntry("EMail:Personal/Inbox", 1);
			ImportRegistry.Save();
			try
			{
				IndexUpdateFromRedDog();

				Assert.Equal(1, Hits("zebra"));
				Assert.Equal(1, Hits("penguin"));
				File.Delete(a);
				IndexUpdateFromRedDog();
				Assert.Equal(0, Hits("zebra"));
			}
			finally
			{
				ftp.Shutdown();
				service.thWatcher.Abort();
			}
		}

		[Fact]
		public void WizardOpensWithFourStepsAndGoesThroughThem()
		{
			Directory.CreateDirectory(root + "Store" + Path.DirectorySeparatorChar + "Personal" + Path.DirectorySeparatorChar + "Inbox");
			Environment.SetEnvironmentVariable("OUTLOOK_STORE", root + "Store");
			ImportRegistry.AddEntry(watched, 0);
			ImportRegistry.Save();
			FirstImportForm form = new FirstImportForm(connection);
			form.Show();
			Button next = (Button)Field(form, "btnNextStep");

			Assert.Equal(4, form.tabControl.TabPages.Count);
			Assert.Equal("1. Start", form.tabControl.TabPages[0].Title);
			Assert.Equal("4. Import", form.tabControl.TabPages[3].Title);
			Assert.Equal(0, form.tabControl.SelectedIndex);
			next.PerformClick();
			ListBox paths = (ListBox)Field(form, "lstJobNames");
			Assert.Equal(watched, paths.Items[0]);
			// an Outlook folder chosen in SelectPathForm joins the list
			((Button)Field(form, "btnBrowse")).PerformClick();
			((RadioButton)Field(form.watcherService, "mailSystemRadio")).Checked = true;
			TreeView tree = (TreeView)Field(form.watcherService, "folderTree");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			((Button)Field(form.watcherService, "okButton")).PerformClick();
			Assert.Contains("EMail:Personal/Inbox", paths.Items.Cast<string>());
			next.PerformClick();
			Assert.Equal(2, form.tabControl.SelectedIndex);
			Assert.True(((CheckBox)Field(form, "chkRecursive")).Checked);
			next.PerformClick();
			Assert.Equal(3, form.tabControl.SelectedIndex);
			Assert.True(form.btnConfirm.Enabled);
			Assert.False(next.Enabled);
			form.Close();
			Assert.True(File.Exists(Settings.DataFolder + "FileWatcher.xml"));
		}
	}
}

using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using BrameRia.Connection;
using BrameRia.Lizenzen;
using BrameRia.TaskList;
using DalbeLia.SearchServer;
using DalbeLia.SearchServer.ACEStructControl;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The server program behind its licence check: the console (MainConsoleForm) with its designer parts but without
	/// its constructor (which holds the check), then what the constructor does after the check (settings from the
	/// shipped SearchServer.xml, data root, shipped stoplists, folders), a database made with the database dialog's
	/// Create New, and the console's Load as with /auto (index build, HTTP service, FTP service, task scheduler).
	/// </summary>
	[Collection("SearchServer")]
	public class ServerStartTests : IDisposable
	{
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

		string database = "start" + Guid.NewGuid().ToString("N").Substring(0, 8);
		string root = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		string config = Path.Combine(Application.StartupPath, "SearchServer.xml");
		MainConsoleForm console;
		ServerConnection serverLink = Settings.ServerLink;

		readonly ServerAccessControl access;

		public ServerStartTests(ServerAccessControl access)
		{
			this.access = access;
			// the shipped SearchServer.xml beside the test host, its data folder (as setup writes it) a new root
			// holding the shipped stoplists
			string program = AppDomain.CurrentDomain.BaseDirectory;
			Directory.CreateDirectory(root);
			File.Copy(Path.Combine(program, "DEStoplist.txt"), root + "DEStoplist.txt");
			File.Copy(Path.Combine(program, "ENStoplist.txt"), root + "ENStoplist.txt");
			XmlDocument shipped = new XmlDocument();
			shipped.Load(Path.Combine(program, "SearchServer.xml"));
			shipped.SelectSingleNode("/ApplicationSettings/System/SystemDataDir").InnerText = root;
			shipped.Save(config);

			// access control (SearchServerConsole.cs:152-153), the test's user as the starter
			File.WriteAllText(root + "accounts.xml", "<accounts><user name='" + WindowsIdentity.GetCurrent().Name + "' sid='S-1-5-21-9-9-9-500' password='' />"
				+ "<acl path='\\\\" + Environment.MachineName + root.Replace('/', '\\') + "'><allow sid='S-1-1-0' /></acl></accounts>");
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", root + "accounts.xml");
			ProvideProgramIcons();
			Settings.ClearAll();
			Settings.AccessControl = new AccessControlEntries();
			Settings.glbUserACLClass = new AccessControlManager(Environment.UserDomainName);

			console = (MainConsoleForm)FormatterServices.GetUninitializedObject(typeof(MainConsoleForm));
			typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(console, null);
			Call("InitializeComponent");
			typeof(MainConsoleForm).GetField("myLanguage", Private).SetValue(console, "de");

			// the constructor after the check (SearchServerConsole.cs:215-245), in the edition a full key gives
			Settings.LoadConfiguration();
			Assert.Equal(root, Settings.ProductCode);
			Assert.Equal("de", Settings.LanguageCode);
			Settings.LogLevel = 9;
			Settings.DataFolder = "Data";
			Settings.DefaultNamespace = Settings.ProductCode;
			ServerUtilities.SetDriveRoot();
			Settings.WordlistStore.LoadStoplist(Settings.ProductCode, "DEStoplist", ".txt", true);
			Settings.WordlistStore.LoadStoplist(Settings.ProductCode, "ENStoplist", ".txt", true);
			ServerUtilities.CreateDataFolders();
			console.StartupForm = new LoadDatabaseForm();

			// the database dialog: Create New with free ports
			LoadDatabaseForm dialog = new LoadDatabaseForm();
			Field(dialog, "txtLoad").Text = database;
			Field(dialog, "txtIPPort").Text = FreePort().ToString();
			Field(dialog, "txtIPPortFTP").Text = FreePort().ToString();
			typeof(LoadDatabaseForm).GetMethod("cmdCreateGM_Click", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });

			// shown as Application.Run shows it: its Load (without the dialog, as with /auto)
			Settings.IsIconEnabled = true;
			console.Show();
		}

		public void Dispose()
		{
			Settings.IsIconEnabled = false;
			MainConsoleForm.exitRequested = true;
			Call("mniExit_Click", null, EventArgs.Empty);
			Settings.Scheduler = null;
			Settings.ServerLink = serverLink;
			Settings.LogLevel = 1;
			Settings.WordlistStore.Stoplist.Clear();
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			access.Start();
			File.Delete(config);
			Directory.Delete(root, true);
		}

		/// <summary>
		/// The test host's program folder (Application.StartupPath) gets the blank icons that the FileWatcher and
		/// WebWatcher forms open from the program's folder by the path they name.
		/// </summary>
		public static void ProvideProgramIcons()
		{
			foreach (string icon in new string[] { "EVVAREL.ico", "RedDog.ico", "G10.ico" })
			{
				if (!File.Exists(Application.StartupPath + "\\" + icon))
				{
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, icon), Application.StartupPath + "\\" + icon);
				}
			}
		}

		object Call(string method, params object[] arguments)
		{
			return typeof(MainConsoleForm).GetMethod(method, Private).Invoke(console, arguments);
		}

		static string Post(string cmd, string xml)
		{
			NameValueCollection values = new NameValueCollection();
			values.Add("cmd", cmd);
			if (xml != null)
			{
				values.Add("xml", xml);
			}
			return Encoding.UTF8.GetString(new WebClient().UploadValues("http://127.0.0.1:" + Settings.PrimaryPort + "/g10_wsc.htm", values));
		}

		static string Tag(string name, string xml)
		{
			Match match = Regex.Match(xml, "<" + name + ">(.*?)</" + name + ">", RegexOptions.Singleline);
			return match.Success ? match.Groups[1].Value : null;
		}

		// runs a handler of the console and gives the form of that type it opened, closed again (a modal one as soon as it shows)
		Form Opens(string handler, Type type)
		{
			Form opened = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.GetType() == type && form.Modal)
					{
						opened = form;
						timer.Stop();
						form.Close();
						return;
					}
				}
			};
			timer.Start();
			Call(handler, null, EventArgs.Empty);
			timer.Stop();
			foreach (Form form in Application.OpenForms)
			{
				if (form.GetType() == type)
				{
					opened = form;
				}
			}
			Assert.True(opened != null, handler + " opened no " + type.Name);
			opened.Close();
			return opened;
		}

		[Fact]
		public void SelectOverHttpFindsTheInsertedRecordButNoStopword()
		{
			string handle = Tag("NewHandle", Post("insertdata", "<root><InsertData><Letter><Subject>Die Rechnung und der Mahnbescheid</Subject></Letter></InsertData></root>"));

			string hits = Post("select * where mahnbescheid", null);
			Assert.Equal("0", Tag("_g10_ErrorCode", hits));
			Assert.Equal(handle, Tag("_g10_Handles", hits));
			// the shipped stoplists are loaded: "und" and "the" are not indexed
			Assert.Equal("True", Tag("_g10_body", Post("isstopword und", null)).Trim());
			Assert.Equal("True", Tag("_g10_body", Post("isstopword the", null)).Trim());
			Assert.Equal("False", Tag("_g10_body", Post("isstopword mahnbescheid", null)).Trim());
		}

		[Fact]
		public void EveryMenuTrayAndTimerEntryOpensItsScreen()
		{
			Opens("mniOpen_Click", typeof(LoadDatabaseForm));
			Opens("mnu_Select_Click", typeof(SearchForm));
			Opens("mnu_SoundSearch_Click", typeof(SoundExForm));
			Opens("mnu_optSemantik_Click", typeof(BrameRia.RedDog.ViewContent.SearchResultsForm));
			Opens("mniImport_Click", typeof(DalbeLia.Importer.ImportConsoleForm));
			Opens("mnu_FileWatcher_Click", typeof(BrameRia.FileWatcher.FirstImportForm));
			Opens("mniFileWatcher_Click", typeof(BrameRia.FileWatcher.FirstImportForm));
			Opens("mnu_WebWatcherStart_Click", typeof(BrameRia.WebWatcher.SiteIndexForm));
			Opens("mniWebWatcher_Click", typeof(BrameRia.WebWatcher.SiteIndexForm));
			Opens("mnu_TaskList_Click", typeof(TaskListScheduler).GetNestedType("TaskListForm", BindingFlags.NonPublic));
			Opens("mniTaskList_Click", typeof(TaskListScheduler).GetNestedType("TaskListForm", BindingFlags.NonPublic));
			Opens("mnu_optFTPAdmin_Click", typeof(ConsoleForm));
			Opens("mniShowFTPServer_Click", typeof(ConsoleForm));
			Opens("mniShowUser_Click", typeof(UserGroupsForm));
			Opens("mniTestScreen_Click", typeof(AccessCheckForm));
			Opens("mniAbout_Click", typeof(frmKeyQuestion));

			// the console's timer: the import console and the Auto-Importer that a client asks for over the network
			Settings.IsImportRunning = true;
			Opens("UiTimer_Tick", typeof(DalbeLia.Importer.ImportConsoleForm));
			Settings.IsConfigLoaded = true;
			Opens("UiTimer_Tick", typeof(AutoImportForm));

			// Screen -> Bridge and the tray's Show Webserver show and hide the HTTP service's monitor
			foreach (string handler in new string[] { "mnu_Bridge_Click", "mniShowWebServer_Click" })
			{
				Call(handler, null, EventArgs.Empty);
				Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is BridgeForm && form.Visible);
				Call(handler, null, EventArgs.Empty);
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is BridgeForm && form.Visible);
			}

			// without the HTTP service (its option off) they show nothing
			FieldInfo watcher = typeof(MainConsoleForm).GetField("watcherServer", Private);
			object service = watcher.GetValue(console);
			watcher.SetValue(console, null);
			Call("mnu_Bridge_Click", null, EventArgs.Empty);
			Call("mniShowWebServer_Click", null, EventArgs.Empty);
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is BridgeForm && form.Visible);
			watcher.SetValue(console, service);

			// Open after a start with /auto, which disposed the database dialog
			console.StartupForm.Dispose();
			Call("mniOpen_Click", null, EventArgs.Empty);

			// tray: Open Console
			console.Hide();
			Call("mniOpenConsol_Click", null, EventArgs.Empty);
			Assert.True(console.Visible);
		}

		[Fact]
		public void SemantikListsTheWordsRelatedToATypedWordAndPagesThroughItsHits()
		{
			Post("insertdata", "<root><InsertData><Letter><Subject>Angebot Preisliste</Subject></Letter></InsertData></root>");
			Post("insertdata", "<root><InsertData><Letter><Subject>Bericht zum Angebot</Subject></Letter></InsertData></root>");

			Call("mnu_optSemantik_Click", null, EventArgs.Empty);
			Form view = Application.OpenForms.Cast<Form>().Last(form => form is BrameRia.RedDog.ViewContent.SearchResultsForm);
			Field(view, "comboBox1").Text = "angebot";
			TestServer.Call(view, "comboBox1_KeyUp", null, new KeyEventArgs(Keys.Enter));

			Assert.Contains(Field(view, "panel7").Controls.Cast<Control>(), word => word.Text == "preisliste");
			Assert.Equal("1 / 2", Field(view, "label3").Text);
			string first = Field(view, "richTextBox1").Text;
			((Button)Field(view, "imageButton3")).PerformClick();
			Assert.Equal("2 / 2", Field(view, "label3").Text);
			string pages = first + Field(view, "richTextBox1").Text;
			Assert.Contains("Subject: Angebot Preisliste", pages);
			Assert.Contains("Subject: Bericht zum Angebot", pages);
			view.Close();
		}

		[Fact]
		public void DiagnosticsReportStateMemoryStoplistAndIndexAndFileSaveSaves()
		{
			Post("insertdata", "<root><InsertData><Letter><Subject>Mahnbescheid vom Amtsgericht</Subject></Letter></InsertData></root>");
			Control report = Field(console, "rtBox");

			Call("mniView_Click", null, EventArgs.Empty);
			Assert.Contains("Wordlist has to be saved!", report.Text);
			Assert.Equal(4, ((TabControl)Field(console, "MainTabControl")).SelectedIndex);
			Call("mniSave_Click", null, EventArgs.Empty);
			Call("mniView_Click", null, EventArgs.Empty);
			Assert.Contains("Wordlist is ok", report.Text);
			Assert.True(File.Exists(Settings.DataFolder + Settings.SavePath + ".wdl"));

			Call("mni_ShowUsedMemory_Click", null, EventArgs.Empty);
			Assert.Contains("Stoplist Counter : " + Settings.WordlistStore.Stoplist.Count, report.Text);
			Call("mnu_ShowStoplist_Click", null, EventArgs.Empty);
			Assert.StartsWith(Settings.WordlistStore.Stoplist.Count + " Words in the stoplist", report.Text);
			Call("mnuShowStoplistSortBy_Click", null, EventArgs.Empty);
			Assert.Contains("und     // 0", report.Text);
			Call("mnuIndexState_Click", null, EventArgs.Empty);
			Assert.Contains("amtsgericht", report.Text);

			Field(console, "txtWords").Text = "mahnbescheid";
			Call("cmdWords_Click", null, EventArgs.Empty);
			Assert.Contains("mahnbescheid", Field(console, "rtWords").Text);
			Call("cmdNeuro_Click", null, EventArgs.Empty);
			Assert.Contains("Amtsgericht", Field(console, "rtNeuros").Text);
			Field(console, "txtStruktur").Text = "Letter";
			Call("cmdStruktur_Click", null, EventArgs.Empty);
			Assert.Contains("Subject", Field(console, "rtStruct").Text);

			File.Delete(Settings.DataFolder + Settings.SavePath + ".wdl");
			Call("mnu_Reorganise_Click", null, EventArgs.Empty);
			Assert.True(File.Exists(Settings.DataFolder + Settings.SavePath + ".wdl"));
		}

		[Fact]
		public void CommandConsoleAnswersACommandAndRunsAScript()
		{
			SearchForm select = new SearchForm();
			File.WriteAllText(root + "letters.scc", "// two letters\ninsertdata <root><InsertData><Letter><Subject>Leuchtturm</Subject></Letter></InsertData></root>\n");
			Field(select, "textBoxScriptFile").Text = root + "letters.scc";
			typeof(SearchForm).GetMethod("ButtonRunScript_Click", Private).Invoke(select, new object[] { null, EventArgs.Empty });

			Field(select, "textBoxQuestion1").Text = "select * where leuchtturm";
			typeof(SearchForm).GetMethod("ButtonGo1_Click", Private).Invoke(select, new object[] { null, EventArgs.Empty });
			Assert.Equal("1 Hits 0;", Field(select, "richTextBoxAnswer").Text);
			select.Dispose();
		}

		[Fact]
		public void TaskSchedulerHasItsTwoAssignmentsAndADueFileWatcherTaskRefreshesTheIndex()
		{
			TaskNameList assignments = Settings.Scheduler.Assignments;
			Assert.Equal(2, assignments.Count);
			Assert.Equal("FileWatcher Index aktualisieren", assignments.GetNameAt(0));
			Assert.Equal("WebWatcher Index aktualisieren", assignments.GetNameAt(1));

			// a watched folder with a new file
			Directory.CreateDirectory(root + "Watched");
			File.WriteAllText(root + "Watched" + Path.DirectorySeparatorChar + "memo.txt", "Quartalsbericht vom Leuchtturm");
			BrameRia.FileWatcher.ImportRegistry.watchEntries.Clear();
			BrameRia.FileWatcher.ImportRegistry.AddEntry(root + "Watched", 0);
			BrameRia.FileWatcher.ImportRegistry.Save();

			TaskDefinition task = new TaskDefinition(AppEnums.LANGUAGE_TYPE.GERMAN);
			task.Assignment = "FileWatcher Index aktualisieren";
			Call("Scheduler_TimerElapsed", Settings.Scheduler, new TaskListScheduler.TimerElapsedEventArgs(task));
			Assert.Equal("1", Tag("_g10_HitCount", Post("select * where leuchtturm", null)));

			task.Assignment = "WebWatcher Index aktualisieren";
			Call("Scheduler_TimerElapsed", Settings.Scheduler, new TaskListScheduler.TimerElapsedEventArgs(task));
			Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is BrameRia.WebWatcher.SiteIndexForm || form is BrameRia.FileWatcher.FirstImportForm);
		}

		[Fact]
		public void FileUploadedOverFtpIsImportedByTheAutoImporter()
		{
			File.WriteAllText(root + "bericht.txt", "Jahresbericht der Hafenmeisterei");
			File.WriteAllText(root + "bericht.txt.ipi", "ImportedFrom=Testrechner;\nType=Text;\n");
			ServerConnection client = new ServerConnection("127.0.0.1", Settings.PrimaryPort, Settings.SecondaryPort, false);
			Assert.True(client.ConnectFTPServer());
			Assert.Equal(0, client.UploadFileForImport(root + "bericht.txt", false, false));
			Assert.Equal(0, client.UploadFileForImport(root + "bericht.txt.ipi", false, false));
			client.CloseFTPServer();

			// Screen -> Auto - Importer
			Call("mnu_optFileWatcherImport_Click", null, EventArgs.Empty);
			Assert.True(console.thWatcher.Join(30000));
			Assert.Equal("1", Tag("_g10_HitCount", Post("select * where hafenmeisterei", null)));
		}
	}
}

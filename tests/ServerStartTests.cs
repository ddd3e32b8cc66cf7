using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
		const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		string database = "start" + Guid.NewGuid().ToString("N").Substring(0, 8);
		string root = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		string config = Path.Combine(Application.StartupPath, "SearchServer.xml");
		MainConsoleForm console;

		public ServerStartTests()
		{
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
			File.WriteAllText(root + "accounts.xml", "<accounts><user name='" + WindowsIdentity.GetCurrent().Name + "' sid='S-1-5-21-9-9-9-500' password='' /></accounts>");
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", root + "accounts.xml");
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
			// the FileWatcher and WebWatcher reach the server through Settings.ServerLink, made with the ports at start
			Settings.ServerLink = new ServerConnection("", 0, 0, true);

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
			Settings.LogLevel = 1;
			Settings.AccessControl = null;
			Settings.glbUserACLClass = null;
			Settings.WordlistStore.Stoplist.Clear();
			Settings.ClearAll();
			IndexBuilder.ResetIndexes();
			Environment.SetEnvironmentVariable("BRAMERIA_ACCOUNTS", null);
			File.Delete(config);
			Directory.Delete(root, true);
		}

		object Call(string method, params object[] arguments)
		{
			return typeof(MainConsoleForm).GetMethod(method, Private).Invoke(console, arguments);
		}

		static Control Field(object form, string name)
		{
			return (Control)form.GetType().GetField(name, Private).GetValue(form);
		}

		static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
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
		public void EveryMenuAndTrayEntryOpensItsScreen()
		{
			Opens("mniOpen_Click", typeof(LoadDatabaseForm));
			Opens("mnu_Select_Click", typeof(SearchForm));
			Opens("mnu_SoundSearch_Click", typeof(SoundExForm));
			Opens("mnu_optSemantik_Click", typeof(SearchResultsForm));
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

			// Screen -> Bridge and the tray's Show Webserver show and hide the HTTP service's monitor
			foreach (string handler in new string[] { "mnu_Bridge_Click", "mniShowWebServer_Click" })
			{
				Call(handler, null, EventArgs.Empty);
				Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is BridgeForm && form.Visible);
				Call(handler, null, EventArgs.Empty);
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form is BridgeForm && form.Visible);
			}

			// tray: Open Console
			console.Hide();
			Call("mniOpenConsol_Click", null, EventArgs.Empty);
			Assert.True(console.Visible);
		}
	}
}

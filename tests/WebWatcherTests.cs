using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BrameRia.Connection;
using BrameRia.WebWatcher;
using DalbeLia.SearchServer;
using Xunit;
using static BrameRia.Tests.TestServer;

namespace BrameRia.Tests
{
	/// <summary>
	/// The WebWatcher as the server runs it after the licence check: SiteIndexForm adds a site served on loopback,
	/// OnStartIndexing crawls it with LinkCrawler, uploads the pages over the server's FTP service and imports them;
	/// report mails go to the SMTP stand-in (stubs/SmtpSink) on 127.0.0.1, named by MailServerHost in SearchServer.xml.
	/// LinkCrawler builds its file names with "\\" (FileInfo.Name of the page): these tests need MONO_IOMAP=all, which
	/// tests/mono.runsettings sets for the test run.
	/// </summary>
	[Collection("SearchServer")]
	public class WebWatcherTests : IDisposable
	{
		string root;
		ServerConnection connection;
		FtpServerHost ftp;
		HttpListener site;
		string siteUrl;
		// path -> page served by the site
		Hashtable pages = new Hashtable();

		public WebWatcherTests()
		{
			ServerStartTests.ProvideProgramIcons();
			root = TestServer.Root("webwatcher");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			Settings.PrimaryPort = TestServer.FreePort();
			Settings.SecondaryPort = TestServer.FreePort();
			connection = new ServerConnection("", 0, 0, true);
			ftp = new FtpServerHost();
			ftp.StartClientThread();
			// uploads go where AutoImporter.ImportAll takes them: the Import folder of the database
			ftp.HomeFolder = Settings.DataFolder + "Import";

			pages["/index.htm"] = "<html><body><h1>Harbour club</h1><a href=\"page2.htm\">Members</a></body></html>";
			pages["/page2.htm"] = "<html><body><p>Members list</p><a href='page3.htm'>Regatta</a> <a href=\"index.htm\">Home</a></body></html>";
			pages["/page3.htm"] = "<html><body><p>Regatta schedule with lighthouse course</p></body></html>";
			int port = FreePort();
			siteUrl = "http://127.0.0.1:" + port + "/";
			site = new HttpListener();
			site.Prefixes.Add(siteUrl);
			site.Start();
			new Thread(new ThreadStart(ServeSite)) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			site.Close();
			ftp.Shutdown();
			TestServer.Stop(null, root);
		}

		void ServeSite()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = site.GetContext();
					string page = (string)pages[context.Request.Url.AbsolutePath];
					context.Response.StatusCode = page == null ? 404 : 200;
					context.Response.ContentType = "text/html";
					byte[] body = Encoding.UTF8.GetBytes(page == null ? "not found" : page);
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
			}
		}

		// step 2 of the dialog: the address typed in and "Add" pressed
		SiteIndexForm AddSite(string address)
		{
			SiteIndexForm form = new SiteIndexForm();
			form.SetServerConnection(connection);
			form.Show();
			Field(form, "urlTextBox").Text = address;
			Call(form, "OnStartClick");
			return form;
		}

		// as the menu "Refresh WW index" runs it
		void RefreshIndex()
		{
			SiteIndexForm form = new SiteIndexForm();
			form.SetServerConnection(connection);
			form.Show();
			form.tabConSteps.SelectedIndex = 3;
			form.OnStartIndexing(null, null);
			form.Close();
		}

		static string Select(string word)
		{
			return CommandDispatcher.ExecuteCommand("select * where " + word, 1, "g10_intern").ToString();
		}

		[Fact]
		public void ThreeLinkedPagesAddedInTheDialogAreIndexedAndFoundByAWordOfTheThirdPage()
		{
			SiteIndexForm form = AddSite(siteUrl.Substring(7) + "index.htm");
			form.OnStartIndexing(null, null);
			form.Close();

			Assert.StartsWith("1 Hits", Select("lighthouse"));
			// the link text on page 2 and page 3
			Assert.StartsWith("2 Hits", Select("regatta"));
		}

		[Fact]
		public void SecondRunMarksTheChangedPageAndTheReportMailListsIt()
		{
			// the mail server as the administrator sets it in SearchServer.xml, read at start
			string config = Path.Combine(Application.StartupPath, "SearchServer.xml");
			XmlDocument shipped = new XmlDocument();
			shipped.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SearchServer.xml"));
			shipped.SelectSingleNode("/ApplicationSettings/System/SystemDataDir").InnerText = root;
			shipped.SelectSingleNode("/ApplicationSettings/Server/MailServerHost").InnerText = "127.0.0.1";
			shipped.Save(config);
			Settings.LoadConfiguration();
			SmtpSink.SmtpSink mailServer = new SmtpSink.SmtpSink(root + "mails", 25);
			mailServer.Start();
			try
			{
				// step 3: "Bericht per Mail", and the address in the options dialog that the button beside it opens
				SiteIndexForm form = AddSite(siteUrl + "index.htm");
				Call(form, "OnNextStep");
				Call(form, "OnNextStep");
				((TabControl)Field(form, "optionsTabControl")).SelectedIndex = 1;
				((CheckBox)Field(form, "notifyCheckBox")).Checked = true;
				System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
				answer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms)
						if (f is SiteOptionsForm) { answer.Stop(); Field(f, "txtActionMail").Text = "webmaster@harbour.example"; f.Close(); return; }
				};
				answer.Start();
				((Button)Field(form, "reportAddressButton")).PerformClick();
				answer.Dispose();
				Call(form, "OnNextStep");
				form.OnStartIndexing(null, null);
				form.Close();
				pages["/page3.htm"] = "<html><body><p>Regatta cancelled, storm warning</p></body></html>";

				RefreshIndex();

				string[] mails = Directory.GetFiles(root + "mails");
				Array.Sort(mails);
				Assert.Equal(2, mails.Length);
				Assert.Contains(siteUrl + "page3.htm  new", File.ReadAllText(mails[0]));
				string mail = File.ReadAllText(mails[1]);
				Assert.Contains("X-Rcpt-To: <webmaster@harbour.example>", mail);
				Assert.Contains(siteUrl + "page3.htm changed", mail);
				Assert.DoesNotContain("page2.htm changed", mail);
				Assert.DoesNotContain("index.htm changed", mail);
				Assert.StartsWith("1 Hits", Select("storm"));
			}
			finally
			{
				mailServer.Stop();
				File.Delete(config);
			}
		}

		[Fact]
		public void StartPageWithMetaRefreshIsAddedUnderItsTargetAndOnlyOnce()
		{
			pages["/"] = "<html><head><meta http-equiv=\"refresh\" content=\"0; url=index.htm\"></head></html>";

			AddSite(siteUrl.Substring(7)).Close();
			AddSite(siteUrl.Substring(7)).Close();

			SiteStore.Load();
			Assert.Single(SiteStore.Sites);
			SiteStore.SiteSettings added = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(0);
			Assert.Equal(siteUrl + "index.htm", added.Url);
			Assert.True(added.IsActive);
			Assert.Equal(siteUrl.TrimEnd('/'), (string)added.Filters.GetKey(0));
		}

		[Fact]
		public void OptionsOfTheThirdStepAreKeptForTheSite()
		{
			SiteIndexForm form = AddSite(siteUrl + "index.htm");
			Call(form, "OnNextStep");
			Call(form, "OnNextStep");
			((CheckBox)Field(form, "notifyCheckBox")).Checked = true;
			Field(form, "proxyTextBox").Text = "soon";
			Call(form, "OnNextStep");
			Assert.True(form.btnConfirm.Enabled);
			form.Close();

			SiteStore.Load();
			SiteStore.SiteSettings saved = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(0);
			Assert.True(saved.SendReport);
			// a timeout that is no number falls back to 10 s
			Assert.Equal(10, saved.Timeout);
		}

		[Fact]
		public void SiteUncheckedInTheOptionsDialogIsNotCrawled()
		{
			AddSite(siteUrl + "index.htm").Close();
			SiteOptionsForm options = new SiteOptionsForm();
			((CheckedListBox)Field(options, "chklBoxPath")).SetItemChecked(0, false);
			options.Dispose();

			RefreshIndex();

			Assert.Empty(Directory.GetFiles(Settings.DataFolder + "Import"));
			Assert.Empty(Directory.GetFileSystemEntries(Settings.DataFolder, "*127.0.0.1*"));
		}
	}
}

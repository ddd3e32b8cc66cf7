using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BrameRia.RedDog;
using BrameRia.RedDog.PrioList;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// The client against the engine's HTTP command service (XmlEscaper on a free loopback port), started as the
	/// server does after its licence check; AppState.Connection points at it as a logged-in server entry.
	/// </summary>
	[Collection("SearchServer")]
	public class ClientServerTests : IDisposable
	{
		const string Mail = "insertdata <root><InsertData><Mail><Subject>Angebot</Subject><Body>Preisliste anbei</Body></Mail></InsertData></root>";
		const string Report = "insertdata <root><InsertData><InsertDefaultProps><ImportedFrom>PC1</ImportedFrom><Directory>\\\\srv\\share\\Projekte</Directory><FileName>Bericht.txt</FileName><FileUNC>\\\\srv\\share\\Projekte\\Bericht.txt</FileUNC></InsertDefaultProps><Text><TheText>Bericht</TheText></Text></InsertData></root>";

		string root;
		XmlEscaper service;
		ResourceManager strings = new ResourceManager("BrameRia.RedDog.strings", typeof(AppState).Assembly);

		public ClientServerTests()
		{
			root = TestServer.Root("client");
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			service = TestServer.StartService();
			TestServer.ConnectClient();
		}

		public void Dispose()
		{
			TestServer.Stop(service, root);
		}

		static ArrayList Labels(SearchResultLoader.ResultNode type)
		{
			ArrayList labels = new ArrayList();
			foreach (SearchResultLoader.ResultField field in type.Children)
				labels.Add(field.Label);
			return labels;
		}

		[Fact]
		public void LoaderReadsTheDocumentTypesOfTheIndex()
		{
			CommandDispatcher.ExecuteCommand(Mail, 1, "g10_intern");

			ArrayList types = SearchResultLoader.LoadSearchResults(0, strings);

			Assert.Single(types);
			SearchResultLoader.ResultNode mail = (SearchResultLoader.ResultNode)types[0];
			Assert.Equal("Mail", mail.Name);
			Assert.False(mail.IsSoft);
			Assert.Equal(new ArrayList { "Free Words in Structur", "Properties", "Subject", "Body" }, Labels(mail));
		}

		[Fact]
		public void LoaderTellsThatNothingWasImportedYet()
		{
			string notice = null;
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == strings.GetString("frmSearchDlg.Notice")) { notice = f.Text; answer.Stop(); f.Close(); return; }
			};
			answer.Start();

			ArrayList types = SearchResultLoader.LoadSearchResults(0, strings);

			answer.Dispose();
			Assert.Empty(types);
			Assert.Equal("Hinweis", notice);
		}

		// the types list of SearchForm.LoadSearchTypes; a type counts as checked when the index holds it (ApplyHitFilters)
		static ArrayList CheckableTypes(ArrayList indexTypes)
		{
			string[] labels = { "Alle", "Office Familie", "Word", "Excel", "PPT", "Access", "Outlook", "Mail", "Contact", "Note", "Task", "Appointment", "Andere", "Pdf", "Xml", "Html", "Text" };
			ArrayList items = new ArrayList();
			for (int i = 0; i < labels.Length; i++)
			{
				bool category = i < 2 || i == 6 || i == 12;
				BrameRia.RedDog.SearchForm.CheckableItem item = new BrameRia.RedDog.SearchForm.CheckableItem(labels[i], false, true, i, category);
				foreach (SearchResultLoader.ResultNode type in indexTypes)
					if (type.Name.ToLower() == labels[i].ToLower())
						item.IsChecked = true;
				items.Add(item);
			}
			return items;
		}

		[Fact]
		public void FileTypePaneShowsTheTypesTheIndexHolds()
		{
			CommandDispatcher.ExecuteCommand(Mail, 1, "g10_intern");
			ArrayList items = CheckableTypes(SearchResultLoader.LoadSearchResults(0, strings));
			Panel host = new Panel();

			FileTypeFilterPanel pane = new FileTypeFilterPanel("Dateitypen", " filter", "", ArrowButton.None, null, new ImageList(), items, delegate { }, "de", strings);
			host.Controls.Add(pane);

			Assert.Equal(1, pane.CheckedCount);
			Node outlook = pane.TreeNodes[6];
			Assert.True(outlook.Visible);
			Assert.True(pane.TreeNodes[7].Visible);
			Assert.Equal("Dateityp: EMail", pane.TreeNodes[7].Tooltip);
			Assert.False(pane.TreeNodes[2].Visible);
			Assert.False(pane.TreeNodes[1].Visible);
		}

		[Fact]
		public void PathPaneGivesTheCheckedFolderForGetFromPath()
		{
			string handle = XmlText.ExtractXmlElement("NewHandle", CommandDispatcher.ExecuteCommand(Report, 1, "g10_intern").ToString());
			ButtonWithStyle pathButton = new ButtonWithStyle();
			ContactFilterPanel pane = null;
			pane = new ContactFilterPanel(pathButton, null, AppState.Connection, delegate { }, new PopupMenu(),
				delegate(TreeControl tree, NodeEventArgs args) { pane.CheckSubNodes(args.Node, args.Node.Checked); }, "de", strings);
			new Panel().Controls.Add(pane);

			pane.LoadPaths();
			Node srv = pane.PathTree.Nodes[0];
			Node projekte = srv.Nodes[0].Nodes[0];
			Assert.Equal("srv", srv.Text);
			Assert.Equal("Projekte", projekte.Text);
			pane.PathCheckBox.Checked = true;
			srv.Checked = true;
			ArrayList paths = new ArrayList();
			string path = pane.QueryBuilderQuery(ref paths);

			Assert.True(pathButton.Pushed);
			Assert.True(projekte.Checked);
			Assert.Equal("\\\\srv", path);
			srv.Checked = false;
			projekte.Checked = true;
			paths.Clear();
			path = pane.QueryBuilderQuery(ref paths);
			Assert.Equal("\\\\srv\\share\\Projekte", path);
			AppState.Connection.ResetServerParameter();
			AppState.Connection.AddServerParameter("cmd", "getfrompath " + path);
			string hits = AppState.Connection.HttpAutoRequest(AppState.Connection.GetServerCall());
			Assert.StartsWith(handle + ":", XmlText.ExtractXmlElement("_g10_Handles", hits));
			// the next page of one hit, past the last hit
			AppState.Connection.AddServerParameter("_g10_hdlstart", "2");
			AppState.Connection.AddServerParameter("_g10_hdlrange", "1");
			Assert.Equal("0", XmlText.ExtractXmlElement("_g10_ErrorCode", AppState.Connection.HttpAutoRequest(AppState.Connection.GetServerCall())));

			// the main window's path pane: "Inhalt der markierten Ordner zeigen" twice in a row lists the folder's document
			AppState.PendingItems.Clear();
			AppState.PriorityList = new PriorityStore();
			File.Delete(Application.StartupPath + "\\Settings.xml");
			BrameRia.RedDog.SearchForm form = new BrameRia.RedDog.SearchForm("de");
			form.Show();
			form.ContactFilter.PathTree.Nodes[0].Nodes[0].Nodes[0].Checked = true;
			for (int i = 0; i < 2; i++)
			{
				TestServer.Call(TestServer.Field(form.ContactFilter, "searchPathButton"), "OnClick", EventArgs.Empty);

				NodeCollection groups = ((TreeControl)TestServer.Field(form, "itemTree")).Nodes;
				Assert.Single(groups);
				Assert.Single(groups[0].Nodes);
				Assert.EndsWith("Bericht.txt", groups[0].Nodes[0].Text);
			}
			form.KeepTempFiles = true;
			form.Dispose();
			File.Delete(Application.StartupPath + "\\Settings.xml");
		}
	}

	public class ClientTests
	{
		ResourceManager strings = new ResourceManager("BrameRia.RedDog.strings", typeof(AppState).Assembly);

		[Fact]
		public void EmailPaneDocksAndItsActiveBoxPushesTheQuickButton()
		{
			ButtonWithStyle emailButton = new ButtonWithStyle();
			EmailFilterGroup pane = new EmailFilterGroup("E-Mail", "search", "", ArrowButton.None, null, emailButton, "de", strings);
			new Panel().Controls.Add(pane);

			pane.emailFieldsCheckBox.Checked = true;

			Assert.True(emailButton.Pushed);
			Assert.Equal("In E-Mail-Feldern suchen", pane.emailFieldsCheckBox.Text);
			pane.emailFieldsCheckBox.Checked = false;
			Assert.False(emailButton.Pushed);
		}

		[Fact]
		public void TimePaneKeepsOneRangeAndReportsItsActiveBox()
		{
			int changed = 0;
			TimeFilterForm pane = new TimeFilterForm("Zeitraum", "filter", "", ArrowButton.None, null, new ButtonWithStyle(), delegate { changed++; }, "de", strings);
			Form host = new Form();
			host.Controls.Add(pane);
			host.Show();

			pane.activeCheckBox.Checked = true;
			pane.lastWeekRadio.Checked = true;

			Assert.Equal(1, changed);
			Assert.False(pane.todayRadio.Checked);
			Assert.Equal("< 1 Woche", pane.lastWeekRadio.Text);
			pane.userRangeRadio.Checked = true;
			Assert.False(pane.lastWeekRadio.Checked);
			host.Close();
		}

		[Fact]
		public void PriorityStoreMarksHitsHighAndLowAndKeepsThemInItsFile()
		{
			string file = Application.StartupPath + "\\" + Application.ProductName + ".prl";
			File.Delete(file);
			try
			{
				PriorityStore store = new PriorityStore();
				store.AddUserEntry("srv", "db", 5, new PriorityStore.PrioEntry(5, 1, 0), "", "", false, "");
				store.AddGlobalEntry("srv", "db", 7, new PriorityStore.PrioEntry(7, 1, 0), "", "", false, "");
				store.AddUserEntry("", "web", 0, new PriorityStore.PrioEntry(0, 1, 0), "", "http://example.org/a", true, "");
				store.AddGlobalEntry("srv", "db", 9, new PriorityStore.PrioEntry(9, 1, 0), "", "", false, "");
				store.AddUserEntry("srv", "db", 9, new PriorityStore.PrioEntry(9, 1, 0), "", "", false, "");
				store.Save();

				PriorityStore loaded = new PriorityStore();

				Assert.Equal(1, loaded.FindOwner("SRV", "db", 5, "", false));
				Assert.Equal(-1, loaded.FindOwner("srv", "db", 7, "", false));
				Assert.Equal(1, loaded.FindOwner("srv", "db", 9, "", false));
				Assert.Equal(0, loaded.FindOwner("srv", "db", 8, "", false));
				Assert.Equal(1, loaded.FindOwner("", "web", 0, "http://example.org/a", true));
				Assert.True(loaded.RemoveEntry("srv", "db", 7, false, ""));
				Assert.Equal(0, loaded.FindOwner("srv", "db", 7, "", false));
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}

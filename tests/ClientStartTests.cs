using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrameRia.RedDog;
using BrameRia.RedDog.PrioList;
using BrameRia.RedDog.SearchDlg;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;
using DalbeLia.SearchServer;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// The RedDog main window (SearchForm) as Main starts it, against the engine's HTTP command service on a free
	/// loopback port (started as the server does after its licence check) holding three text documents; AppState.Connection
	/// points at it as a logged-in server entry. Searches are typed into the search line and sent with Enter.
	/// </summary>
	[Collection("SearchServer")]
	public class ClientStartTests : IDisposable
	{
		string root;
		XmlEscaper service;
		BrameRia.RedDog.SearchForm form;
		// written by the main window when it closes (SearchSettings.Save)
		string settingsFile = Application.StartupPath + "\\Settings.xml";
		// the priority list (PriorityStore.Save)
		string priorities = Application.StartupPath + "\\" + Application.ProductName + ".prl";

		public ClientStartTests()
		{
			root = TestServer.Root("start");
			File.Delete(settingsFile);
			File.Delete(priorities);
			TestServer.DataFolders(root);
			TestServer.Database("cmdCreateGM_Click");
			service = TestServer.StartService();
			TestServer.ConnectClient();
			AppState.PendingItems.Clear();
			AppState.IsStopRequested = false;
			AppState.PriorityList = new PriorityStore();
		}

		public void Dispose()
		{
			foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
				if (f != form)
					f.Close();
			if (form != null)
			{
				form.KeepTempFiles = true;
				form.Dispose();
			}
			File.Delete(settingsFile);
			File.Delete(priorities);
			AppState.PriorityList = null;
			TestServer.Stop(service, root);
		}

		static void Doc(string name, DateTime lastWrite, string text)
		{
			CommandDispatcher.ExecuteCommand("insertdata <root><InsertData><InsertDefaultProps><ImportedFrom>" + SystemInformation.ComputerName + "</ImportedFrom>"
				+ "<Directory>\\\\srv\\share</Directory><FileName>" + name + "</FileName><Extension>.txt</Extension><FileUNC>\\\\srv\\share\\" + name + "</FileUNC>"
				+ "<LastWrite>" + lastWrite.ToString("yyyy-MM-dd HH:mm:ss") + "</LastWrite><LastWriteUtc>" + lastWrite.ToUniversalTime().ToString("s") + "</LastWriteUtc>"
				+ "</InsertDefaultProps><Text><TheText>" + text + "</TheText></Text></InsertData></root>", 1, "g10_intern");
		}

		// the three documents, then the main window as Main opens it
		void Start(bool withDocuments)
		{
			if (withDocuments)
			{
				Doc("Angebot.txt", DateTime.Now, "Angebot Preisliste");
				Doc("Bericht.txt", new DateTime(2019, 3, 1, 10, 0, 0), "Bericht zum Angebot");
				Doc("Notiz.txt", DateTime.Now.AddDays(-1), "Termin Notiz");
			}
			form = new BrameRia.RedDog.SearchForm("de");
			form.Show();
		}

		T F<T>(string name)
		{
			return (T)typeof(BrameRia.RedDog.SearchForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// typed into the search line, then Enter
		void Search(string text)
		{
			ComboBox line = F<ComboBox>("ScopeComboBox");
			line.Text = text;
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(line, new object[] { new KeyPressEventArgs('\r') });
		}

		static readonly string Assistant = new System.Resources.ResourceManager("BrameRia.RedDog.strings", typeof(AppState).Assembly).GetString("frmStartAssistent.WinTitle");

		// closes the first message box or dialog with this title that opens while action runs; its title, or null
		static string Answer(string title, Action action)
		{
			string seen = null;
			System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
			answer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f.Text == title) { seen = f.Text; answer.Stop(); f.Close(); return; }
			};
			answer.Start();
			action();
			answer.Dispose();
			return seen;
		}

		[Fact]
		public void SearchLineShowsTheMatchingHitsGroupedByDate()
		{
			Start(true);

			Search("angebot");

			NodeCollection groups = F<TreeControl>("itemTree").Nodes;
			Assert.Equal(2, groups.Count);
			Assert.Equal("Heute  ( 1 Treffer )  (Aktionen mit der rechten Maustaste)", groups[0].Text);
			Assert.EndsWith("    Angebot.txt", groups[0].Nodes[0].Text);
			Assert.Equal("Älter  ( 1 Treffer )", groups[1].Text);
			Assert.Equal("2019-03-01 10:00:00    Bericht.txt", groups[1].Nodes[0].Text);
			Assert.Equal("1 bis 2 von 2 in Local Server gefunden", F<Label>("displayCountLabel").Text);
		}

		[Fact]
		public void SearchWithoutMatchShowsNoHitsAndSaysSo()
		{
			Start(true);
			Search("angebot");

			Assert.Equal("Hinweis", Answer("Hinweis", () => Search("zebra")));

			Assert.Empty(F<TreeControl>("itemTree").Nodes);
			Assert.Equal("0 von 0", F<Label>("displayCountLabel").Text);
		}

		[Fact]
		public void DoubleClickOnAHitOpensItInTheViewer()
		{
			Start(true);
			Search("angebot");
			TreeControl tree = F<TreeControl>("itemTree");
			tree.SelectedNode = tree.Nodes[1].Nodes[0];

			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });

			Form viewer = null;
			foreach (Form f in Application.OpenForms)
				if (f is BrameRia.RedDog.ViewContent_V2.ViewContentForm)
					viewer = f;
			Assert.NotNull(viewer);
			Assert.Equal("2 / 2", ((Label)viewer.GetType().GetField("sortLabel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer)).Text);
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		[Fact]
		public void HitMarkedImportantIsListedByTheAllButtonOfHighPriority()
		{
			Start(true);
			Search("angebot");
			TreeControl tree = F<TreeControl>("itemTree");
			tree.SelectedNode = tree.Nodes[1].Nodes[0];
			Click(tree);
			Click(F<ButtonWithStyle>("primaryButton"));
			Search("preisliste");

			Click(F<ButtonWithStyle>("cancelButton"));

			NodeCollection groups = tree.Nodes;
			Assert.Single(groups);
			Assert.Equal("2019-03-01 10:00:00    Bericht.txt", groups[0].Nodes[0].Text);
		}

		[Fact]
		public void HitWithoutFileExtensionCanBeMarkedImportant()
		{
			CommandDispatcher.ExecuteCommand("insertdata <root><InsertData><InsertDefaultProps><ImportedFrom>" + SystemInformation.ComputerName + "</ImportedFrom>"
				+ "<Directory>\\\\srv\\share</Directory><FileName>LIESMICH</FileName><FileUNC>\\\\srv\\share\\LIESMICH</FileUNC>"
				+ "<LastWrite>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</LastWrite><LastWriteUtc>" + DateTime.UtcNow.ToString("s") + "</LastWriteUtc>"
				+ "</InsertDefaultProps><Text><TheText>Lieferschein ohne Endung</TheText></Text></InsertData></root>", 1, "g10_intern");
			Start(true);
			Search("lieferschein");
			TreeControl tree = F<TreeControl>("itemTree");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Click(tree);

			Assert.True(F<ButtonWithStyle>("primaryButton").Enabled);
		}

		[Fact]
		public void SearchMethodOrFindsEitherWordAndOnlyWordsMatchingAllWithAnd()
		{
			Start(true);

			Assert.Equal("Hinweis", Answer("Hinweis", () => Search("preisliste termin")));
			Assert.Empty(F<TreeControl>("itemTree").Nodes);

			typeof(BrameRia.RedDog.SearchForm).GetMethod("OnOrLinkClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
			Search("preisliste termin");

			NodeCollection groups = F<TreeControl>("itemTree").Nodes;
			Assert.Equal(2, groups.Count);
			Assert.EndsWith("Angebot.txt", groups[0].Nodes[0].Text);
			Assert.EndsWith("Notiz.txt", groups[1].Nodes[0].Text);
		}

		[Fact]
		public void HitOfADocumentTypeImportedAfterTheStartIsListed()
		{
			Start(true);
			CommandDispatcher.ExecuteCommand("insertdata <root><InsertData><InsertDefaultProps><Extension>xtxt</Extension><Type>Mail</Type></InsertDefaultProps>"
				+ "<Mail><SenderName>Paul Meier</SenderName><Subject>Harpsichord repair</Subject><Body>The harpsichord needs new quills</Body></Mail></InsertData></root>", 1, "g10_intern");

			Search("harpsichord");

			NodeCollection groups = F<TreeControl>("itemTree").Nodes;
			Assert.Single(groups);
			Assert.Contains("Harpsichord repair", groups[0].Nodes[0].Text);
		}

		[Fact]
		public void UncheckedFileTypeLeavesItsHitsOut()
		{
			Start(true);
			Search("angebot");
			Node text = form.FileTypeFilter.TreeNodes[16];

			text.Checked = false;

			Assert.Empty(F<TreeControl>("itemTree").Nodes);
		}

		[Fact]
		public void TimeFilterTodayLeavesOlderHitsOut()
		{
			Start(true);
			Search("angebot");
			TimeFilterForm time = F<TimeFilterForm>("TimeFilter");
			time.todayRadio.Checked = true;

			time.activeCheckBox.Checked = true;

			NodeCollection groups = F<TreeControl>("itemTree").Nodes;
			Assert.Single(groups);
			Assert.EndsWith("    Angebot.txt", groups[0].Nodes[0].Text);
		}

		[Fact]
		public void WithNothingImportedASearchOpensTheStartAssistant()
		{
			// the server says so while the window loads the document types
			Assert.Equal("Hinweis", Answer("Hinweis", () => Start(false)));

			// the search reads the document types again, the server says so again, then the assistant opens
			string opened = null;
			Assert.Equal("Hinweis", Answer("Hinweis", () => opened = Answer(Assistant, () => Search("angebot"))));
			Assert.Equal(Assistant, opened);
		}

		[Fact]
		public void DocumentImportedAfterAStartOnAnEmptyDatabaseIsListed()
		{
			Answer("Hinweis", () => Start(false));
			Doc("Angebot.txt", DateTime.Now, "Angebot Preisliste");

			Assert.Null(Answer(Assistant, () => Search("angebot")));

			NodeCollection groups = F<TreeControl>("itemTree").Nodes;
			Assert.Single(groups);
			Assert.EndsWith("Angebot.txt", groups[0].Nodes[0].Text);
		}

		[Fact]
		public void ClosingTheWindowSavesTheSettingsItSearchedWith()
		{
			Start(true);
			Search("angebot");

			form.KeepTempFiles = true;
			form.Dispose();
			form = null;

			SearchSettings saved = new SearchSettings();
			saved.Load();
			Assert.Equal("angebot", saved.Statements.LastRequest);
			// a saved time range of one year comes back at the next start
			saved.Filters.TimeDayRange = SearchSettings.FilterSettings.eTimeDayRange.ONE_YEAR;
			saved.Save();
			form = new BrameRia.RedDog.SearchForm("de");
			form.Show();
			Assert.True(F<TimeFilterForm>("TimeFilter").lastYearRadio.Checked);
		}
	}
}

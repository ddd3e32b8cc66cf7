using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BrameRia.Connection;
using BrameRia.RedDog.SearchDlg;
using Xunit;

namespace BrameRia.Tests
{
	/// <summary>
	/// The client's settings dialog (Settings.xml) and the connection dialogs (RedDogDB.xml), driven through their own
	/// controls. Both files lie beside the program under the path the code builds (StartupPath + "\\...").
	/// </summary>
	public class SettingsTests : IDisposable
	{
		ResourceManager strings = new ResourceManager("BrameRia.RedDog.strings", typeof(SearchSettings).Assembly);
		string settingsFile = Application.StartupPath + "\\Settings.xml";
		string databaseFile = Application.StartupPath + @"\RedDogDB.xml";
		// where ServerConnection looks; the same file when the program runs with MONO_IOMAP=all (or on Windows)
		string databaseFileMapped = Path.Combine(Application.StartupPath, "RedDogDB.xml");

		public SettingsTests()
		{
			Dispose();
		}

		public void Dispose()
		{
			File.Delete(settingsFile);
			File.Delete(databaseFile);
			File.Delete(databaseFileMapped);
		}

		static T F<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void SettingsChangedInTheDialogAndOkdAreReadBackFromSettingsXml()
		{
			SearchSettingsForm form = new SearchSettingsForm(strings);
			form.Show();
			F<RadioButton>(form, "autoSaveRadio").Checked = true;
			F<NumericUpDown>(form, "minSizeUpDown").Value = 40;
			F<NumericUpDown>(form, "minYearUpDown").Value = 800;
			F<RadioButton>(form, "hits100Radio").Checked = true;
			F<RadioButton>(form, "regexMatchRadio").Checked = true;
			F<RadioButton>(form, "ascendingRadio").Checked = true;
			F<CheckBox>(form, "caseCheck").Checked = true;
			F<CheckBox>(form, "includeSystemCheck").Checked = true;
			F<TextBox>(form, "searchTextBox").Text = "50";
			F<RadioButton>(form, "orRadio").Checked = true;
			F<CheckBox>(form, "hiddenCheck").Checked = false;
			F<RadioButton>(form, "archiveNoRadio").Checked = true;
			F<ListBox>(form, "criteriaList").Items.Add("angebot preisliste");
			F<NumericUpDown>(form, "maxResultsUpDown").Value = 10;
			Label headline = F<Label>(form, "fontHeadlinePreviewLabel");
			headline.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold | FontStyle.Italic);
			headline.ForeColor = Color.FromArgb(200, 10, 20);
			F<Button>(form, "applyButton").PerformClick();

			SearchSettings loaded = new SearchSettings();
			loaded.Load();

			Assert.False(form.Visible);
			Assert.True(loaded.SettingsAutoSave);
			Assert.Equal(40, loaded.Dialog.Top);
			Assert.Equal(800, loaded.Dialog.Width);
			Assert.Equal(SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED, loaded.Menubar.ResultCount);
			Assert.Equal(SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY, loaded.ResultList.DesktopResultView);
			Assert.True(loaded.Web.GoogleCom);
			Assert.True(loaded.Web.YahooDe);
			Assert.False(loaded.Web.MsnCom);
			Assert.Equal(50, loaded.Web.Hits);
			Assert.True(loaded.Menubar.MethodOr);
			Assert.False(loaded.Menubar.MethodAnd);
			Assert.False(loaded.Menubar.ViewShowFilter);
			Assert.Equal(SearchSettings.FilterSettings.eActiveFilter.EMAIL, loaded.Filters.ActiveFilter);
			Assert.Equal(new object[] { "angebot preisliste" }, loaded.Statements.Requests.ToArray());
			Assert.Equal(10, loaded.Statements.StatementCount);
			Assert.Equal(12F, loaded.FontDesktopHeadline.Size);
			Assert.Equal(GraphicsUnit.Point, loaded.FontDesktopHeadline.Unit);
			Assert.Equal(FontStyle.Bold | FontStyle.Italic, loaded.FontDesktopHeadline.Style);
			Assert.Equal(Color.FromArgb(200, 10, 20).ToArgb(), loaded.FontColorDesktopHeadline.ToArgb());
		}

		[Fact]
		public void DialogOverTheMainWindowsSettingsCancelLeavesThemAndOkSurvivesTheMainWindowsSave()
		{
			SearchSettings shared = new SearchSettings();
			shared.Statements.AddRecent("vertrag");
			shared.Save();
			byte[] before = File.ReadAllBytes(settingsFile);

			SearchSettingsForm form = new SearchSettingsForm(strings, shared);
			form.Show();
			F<RadioButton>(form, "hits500Radio").Checked = true;
			F<Button>(form, "cancelButton2").PerformClick();

			Assert.Equal(before, File.ReadAllBytes(settingsFile));
			Assert.Equal(SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE, shared.Menubar.ResultCount);

			form = new SearchSettingsForm(strings, shared);
			form.Show();
			Assert.Equal("vertrag", F<ListBox>(form, "criteriaList").Items[0]);
			F<RadioButton>(form, "hits500Radio").Checked = true;
			F<Button>(form, "applyButton").PerformClick();
			shared.Statements.AddRecent("rechnung");
			shared.Save();

			SearchSettings loaded = new SearchSettings();
			loaded.Load();
			Assert.Equal(SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED, loaded.Menubar.ResultCount);
			Assert.Equal(new object[] { "rechnung", "vertrag" }, loaded.Statements.Requests.ToArray());
		}

		[Fact]
		public void StandardButtonsResetTheControlsButNotTheSettings()
		{
			SearchSettings shared = new SearchSettings();
			shared.Web.GoogleCom = true;
			shared.Web.Hits = 20;
			shared.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.Ten;
			SearchSettingsForm form = new SearchSettingsForm(strings, shared);
			form.Show();
			Assert.True(F<CheckBox>(form, "caseCheck").Checked);

			F<Button>(form, "setAllDefaultButton").PerformClick();

			Assert.False(F<CheckBox>(form, "caseCheck").Checked);
			Assert.Equal("100", F<TextBox>(form, "searchTextBox").Text);
			Assert.True(F<RadioButton>(form, "hits25Radio").Checked);
			Assert.True(shared.Web.GoogleCom);
			Assert.Equal(SearchSettings.MenubarSettings.eResultCount.Ten, shared.Menubar.ResultCount);
			form.Close();
		}

		[Fact]
		public void SettingsXmlKeepsTheMailFilterAndAllTheWeb()
		{
			SearchSettings settings = new SearchSettings();
			settings.Filters.MailFrom = "meier@example.org";
			settings.Filters.MailSubject = "Angebot";
			settings.Web.AllTheWebCom = true;
			settings.Save();

			SearchSettings loaded = new SearchSettings();
			loaded.Load();

			Assert.Equal("meier@example.org", loaded.Filters.MailFrom);
			Assert.Equal("Angebot", loaded.Filters.MailSubject);
			Assert.True(loaded.Web.AllTheWebCom);
		}

		// ConnectionSettingsForm opens ConnectionEditDialog modally; a timer fills and confirms it from inside that loop
		static void WhenEditDialogOpens(Action<ConnectionEditDialog> fill)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				ConnectionEditDialog dialog = null;
				foreach (Form open in Application.OpenForms)
					if (open is ConnectionEditDialog && open.Visible)
						dialog = (ConnectionEditDialog)open;
				if (dialog == null)
					return;
				timer.Stop();
				fill(dialog);
			};
			timer.Start();
		}

		void SeedLocalServer()
		{
			CConnectionSettings seed = new CConnectionSettings();
			CConnectionSettings.CConnectionSet local = new CConnectionSettings.CConnectionSet();
			local.sDescription = "Lokal";
			seed._ConnectionsList.Add(local);
			seed.WriteConnections();
		}

		[Fact]
		public void ServerAddedThroughTheConnectionDialogsIsInRedDogDBForBothReaders()
		{
			SeedLocalServer();
			ConnectionSettingsForm form = new ConnectionSettingsForm(strings);
			form.Show();
			Assert.Empty(F<ListView>(form, "listView").Items);

			WhenEditDialogOpens(delegate(ConnectionEditDialog dialog)
			{
				F<TextBox>(dialog, "txtDescription").Text = "Archiv";
				F<TextBox>(dialog, "txtServerName").Text = "127.0.0.1";
				F<TextBox>(dialog, "txtPort").Text = "2401";
				F<TextBox>(dialog, "txtFTPPort").Text = "2402";
				F<TextBox>(dialog, "txtDatabase").Text = "Vertrieb";
				F<TextBox>(dialog, "txtUser").Text = "meier";
				F<TextBox>(dialog, "txtPassword").Text = "geheim";
				F<CheckBox>(dialog, "cboxSavePassword").Checked = true;
				F<Button>(dialog, "btnOK").PerformClick();
			});
			F<Button>(form, "btnNew").PerformClick();
			Assert.Equal("Archiv", F<ListView>(form, "listView").Items[0].Text);
			F<Button>(form, "btnOK").PerformClick();
			Assert.DoesNotContain("geheim", File.ReadAllText(databaseFile));

			CConnectionSettings settings = new CConnectionSettings();
			settings.ReadConnections();
			Assert.Equal(2, settings._ConnectionsList.Count);
			CConnectionSettings.CConnectionSet added = (CConnectionSettings.CConnectionSet)settings._ConnectionsList[1];
			Assert.Equal("127.0.0.1", added.sServerName);
			Assert.Equal("Vertrieb", added.sServerDatabase);
			Assert.Equal("geheim", added.sUPW);

			if (!File.Exists(databaseFileMapped))
				File.Copy(databaseFile, databaseFileMapped);
			ServerConnection connection = new ServerConnection("", 0, 0, true);
			Assert.Equal(2, connection.CountServerConnections());
			Assert.Equal("Archiv", connection.GetIndexName(1));
			Assert.Equal(2401, connection.TheServer[1].iPort);
			Assert.Equal(2402, connection.TheServer[1].iFTPPort);
			Assert.Equal("meier", connection.TheServer[1].sUser);
			Assert.Equal("geheim", connection.TheServer[1].sUPW);
		}

		[Fact]
		public void ChangedServerKeepsItsPlaceAndAnUnsavedPasswordIsNotWritten()
		{
			SeedLocalServer();
			ConnectionSettingsForm form = new ConnectionSettingsForm(strings);
			form.Show();
			WhenEditDialogOpens(delegate(ConnectionEditDialog dialog)
			{
				F<TextBox>(dialog, "txtDescription").Text = "Archiv";
				F<TextBox>(dialog, "txtPassword").Text = "geheim";
				F<Button>(dialog, "btnOK").PerformClick();
			});
			F<Button>(form, "btnNew").PerformClick();
			ListView list = F<ListView>(form, "listView");
			list.Items[0].Selected = true;
			WhenEditDialogOpens(delegate(ConnectionEditDialog dialog)
			{
				Assert.Equal("Archiv", F<TextBox>(dialog, "txtDescription").Text);
				F<TextBox>(dialog, "txtPort").Text = "8080";
				F<Button>(dialog, "btnOK").PerformClick();
			});
			F<Button>(form, "btnChange").PerformClick();
			F<Button>(form, "btnOK").PerformClick();

			CConnectionSettings settings = new CConnectionSettings();
			settings.ReadConnections();
			Assert.Equal(2, settings._ConnectionsList.Count);
			CConnectionSettings.CConnectionSet changed = (CConnectionSettings.CConnectionSet)settings._ConnectionsList[1];
			Assert.Equal("Archiv", changed.sDescription);
			Assert.Equal("8080", changed.sPort);
			Assert.Equal("", changed.sUPW);
		}

		[Fact]
		public void StringCipherGivesEachEncryptionItsOwnSaltAndDecryptsIt()
		{
			string first = StringCipher.Encrypt("geheim", "schluessel");
			Assert.NotEqual(first, StringCipher.Encrypt("geheim", "schluessel"));
			Assert.Equal("geheim", StringCipher.Decrypt(first, "schluessel"));
			Assert.Equal("", StringCipher.Decrypt(first, "anderer"));
		}

		[Fact]
		public void RedDogDBKeepsTheProxy()
		{
			CConnectionSettings settings = new CConnectionSettings();
			CConnectionSettings.CConnectionSet server = new CConnectionSettings.CConnectionSet();
			server.UseProxy = true;
			server.ProxyHost = "127.0.0.1:3128";
			settings._ConnectionsList.Add(server);
			settings.WriteConnections();

			settings.ReadConnections();

			CConnectionSettings.CConnectionSet read = (CConnectionSettings.CConnectionSet)settings._ConnectionsList[0];
			Assert.True(read.UseProxy);
			Assert.Equal("127.0.0.1:3128", read.ProxyHost);
		}
	}
}

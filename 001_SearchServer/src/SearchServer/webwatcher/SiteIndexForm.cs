using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.WebWatcher
{
	/// <summary>
	/// Designer part of SiteIndexForm (fields and logic in WebWatcher.cs and frmWebWatching.cs): a wizard of four
	/// steps in tabConSteps - 1 introduction, 2 add/remove sites, 3 options per site, 4 indexing (status rows of
	/// CreateStatusRows in optionsListPanel). The status rows read their layout from SiteIndexForm.resx.
	/// </summary>
	public partial class SiteIndexForm
	{
		// LinkCrawler.DownloadLinks stops when it is set
		public static bool CancelRequested = false;
		private bool isIndexing = false;
		private Button reportAddressButton;

		private Uri CreateUri(string url)
		{
			return new Uri(url);
		}

		private void InitializeComponent()
		{
			this.headerPanel = new Panel();
			this.searchServerLogo = new PictureBox();
			this.redDogLogo = new PictureBox();
			this.titleLabel = new Label();
			this.subtitleLabel = new Label();
			this.buttonPanel = new Panel();
			this.navigationPanel = new Panel();
			this.helpButton = new Button();
			this.previousButton = new Button();
			this.nextButton = new Button();
			this.btnConfirm = new Button();
			this.cancelButton = new Button();
			this.btnEnde = new Button();
			this.tabConSteps = new TabControl();
			this.stepOneTab = new TabPage();
			this.stepOnePanel = new Panel();
			this.stepOneHeaderLabel = new Label();
			this.stepOneGroupBox = new GroupBox();
			this.stepOneLabel = new Label();
			this.stepOneDescriptionLabel = new Label();
			this.stepTwoTab = new TabPage();
			this.stepTwoPanel = new Panel();
			this.stepTwoLabel = new Label();
			this.stepTwoHintLabel = new Label();
			this.urlPanel = new Panel();
			this.stepThreeUrlLabel = new Label();
			this.urlTextBox = new TextBox();
			this.browseButton = new Button();
			this.resetButton = new Button();
			this.stepTwoGroupBox = new GroupBox();
			this.pageListBox = new ListBox();
			this.stopButton = new Button();
			this.stepTwoStatusLabel = new Label();
			this.stepThreeTab = new TabPage();
			this.stepThreePanel = new Panel();
			this.stepThreeLabel = new Label();
			this.stepThreeHintLabel = new Label();
			this.checkListPanel = new Panel();
			this.siteCheckedListBox = new CheckedListBox();
			this.optionsPanel = new Panel();
			this.optionsTabControl = new TabControl();
			this.summaryTab = new TabPage();
			this.followLinksCheckBox = new CheckBox();
			this.recursiveCheckBox = new CheckBox();
			this.sameDomainCheckBox = new CheckBox();
			this.ignoreRobotsCheckBox = new CheckBox();
			this.searchImagesCheckBox = new CheckBox();
			this.searchPdfCheckBox = new CheckBox();
			this.logTab = new TabPage();
			this.saveHtmlCheckBox = new CheckBox();
			this.saveTextCheckBox = new CheckBox();
			this.compressCheckBox = new CheckBox();
			this.notifyCheckBox = new CheckBox();
			this.logCheckBox = new CheckBox();
			this.verboseCheckBox = new CheckBox();
			this.reportAddressButton = new Button();
			this.scheduleTab = new TabPage();
			this.serverLabel = new Label();
			this.serverTextBox = new TextBox();
			this.hostTextBox = new TextBox();
			this.portTextBox = new TextBox();
			this.useProxyCheckBox = new CheckBox();
			this.proxyLabel = new Label();
			this.proxyTextBox = new TextBox();
			this.advancedTab = new TabPage();
			this.advancedCheckBox = new CheckBox();
			this.advancedLabel = new Label();
			this.advancedTextBox = new TextBox();
			this.optionsTab = new TabPage();
			this.stepFourPanel = new Panel();
			this.optionsListPanel = new Panel();
			this.progressPanel = new Panel();
			this.progressTitleLabel = new Label();
			this.taskProgressBar = new ProgressBar();
			this.userNameTextBox = new TextBox();
			this.pauseButton = new Button();
			this.descriptionTextBox = new RichTextBox();
			this.headerPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.tabConSteps.SuspendLayout();
			this.stepOneTab.SuspendLayout();
			this.stepTwoTab.SuspendLayout();
			this.stepThreeTab.SuspendLayout();
			this.optionsTabControl.SuspendLayout();
			this.optionsTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// headerPanel
			// 
			this.headerPanel.BackColor = Color.White;
			this.headerPanel.Controls.Add(this.searchServerLogo);
			this.headerPanel.Controls.Add(this.redDogLogo);
			this.headerPanel.Controls.Add(this.titleLabel);
			this.headerPanel.Controls.Add(this.subtitleLabel);
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new Size(680, 64);
			this.searchServerLogo.Location = new Point(8, 8);
			this.searchServerLogo.Name = "searchServerLogo";
			this.searchServerLogo.Size = new Size(48, 48);
			this.redDogLogo.Location = new Point(624, 8);
			this.redDogLogo.Name = "redDogLogo";
			this.redDogLogo.Size = new Size(48, 48);
			this.titleLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
			this.titleLabel.Location = new Point(64, 8);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new Size(552, 24);
			this.titleLabel.Text = "Willkommen beim WebWatcher";
			this.subtitleLabel.Location = new Point(64, 36);
			this.subtitleLabel.Name = "subtitleLabel";
			this.subtitleLabel.Size = new Size(552, 20);
			this.subtitleLabel.Text = "Webseiten herunterladen und in den Index aufnehmen";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.helpButton);
			this.buttonPanel.Controls.Add(this.navigationPanel);
			this.buttonPanel.Dock = DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new Size(680, 44);
			this.helpButton.Location = new Point(8, 10);
			this.helpButton.Name = "helpButton";
			this.helpButton.Size = new Size(80, 24);
			this.helpButton.Text = "Hilfe";
			this.helpButton.Click += new EventHandler(this.OnPlaceholderEvent);
			this.navigationPanel.Controls.Add(this.previousButton);
			this.navigationPanel.Controls.Add(this.nextButton);
			this.navigationPanel.Controls.Add(this.btnConfirm);
			this.navigationPanel.Controls.Add(this.cancelButton);
			this.navigationPanel.Controls.Add(this.btnEnde);
			this.navigationPanel.Dock = DockStyle.Right;
			this.navigationPanel.Name = "navigationPanel";
			this.navigationPanel.Size = new Size(440, 44);
			this.previousButton.Enabled = false;
			this.previousButton.Location = new Point(8, 10);
			this.previousButton.Name = "previousButton";
			this.previousButton.Size = new Size(80, 24);
			this.previousButton.Text = "< Zurück";
			this.previousButton.Click += new EventHandler(this.OnPlaceholderEvent);
			this.nextButton.Location = new Point(96, 10);
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = new Size(80, 24);
			this.nextButton.Text = "Weiter >";
			this.nextButton.Click += new EventHandler(this.OnNextStep);
			this.btnConfirm.Enabled = false;
			this.btnConfirm.Location = new Point(184, 10);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new Size(80, 24);
			this.btnConfirm.Text = "Start";
			this.btnConfirm.Click += new EventHandler(this.OnStartIndexing);
			this.cancelButton.Enabled = false;
			this.cancelButton.Location = new Point(272, 10);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(80, 24);
			this.cancelButton.Text = "Abbrechen";
			this.cancelButton.Click += new EventHandler(this.OnCancelClick);
			this.btnEnde.DialogResult = DialogResult.OK;
			this.btnEnde.Location = new Point(352, 10);
			this.btnEnde.Name = "btnEnde";
			this.btnEnde.Size = new Size(80, 24);
			this.btnEnde.Text = "Beenden";
			// 
			// tabConSteps: the four steps
			// 
			this.tabConSteps.Controls.Add(this.stepOneTab);
			this.tabConSteps.Controls.Add(this.stepTwoTab);
			this.tabConSteps.Controls.Add(this.stepThreeTab);
			this.tabConSteps.Controls.Add(this.optionsTab);
			this.tabConSteps.Dock = DockStyle.Fill;
			this.tabConSteps.Name = "tabConSteps";
			this.tabConSteps.SelectedIndex = 0;
			this.tabConSteps.Size = new Size(680, 372);
			// 
			// step 1: introduction
			// 
			this.stepOneTab.Controls.Add(this.stepOnePanel);
			this.stepOneTab.Name = "stepOneTab";
			this.stepOneTab.Text = "1";
			this.stepOnePanel.Controls.Add(this.stepOneHeaderLabel);
			this.stepOnePanel.Controls.Add(this.stepOneGroupBox);
			this.stepOnePanel.Dock = DockStyle.Fill;
			this.stepOnePanel.Name = "stepOnePanel";
			this.stepOneHeaderLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.stepOneHeaderLabel.Location = new Point(16, 16);
			this.stepOneHeaderLabel.Name = "stepOneHeaderLabel";
			this.stepOneHeaderLabel.Size = new Size(640, 24);
			this.stepOneHeaderLabel.Text = "WebWatcher";
			this.stepOneGroupBox.Controls.Add(this.stepOneLabel);
			this.stepOneGroupBox.Controls.Add(this.stepOneDescriptionLabel);
			this.stepOneGroupBox.Location = new Point(16, 48);
			this.stepOneGroupBox.Name = "stepOneGroupBox";
			this.stepOneGroupBox.Size = new Size(640, 280);
			this.stepOneLabel.Location = new Point(16, 24);
			this.stepOneLabel.Name = "stepOneLabel";
			this.stepOneLabel.Size = new Size(608, 40);
			this.stepOneLabel.Text = "Der WebWatcher lädt die Seiten von Webseiten herunter, folgt ihren Links und nimmt sie in den Index auf.";
			this.stepOneDescriptionLabel.Location = new Point(16, 72);
			this.stepOneDescriptionLabel.Name = "stepOneDescriptionLabel";
			this.stepOneDescriptionLabel.Size = new Size(608, 80);
			this.stepOneDescriptionLabel.Text = "Schritt 2: Webseiten hinzufügen\nSchritt 3: Einstellungen je Webseite\nSchritt 4: Indizieren";
			// 
			// step 2: add and remove sites
			// 
			this.stepTwoTab.Controls.Add(this.stepTwoPanel);
			this.stepTwoTab.Name = "stepTwoTab";
			this.stepTwoTab.Text = "2";
			this.stepTwoPanel.Controls.Add(this.stepTwoLabel);
			this.stepTwoPanel.Controls.Add(this.stepTwoHintLabel);
			this.stepTwoPanel.Controls.Add(this.urlPanel);
			this.stepTwoPanel.Controls.Add(this.stepTwoGroupBox);
			this.stepTwoPanel.Dock = DockStyle.Fill;
			this.stepTwoPanel.Name = "stepTwoPanel";
			this.stepTwoLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.stepTwoLabel.Location = new Point(16, 8);
			this.stepTwoLabel.Name = "stepTwoLabel";
			this.stepTwoLabel.Size = new Size(640, 20);
			this.stepTwoLabel.Text = "Neue Webseite";
			this.stepTwoHintLabel.Location = new Point(16, 28);
			this.stepTwoHintLabel.Name = "stepTwoHintLabel";
			this.stepTwoHintLabel.Size = new Size(640, 20);
			this.stepTwoHintLabel.Text = "Adresse der Startseite eingeben, z.B. www.beispiel.de";
			this.urlPanel.Controls.Add(this.stepThreeUrlLabel);
			this.urlPanel.Controls.Add(this.urlTextBox);
			this.urlPanel.Controls.Add(this.browseButton);
			this.urlPanel.Controls.Add(this.resetButton);
			this.urlPanel.Location = new Point(16, 52);
			this.urlPanel.Name = "urlPanel";
			this.urlPanel.Size = new Size(640, 32);
			this.stepThreeUrlLabel.Location = new Point(0, 8);
			this.stepThreeUrlLabel.Name = "stepThreeUrlLabel";
			this.stepThreeUrlLabel.Size = new Size(64, 16);
			this.stepThreeUrlLabel.Text = "Adresse:";
			this.urlTextBox.Location = new Point(64, 4);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new Size(432, 20);
			this.browseButton.Location = new Point(500, 4);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new Size(32, 22);
			this.browseButton.Text = "...";
			this.browseButton.Click += new EventHandler(this.OnPlaceholderEvent);
			this.resetButton.Location = new Point(540, 4);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new Size(100, 22);
			this.resetButton.Text = "Hinzufügen";
			this.resetButton.Click += new EventHandler(this.OnStartClick);
			this.stepTwoGroupBox.Controls.Add(this.pageListBox);
			this.stepTwoGroupBox.Controls.Add(this.stopButton);
			this.stepTwoGroupBox.Controls.Add(this.stepTwoStatusLabel);
			this.stepTwoGroupBox.Location = new Point(16, 92);
			this.stepTwoGroupBox.Name = "stepTwoGroupBox";
			this.stepTwoGroupBox.Size = new Size(640, 240);
			this.stepTwoGroupBox.Text = "Webseiten";
			this.pageListBox.Location = new Point(12, 20);
			this.pageListBox.Name = "pageListBox";
			this.pageListBox.Size = new Size(500, 186);
			this.pageListBox.SelectedIndexChanged += new EventHandler(this.SyncListSelection);
			this.stopButton.Location = new Point(524, 20);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new Size(100, 24);
			this.stopButton.Text = "Entfernen";
			this.stopButton.Click += new EventHandler(this.OnRemoveClick);
			this.stepTwoStatusLabel.Location = new Point(12, 212);
			this.stepTwoStatusLabel.Name = "stepTwoStatusLabel";
			this.stepTwoStatusLabel.Size = new Size(612, 20);
			// 
			// step 3: options per site
			// 
			this.stepThreeTab.Controls.Add(this.stepThreePanel);
			this.stepThreeTab.Name = "stepThreeTab";
			this.stepThreeTab.Text = "3";
			this.stepThreePanel.Controls.Add(this.stepThreeLabel);
			this.stepThreePanel.Controls.Add(this.stepThreeHintLabel);
			this.stepThreePanel.Controls.Add(this.checkListPanel);
			this.stepThreePanel.Controls.Add(this.optionsPanel);
			this.stepThreePanel.Dock = DockStyle.Fill;
			this.stepThreePanel.Name = "stepThreePanel";
			this.stepThreeLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
			this.stepThreeLabel.Location = new Point(16, 8);
			this.stepThreeLabel.Name = "stepThreeLabel";
			this.stepThreeLabel.Size = new Size(640, 20);
			this.stepThreeLabel.Text = "Einstellungen";
			this.stepThreeHintLabel.Location = new Point(16, 28);
			this.stepThreeHintLabel.Name = "stepThreeHintLabel";
			this.stepThreeHintLabel.Size = new Size(640, 20);
			this.stepThreeHintLabel.Text = "Angehakte Webseiten werden indiziert.";
			this.checkListPanel.Controls.Add(this.siteCheckedListBox);
			this.checkListPanel.Location = new Point(16, 52);
			this.checkListPanel.Name = "checkListPanel";
			this.checkListPanel.Size = new Size(220, 280);
			this.siteCheckedListBox.Dock = DockStyle.Fill;
			this.siteCheckedListBox.Name = "siteCheckedListBox";
			this.optionsPanel.Controls.Add(this.optionsTabControl);
			this.optionsPanel.Location = new Point(244, 52);
			this.optionsPanel.Name = "optionsPanel";
			this.optionsPanel.Size = new Size(412, 280);
			this.optionsTabControl.Controls.Add(this.summaryTab);
			this.optionsTabControl.Controls.Add(this.logTab);
			this.optionsTabControl.Controls.Add(this.scheduleTab);
			this.optionsTabControl.Controls.Add(this.advancedTab);
			this.optionsTabControl.Dock = DockStyle.Fill;
			this.optionsTabControl.Name = "optionsTabControl";
			this.optionsTabControl.SelectedIndex = 0;
			// links
			this.summaryTab.Controls.Add(this.followLinksCheckBox);
			this.summaryTab.Controls.Add(this.recursiveCheckBox);
			this.summaryTab.Controls.Add(this.sameDomainCheckBox);
			this.summaryTab.Controls.Add(this.ignoreRobotsCheckBox);
			this.summaryTab.Controls.Add(this.searchImagesCheckBox);
			this.summaryTab.Controls.Add(this.searchPdfCheckBox);
			this.summaryTab.Name = "summaryTab";
			this.summaryTab.Text = "Links";
			SetOption(this.followLinksCheckBox, "followLinksCheckBox", "Links folgen", 0);
			SetOption(this.recursiveCheckBox, "recursiveCheckBox", "Rekursiv", 1);
			SetOption(this.sameDomainCheckBox, "sameDomainCheckBox", "Nur Links der gleichen Domain", 2);
			SetOption(this.ignoreRobotsCheckBox, "ignoreRobotsCheckBox", "robots.txt nicht beachten", 3);
			SetOption(this.searchImagesCheckBox, "searchImagesCheckBox", "Bilder", 4);
			SetOption(this.searchPdfCheckBox, "searchPdfCheckBox", "PDF-Dateien", 5);
			// saving and report
			this.logTab.Controls.Add(this.saveHtmlCheckBox);
			this.logTab.Controls.Add(this.saveTextCheckBox);
			this.logTab.Controls.Add(this.compressCheckBox);
			this.logTab.Controls.Add(this.notifyCheckBox);
			this.logTab.Controls.Add(this.logCheckBox);
			this.logTab.Controls.Add(this.verboseCheckBox);
			this.logTab.Controls.Add(this.reportAddressButton);
			this.logTab.Name = "logTab";
			this.logTab.Text = "Speichern";
			SetOption(this.saveHtmlCheckBox, "saveHtmlCheckBox", "HTML speichern", 0);
			SetOption(this.saveTextCheckBox, "saveTextCheckBox", "Text speichern", 1);
			SetOption(this.compressCheckBox, "compressCheckBox", "Komprimieren", 2);
			SetOption(this.notifyCheckBox, "notifyCheckBox", "Bericht per Mail", 3);
			SetOption(this.logCheckBox, "logCheckBox", "Protokoll schreiben", 4);
			SetOption(this.verboseCheckBox, "verboseCheckBox", "Ausführliches Protokoll", 5);
			// the report address is entered in the options dialog of the sites
			this.reportAddressButton.Location = new Point(12, 180);
			this.reportAddressButton.Name = "reportAddressButton";
			this.reportAddressButton.Size = new Size(160, 24);
			this.reportAddressButton.Text = "Mail-Adresse ...";
			this.reportAddressButton.Click += new EventHandler(this.OnReportAddressClick);
			// connection
			this.scheduleTab.Controls.Add(this.serverLabel);
			this.scheduleTab.Controls.Add(this.serverTextBox);
			this.scheduleTab.Controls.Add(this.hostTextBox);
			this.scheduleTab.Controls.Add(this.portTextBox);
			this.scheduleTab.Controls.Add(this.useProxyCheckBox);
			this.scheduleTab.Controls.Add(this.proxyLabel);
			this.scheduleTab.Controls.Add(this.proxyTextBox);
			this.scheduleTab.Name = "scheduleTab";
			this.scheduleTab.Text = "Verbindung";
			this.serverLabel.Location = new Point(12, 14);
			this.serverLabel.Name = "serverLabel";
			this.serverLabel.Size = new Size(100, 16);
			this.serverLabel.Text = "Server:";
			this.serverTextBox.Location = new Point(112, 12);
			this.serverTextBox.Name = "serverTextBox";
			this.serverTextBox.Size = new Size(272, 20);
			SetOption(this.useProxyCheckBox, "useProxyCheckBox", "Proxy verwenden", 2);
			this.hostTextBox.Location = new Point(112, 96);
			this.hostTextBox.Name = "hostTextBox";
			this.hostTextBox.Size = new Size(200, 20);
			this.portTextBox.Location = new Point(320, 96);
			this.portTextBox.Name = "portTextBox";
			this.portTextBox.Size = new Size(64, 20);
			this.proxyLabel.Location = new Point(12, 130);
			this.proxyLabel.Name = "proxyLabel";
			this.proxyLabel.Size = new Size(100, 16);
			this.proxyLabel.Text = "Timeout (s):";
			this.proxyTextBox.Location = new Point(112, 128);
			this.proxyTextBox.Name = "proxyTextBox";
			this.proxyTextBox.Size = new Size(64, 20);
			// advanced
			this.advancedTab.Controls.Add(this.advancedCheckBox);
			this.advancedTab.Controls.Add(this.advancedLabel);
			this.advancedTab.Controls.Add(this.advancedTextBox);
			this.advancedTab.Name = "advancedTab";
			this.advancedTab.Text = "Erweitert";
			SetOption(this.advancedCheckBox, "advancedCheckBox", "Erweiterte Optionen", 0);
			this.advancedLabel.Location = new Point(12, 40);
			this.advancedLabel.Name = "advancedLabel";
			this.advancedLabel.Size = new Size(372, 16);
			this.advancedLabel.Text = "Optionen:";
			this.advancedTextBox.Location = new Point(12, 60);
			this.advancedTextBox.Multiline = true;
			this.advancedTextBox.Name = "advancedTextBox";
			this.advancedTextBox.Size = new Size(372, 150);
			// 
			// step 4: indexing
			// 
			this.optionsTab.Controls.Add(this.stepFourPanel);
			this.optionsTab.Name = "optionsTab";
			this.optionsTab.Text = "4";
			this.stepFourPanel.Controls.Add(this.optionsListPanel);
			this.stepFourPanel.Controls.Add(this.progressPanel);
			this.stepFourPanel.Controls.Add(this.descriptionTextBox);
			this.stepFourPanel.Dock = DockStyle.Fill;
			this.stepFourPanel.Name = "stepFourPanel";
			this.optionsListPanel.Location = new Point(0, 0);
			this.optionsListPanel.Name = "optionsListPanel";
			this.optionsListPanel.Size = new Size(672, 90);
			this.progressPanel.Controls.Add(this.progressTitleLabel);
			this.progressPanel.Controls.Add(this.taskProgressBar);
			this.progressPanel.Controls.Add(this.userNameTextBox);
			this.progressPanel.Controls.Add(this.pauseButton);
			this.progressPanel.Location = new Point(0, 92);
			this.progressPanel.Name = "progressPanel";
			this.progressPanel.Size = new Size(672, 76);
			this.progressTitleLabel.Location = new Point(20, 4);
			this.progressTitleLabel.Name = "progressTitleLabel";
			this.progressTitleLabel.Size = new Size(528, 16);
			this.progressTitleLabel.Visible = false;
			this.taskProgressBar.Location = new Point(20, 24);
			this.taskProgressBar.Name = "taskProgressBar";
			this.taskProgressBar.Size = new Size(528, 16);
			this.taskProgressBar.Visible = false;
			this.userNameTextBox.Location = new Point(20, 48);
			this.userNameTextBox.Name = "userNameTextBox";
			this.userNameTextBox.ReadOnly = true;
			this.userNameTextBox.Size = new Size(528, 20);
			this.pauseButton.Location = new Point(556, 44);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new Size(100, 24);
			this.pauseButton.Text = "Pause";
			this.pauseButton.Click += new EventHandler(this.OnPlaceholderEvent);
			this.descriptionTextBox.Location = new Point(20, 172);
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.ReadOnly = true;
			this.descriptionTextBox.Size = new Size(636, 160);
			// 
			// SiteIndexForm
			// 
			this.AcceptButton = this.nextButton;
			this.CancelButton = this.btnEnde;
			this.ClientSize = new Size(680, 480);
			this.Controls.Add(this.tabConSteps);
			this.Controls.Add(this.buttonPanel);
			this.Controls.Add(this.headerPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SiteIndexForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "WebWatcher";
			this.headerPanel.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.tabConSteps.ResumeLayout(false);
			this.stepOneTab.ResumeLayout(false);
			this.stepTwoTab.ResumeLayout(false);
			this.stepThreeTab.ResumeLayout(false);
			this.optionsTabControl.ResumeLayout(false);
			this.optionsTab.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			CancelRequested = true;
		}

		private void OnReportAddressClick(object sender, EventArgs e)
		{
			SiteOptionsForm options = new SiteOptionsForm();
			options.ShowDialog();
			options.Dispose();
		}

		// one check box of the options pages, in row "row"
		private void SetOption(CheckBox box, string name, string text, int row)
		{
			box.Location = new Point(12, 12 + row * 28);
			box.Name = name;
			box.Size = new Size(372, 24);
			box.Text = text;
		}
	}
}

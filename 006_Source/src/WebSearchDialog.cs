/*
 * A borderless panel that lists search engine hosts as check boxes, grouped into country tabs,
 * next to a hit-count box and two option check boxes. The constructor builds the controls, turns
 * the form into an embeddable child control and fills the button and option texts from the given
 * resource manager. Each engine check box stores its host name in Tag. GetSelectedEngineTags reads
 * the .Com and .De boxes and the AllTheWeb box, then joins the hosts of the checked ones into one
 * delimited string. DeselectAllButton_Click and ShowDomainLabels reset the checked state and the
 * texts of the .Com and .De boxes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Management;
using System.Resources;

namespace BrameRia.RedDog
{
	public class WebSearchDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set once by the constructor and read only there, to look up the localized control texts.
        /// </summary>
        private System.Resources.ResourceManager _resourceManager;

        private Crownwood.DotNetMagic.Controls.TabControl OuterTabControl;
        private Crownwood.DotNetMagic.Controls.TabPage GeneralTabPage;
        private OOGroup.Windows.Forms.ImageButton ImportHitsButton;
        private OOGroup.Windows.Forms.ImageButton DeselectAllButton;
        private System.Windows.Forms.Label ResultsLabel;
        /// <summary>
        /// Public and preset to "100" by InitializeComponent; nothing here parses or limits it, so
        /// whoever reads it must check the number.
        /// </summary>
        public System.Windows.Forms.TextBox WebResultsTextBox;
        public System.Windows.Forms.CheckBox OpenResultsInBrowserCheckBox;
        public System.Windows.Forms.CheckBox ShowErrorCheckBox;
        private Crownwood.DotNetMagic.Controls.TabControl WebTabControl;
        private Crownwood.DotNetMagic.Controls.TabPage ComTabPage;
        public System.Windows.Forms.CheckBox AllTheWebComCheckBox;
        public System.Windows.Forms.CheckBox AltavistaComCheckBox;
        public System.Windows.Forms.CheckBox YahooComCheckBox;
        public System.Windows.Forms.CheckBox MicrosoftComCheckBox;
        public System.Windows.Forms.CheckBox MsnComCheckBox;
        public System.Windows.Forms.CheckBox GoogleComCheckBox;
        public Crownwood.DotNetMagic.Controls.TabPage DeTabPage;
        public System.Windows.Forms.CheckBox AltavistaDeCheckBox;
        public System.Windows.Forms.CheckBox YahooDeCheckBox;
        public System.Windows.Forms.CheckBox MicrosoftDeCheckBox;
        public System.Windows.Forms.CheckBox MsnDeCheckBox;
        public System.Windows.Forms.CheckBox GoogleDeCheckBox;
        public Crownwood.DotNetMagic.Controls.TabPage FrTabPage;
        public System.Windows.Forms.CheckBox AltavistaFrCheckBox;
        public System.Windows.Forms.CheckBox YahooFrCheckBox;
        public System.Windows.Forms.CheckBox MicrosoftFrCheckBox;
        public System.Windows.Forms.CheckBox MsnFrCheckBox;
        public System.Windows.Forms.CheckBox GoogleFrCheckBox;
        public Crownwood.DotNetMagic.Controls.TabPage EsTabPage;
        public System.Windows.Forms.CheckBox AltavistaEsCheckBox;
        public System.Windows.Forms.CheckBox YahooEsCheckBox;
        public System.Windows.Forms.CheckBox MicrosoftEsCheckBox;
        public System.Windows.Forms.CheckBox MsnEsCheckBox;
        public System.Windows.Forms.CheckBox GoogleEsCheckBox;
        public Crownwood.DotNetMagic.Controls.TabPage ItTabPage;
        public System.Windows.Forms.CheckBox AltavistaItCheckBox;
        public System.Windows.Forms.CheckBox YahooItCheckBox;
        public System.Windows.Forms.CheckBox MicrosoftItCheckBox;
        public System.Windows.Forms.CheckBox MsnItCheckBox;
        public System.Windows.Forms.CheckBox GoogleItCheckBox;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WebSearchDialog(string sLanguage, System.Resources.ResourceManager RM)
		{
            //
			// Erforderlich für die Windows Form-Designerunterstützung
			//
            this.InitializeComponent();
            // A top-level form cannot be added to another control's Controls collection, because
            // WinForms throws in that case; clearing TopLevel lets a host embed this form as a
            // panel.
            this.TopLevel = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // InitializeComponent creates the .De, .Fr, .Es and .It pages with Visible = false,
            // and these Show calls make them visible again.
            this.GeneralTabPage.Show();
            this.DeTabPage.Show();
            this.ComTabPage.Show();
            this.FrTabPage.Show();
            this.EsTabPage.Show();
            this.ItTabPage.Show();

            this.ComTabPage.Refresh();
            this.WebTabControl.Refresh();
            this.Refresh();

            // The texts must be set after InitializeComponent, which creates the controls they go
            // on; if a key is missing, GetString returns null and the control shows no text.
            _resourceManager = RM;
            this.ImportHitsButton.Text = _resourceManager.GetString("frmSearchDlgXP.WebSearchImportHits");
            this.DeselectAllButton.Text = _resourceManager.GetString("frmSearchDlgXP.WebSearchDeselectAll");
            this.ResultsLabel.Text = _resourceManager.GetString("frmSearchDlgXP.WebSearchHits");
            this.OpenResultsInBrowserCheckBox.Text = _resourceManager.GetString("frmSearchDlgXP.WebSearchResultToBrowser");
            this.ShowErrorCheckBox.Text = _resourceManager.GetString("frmSearchDlgXP.WebSearchShowError");
		}

        /// <summary>
        /// Layout is suspended on every container before it is filled and resumed at the end. Only
        /// ComTabPage and DeTabPage are added to WebTabControl. The Altavista and AllTheWeb boxes
        /// are created disabled, and ImportHitsButton is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.OuterTabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.GeneralTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.DeselectAllButton = new OOGroup.Windows.Forms.ImageButton();
            this.ImportHitsButton = new OOGroup.Windows.Forms.ImageButton();
            this.ResultsLabel = new System.Windows.Forms.Label();
            this.WebResultsTextBox = new System.Windows.Forms.TextBox();
            this.OpenResultsInBrowserCheckBox = new System.Windows.Forms.CheckBox();
            this.ShowErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.WebTabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.ComTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.AllTheWebComCheckBox = new System.Windows.Forms.CheckBox();
            this.AltavistaComCheckBox = new System.Windows.Forms.CheckBox();
            this.YahooComCheckBox = new System.Windows.Forms.CheckBox();
            this.MicrosoftComCheckBox = new System.Windows.Forms.CheckBox();
            this.MsnComCheckBox = new System.Windows.Forms.CheckBox();
            this.GoogleComCheckBox = new System.Windows.Forms.CheckBox();
            this.DeTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.AltavistaDeCheckBox = new System.Windows.Forms.CheckBox();
            this.YahooDeCheckBox = new System.Windows.Forms.CheckBox();
            this.MicrosoftDeCheckBox = new System.Windows.Forms.CheckBox();
            this.MsnDeCheckBox = new System.Windows.Forms.CheckBox();
            this.GoogleDeCheckBox = new System.Windows.Forms.CheckBox();
            this.FrTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.AltavistaFrCheckBox = new System.Windows.Forms.CheckBox();
            this.YahooFrCheckBox = new System.Windows.Forms.CheckBox();
            this.MicrosoftFrCheckBox = new System.Windows.Forms.CheckBox();
            this.MsnFrCheckBox = new System.Windows.Forms.CheckBox();
            this.GoogleFrCheckBox = new System.Windows.Forms.CheckBox();
            this.EsTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.AltavistaEsCheckBox = new System.Windows.Forms.CheckBox();
            this.YahooEsCheckBox = new System.Windows.Forms.CheckBox();
            this.MicrosoftEsCheckBox = new System.Windows.Forms.CheckBox();
            this.MsnEsCheckBox = new System.Windows.Forms.CheckBox();
            this.GoogleEsCheckBox = new System.Windows.Forms.CheckBox();
            this.ItTabPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.AltavistaItCheckBox = new System.Windows.Forms.CheckBox();
            this.YahooItCheckBox = new System.Windows.Forms.CheckBox();
            this.MicrosoftItCheckBox = new System.Windows.Forms.CheckBox();
            this.MsnItCheckBox = new System.Windows.Forms.CheckBox();
            this.GoogleItCheckBox = new System.Windows.Forms.CheckBox();
            this.OuterTabControl.SuspendLayout();
            this.GeneralTabPage.SuspendLayout();
            this.WebTabControl.SuspendLayout();
            this.ComTabPage.SuspendLayout();
            this.DeTabPage.SuspendLayout();
            this.FrTabPage.SuspendLayout();
            this.EsTabPage.SuspendLayout();
            this.ItTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.OuterTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.OuterTabControl.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideAlways;
            this.OuterTabControl.Location = new System.Drawing.Point(8, 8);
            this.OuterTabControl.Name = "tabControl1";
            this.OuterTabControl.OfficeDockSides = false;
            this.OuterTabControl.OfficePixelBorder = false;
            this.OuterTabControl.SelectedIndex = 0;
            this.OuterTabControl.ShowArrows = false;
            this.OuterTabControl.ShowClose = false;
            this.OuterTabControl.Size = new System.Drawing.Size(160, 368);
            this.OuterTabControl.TabIndex = 12;
            this.OuterTabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.GeneralTabPage});
            this.OuterTabControl.TextTips = true;
            this.OuterTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPageGes
            // 
            this.GeneralTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.GeneralTabPage.Controls.Add(this.DeselectAllButton);
            this.GeneralTabPage.Controls.Add(this.ImportHitsButton);
            this.GeneralTabPage.Controls.Add(this.ResultsLabel);
            this.GeneralTabPage.Controls.Add(this.WebResultsTextBox);
            this.GeneralTabPage.Controls.Add(this.OpenResultsInBrowserCheckBox);
            this.GeneralTabPage.Controls.Add(this.ShowErrorCheckBox);
            this.GeneralTabPage.Controls.Add(this.WebTabControl);
            this.GeneralTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.Location = new System.Drawing.Point(0, 0);
            this.GeneralTabPage.Name = "tabPageGes";
            this.GeneralTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.GeneralTabPage.Size = new System.Drawing.Size(160, 368);
            this.GeneralTabPage.TabIndex = 3;
            this.GeneralTabPage.ToolTip = "Page";
            // 
            // button2
            // 
            this.ImportHitsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ImportHitsButton.Location = new System.Drawing.Point(16, 328);
            this.ImportHitsButton.Name = "button2";
            this.ImportHitsButton.Size = new System.Drawing.Size(120, 24);
            this.ImportHitsButton.TabIndex = 17;
            this.ImportHitsButton.BackColor = System.Drawing.SystemColors.Control;
            this.ImportHitsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ImportHitsButton.Visible = false;
            // 
            // button1
            // 
            this.DeselectAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.DeselectAllButton.Location = new System.Drawing.Point(16, 248);
            this.DeselectAllButton.Name = "button1";
            this.DeselectAllButton.Size = new System.Drawing.Size(120, 24);
            this.DeselectAllButton.TabIndex = 16;
            this.DeselectAllButton.BackColor = System.Drawing.SystemColors.Control;
            this.DeselectAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeselectAllButton.Click += new System.EventHandler(this.DeselectAllButton_Click);
            // 
            // lblResults
            // 
            this.ResultsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ResultsLabel.Location = new System.Drawing.Point(56, 307);
            this.ResultsLabel.Name = "lblResults";
            this.ResultsLabel.Size = new System.Drawing.Size(72, 16);
            this.ResultsLabel.TabIndex = 15;
            // 
            // txtWebResults
            // 
            this.WebResultsTextBox.Location = new System.Drawing.Point(16, 304);
            this.WebResultsTextBox.Name = "txtWebResults";
            this.WebResultsTextBox.Size = new System.Drawing.Size(32, 21);
            this.WebResultsTextBox.TabIndex = 14;
            this.WebResultsTextBox.Text = "100";
            this.WebResultsTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkWWWToBrowser
            // 
            this.OpenResultsInBrowserCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OpenResultsInBrowserCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.OpenResultsInBrowserCheckBox.Location = new System.Drawing.Point(16, 280);
            this.OpenResultsInBrowserCheckBox.Name = "chkWWWToBrowser";
            this.OpenResultsInBrowserCheckBox.Size = new System.Drawing.Size(120, 16);
            this.OpenResultsInBrowserCheckBox.TabIndex = 13;
            // 
            // chkShowError
            // 
            this.ShowErrorCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ShowErrorCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ShowErrorCheckBox.Location = new System.Drawing.Point(16, 332);
            this.ShowErrorCheckBox.Name = "chkShowError";
            this.ShowErrorCheckBox.Size = new System.Drawing.Size(120, 16);
            this.ShowErrorCheckBox.TabIndex = 13;
            // 
            // tabControlWeb
            // 
            this.WebTabControl.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
            this.WebTabControl.Location = new System.Drawing.Point(8, 8);
            this.WebTabControl.Name = "tabControlWeb";
            this.WebTabControl.OfficeDockSides = false;
            this.WebTabControl.OfficeStyle = Crownwood.DotNetMagic.Controls.OfficeStyle.Professional;
            this.WebTabControl.SelectedIndex = 0;
            this.WebTabControl.ShowArrows = false;
            this.WebTabControl.ShowClose = false;
            this.WebTabControl.Size = new System.Drawing.Size(141, 232);
            this.WebTabControl.TabIndex = 12;
            this.WebTabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.ComTabPage,
            this.DeTabPage});
            this.WebTabControl.TextTips = true;
            this.WebTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPage1
            // 
            this.ComTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.ComTabPage.Controls.Add(this.AllTheWebComCheckBox);
            this.ComTabPage.Controls.Add(this.AltavistaComCheckBox);
            this.ComTabPage.Controls.Add(this.YahooComCheckBox);
            this.ComTabPage.Controls.Add(this.MicrosoftComCheckBox);
            this.ComTabPage.Controls.Add(this.MsnComCheckBox);
            this.ComTabPage.Controls.Add(this.GoogleComCheckBox);
            this.ComTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.ComTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.ComTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.ComTabPage.Location = new System.Drawing.Point(1, 24);
            this.ComTabPage.Name = "tabPage1";
            this.ComTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.ComTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.ComTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.ComTabPage.Size = new System.Drawing.Size(139, 207);
            this.ComTabPage.TabIndex = 3;
            this.ComTabPage.Title = ".Com";
            this.ComTabPage.ToolTip = "Page";
            // 
            // chkAllthewebCom
            // 
            this.AllTheWebComCheckBox.Enabled = false;
            this.AllTheWebComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AllTheWebComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AllTheWebComCheckBox.Location = new System.Drawing.Point(8, 168);
            this.AllTheWebComCheckBox.Name = "chkAllthewebCom";
            this.AllTheWebComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AllTheWebComCheckBox.TabIndex = 18;
            this.AllTheWebComCheckBox.Tag = "www.alltheweb.com";
            this.AllTheWebComCheckBox.Text = "AllTheWeb.com";
            // 
            // chkAltavistaCom
            // 
            this.AltavistaComCheckBox.Enabled = false;
            this.AltavistaComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AltavistaComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AltavistaComCheckBox.Location = new System.Drawing.Point(8, 136);
            this.AltavistaComCheckBox.Name = "chkAltavistaCom";
            this.AltavistaComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AltavistaComCheckBox.TabIndex = 17;
            this.AltavistaComCheckBox.Tag = "www.altavista.com";
            this.AltavistaComCheckBox.Text = "Altavista.com";
            // 
            // chkYahooCom
            // 
            this.YahooComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YahooComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.YahooComCheckBox.Location = new System.Drawing.Point(8, 104);
            this.YahooComCheckBox.Name = "chkYahooCom";
            this.YahooComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.YahooComCheckBox.TabIndex = 16;
            this.YahooComCheckBox.Tag = "www.yahoo.com";
            this.YahooComCheckBox.Text = "Yahoo.com";
            // 
            // chkMicrosoftCom
            // 
            this.MicrosoftComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MicrosoftComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MicrosoftComCheckBox.Location = new System.Drawing.Point(8, 72);
            this.MicrosoftComCheckBox.Name = "chkMicrosoftCom";
            this.MicrosoftComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MicrosoftComCheckBox.TabIndex = 15;
            this.MicrosoftComCheckBox.Tag = "www.microsoft.com";
            this.MicrosoftComCheckBox.Text = "Microsoft.com";
            // 
            // chkMsnCom
            // 
            this.MsnComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MsnComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MsnComCheckBox.Location = new System.Drawing.Point(8, 40);
            this.MsnComCheckBox.Name = "chkMsnCom";
            this.MsnComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MsnComCheckBox.TabIndex = 14;
            this.MsnComCheckBox.Tag = "www.msn.com";
            this.MsnComCheckBox.Text = "MSN.com";
            // 
            // chkGoogleCom
            // 
            this.GoogleComCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GoogleComCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GoogleComCheckBox.Location = new System.Drawing.Point(8, 8);
            this.GoogleComCheckBox.Name = "chkGoogleCom";
            this.GoogleComCheckBox.Size = new System.Drawing.Size(120, 16);
            this.GoogleComCheckBox.TabIndex = 13;
            this.GoogleComCheckBox.Tag = "www.google.com";
            this.GoogleComCheckBox.Text = "Google.com";
            // 
            // tabPage2
            // 
            this.DeTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.DeTabPage.Controls.Add(this.AltavistaDeCheckBox);
            this.DeTabPage.Controls.Add(this.YahooDeCheckBox);
            this.DeTabPage.Controls.Add(this.MicrosoftDeCheckBox);
            this.DeTabPage.Controls.Add(this.MsnDeCheckBox);
            this.DeTabPage.Controls.Add(this.GoogleDeCheckBox);
            this.DeTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.DeTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.DeTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.DeTabPage.Location = new System.Drawing.Point(1, 24);
            this.DeTabPage.Name = "tabPage2";
            this.DeTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.DeTabPage.Selected = false;
            this.DeTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.DeTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.DeTabPage.Size = new System.Drawing.Size(139, 207);
            this.DeTabPage.TabIndex = 4;
            this.DeTabPage.Title = ".De";
            this.DeTabPage.ToolTip = "Page";
            this.DeTabPage.Visible = false;
            // 
            // chkAltavistaDe
            // 
            this.AltavistaDeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AltavistaDeCheckBox.Enabled = false;
            this.AltavistaDeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AltavistaDeCheckBox.Location = new System.Drawing.Point(8, 136);
            this.AltavistaDeCheckBox.Name = "chkAltavistaDe";
            this.AltavistaDeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AltavistaDeCheckBox.TabIndex = 19;
            this.AltavistaDeCheckBox.Tag = "www.altavista.de";
            this.AltavistaDeCheckBox.Text = "Altavista.de";
            // 
            // chkYahooDe
            // 
            this.YahooDeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YahooDeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.YahooDeCheckBox.Location = new System.Drawing.Point(8, 104);
            this.YahooDeCheckBox.Name = "chkYahooDe";
            this.YahooDeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.YahooDeCheckBox.TabIndex = 18;
            this.YahooDeCheckBox.Tag = "www.yahoo.de";
            this.YahooDeCheckBox.Text = "Yahoo.de";
            // 
            // chkMicrosoftDe
            // 
            this.MicrosoftDeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MicrosoftDeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MicrosoftDeCheckBox.Location = new System.Drawing.Point(8, 72);
            this.MicrosoftDeCheckBox.Name = "chkMicrosoftDe";
            this.MicrosoftDeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MicrosoftDeCheckBox.TabIndex = 17;
            this.MicrosoftDeCheckBox.Tag = "www.microsoft.de";
            this.MicrosoftDeCheckBox.Text = "Microsoft.de";
            // 
            // chkMsnDe
            // 
            this.MsnDeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MsnDeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MsnDeCheckBox.Location = new System.Drawing.Point(8, 40);
            this.MsnDeCheckBox.Name = "chkMsnDe";
            this.MsnDeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MsnDeCheckBox.TabIndex = 16;
            this.MsnDeCheckBox.Tag = "www.msn.de";
            this.MsnDeCheckBox.Text = "MSN.de";
            // 
            // chkGoogleDe
            // 
            this.GoogleDeCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GoogleDeCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GoogleDeCheckBox.Location = new System.Drawing.Point(8, 8);
            this.GoogleDeCheckBox.Name = "chkGoogleDe";
            this.GoogleDeCheckBox.Size = new System.Drawing.Size(120, 16);
            this.GoogleDeCheckBox.TabIndex = 15;
            this.GoogleDeCheckBox.Tag = "www.google.de";
            this.GoogleDeCheckBox.Text = "Google.de";
            // 
            // tabPage3
            // 
            this.FrTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.FrTabPage.Controls.Add(this.AltavistaFrCheckBox);
            this.FrTabPage.Controls.Add(this.YahooFrCheckBox);
            this.FrTabPage.Controls.Add(this.MicrosoftFrCheckBox);
            this.FrTabPage.Controls.Add(this.MsnFrCheckBox);
            this.FrTabPage.Controls.Add(this.GoogleFrCheckBox);
            this.FrTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.FrTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.FrTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.FrTabPage.Location = new System.Drawing.Point(1, 24);
            this.FrTabPage.Name = "tabPage3";
            this.FrTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.FrTabPage.Selected = false;
            this.FrTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.FrTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.FrTabPage.Size = new System.Drawing.Size(139, 207);
            this.FrTabPage.TabIndex = 4;
            this.FrTabPage.Title = ".Fr";
            this.FrTabPage.ToolTip = "Page";
            this.FrTabPage.Visible = false;
            // 
            // chkAltavistaFr
            // 
            this.AltavistaFrCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AltavistaFrCheckBox.Enabled = false;
            this.AltavistaFrCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AltavistaFrCheckBox.Location = new System.Drawing.Point(8, 136);
            this.AltavistaFrCheckBox.Name = "chkAltavistaFr";
            this.AltavistaFrCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AltavistaFrCheckBox.TabIndex = 19;
            this.AltavistaFrCheckBox.Tag = "www.altavista.fr";
            this.AltavistaFrCheckBox.Text = "Altavista.fr";
            // 
            // chkYahooFr
            // 
            this.YahooFrCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YahooFrCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.YahooFrCheckBox.Location = new System.Drawing.Point(8, 104);
            this.YahooFrCheckBox.Name = "chkYahooFr";
            this.YahooFrCheckBox.Size = new System.Drawing.Size(120, 16);
            this.YahooFrCheckBox.TabIndex = 18;
            this.YahooFrCheckBox.Tag = "www.yahoo.fr";
            this.YahooFrCheckBox.Text = "Yahoo.fr";
            // 
            // chkMicrosoftFr
            // 
            this.MicrosoftFrCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MicrosoftFrCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MicrosoftFrCheckBox.Location = new System.Drawing.Point(8, 72);
            this.MicrosoftFrCheckBox.Name = "chkMicrosoftFr";
            this.MicrosoftFrCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MicrosoftFrCheckBox.TabIndex = 17;
            this.MicrosoftFrCheckBox.Tag = "www.microsoft.fr";
            this.MicrosoftFrCheckBox.Text = "Microsoft.fr";
            // 
            // chkMsnFr
            // 
            this.MsnFrCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MsnFrCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MsnFrCheckBox.Location = new System.Drawing.Point(8, 40);
            this.MsnFrCheckBox.Name = "chkMsnFr";
            this.MsnFrCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MsnFrCheckBox.TabIndex = 16;
            this.MsnFrCheckBox.Tag = "www.msn.fr";
            this.MsnFrCheckBox.Text = "MSN.fr";
            // 
            // chkGoogleFr
            // 
            this.GoogleFrCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GoogleFrCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GoogleFrCheckBox.Location = new System.Drawing.Point(8, 8);
            this.GoogleFrCheckBox.Name = "chkGoogleFr";
            this.GoogleFrCheckBox.Size = new System.Drawing.Size(120, 16);
            this.GoogleFrCheckBox.TabIndex = 15;
            this.GoogleFrCheckBox.Tag = "www.google.fr";
            this.GoogleFrCheckBox.Text = "Google.fr";
            // 
            // tabPage4
            // 
            this.EsTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.EsTabPage.Controls.Add(this.AltavistaEsCheckBox);
            this.EsTabPage.Controls.Add(this.YahooEsCheckBox);
            this.EsTabPage.Controls.Add(this.MicrosoftEsCheckBox);
            this.EsTabPage.Controls.Add(this.MsnEsCheckBox);
            this.EsTabPage.Controls.Add(this.GoogleEsCheckBox);
            this.EsTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.EsTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.EsTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.EsTabPage.Location = new System.Drawing.Point(1, 24);
            this.EsTabPage.Name = "tabPage4";
            this.EsTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.EsTabPage.Selected = false;
            this.EsTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.EsTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.EsTabPage.Size = new System.Drawing.Size(139, 207);
            this.EsTabPage.TabIndex = 4;
            this.EsTabPage.Title = ".Es";
            this.EsTabPage.ToolTip = "Page";
            this.EsTabPage.Visible = false;
            // 
            // chkAltavistaEs
            // 
            this.AltavistaEsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AltavistaEsCheckBox.Enabled = false;
            this.AltavistaEsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AltavistaEsCheckBox.Location = new System.Drawing.Point(8, 136);
            this.AltavistaEsCheckBox.Name = "chkAltavistaEs";
            this.AltavistaEsCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AltavistaEsCheckBox.TabIndex = 19;
            this.AltavistaEsCheckBox.Tag = "www.altavista.es";
            this.AltavistaEsCheckBox.Text = "Altavista.es";
            // 
            // chkYahooEs
            // 
            this.YahooEsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YahooEsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.YahooEsCheckBox.Location = new System.Drawing.Point(8, 104);
            this.YahooEsCheckBox.Name = "chkYahooEs";
            this.YahooEsCheckBox.Size = new System.Drawing.Size(120, 16);
            this.YahooEsCheckBox.TabIndex = 18;
            this.YahooEsCheckBox.Tag = "www.yahoo.es";
            this.YahooEsCheckBox.Text = "Yahoo.es";
            // 
            // chkMicrosoftEs
            // 
            this.MicrosoftEsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MicrosoftEsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MicrosoftEsCheckBox.Location = new System.Drawing.Point(8, 72);
            this.MicrosoftEsCheckBox.Name = "chkMicrosoftEs";
            this.MicrosoftEsCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MicrosoftEsCheckBox.TabIndex = 17;
            this.MicrosoftEsCheckBox.Tag = "www.microsoft.es";
            this.MicrosoftEsCheckBox.Text = "Microsoft.es";
            // 
            // chkMsnEs
            // 
            this.MsnEsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MsnEsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MsnEsCheckBox.Location = new System.Drawing.Point(8, 40);
            this.MsnEsCheckBox.Name = "chkMsnEs";
            this.MsnEsCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MsnEsCheckBox.TabIndex = 16;
            this.MsnEsCheckBox.Tag = "www.msn.es";
            this.MsnEsCheckBox.Text = "MSN.es";
            // 
            // chkGoogleEs
            // 
            this.GoogleEsCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GoogleEsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GoogleEsCheckBox.Location = new System.Drawing.Point(8, 8);
            this.GoogleEsCheckBox.Name = "chkGoogleEs";
            this.GoogleEsCheckBox.Size = new System.Drawing.Size(120, 16);
            this.GoogleEsCheckBox.TabIndex = 15;
            this.GoogleEsCheckBox.Tag = "www.google.es";
            this.GoogleEsCheckBox.Text = "Google.es";
            // 
            // tabPage5
            // 
            this.ItTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.ItTabPage.Controls.Add(this.AltavistaItCheckBox);
            this.ItTabPage.Controls.Add(this.YahooItCheckBox);
            this.ItTabPage.Controls.Add(this.MicrosoftItCheckBox);
            this.ItTabPage.Controls.Add(this.MsnItCheckBox);
            this.ItTabPage.Controls.Add(this.GoogleItCheckBox);
            this.ItTabPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.ItTabPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.ItTabPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.ItTabPage.Location = new System.Drawing.Point(1, 24);
            this.ItTabPage.Name = "tabPage5";
            this.ItTabPage.SelectBackColor = System.Drawing.Color.Empty;
            this.ItTabPage.Selected = false;
            this.ItTabPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.ItTabPage.SelectTextColor = System.Drawing.Color.Empty;
            this.ItTabPage.Size = new System.Drawing.Size(139, 207);
            this.ItTabPage.TabIndex = 4;
            this.ItTabPage.Title = ".It";
            this.ItTabPage.ToolTip = "Page";
            this.ItTabPage.Visible = false;
            // 
            // chkAltavistaIt
            // 
            this.AltavistaItCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AltavistaItCheckBox.Enabled = false;
            this.AltavistaItCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.AltavistaItCheckBox.Location = new System.Drawing.Point(8, 136);
            this.AltavistaItCheckBox.Name = "chkAltavistaIt";
            this.AltavistaItCheckBox.Size = new System.Drawing.Size(120, 16);
            this.AltavistaItCheckBox.TabIndex = 19;
            this.AltavistaItCheckBox.Tag = "www.altavista.it";
            this.AltavistaItCheckBox.Text = "Altavista.it";
            // 
            // chkYahooIt
            // 
            this.YahooItCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YahooItCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.YahooItCheckBox.Location = new System.Drawing.Point(8, 104);
            this.YahooItCheckBox.Name = "chkYahooIt";
            this.YahooItCheckBox.Size = new System.Drawing.Size(120, 16);
            this.YahooItCheckBox.TabIndex = 18;
            this.YahooItCheckBox.Tag = "www.yahoo.it";
            this.YahooItCheckBox.Text = "Yahoo.it";
            // 
            // chkMicrosoftIt
            // 
            this.MicrosoftItCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MicrosoftItCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MicrosoftItCheckBox.Location = new System.Drawing.Point(8, 72);
            this.MicrosoftItCheckBox.Name = "chkMicrosoftIt";
            this.MicrosoftItCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MicrosoftItCheckBox.TabIndex = 17;
            this.MicrosoftItCheckBox.Tag = "www.microsoft.it";
            this.MicrosoftItCheckBox.Text = "Microsoft.it";
            // 
            // chkMsnIt
            // 
            this.MsnItCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MsnItCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MsnItCheckBox.Location = new System.Drawing.Point(8, 40);
            this.MsnItCheckBox.Name = "chkMsnIt";
            this.MsnItCheckBox.Size = new System.Drawing.Size(120, 16);
            this.MsnItCheckBox.TabIndex = 16;
            this.MsnItCheckBox.Tag = "www.msn.it";
            this.MsnItCheckBox.Text = "MSN.it";
            // 
            // chkGoogleIt
            // 
            this.GoogleItCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GoogleItCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.GoogleItCheckBox.Location = new System.Drawing.Point(8, 8);
            this.GoogleItCheckBox.Name = "chkGoogleIt";
            this.GoogleItCheckBox.Size = new System.Drawing.Size(120, 16);
            this.GoogleItCheckBox.TabIndex = 15;
            this.GoogleItCheckBox.Tag = "www.google.it";
            this.GoogleItCheckBox.Text = "Google.it";
            // 
            // todelete6
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(176, 381);
            this.Controls.Add(this.OuterTabControl);
            this.Name = "todelete6";
            this.Text = "todelete6";
            this.OuterTabControl.ResumeLayout(false);
            this.GeneralTabPage.ResumeLayout(false);
            this.WebTabControl.ResumeLayout(false);
            this.ComTabPage.ResumeLayout(false);
            this.DeTabPage.ResumeLayout(false);
            this.FrTabPage.ResumeLayout(false);
            this.EsTabPage.ResumeLayout(false);
            this.ItTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }



		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only ever null in this class, so in practice the base Dispose does all
			// the cleanup.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


        /// <summary>
        /// Clears only the ten .Com and .De engine boxes; AllTheWebComCheckBox and the .Fr, .Es and
        /// .It boxes keep their state.
        /// </summary>
        private void DeselectAllButton_Click(object sender, System.EventArgs e)
        {
            this.GoogleComCheckBox.Checked = false;
            this.GoogleDeCheckBox.Checked = false;
            this.MicrosoftComCheckBox.Checked = false;
            this.MicrosoftDeCheckBox.Checked = false;
            this.MsnComCheckBox.Checked = false;
            this.MsnDeCheckBox.Checked = false;
            this.YahooComCheckBox.Checked = false;
            this.YahooDeCheckBox.Checked = false;
            this.AltavistaComCheckBox.Checked = false;
            this.AltavistaDeCheckBox.Checked = false;
        }



        /// <summary>
        /// Has an event-handler signature so it can be wired to an event. It writes "Msn" where
        /// InitializeComponent wrote "MSN".
        /// </summary>
        public void ShowDomainLabels(object sender, System.EventArgs e)
        {
            this.GoogleComCheckBox.Text = "Google.com";
            this.GoogleDeCheckBox.Text = "Google.de";
            this.MicrosoftComCheckBox.Text = "Microsoft.com";
            this.MicrosoftDeCheckBox.Text = "Microsoft.de";
            this.MsnComCheckBox.Text = "Msn.com";
            this.MsnDeCheckBox.Text = "Msn.de";
            this.YahooComCheckBox.Text = "Yahoo.com";
            this.YahooDeCheckBox.Text = "Yahoo.de";
            this.AltavistaComCheckBox.Text = "Altavista.com";
            this.AltavistaDeCheckBox.Text = "Altavista.de";
        }



        public string GetSelectedEngineTags()
        {
            bool hasEntry = false;
            string sTarget = "";
            // ASCII escape (code 27), which cannot occur in a host name, so a caller can split the
            // result on it without ambiguity.
            char sep = (char)27;

            // Microsoft.COM
            if (this.MicrosoftComCheckBox.Checked)
            {
                // hasEntry makes sure the separator is written only between hosts, never before
                // the first one or after the last.
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                // Tag must hold a string; if code replaces it with another type, this cast throws
                // InvalidCastException.
                sTarget += (string)this.MicrosoftComCheckBox.Tag;
                hasEntry = true;
            }

            // Microsoft.DE
            if (this.MicrosoftDeCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.MicrosoftDeCheckBox.Tag;
                hasEntry = true;
            }

            // Google.COM
            if (this.GoogleComCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.GoogleComCheckBox.Tag;
                hasEntry = true;
            }

            // Google.DE
            if (this.GoogleDeCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.GoogleDeCheckBox.Tag;
                hasEntry = true;
            }

            // MSN.COM
            if (this.MsnComCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.MsnComCheckBox.Tag;
                hasEntry = true;
            }

            // MSN.DE
            if (this.MsnDeCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.MsnDeCheckBox.Tag;
                hasEntry = true;
            }

            // Yahoo.COM
            if (this.YahooComCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.YahooComCheckBox.Tag;
                hasEntry = true;
            }

            // Yahoo.DE
            if (this.YahooDeCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.YahooDeCheckBox.Tag;
                hasEntry = true;
            }

            // Altavista.COM
            if (this.AltavistaComCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.AltavistaComCheckBox.Tag;
                hasEntry = true;
            }

            // Altavista.DE
            if (this.AltavistaDeCheckBox.Checked)
            {
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.AltavistaDeCheckBox.Tag;
                hasEntry = true;
            }

            // Use AllTheWeb.COM
            if (this.AllTheWebComCheckBox.Checked)
            {
                // This box is created disabled, so it can only become checked through code.
                if (hasEntry)
                {
                    sTarget += sep.ToString();
                }
                sTarget += (string)this.AllTheWebComCheckBox.Tag;
                hasEntry = true;
            }

            // Built by repeated string concatenation, which is cheap here because there are at
            // most eleven entries.
            return sTarget;
        }
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XPPanel;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.RedDog.SearchDlg
{
	public partial class SearchSettingsForm : System.Windows.Forms.Form
	{
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchSettingsForm));
            this.mainPanel = new System.Windows.Forms.Panel();
            this.datePanel = new System.Windows.Forms.Panel();
            this.browseRowPanel = new System.Windows.Forms.Panel();
            this.captionPanel = new XPPanel.XPPanel();
            this.sampleLabel = new System.Windows.Forms.Label();
            this.attributeTabPanel = new System.Windows.Forms.Panel();
            this.addButton = new System.Windows.Forms.Button();
            this.commentPanel = new System.Windows.Forms.Panel();
            this.countLabel = new System.Windows.Forms.Label();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.countHintLabel = new System.Windows.Forms.Label();
            this.ignoreAccentsCheck = new System.Windows.Forms.CheckBox();
            this.keywordLabel = new System.Windows.Forms.Label();
            this.optionTabs = new Crownwood.DotNetMagic.Controls.TabControl();
            this.attributesTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.includeHiddenCheck = new System.Windows.Forms.CheckBox();
            this.subfoldersCheck = new System.Windows.Forms.CheckBox();
            this.wholeWordCheck = new System.Windows.Forms.CheckBox();
            this.caseCheck = new System.Windows.Forms.CheckBox();
            this.dateTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.includeSystemCheck = new System.Windows.Forms.CheckBox();
            this.includeFilesCheck = new System.Windows.Forms.CheckBox();
            this.includeFoldersCheck = new System.Windows.Forms.CheckBox();
            this.followLinksCheck = new System.Windows.Forms.CheckBox();
            this.patternLabel = new System.Windows.Forms.Label();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.previewLabel = new System.Windows.Forms.Label();
            this.spinPanel = new System.Windows.Forms.Panel();
            this.fontButton = new System.Windows.Forms.Button();
            this.groupPanel = new System.Windows.Forms.Panel();
            this.maximizedRadio = new System.Windows.Forms.RadioButton();
            this.monthRadio = new System.Windows.Forms.RadioButton();
            this.fontPanel = new System.Windows.Forms.Panel();
            this.maxYearUpDown = new System.Windows.Forms.NumericUpDown();
            this.minYearUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.minSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.dialogHeightLabel = new System.Windows.Forms.Label();
            this.fontLabel = new System.Windows.Forms.Label();
            this.dialogAlignmentLeftLabel = new System.Windows.Forms.Label();
            this.fontSampleLabel = new System.Windows.Forms.Label();
            this.dialogWidthLabel = new System.Windows.Forms.Label();
            this.colorLabel = new System.Windows.Forms.Label();
            this.dialogAlignmentTopLabel = new System.Windows.Forms.Label();
            this.styleLabel = new System.Windows.Forms.Label();
            this.sizePanel = new System.Windows.Forms.Panel();
            this.datesPanel = new System.Windows.Forms.Panel();
            this.setAllDefaultButton = new System.Windows.Forms.Button();
            this.sizeRowPanel = new System.Windows.Forms.Panel();
            this.sizeMinLabel = new System.Windows.Forms.Label();
            this.choiceTwoLabel = new System.Windows.Forms.Label();
            this.sizeMaxLabel = new System.Windows.Forms.Label();
            this.choiceOneLabel = new System.Windows.Forms.Label();
            this.generalChoiceLabel = new System.Windows.Forms.Label();
            this.anyDateRadio = new System.Windows.Forms.RadioButton();
            this.autoSaveRadio = new System.Windows.Forms.RadioButton();
            this.tabContentPanel = new System.Windows.Forms.Panel();
            this.generalHeadlineLabel = new System.Windows.Forms.Label();
            this.hiddenPanel = new System.Windows.Forms.Panel();
            this.readOnlyPanel = new System.Windows.Forms.Panel();
            this.archiveNoRadio = new System.Windows.Forms.RadioButton();
            this.databasesRadio = new System.Windows.Forms.RadioButton();
            this.systemYesRadio = new System.Windows.Forms.RadioButton();
            this.archiveYesRadio = new System.Windows.Forms.RadioButton();
            this.fileTypesRadio = new System.Windows.Forms.RadioButton();
            this.filtersDefaultButton = new System.Windows.Forms.Button();
            this.keywordPanel = new System.Windows.Forms.Panel();
            this.patternPanel = new System.Windows.Forms.Panel();
            this.hiddenCheck = new System.Windows.Forms.CheckBox();
            this.filtersTextLabel = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.editButton = new System.Windows.Forms.Button();
            this.rangePanel = new System.Windows.Forms.Panel();
            this.hits500Radio = new System.Windows.Forms.RadioButton();
            this.hits200Radio = new System.Windows.Forms.RadioButton();
            this.hits100Radio = new System.Windows.Forms.RadioButton();
            this.hits50Radio = new System.Windows.Forms.RadioButton();
            this.hits25Radio = new System.Windows.Forms.RadioButton();
            this.hits10Radio = new System.Windows.Forms.RadioButton();
            this.filterLabel = new System.Windows.Forms.Label();
            this.ownerRowPanel = new System.Windows.Forms.Panel();
            this.extLabel = new System.Windows.Forms.Label();
            this.criteriaPanel = new System.Windows.Forms.Panel();
            this.autoResizeCheckBox = new System.Windows.Forms.CheckBox();
            this.includeDotsCheck = new System.Windows.Forms.CheckBox();
            this.actionPanel = new System.Windows.Forms.Panel();
            this.criteriaList = new System.Windows.Forms.ListBox();
            this.deleteSearchEntryButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.extPanel = new System.Windows.Forms.Panel();
            this.andLabel = new System.Windows.Forms.Label();
            this.maxResultsUpDown = new System.Windows.Forms.NumericUpDown();
            this.searchResultCountLabel = new System.Windows.Forms.Label();
            this.dayLabel = new System.Windows.Forms.Label();
            this.criteriaListPanel = new System.Windows.Forms.Panel();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.yearPanel = new System.Windows.Forms.Panel();
            this.negateCheck = new System.Windows.Forms.CheckBox();
            this.desktopSearchNoResultsLabel = new System.Windows.Forms.Label();
            this.matchAllCheck = new System.Windows.Forms.CheckBox();
            this.desktopSearchShowPathLabel = new System.Windows.Forms.Label();
            this.orRadio = new System.Windows.Forms.RadioButton();
            this.andRadio = new System.Windows.Forms.RadioButton();
            this.lbDesktopSearchMethod = new System.Windows.Forms.Label();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.mainTabs = new Crownwood.DotNetMagic.Controls.TabControl();
            this.generalTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.locationPanel = new System.Windows.Forms.Panel();
            this.resultPanel = new System.Windows.Forms.Panel();
            this.descendingRadio = new System.Windows.Forms.RadioButton();
            this.ascendingRadio = new System.Windows.Forms.RadioButton();
            this.listPanel = new System.Windows.Forms.Panel();
            this.prefixMatchRadio = new System.Windows.Forms.RadioButton();
            this.regexMatchRadio = new System.Windows.Forms.RadioButton();
            this.exactMatchRadio = new System.Windows.Forms.RadioButton();
            this.advancedTab = new Crownwood.DotNetMagic.Controls.TabPage();
            this.viewPanel = new System.Windows.Forms.Panel();
            this.allLocationsRadio = new System.Windows.Forms.RadioButton();
            this.currentLocationRadio = new System.Windows.Forms.RadioButton();
            this.customLocationRadio = new System.Windows.Forms.RadioButton();
            this.customPanel = new System.Windows.Forms.Panel();
            this.sortPanel = new System.Windows.Forms.Panel();
            this.hitsHeadlineDescriptionRadio = new System.Windows.Forms.RadioButton();
            this.hitsHeadlineOnlyRadio = new System.Windows.Forms.RadioButton();
            this.customBrowseButton = new System.Windows.Forms.Button();
            this.versionPanel = new System.Windows.Forms.Panel();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.recursivePanel = new System.Windows.Forms.Panel();
            this.locationLabel = new System.Windows.Forms.Label();
            this.customPathLabel = new System.Windows.Forms.Label();
            this.wordOptionPanel = new System.Windows.Forms.Panel();
            this.infoLabel = new System.Windows.Forms.Label();
            this.customHintLabel = new System.Windows.Forms.Label();
            this.caseOptionPanel = new System.Windows.Forms.Panel();
            this.infoIcon = new System.Windows.Forms.PictureBox();
            this.warningIcon = new System.Windows.Forms.PictureBox();
            this.hitOneHeadlineLabel = new System.Windows.Forms.Label();
            this.logoBox = new System.Windows.Forms.PictureBox();
            this.errorLabel = new System.Windows.Forms.Label();
            this.hitThreeHeadlineLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.customNoteLabel = new System.Windows.Forms.Label();
            this.toolbarPanel = new System.Windows.Forms.Panel();
            this.commentLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.previewDefaultButton = new System.Windows.Forms.Button();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.choiceButton3 = new System.Windows.Forms.Button();
            this.moreDetailsFontColorLabel = new System.Windows.Forms.Label();
            this.choiceButton2 = new System.Windows.Forms.Button();
            this.descriptionFontColorLabel = new System.Windows.Forms.Label();
            this.browseButton = new System.Windows.Forms.Button();
            this.extHintLabel = new System.Windows.Forms.Label();
            this.iconPanel = new System.Windows.Forms.Panel();
            this.moreDetailsFontPreviewLabel = new System.Windows.Forms.Label();
            this.searchIcon = new System.Windows.Forms.PictureBox();
            this.dateLabel = new System.Windows.Forms.Label();
            this.fontHeadlinePreviewLabel = new System.Windows.Forms.Label();
            this.fileIcon = new System.Windows.Forms.PictureBox();
            this.folderIcon = new System.Windows.Forms.PictureBox();
            this.groupLabel = new System.Windows.Forms.Label();
            this.advancedPanel = new System.Windows.Forms.Panel();
            this.filterPanel = new System.Windows.Forms.Panel();
            this.scopePanel = new System.Windows.Forms.Panel();
            this.typePanel = new System.Windows.Forms.Panel();
            this.attributePanel = new System.Windows.Forms.Panel();
            this.ownerPanel = new System.Windows.Forms.Panel();
            this.tagPanel = new System.Windows.Forms.Panel();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.treePanel = new System.Windows.Forms.Panel();
            this.folderTree = new Crownwood.DotNetMagic.Controls.TreeControl();
            this.nameSearchPanel = new System.Windows.Forms.Panel();
            this.nameRowPanel = new System.Windows.Forms.Panel();
            this.fieldPanel = new System.Windows.Forms.Panel();
            this.matchPanel = new System.Windows.Forms.Panel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.cancelButton2 = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.mainPanel.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.browseRowPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.attributeTabPanel.SuspendLayout();
            this.optionTabs.SuspendLayout();
            this.attributesTab.SuspendLayout();
            this.dateTab.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.fontPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxYearUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minYearUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSizeUpDown)).BeginInit();
            this.sizePanel.SuspendLayout();
            this.sizeRowPanel.SuspendLayout();
            this.hiddenPanel.SuspendLayout();
            this.readOnlyPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.criteriaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxResultsUpDown)).BeginInit();
            this.criteriaListPanel.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.locationPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            this.advancedTab.SuspendLayout();
            this.viewPanel.SuspendLayout();
            this.customPanel.SuspendLayout();
            this.gridPanel.SuspendLayout();
            this.recursivePanel.SuspendLayout();
            this.wordOptionPanel.SuspendLayout();
            this.caseOptionPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.iconPanel.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.mainPanel.Controls.Add(this.datePanel);
            this.mainPanel.Controls.Add(this.optionsPanel);
            this.mainPanel.Controls.Add(this.headerPanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "panel1";
            this.mainPanel.Size = new System.Drawing.Size(638, 505);
            this.mainPanel.TabIndex = 0;
            // 
            // panFill
            // 
            this.datePanel.Controls.Add(this.browseRowPanel);
            this.datePanel.Controls.Add(this.advancedPanel);
            this.datePanel.Controls.Add(this.filterPanel);
            this.datePanel.Controls.Add(this.scopePanel);
            this.datePanel.Controls.Add(this.typePanel);
            this.datePanel.Controls.Add(this.attributePanel);
            this.datePanel.Controls.Add(this.ownerPanel);
            this.datePanel.Controls.Add(this.tagPanel);
            this.datePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datePanel.Location = new System.Drawing.Point(200, 0);
            this.datePanel.Name = "panFill";
            this.datePanel.Size = new System.Drawing.Size(438, 465);
            this.datePanel.TabIndex = 3;
            // 
            // panSettingsPanel
            // 
            this.browseRowPanel.Controls.Add(this.captionPanel);
            this.browseRowPanel.Controls.Add(this.attributeTabPanel);
            this.browseRowPanel.Controls.Add(this.contentPanel);
            this.browseRowPanel.Controls.Add(this.sizePanel);
            this.browseRowPanel.Controls.Add(this.hiddenPanel);
            this.browseRowPanel.Controls.Add(this.bottomPanel);
            this.browseRowPanel.Controls.Add(this.criteriaPanel);
            this.browseRowPanel.Controls.Add(this.criteriaListPanel);
            this.browseRowPanel.Controls.Add(this.statusPanel);
            this.browseRowPanel.Controls.Add(this.buttonPanel);
            this.browseRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseRowPanel.Location = new System.Drawing.Point(1, 6);
            this.browseRowPanel.Name = "panSettingsPanel";
            this.browseRowPanel.Size = new System.Drawing.Size(431, 453);
            this.browseRowPanel.TabIndex = 10;
            // 
            // panXPTitleBar
            // 
            this.captionPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panXPTitleBar.BackgroundImage")));
            this.captionPanel.Controls.Add(this.sampleLabel);
            this.captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionPanel.Farbe1 = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(218)), ((System.Byte)(249)));
            this.captionPanel.Farbe2 = System.Drawing.Color.FromArgb(((System.Byte)(195)), ((System.Byte)(218)), ((System.Byte)(249)));
            this.captionPanel.is3Dimensional = true;
            this.captionPanel.isHorizontal = false;
            this.captionPanel.Location = new System.Drawing.Point(0, 0);
            this.captionPanel.Name = "panXPTitleBar";
            this.captionPanel.Size = new System.Drawing.Size(431, 24);
            this.captionPanel.TabIndex = 4;
            this.captionPanel.XPStyle = true;
            // 
            // lbHeadline
            // 
            this.sampleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sampleLabel.Location = new System.Drawing.Point(8, 2);
            this.sampleLabel.Name = "lbHeadline";
            this.sampleLabel.Size = new System.Drawing.Size(344, 20);
            this.sampleLabel.TabIndex = 0;
            this.sampleLabel.Text = "x";
            this.sampleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panWebSuche
            // 
            this.attributeTabPanel.BackColor = System.Drawing.Color.Red;
            this.attributeTabPanel.Controls.Add(this.addButton);
            this.attributeTabPanel.Controls.Add(this.commentPanel);
            this.attributeTabPanel.Controls.Add(this.countLabel);
            this.attributeTabPanel.Controls.Add(this.searchTextBox);
            this.attributeTabPanel.Controls.Add(this.countHintLabel);
            this.attributeTabPanel.Controls.Add(this.ignoreAccentsCheck);
            this.attributeTabPanel.Controls.Add(this.keywordLabel);
            this.attributeTabPanel.Controls.Add(this.optionTabs);
            this.attributeTabPanel.Controls.Add(this.patternLabel);
            this.attributeTabPanel.Location = new System.Drawing.Point(24, 56);
            this.attributeTabPanel.Name = "panWebSuche";
            this.attributeTabPanel.Size = new System.Drawing.Size(384, 368);
            this.attributeTabPanel.TabIndex = 8;
            // 
            // btnWebDefault
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.addButton.Location = new System.Drawing.Point(296, 336);
            this.addButton.Name = "btnWebDefault";
            this.addButton.Size = new System.Drawing.Size(80, 23);
            this.addButton.TabIndex = 41;
            this.addButton.Text = "Standard";
            this.addButton.Click += new System.EventHandler(this.btnWebDefault_Click);
            // 
            // panWebSucheSep1
            // 
            this.commentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.commentPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.commentPanel.Location = new System.Drawing.Point(8, 328);
            this.commentPanel.Name = "panWebSucheSep1";
            this.commentPanel.Size = new System.Drawing.Size(368, 1);
            this.commentPanel.TabIndex = 40;
            // 
            // lbWebSucheHits
            // 
            this.countLabel.Location = new System.Drawing.Point(120, 220);
            this.countLabel.Name = "lbWebSucheHits";
            this.countLabel.Size = new System.Drawing.Size(232, 16);
            this.countLabel.TabIndex = 39;
            this.countLabel.Text = "Treffer";
            // 
            // txtHits
            // 
            this.searchTextBox.Location = new System.Drawing.Point(32, 216);
            this.searchTextBox.Name = "txtHits";
            this.searchTextBox.Size = new System.Drawing.Size(80, 20);
            this.searchTextBox.TabIndex = 38;
            this.searchTextBox.Text = "100";
            this.searchTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.searchTextBox.Leave += new System.EventHandler(this.txtHits_Leave);
            // 
            // lbWebSucheHitCount
            // 
            this.countHintLabel.Location = new System.Drawing.Point(8, 192);
            this.countHintLabel.Name = "lbWebSucheHitCount";
            this.countHintLabel.Size = new System.Drawing.Size(232, 23);
            this.countHintLabel.TabIndex = 37;
            this.countHintLabel.Text = "Anzahl der Treffermenge begrenzen";
            // 
            // cboxResultToBrowser
            // 
            this.ignoreAccentsCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ignoreAccentsCheck.Location = new System.Drawing.Point(32, 272);
            this.ignoreAccentsCheck.Name = "cboxResultToBrowser";
            this.ignoreAccentsCheck.Size = new System.Drawing.Size(128, 24);
            this.ignoreAccentsCheck.TabIndex = 36;
            this.ignoreAccentsCheck.Text = "Im Browser öffnen";
            // 
            // lbWebSucheOpenInBrowser
            // 
            this.keywordLabel.Location = new System.Drawing.Point(8, 248);
            this.keywordLabel.Name = "lbWebSucheOpenInBrowser";
            this.keywordLabel.Size = new System.Drawing.Size(232, 23);
            this.keywordLabel.TabIndex = 35;
            this.keywordLabel.Text = "Websuchanfrage im Browser öffnen?";
            // 
            // tabControl1
            // 
            this.optionTabs.AllowDragReorder = false;
            this.optionTabs.AllowDrop = false;
            this.optionTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.optionTabs.Location = new System.Drawing.Point(8, 40);
            this.optionTabs.Name = "tabControl1";
            this.optionTabs.OfficeDockSides = false;
            this.optionTabs.PositionTop = true;
            this.optionTabs.SelectedIndex = 0;
            this.optionTabs.Size = new System.Drawing.Size(368, 136);
            this.optionTabs.TabIndex = 34;
            this.optionTabs.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.attributesTab,
            this.dateTab});
            this.optionTabs.TextTips = true;
            // 
            // tabPageCom
            // 
            this.attributesTab.BackColor = System.Drawing.Color.White;
            this.attributesTab.Controls.Add(this.includeHiddenCheck);
            this.attributesTab.Controls.Add(this.subfoldersCheck);
            this.attributesTab.Controls.Add(this.wholeWordCheck);
            this.attributesTab.Controls.Add(this.caseCheck);
            this.attributesTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.attributesTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.attributesTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.attributesTab.Location = new System.Drawing.Point(1, 24);
            this.attributesTab.Name = "tabPageCom";
            this.attributesTab.SelectBackColor = System.Drawing.Color.Empty;
            this.attributesTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.attributesTab.SelectTextColor = System.Drawing.Color.Empty;
            this.attributesTab.Size = new System.Drawing.Size(366, 111);
            this.attributesTab.TabIndex = 3;
            this.attributesTab.Title = ".com";
            this.attributesTab.ToolTip = "";
            // 
            // cboxYahooCom
            // 
            this.includeHiddenCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.includeHiddenCheck.Location = new System.Drawing.Point(16, 80);
            this.includeHiddenCheck.Name = "cboxYahooCom";
            this.includeHiddenCheck.Size = new System.Drawing.Size(144, 24);
            this.includeHiddenCheck.TabIndex = 3;
            this.includeHiddenCheck.Text = "www.yahoo.com";
            // 
            // cboxMicrosoftCom
            // 
            this.subfoldersCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.subfoldersCheck.Location = new System.Drawing.Point(16, 56);
            this.subfoldersCheck.Name = "cboxMicrosoftCom";
            this.subfoldersCheck.Size = new System.Drawing.Size(144, 24);
            this.subfoldersCheck.TabIndex = 2;
            this.subfoldersCheck.Text = "www.microsoft.com";
            // 
            // cboxMSNCom
            // 
            this.wholeWordCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.wholeWordCheck.Location = new System.Drawing.Point(16, 32);
            this.wholeWordCheck.Name = "cboxMSNCom";
            this.wholeWordCheck.Size = new System.Drawing.Size(144, 24);
            this.wholeWordCheck.TabIndex = 1;
            this.wholeWordCheck.Text = "www.msn.com";
            // 
            // cboxGoogleCom
            // 
            this.caseCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.caseCheck.Location = new System.Drawing.Point(16, 8);
            this.caseCheck.Name = "cboxGoogleCom";
            this.caseCheck.Size = new System.Drawing.Size(144, 24);
            this.caseCheck.TabIndex = 0;
            this.caseCheck.Text = "www.google.com";
            // 
            // tabPageDe
            // 
            this.dateTab.BackColor = System.Drawing.Color.White;
            this.dateTab.Controls.Add(this.includeSystemCheck);
            this.dateTab.Controls.Add(this.includeFilesCheck);
            this.dateTab.Controls.Add(this.includeFoldersCheck);
            this.dateTab.Controls.Add(this.followLinksCheck);
            this.dateTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.dateTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.dateTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.dateTab.Location = new System.Drawing.Point(1, 24);
            this.dateTab.Name = "tabPageDe";
            this.dateTab.Selected = false;
            this.dateTab.SelectBackColor = System.Drawing.Color.Empty;
            this.dateTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.dateTab.SelectTextColor = System.Drawing.Color.Empty;
            this.dateTab.Size = new System.Drawing.Size(366, 111);
            this.dateTab.TabIndex = 4;
            this.dateTab.Title = ".de";
            this.dateTab.ToolTip = "";
            this.dateTab.Visible = false;
            // 
            // cboxYahooDe
            // 
            this.includeSystemCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.includeSystemCheck.Location = new System.Drawing.Point(16, 80);
            this.includeSystemCheck.Name = "cboxYahooDe";
            this.includeSystemCheck.Size = new System.Drawing.Size(144, 24);
            this.includeSystemCheck.TabIndex = 7;
            this.includeSystemCheck.Text = "www.yahoo.de";
            // 
            // cboxMicrosoftDe
            // 
            this.includeFilesCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.includeFilesCheck.Location = new System.Drawing.Point(16, 56);
            this.includeFilesCheck.Name = "cboxMicrosoftDe";
            this.includeFilesCheck.Size = new System.Drawing.Size(144, 24);
            this.includeFilesCheck.TabIndex = 6;
            this.includeFilesCheck.Text = "www.microsoft.de";
            // 
            // cboxMsnDe
            // 
            this.includeFoldersCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.includeFoldersCheck.Location = new System.Drawing.Point(16, 32);
            this.includeFoldersCheck.Name = "cboxMsnDe";
            this.includeFoldersCheck.Size = new System.Drawing.Size(144, 24);
            this.includeFoldersCheck.TabIndex = 5;
            this.includeFoldersCheck.Text = "www.msn.de";
            // 
            // cboxGoogleDe
            // 
            this.followLinksCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.followLinksCheck.Location = new System.Drawing.Point(16, 8);
            this.followLinksCheck.Name = "cboxGoogleDe";
            this.followLinksCheck.Size = new System.Drawing.Size(144, 24);
            this.followLinksCheck.TabIndex = 4;
            this.followLinksCheck.Text = "www.google.de";
            // 
            // lbWebSucheHeadline
            // 
            this.patternLabel.Location = new System.Drawing.Point(8, 16);
            this.patternLabel.Name = "lbWebSucheHeadline";
            this.patternLabel.Size = new System.Drawing.Size(160, 23);
            this.patternLabel.TabIndex = 0;
            this.patternLabel.Text = "Liste an Suchmaschinen";
            // 
            // panDialog
            // 
            this.contentPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
            this.contentPanel.Controls.Add(this.previewLabel);
            this.contentPanel.Controls.Add(this.spinPanel);
            this.contentPanel.Controls.Add(this.fontButton);
            this.contentPanel.Controls.Add(this.groupPanel);
            this.contentPanel.Controls.Add(this.maximizedRadio);
            this.contentPanel.Controls.Add(this.monthRadio);
            this.contentPanel.Controls.Add(this.fontPanel);
            this.contentPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.contentPanel.Location = new System.Drawing.Point(8, 32);
            this.contentPanel.Name = "panDialog";
            this.contentPanel.Size = new System.Drawing.Size(392, 376);
            this.contentPanel.TabIndex = 1;
            // 
            // lbPreview
            // 
            this.previewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.previewLabel.Location = new System.Drawing.Point(8, 180);
            this.previewLabel.Name = "lbPreview";
            this.previewLabel.Size = new System.Drawing.Size(100, 16);
            this.previewLabel.TabIndex = 25;
            this.previewLabel.Text = "Vorschau";
            // 
            // panDialogPosPreview
            // 
            this.spinPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.spinPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.spinPanel.Location = new System.Drawing.Point(8, 200);
            this.spinPanel.Name = "panDialogPosPreview";
            this.spinPanel.Size = new System.Drawing.Size(376, 128);
            this.spinPanel.TabIndex = 24;
            this.spinPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panDialogPosPreview_Paint);
            // 
            // btnDialogDefault
            // 
            this.fontButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fontButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fontButton.Location = new System.Drawing.Point(304, 344);
            this.fontButton.Name = "btnDialogDefault";
            this.fontButton.Size = new System.Drawing.Size(80, 23);
            this.fontButton.TabIndex = 23;
            this.fontButton.Text = "Standard";
            this.fontButton.Click += new System.EventHandler(this.btnDialogDefault_Click);
            // 
            // panDialogSep1
            // 
            this.groupPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.groupPanel.Location = new System.Drawing.Point(8, 336);
            this.groupPanel.Name = "panDialogSep1";
            this.groupPanel.Size = new System.Drawing.Size(376, 1);
            this.groupPanel.TabIndex = 22;
            // 
            // rbtnMaximized
            // 
            this.maximizedRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.maximizedRadio.Location = new System.Drawing.Point(16, 8);
            this.maximizedRadio.Name = "rbtnMaximized";
            this.maximizedRadio.Size = new System.Drawing.Size(216, 24);
            this.maximizedRadio.TabIndex = 16;
            this.maximizedRadio.Text = "Bildschirmgrösse (Maximiert)";
            this.maximizedRadio.CheckedChanged += new System.EventHandler(this.rbtnMaximized_CheckedChanged);
            // 
            // rbtnNormal
            // 
            this.monthRadio.Checked = true;
            this.monthRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.monthRadio.Location = new System.Drawing.Point(16, 32);
            this.monthRadio.Name = "rbtnNormal";
            this.monthRadio.Size = new System.Drawing.Size(216, 24);
            this.monthRadio.TabIndex = 15;
            this.monthRadio.TabStop = true;
            this.monthRadio.Text = "Normal";
            this.monthRadio.CheckedChanged += new System.EventHandler(this.rbtnNormal_CheckedChanged);
            // 
            // panDialogNormal
            // 
            this.fontPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.fontPanel.Controls.Add(this.maxYearUpDown);
            this.fontPanel.Controls.Add(this.minYearUpDown);
            this.fontPanel.Controls.Add(this.maxSizeUpDown);
            this.fontPanel.Controls.Add(this.minSizeUpDown);
            this.fontPanel.Controls.Add(this.dialogHeightLabel);
            this.fontPanel.Controls.Add(this.fontLabel);
            this.fontPanel.Controls.Add(this.dialogAlignmentLeftLabel);
            this.fontPanel.Controls.Add(this.fontSampleLabel);
            this.fontPanel.Controls.Add(this.dialogWidthLabel);
            this.fontPanel.Controls.Add(this.colorLabel);
            this.fontPanel.Controls.Add(this.dialogAlignmentTopLabel);
            this.fontPanel.Controls.Add(this.styleLabel);
            this.fontPanel.Location = new System.Drawing.Point(16, 56);
            this.fontPanel.Name = "panDialogNormal";
            this.fontPanel.Size = new System.Drawing.Size(368, 112);
            this.fontPanel.TabIndex = 14;
            // 
            // nDDHeight
            // 
            this.maxYearUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxYearUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.maxYearUpDown.Increment = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxYearUpDown.Location = new System.Drawing.Point(248, 88);
            this.maxYearUpDown.Name = "nDDHeight";
            this.maxYearUpDown.ReadOnly = true;
            this.maxYearUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxYearUpDown.TabIndex = 17;
            this.maxYearUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maxYearUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxYearUpDown.Click += new System.EventHandler(this.MarkChangeOccurred);
            this.maxYearUpDown.ValueChanged += new System.EventHandler(this.nDDHeight_ValueChanged);
            // 
            // nDDWidth
            // 
            this.minYearUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minYearUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.minYearUpDown.Increment = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
            this.minYearUpDown.Location = new System.Drawing.Point(248, 64);
            this.minYearUpDown.Name = "nDDWidth";
            this.minYearUpDown.ReadOnly = true;
            this.minYearUpDown.Size = new System.Drawing.Size(80, 21);
            this.minYearUpDown.TabIndex = 16;
            this.minYearUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.minYearUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minYearUpDown.Click += new System.EventHandler(this.MarkChangeOccurred);
            this.minYearUpDown.ValueChanged += new System.EventHandler(this.nDDWidth_ValueChanged);
            // 
            // nDDLeft
            // 
            this.maxSizeUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxSizeUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.maxSizeUpDown.Increment = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxSizeUpDown.Location = new System.Drawing.Point(248, 32);
            this.maxSizeUpDown.Name = "nDDLeft";
            this.maxSizeUpDown.ReadOnly = true;
            this.maxSizeUpDown.Size = new System.Drawing.Size(80, 21);
            this.maxSizeUpDown.TabIndex = 15;
            this.maxSizeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maxSizeUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxSizeUpDown.Click += new System.EventHandler(this.MarkChangeOccurred);
            this.maxSizeUpDown.ValueChanged += new System.EventHandler(this.nDDLeft_ValueChanged);
            // 
            // nDDTop
            // 
            this.minSizeUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minSizeUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.minSizeUpDown.Increment = new System.Decimal(new int[] {
            10,
            0,
            0,
            0});
            this.minSizeUpDown.Location = new System.Drawing.Point(248, 8);
            this.minSizeUpDown.Name = "nDDTop";
            this.minSizeUpDown.ReadOnly = true;
            this.minSizeUpDown.Size = new System.Drawing.Size(80, 21);
            this.minSizeUpDown.TabIndex = 14;
            this.minSizeUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.minSizeUpDown.Value = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.minSizeUpDown.Click += new System.EventHandler(this.MarkChangeOccurred);
            this.minSizeUpDown.ValueChanged += new System.EventHandler(this.nDDTop_ValueChanged);
            // 
            // lbDialogHeight
            // 
            this.dialogHeightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dialogHeightLabel.Location = new System.Drawing.Point(8, 88);
            this.dialogHeightLabel.Name = "lbDialogHeight";
            this.dialogHeightLabel.Size = new System.Drawing.Size(100, 16);
            this.dialogHeightLabel.TabIndex = 11;
            this.dialogHeightLabel.Text = "Höhe";
            // 
            // label10
            // 
            this.fontLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fontLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.fontLabel.Location = new System.Drawing.Point(320, 90);
            this.fontLabel.Name = "label10";
            this.fontLabel.Size = new System.Drawing.Size(40, 16);
            this.fontLabel.TabIndex = 13;
            this.fontLabel.Text = "Pixel";
            this.fontLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbDialogAlignmentLeft
            // 
            this.dialogAlignmentLeftLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dialogAlignmentLeftLabel.Location = new System.Drawing.Point(8, 32);
            this.dialogAlignmentLeftLabel.Name = "lbDialogAlignmentLeft";
            this.dialogAlignmentLeftLabel.Size = new System.Drawing.Size(100, 16);
            this.dialogAlignmentLeftLabel.TabIndex = 3;
            this.dialogAlignmentLeftLabel.Text = "Ausrichtung links";
            // 
            // label7
            // 
            this.fontSampleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fontSampleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.fontSampleLabel.Location = new System.Drawing.Point(320, 34);
            this.fontSampleLabel.Name = "label7";
            this.fontSampleLabel.Size = new System.Drawing.Size(40, 16);
            this.fontSampleLabel.TabIndex = 7;
            this.fontSampleLabel.Text = "Pixel";
            this.fontSampleLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbDialogWidth
            // 
            this.dialogWidthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dialogWidthLabel.Location = new System.Drawing.Point(8, 64);
            this.dialogWidthLabel.Name = "lbDialogWidth";
            this.dialogWidthLabel.Size = new System.Drawing.Size(100, 16);
            this.dialogWidthLabel.TabIndex = 8;
            this.dialogWidthLabel.Text = "Breite";
            // 
            // label8
            // 
            this.colorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.colorLabel.Location = new System.Drawing.Point(320, 66);
            this.colorLabel.Name = "label8";
            this.colorLabel.Size = new System.Drawing.Size(40, 16);
            this.colorLabel.TabIndex = 10;
            this.colorLabel.Text = "Pixel";
            this.colorLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbDialogAlignmentTop
            // 
            this.dialogAlignmentTopLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dialogAlignmentTopLabel.Location = new System.Drawing.Point(8, 8);
            this.dialogAlignmentTopLabel.Name = "lbDialogAlignmentTop";
            this.dialogAlignmentTopLabel.Size = new System.Drawing.Size(100, 16);
            this.dialogAlignmentTopLabel.TabIndex = 2;
            this.dialogAlignmentTopLabel.Text = "Ausrichtung oben";
            // 
            // label6
            // 
            this.styleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.styleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.styleLabel.Location = new System.Drawing.Point(320, 10);
            this.styleLabel.Name = "label6";
            this.styleLabel.Size = new System.Drawing.Size(40, 16);
            this.styleLabel.TabIndex = 5;
            this.styleLabel.Text = "Pixel";
            this.styleLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panGeneral
            // 
            this.sizePanel.BackColor = System.Drawing.Color.White;
            this.sizePanel.Controls.Add(this.datesPanel);
            this.sizePanel.Controls.Add(this.setAllDefaultButton);
            this.sizePanel.Controls.Add(this.sizeRowPanel);
            this.sizePanel.Controls.Add(this.tabContentPanel);
            this.sizePanel.Controls.Add(this.generalHeadlineLabel);
            this.sizePanel.Location = new System.Drawing.Point(0, 24);
            this.sizePanel.Name = "panGeneral";
            this.sizePanel.Size = new System.Drawing.Size(296, 408);
            this.sizePanel.TabIndex = 2;
            // 
            // panGeneralSep2
            // 
            this.datesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.datesPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.datesPanel.Location = new System.Drawing.Point(8, 368);
            this.datesPanel.Name = "panGeneralSep2";
            this.datesPanel.Size = new System.Drawing.Size(280, 1);
            this.datesPanel.TabIndex = 33;
            // 
            // btnSetAllDefault
            // 
            this.setAllDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.setAllDefaultButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.setAllDefaultButton.Location = new System.Drawing.Point(208, 376);
            this.setAllDefaultButton.Name = "btnSetAllDefault";
            this.setAllDefaultButton.Size = new System.Drawing.Size(80, 23);
            this.setAllDefaultButton.TabIndex = 32;
            this.setAllDefaultButton.Text = "Standard Alle";
            this.setAllDefaultButton.Click += new System.EventHandler(this.btnSetAllDefault_Click);
            // 
            // panel2
            // 
            this.sizeRowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sizeRowPanel.Controls.Add(this.sizeMinLabel);
            this.sizeRowPanel.Controls.Add(this.choiceTwoLabel);
            this.sizeRowPanel.Controls.Add(this.sizeMaxLabel);
            this.sizeRowPanel.Controls.Add(this.choiceOneLabel);
            this.sizeRowPanel.Controls.Add(this.generalChoiceLabel);
            this.sizeRowPanel.Controls.Add(this.anyDateRadio);
            this.sizeRowPanel.Controls.Add(this.autoSaveRadio);
            this.sizeRowPanel.Location = new System.Drawing.Point(8, 40);
            this.sizeRowPanel.Name = "panel2";
            this.sizeRowPanel.Size = new System.Drawing.Size(280, 256);
            this.sizeRowPanel.TabIndex = 20;
            // 
            // label16
            // 
            this.sizeMinLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sizeMinLabel.Location = new System.Drawing.Point(8, 168);
            this.sizeMinLabel.Name = "label16";
            this.sizeMinLabel.Size = new System.Drawing.Size(16, 16);
            this.sizeMinLabel.TabIndex = 26;
            this.sizeMinLabel.Text = "2.";
            // 
            // lbChoiseTwo
            // 
            this.choiceTwoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.choiceTwoLabel.Location = new System.Drawing.Point(24, 168);
            this.choiceTwoLabel.Name = "lbChoiseTwo";
            this.choiceTwoLabel.Size = new System.Drawing.Size(248, 40);
            this.choiceTwoLabel.TabIndex = 25;
            this.choiceTwoLabel.Text = "Sollen alle Änderungen, die Sie an der Benutzeroberfläche vornehmen, automatisch " +
                "gespeichert werden.";
            // 
            // label15
            // 
            this.sizeMaxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.sizeMaxLabel.Location = new System.Drawing.Point(8, 56);
            this.sizeMaxLabel.Name = "label15";
            this.sizeMaxLabel.Size = new System.Drawing.Size(16, 16);
            this.sizeMaxLabel.TabIndex = 24;
            this.sizeMaxLabel.Text = "1.";
            // 
            // lbChoiseOne
            // 
            this.choiceOneLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.choiceOneLabel.Location = new System.Drawing.Point(24, 56);
            this.choiceOneLabel.Name = "lbChoiseOne";
            this.choiceOneLabel.Size = new System.Drawing.Size(248, 64);
            this.choiceOneLabel.TabIndex = 23;
            this.choiceOneLabel.Text = "Sollen die Änderungen an der Darstellung der Benutzeroberfläche nur über Sie in d" +
                "iesem Dialog vorgenommen werden. Sprich bei einem Neustart des Programms werden" +
                " alle Einstellungen der Oberflächen nach den von Ihnen festgelegten Einstellung" +
                "en wieder hergestellt.";
            // 
            // lbGeneralChoice
            // 
            this.generalChoiceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.generalChoiceLabel.Location = new System.Drawing.Point(8, 8);
            this.generalChoiceLabel.Name = "lbGeneralChoice";
            this.generalChoiceLabel.Size = new System.Drawing.Size(264, 32);
            this.generalChoiceLabel.TabIndex = 22;
            this.generalChoiceLabel.Text = "Generell können Sie zwischen z" +
                "wei Arten der Speicherung der Einstellungen wählen.";
            // 
            // rbtnOnlyUserSave
            // 
            this.anyDateRadio.Checked = true;
            this.anyDateRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.anyDateRadio.Location = new System.Drawing.Point(24, 128);
            this.anyDateRadio.Name = "rbtnOnlyUserSave";
            this.anyDateRadio.Size = new System.Drawing.Size(328, 24);
            this.anyDateRadio.TabIndex = 1;
            this.anyDateRadio.TabStop = true;
            this.anyDateRadio.Text = "Einstellungen nur über dieses Menü setzten und beibehalten";
            this.anyDateRadio.Click += new System.EventHandler(this.ConfirmUserSaveChange);
            this.anyDateRadio.Enter += new System.EventHandler(this.SyncUserSaveState);
            // 
            // rbtnAutoSave
            // 
            this.autoSaveRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.autoSaveRadio.Location = new System.Drawing.Point(24, 224);
            this.autoSaveRadio.Name = "rbtnAutoSave";
            this.autoSaveRadio.Size = new System.Drawing.Size(288, 24);
            this.autoSaveRadio.TabIndex = 0;
            this.autoSaveRadio.Text = "Alle Einstellungen automatisch speichern";
            this.autoSaveRadio.Click += new System.EventHandler(this.ConfirmAutoSaveChange);
            this.autoSaveRadio.Enter += new System.EventHandler(this.SyncAutoSaveState);
            // 
            // panGeneralSep1
            // 
            this.tabContentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabContentPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tabContentPanel.Location = new System.Drawing.Point(8, 32);
            this.tabContentPanel.Name = "panGeneralSep1";
            this.tabContentPanel.Size = new System.Drawing.Size(280, 1);
            this.tabContentPanel.TabIndex = 19;
            // 
            // lbGeneralHeadline
            // 
            this.generalHeadlineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.generalHeadlineLabel.Location = new System.Drawing.Point(8, 8);
            this.generalHeadlineLabel.Name = "lbGeneralHeadline";
            this.generalHeadlineLabel.Size = new System.Drawing.Size(280, 23);
            this.generalHeadlineLabel.TabIndex = 17;
            this.generalHeadlineLabel.Text = "Konfigurieren Sie den Suchdialog nach ihren vorlieben. ";
            // 
            // panFilters
            // 
            this.hiddenPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.hiddenPanel.Controls.Add(this.readOnlyPanel);
            this.hiddenPanel.Controls.Add(this.filtersDefaultButton);
            this.hiddenPanel.Controls.Add(this.keywordPanel);
            this.hiddenPanel.Controls.Add(this.patternPanel);
            this.hiddenPanel.Controls.Add(this.hiddenCheck);
            this.hiddenPanel.Controls.Add(this.filtersTextLabel);
            this.hiddenPanel.Location = new System.Drawing.Point(0, 24);
            this.hiddenPanel.Name = "panFilters";
            this.hiddenPanel.Size = new System.Drawing.Size(344, 296);
            this.hiddenPanel.TabIndex = 7;
            // 
            // panFilterActive
            // 
            this.readOnlyPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.readOnlyPanel.Controls.Add(this.archiveNoRadio);
            this.readOnlyPanel.Controls.Add(this.databasesRadio);
            this.readOnlyPanel.Controls.Add(this.systemYesRadio);
            this.readOnlyPanel.Controls.Add(this.archiveYesRadio);
            this.readOnlyPanel.Controls.Add(this.fileTypesRadio);
            this.readOnlyPanel.Location = new System.Drawing.Point(32, 88);
            this.readOnlyPanel.Name = "panFilterActive";
            this.readOnlyPanel.Size = new System.Drawing.Size(304, 128);
            this.readOnlyPanel.TabIndex = 33;
            // 
            // rbtnEmail
            // 
            this.archiveNoRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.archiveNoRadio.Location = new System.Drawing.Point(0, 80);
            this.archiveNoRadio.Name = "rbtnEmail";
            this.archiveNoRadio.Size = new System.Drawing.Size(192, 24);
            this.archiveNoRadio.TabIndex = 8;
            this.archiveNoRadio.Text = "E-Mail";
            // 
            // rbtnDatabases
            // 
            this.databasesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.databasesRadio.Location = new System.Drawing.Point(0, 32);
            this.databasesRadio.Name = "rbtnDatabases";
            this.databasesRadio.Size = new System.Drawing.Size(192, 24);
            this.databasesRadio.TabIndex = 6;
            this.databasesRadio.Text = "Datenbanken";
            // 
            // rbtnTime
            // 
            this.systemYesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.systemYesRadio.Location = new System.Drawing.Point(0, 104);
            this.systemYesRadio.Name = "rbtnTime";
            this.systemYesRadio.Size = new System.Drawing.Size(192, 24);
            this.systemYesRadio.TabIndex = 9;
            this.systemYesRadio.Text = "Zeit";
            // 
            // rbtnImportance
            // 
            this.archiveYesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.archiveYesRadio.Location = new System.Drawing.Point(0, 56);
            this.archiveYesRadio.Name = "rbtnImportance";
            this.archiveYesRadio.Size = new System.Drawing.Size(192, 24);
            this.archiveYesRadio.TabIndex = 7;
            this.archiveYesRadio.Text = "Wichtigkeit";
            // 
            // rbtnFileTypes
            // 
            this.fileTypesRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.fileTypesRadio.Location = new System.Drawing.Point(0, 8);
            this.fileTypesRadio.Name = "rbtnFileTypes";
            this.fileTypesRadio.Size = new System.Drawing.Size(192, 24);
            this.fileTypesRadio.TabIndex = 5;
            this.fileTypesRadio.Text = "Dateitypen";
            // 
            // btnFilterDefault
            // 
            this.filtersDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersDefaultButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.filtersDefaultButton.Location = new System.Drawing.Point(256, 264);
            this.filtersDefaultButton.Name = "btnFilterDefault";
            this.filtersDefaultButton.Size = new System.Drawing.Size(80, 23);
            this.filtersDefaultButton.TabIndex = 32;
            this.filtersDefaultButton.Text = "Standard";
            this.filtersDefaultButton.Click += new System.EventHandler(this.btnFilterDefault_Click);
            // 
            // panFiltersSep2
            // 
            this.keywordPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.keywordPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.keywordPanel.Location = new System.Drawing.Point(8, 256);
            this.keywordPanel.Name = "panFiltersSep2";
            this.keywordPanel.Size = new System.Drawing.Size(328, 1);
            this.keywordPanel.TabIndex = 25;
            // 
            // panFiltersSep1
            // 
            this.patternPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.patternPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.patternPanel.Location = new System.Drawing.Point(8, 48);
            this.patternPanel.Name = "panFiltersSep1";
            this.patternPanel.Size = new System.Drawing.Size(328, 1);
            this.patternPanel.TabIndex = 24;
            // 
            // cboxShowFilters
            // 
            this.hiddenCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hiddenCheck.Location = new System.Drawing.Point(16, 16);
            this.hiddenCheck.Name = "cboxShowFilters";
            this.hiddenCheck.Size = new System.Drawing.Size(224, 24);
            this.hiddenCheck.TabIndex = 3;
            this.hiddenCheck.Text = "Filterfenster anzeigen";
            this.hiddenCheck.CheckedChanged += new System.EventHandler(this.cboxShowFilters_CheckedChanged);
            // 
            // lbFiltersText
            // 
            this.filtersTextLabel.Location = new System.Drawing.Point(16, 64);
            this.filtersTextLabel.Name = "lbFiltersText";
            this.filtersTextLabel.Size = new System.Drawing.Size(384, 16);
            this.filtersTextLabel.TabIndex = 0;
            this.filtersTextLabel.Text = "Filter beim Start öffnen";
            // 
            // panResultListGeneral
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.bottomPanel.Controls.Add(this.editButton);
            this.bottomPanel.Controls.Add(this.rangePanel);
            this.bottomPanel.Controls.Add(this.hits500Radio);
            this.bottomPanel.Controls.Add(this.hits200Radio);
            this.bottomPanel.Controls.Add(this.hits100Radio);
            this.bottomPanel.Controls.Add(this.hits50Radio);
            this.bottomPanel.Controls.Add(this.hits25Radio);
            this.bottomPanel.Controls.Add(this.hits10Radio);
            this.bottomPanel.Controls.Add(this.filterLabel);
            this.bottomPanel.Controls.Add(this.ownerRowPanel);
            this.bottomPanel.Controls.Add(this.extLabel);
            this.bottomPanel.Location = new System.Drawing.Point(8, 24);
            this.bottomPanel.Name = "panResultListGeneral";
            this.bottomPanel.Size = new System.Drawing.Size(320, 344);
            this.bottomPanel.TabIndex = 5;
            // 
            // btnResultlistHitsDefault
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.editButton.Location = new System.Drawing.Point(232, 312);
            this.editButton.Name = "btnResultlistHitsDefault";
            this.editButton.Size = new System.Drawing.Size(80, 23);
            this.editButton.TabIndex = 33;
            this.editButton.Text = "Standard";
            this.editButton.Click += new System.EventHandler(this.btnResultlistHitsDefault_Click);
            // 
            // panResultListGeneralSep2
            // 
            this.rangePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.rangePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.rangePanel.Location = new System.Drawing.Point(8, 304);
            this.rangePanel.Name = "panResultListGeneralSep2";
            this.rangePanel.Size = new System.Drawing.Size(304, 1);
            this.rangePanel.TabIndex = 32;
            // 
            // rbtn500Hits
            // 
            this.hits500Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits500Radio.Location = new System.Drawing.Point(24, 272);
            this.hits500Radio.Name = "rbtn500Hits";
            this.hits500Radio.TabIndex = 30;
            this.hits500Radio.Text = "500 Treffer";
            // 
            // rbtn200Hits
            // 
            this.hits200Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits200Radio.Location = new System.Drawing.Point(24, 240);
            this.hits200Radio.Name = "rbtn200Hits";
            this.hits200Radio.TabIndex = 29;
            this.hits200Radio.Text = "200 Treffer";
            // 
            // rbtn100Hits
            // 
            this.hits100Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits100Radio.Location = new System.Drawing.Point(24, 208);
            this.hits100Radio.Name = "rbtn100Hits";
            this.hits100Radio.TabIndex = 28;
            this.hits100Radio.Text = "100 Treffer";
            // 
            // rbtn50Hits
            // 
            this.hits50Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits50Radio.Location = new System.Drawing.Point(24, 176);
            this.hits50Radio.Name = "rbtn50Hits";
            this.hits50Radio.TabIndex = 27;
            this.hits50Radio.Text = " 50 Treffer";
            // 
            // rbtn25Hits
            // 
            this.hits25Radio.Checked = true;
            this.hits25Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits25Radio.Location = new System.Drawing.Point(24, 144);
            this.hits25Radio.Name = "rbtn25Hits";
            this.hits25Radio.TabIndex = 26;
            this.hits25Radio.TabStop = true;
            this.hits25Radio.Text = " 25 Treffer";
            // 
            // rbtn10Hits
            // 
            this.hits10Radio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hits10Radio.Location = new System.Drawing.Point(24, 112);
            this.hits10Radio.Name = "rbtn10Hits";
            this.hits10Radio.TabIndex = 25;
            this.hits10Radio.Text = " 10 Treffer";
            // 
            // lbResultListGeneralCount
            // 
            this.filterLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.filterLabel.Location = new System.Drawing.Point(8, 80);
            this.filterLabel.Name = "lbResultListGeneralCount";
            this.filterLabel.Size = new System.Drawing.Size(304, 23);
            this.filterLabel.TabIndex = 24;
            this.filterLabel.Text = "Wie viele Treffer sollen pro Seiten angezeit werden.";
            // 
            // panResultListGeneralSep1
            // 
            this.ownerRowPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ownerRowPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ownerRowPanel.Location = new System.Drawing.Point(8, 64);
            this.ownerRowPanel.Name = "panResultListGeneralSep1";
            this.ownerRowPanel.Size = new System.Drawing.Size(304, 1);
            this.ownerRowPanel.TabIndex = 23;
            // 
            // lbResultListGeneralHeadline
            // 
            this.extLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.extLabel.Location = new System.Drawing.Point(8, 16);
            this.extLabel.Name = "lbResultListGeneralHeadline";
            this.extLabel.Size = new System.Drawing.Size(304, 40);
            this.extLabel.TabIndex = 0;
            this.extLabel.Text = "Über die Einstellungen der Trefferliste können Sie Trefferanzahl, Schriftarten, F" +
                "arben und Darstellungsarten vornehmen.";
            // 
            // panSearchGeneral
            // 
            this.criteriaPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.criteriaPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(0)));
            this.criteriaPanel.Controls.Add(this.autoResizeCheckBox);
            this.criteriaPanel.Controls.Add(this.includeDotsCheck);
            this.criteriaPanel.Controls.Add(this.actionPanel);
            this.criteriaPanel.Controls.Add(this.criteriaList);
            this.criteriaPanel.Controls.Add(this.deleteSearchEntryButton);
            this.criteriaPanel.Controls.Add(this.moveUpButton);
            this.criteriaPanel.Controls.Add(this.extPanel);
            this.criteriaPanel.Controls.Add(this.andLabel);
            this.criteriaPanel.Controls.Add(this.maxResultsUpDown);
            this.criteriaPanel.Controls.Add(this.searchResultCountLabel);
            this.criteriaPanel.Controls.Add(this.dayLabel);
            this.criteriaPanel.Location = new System.Drawing.Point(32, 34);
            this.criteriaPanel.Name = "panSearchGeneral";
            this.criteriaPanel.Size = new System.Drawing.Size(384, 350);
            this.criteriaPanel.TabIndex = 9;
            // 
            // cboxAutoResize
            // 
            this.autoResizeCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.autoResizeCheckBox.Location = new System.Drawing.Point(24, 280);
            this.autoResizeCheckBox.Name = "cboxAutoResize";
            this.autoResizeCheckBox.Size = new System.Drawing.Size(312, 24);
            this.autoResizeCheckBox.TabIndex = 41;
            this.autoResizeCheckBox.Text = "Eingabezeile und Quickbox automatisch ausrichten";
            // 
            // cboxShowQuickBox
            // 
            this.includeDotsCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.includeDotsCheck.Location = new System.Drawing.Point(24, 256);
            this.includeDotsCheck.Name = "cboxShowQuickBox";
            this.includeDotsCheck.Size = new System.Drawing.Size(144, 24);
            this.includeDotsCheck.TabIndex = 40;
            this.includeDotsCheck.Text = "Quickbox anzeigen";
            // 
            // panSearchSep2
            // 
            this.actionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.actionPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.actionPanel.Location = new System.Drawing.Point(8, 248);
            this.actionPanel.Name = "panSearchSep2";
            this.actionPanel.Size = new System.Drawing.Size(368, 1);
            this.actionPanel.TabIndex = 39;
            // 
            // listViewStatements
            // 
            this.criteriaList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.criteriaList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.criteriaList.ItemHeight = 16;
            this.criteriaList.Location = new System.Drawing.Point(8, 80);
            this.criteriaList.Name = "listViewStatements";
            this.criteriaList.Size = new System.Drawing.Size(368, 132);
            this.criteriaList.TabIndex = 38;
            // 
            // btnDeleteSearchEntry
            // 
            this.deleteSearchEntryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.deleteSearchEntryButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.deleteSearchEntryButton.Location = new System.Drawing.Point(288, 216);
            this.deleteSearchEntryButton.Name = "btnDeleteSearchEntry";
            this.deleteSearchEntryButton.Size = new System.Drawing.Size(88, 23);
            this.deleteSearchEntryButton.TabIndex = 37;
            this.deleteSearchEntryButton.Text = "Eintrag löschen";
            this.deleteSearchEntryButton.Click += new System.EventHandler(this.btnDeleteSearchEntry_Click);
            // 
            // btnSearchGeneralDefault
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.moveUpButton.Location = new System.Drawing.Point(296, 318);
            this.moveUpButton.Name = "btnSearchGeneralDefault";
            this.moveUpButton.Size = new System.Drawing.Size(80, 23);
            this.moveUpButton.TabIndex = 35;
            this.moveUpButton.Text = "Standard";
            this.moveUpButton.Click += new System.EventHandler(this.btnSearchGeneralDefault_Click);
            this.moveUpButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MarkMouseDown);
            // 
            // panSearchSep1
            // 
            this.extPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.extPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.extPanel.Location = new System.Drawing.Point(8, 310);
            this.extPanel.Name = "panSearchSep1";
            this.extPanel.Size = new System.Drawing.Size(368, 1);
            this.extPanel.TabIndex = 34;
            // 
            // lbSearchGeneralList
            // 
            this.andLabel.Location = new System.Drawing.Point(8, 56);
            this.andLabel.Name = "lbSearchGeneralList";
            this.andLabel.Size = new System.Drawing.Size(224, 16);
            this.andLabel.TabIndex = 3;
            this.andLabel.Text = "Liste der letzten Suchanfragen";
            // 
            // nDDSearchStatementCount
            // 
            this.maxResultsUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.maxResultsUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.maxResultsUpDown.Location = new System.Drawing.Point(264, 28);
            this.maxResultsUpDown.Maximum = new System.Decimal(new int[] {
            150,
            0,
            0,
            0});
            this.maxResultsUpDown.Minimum = new System.Decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxResultsUpDown.Name = "nDDSearchStatementCount";
            this.maxResultsUpDown.ReadOnly = true;
            this.maxResultsUpDown.Size = new System.Drawing.Size(112, 21);
            this.maxResultsUpDown.TabIndex = 2;
            this.maxResultsUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.maxResultsUpDown.Value = new System.Decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // lbSearchGeneralResultCount
            // 
            this.searchResultCountLabel.Location = new System.Drawing.Point(8, 32);
            this.searchResultCountLabel.Name = "lbSearchGeneralResultCount";
            this.searchResultCountLabel.Size = new System.Drawing.Size(256, 16);
            this.searchResultCountLabel.TabIndex = 1;
            this.searchResultCountLabel.Text = "Anzahl für gespeicherter Suchanfragen";
            // 
            // lbSearchGeneralHeadline
            // 
            this.dayLabel.Location = new System.Drawing.Point(8, 8);
            this.dayLabel.Name = "lbSearchGeneralHeadline";
            this.dayLabel.Size = new System.Drawing.Size(280, 16);
            this.dayLabel.TabIndex = 0;
            this.dayLabel.Text = "Ihre letzten Suchanfragen werden abgespeichert.";
            // 
            // panDesktopSearch
            // 
            this.criteriaListPanel.BackColor = System.Drawing.Color.Yellow;
            this.criteriaListPanel.Controls.Add(this.moveDownButton);
            this.criteriaListPanel.Controls.Add(this.yearPanel);
            this.criteriaListPanel.Controls.Add(this.negateCheck);
            this.criteriaListPanel.Controls.Add(this.desktopSearchNoResultsLabel);
            this.criteriaListPanel.Controls.Add(this.matchAllCheck);
            this.criteriaListPanel.Controls.Add(this.desktopSearchShowPathLabel);
            this.criteriaListPanel.Controls.Add(this.orRadio);
            this.criteriaListPanel.Controls.Add(this.andRadio);
            this.criteriaListPanel.Controls.Add(this.lbDesktopSearchMethod);
            this.criteriaListPanel.Location = new System.Drawing.Point(80, 48);
            this.criteriaListPanel.Name = "panDesktopSearch";
            this.criteriaListPanel.Size = new System.Drawing.Size(312, 312);
            this.criteriaListPanel.TabIndex = 10;
            // 
            // btnDesktopSearchDefault
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.moveDownButton.Location = new System.Drawing.Point(224, 280);
            this.moveDownButton.Name = "btnDesktopSearchDefault";
            this.moveDownButton.Size = new System.Drawing.Size(80, 23);
            this.moveDownButton.TabIndex = 35;
            this.moveDownButton.Text = "Standard";
            this.moveDownButton.Click += new System.EventHandler(this.btnDesktopSearchDefault_Click);
            // 
            // panDesktopSearchSep1
            // 
            this.yearPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.yearPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.yearPanel.Location = new System.Drawing.Point(8, 272);
            this.yearPanel.Name = "panDesktopSearchSep1";
            this.yearPanel.Size = new System.Drawing.Size(296, 1);
            this.yearPanel.TabIndex = 34;
            // 
            // cboxNoResultDialog
            // 
            this.negateCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.negateCheck.Location = new System.Drawing.Point(40, 192);
            this.negateCheck.Name = "cboxNoResultDialog";
            this.negateCheck.Size = new System.Drawing.Size(160, 24);
            this.negateCheck.TabIndex = 6;
            this.negateCheck.Text = "Assistent anzeigen";
            // 
            // lbDesktopSearchShowNoResultsAss
            // 
            this.desktopSearchNoResultsLabel.Location = new System.Drawing.Point(8, 168);
            this.desktopSearchNoResultsLabel.Name = "lbDesktopSearchShowNoResultsAss";
            this.desktopSearchNoResultsLabel.Size = new System.Drawing.Size(200, 23);
            this.desktopSearchNoResultsLabel.TabIndex = 5;
            this.desktopSearchNoResultsLabel.Text = "Keine Treffer - Assistent";
            // 
            // cboxShowPath
            // 
            this.matchAllCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.matchAllCheck.Location = new System.Drawing.Point(40, 128);
            this.matchAllCheck.Name = "cboxShowPath";
            this.matchAllCheck.Size = new System.Drawing.Size(200, 24);
            this.matchAllCheck.TabIndex = 4;
            this.matchAllCheck.Text = "Pfad Fenster anzeigen";
            // 
            // lbDesktopSearchShowPath
            // 
            this.desktopSearchShowPathLabel.Location = new System.Drawing.Point(8, 104);
            this.desktopSearchShowPathLabel.Name = "lbDesktopSearchShowPath";
            this.desktopSearchShowPathLabel.TabIndex = 3;
            this.desktopSearchShowPathLabel.Text = "Fensteransicht";
            // 
            // rbtnSearchMethodOr
            // 
            this.orRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.orRadio.Location = new System.Drawing.Point(40, 64);
            this.orRadio.Name = "rbtnSearchMethodOr";
            this.orRadio.Size = new System.Drawing.Size(152, 24);
            this.orRadio.TabIndex = 2;
            this.orRadio.Text = "Oder - Verknüpfung";
            // 
            // rbtnSearchMethodAnd
            // 
            this.andRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.andRadio.Location = new System.Drawing.Point(40, 32);
            this.andRadio.Name = "rbtnSearchMethodAnd";
            this.andRadio.Size = new System.Drawing.Size(152, 24);
            this.andRadio.TabIndex = 1;
            this.andRadio.Text = "Und - Verknüpfung";
            // 
            // lbDesktopSearchMethod
            // 
            this.lbDesktopSearchMethod.Location = new System.Drawing.Point(8, 8);
            this.lbDesktopSearchMethod.Name = "lbDesktopSearchMethod";
            this.lbDesktopSearchMethod.Size = new System.Drawing.Size(152, 23);
            this.lbDesktopSearchMethod.TabIndex = 0;
            this.lbDesktopSearchMethod.Text = "Verwendete Suchmethode";
            // 
            // panResultListTreeView
            // 
            this.statusPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.statusPanel.Controls.Add(this.mainTabs);
            this.statusPanel.Controls.Add(this.customBrowseButton);
            this.statusPanel.Controls.Add(this.versionPanel);
            this.statusPanel.Controls.Add(this.gridPanel);
            this.statusPanel.Controls.Add(this.toolbarPanel);
            this.statusPanel.Controls.Add(this.commentLabel);
            this.statusPanel.Location = new System.Drawing.Point(0, 40);
            this.statusPanel.Name = "panResultListTreeView";
            this.statusPanel.Size = new System.Drawing.Size(296, 408);
            this.statusPanel.TabIndex = 6;
            // 
            // tabControlResultListTreeView
            // 
            this.mainTabs.AllowDragReorder = false;
            this.mainTabs.AllowDrop = false;
            this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mainTabs.Location = new System.Drawing.Point(8, 32);
            this.mainTabs.Name = "tabControlResultListTreeView";
            this.mainTabs.OfficeDockSides = false;
            this.mainTabs.PositionTop = true;
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(280, 104);
            this.mainTabs.TabIndex = 33;
            this.mainTabs.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.generalTab,
            this.advancedTab});
            this.mainTabs.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.tabControlResultListTreeView_SelectionChanged);
            this.mainTabs.TextTips = true;
            // 
            // tabPageDesktop1
            // 
            this.generalTab.BackColor = System.Drawing.Color.White;
            this.generalTab.Controls.Add(this.locationPanel);
            this.generalTab.Controls.Add(this.listPanel);
            this.generalTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.generalTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.generalTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.generalTab.Location = new System.Drawing.Point(1, 24);
            this.generalTab.Name = "tabPageDesktop1";
            this.generalTab.SelectBackColor = System.Drawing.Color.Empty;
            this.generalTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.generalTab.SelectTextColor = System.Drawing.Color.Empty;
            this.generalTab.Size = new System.Drawing.Size(278, 79);
            this.generalTab.TabIndex = 3;
            this.generalTab.Title = "Desktop";
            this.generalTab.ToolTip = "";
            // 
            // panResultListHeadlineOnly
            // 
            this.locationPanel.Controls.Add(this.resultPanel);
            this.locationPanel.Controls.Add(this.descendingRadio);
            this.locationPanel.Controls.Add(this.ascendingRadio);
            this.locationPanel.Location = new System.Drawing.Point(232, 0);
            this.locationPanel.Name = "panResultListHeadlineOnly";
            this.locationPanel.Size = new System.Drawing.Size(192, 80);
            this.locationPanel.TabIndex = 29;
            // 
            // panel14
            // 
            this.resultPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.resultPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.resultPanel.Location = new System.Drawing.Point(0, 0);
            this.resultPanel.Name = "panel14";
            this.resultPanel.Size = new System.Drawing.Size(1, 80);
            this.resultPanel.TabIndex = 2;
            // 
            // rbtnResultListHeadlinePlusDescription
            // 
            this.descendingRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.descendingRadio.Location = new System.Drawing.Point(8, 8);
            this.descendingRadio.Name = "rbtnResultListHeadlinePlusDescription";
            this.descendingRadio.Size = new System.Drawing.Size(152, 16);
            this.descendingRadio.TabIndex = 1;
            this.descendingRadio.Text = "Überschrift + Beschreibung";
            this.descendingRadio.CheckedChanged += new System.EventHandler(this.rbtnResultListHeadlinePlusDescription_CheckedChanged);
            // 
            // rbtnResultListHeadlineOnly
            // 
            this.ascendingRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ascendingRadio.Location = new System.Drawing.Point(8, 32);
            this.ascendingRadio.Name = "rbtnResultListHeadlineOnly";
            this.ascendingRadio.Size = new System.Drawing.Size(144, 16);
            this.ascendingRadio.TabIndex = 0;
            this.ascendingRadio.Text = "Nur Trefferüberschrift";
            this.ascendingRadio.CheckedChanged += new System.EventHandler(this.rbtnResultListHeadlineOnly_CheckedChanged);
            // 
            // panel12
            // 
            this.listPanel.Controls.Add(this.prefixMatchRadio);
            this.listPanel.Controls.Add(this.regexMatchRadio);
            this.listPanel.Controls.Add(this.exactMatchRadio);
            this.listPanel.Location = new System.Drawing.Point(0, 0);
            this.listPanel.Name = "panel12";
            this.listPanel.Size = new System.Drawing.Size(232, 80);
            this.listPanel.TabIndex = 28;
            // 
            // rbtnResultListOpenAll
            // 
            this.prefixMatchRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.prefixMatchRadio.Location = new System.Drawing.Point(8, 8);
            this.prefixMatchRadio.Name = "rbtnResultListOpenAll";
            this.prefixMatchRadio.Size = new System.Drawing.Size(168, 24);
            this.prefixMatchRadio.TabIndex = 25;
            this.prefixMatchRadio.Text = "Alle Treffer öffnen";
            this.prefixMatchRadio.CheckedChanged += new System.EventHandler(this.rbtnResultListOpenAll_CheckedChanged);
            // 
            // rbtnResultListOpenOnlyFirstGroup
            // 
            this.regexMatchRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.regexMatchRadio.Location = new System.Drawing.Point(8, 32);
            this.regexMatchRadio.Name = "rbtnResultListOpenOnlyFirstGroup";
            this.regexMatchRadio.Size = new System.Drawing.Size(232, 24);
            this.regexMatchRadio.TabIndex = 26;
            this.regexMatchRadio.Text = "Nur Treffer der 1. Zeitgruppierung öffnen";
            this.regexMatchRadio.CheckedChanged += new System.EventHandler(this.rbtnResultListOpenOnlyFirstGroup_CheckedChanged);
            // 
            // rbtnResultListCloseAll
            // 
            this.exactMatchRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.exactMatchRadio.Location = new System.Drawing.Point(8, 56);
            this.exactMatchRadio.Name = "rbtnResultListCloseAll";
            this.exactMatchRadio.Size = new System.Drawing.Size(168, 24);
            this.exactMatchRadio.TabIndex = 24;
            this.exactMatchRadio.Text = "Alle Treffer schliessen";
            this.exactMatchRadio.CheckedChanged += new System.EventHandler(this.rbtnResultListCloseAll_CheckedChanged);
            // 
            // tabPageWeb1
            // 
            this.advancedTab.BackColor = System.Drawing.Color.White;
            this.advancedTab.Controls.Add(this.viewPanel);
            this.advancedTab.Controls.Add(this.customPanel);
            this.advancedTab.InactiveBackColor = System.Drawing.Color.Empty;
            this.advancedTab.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.advancedTab.InactiveTextColor = System.Drawing.Color.Empty;
            this.advancedTab.Location = new System.Drawing.Point(1, 24);
            this.advancedTab.Name = "tabPageWeb1";
            this.advancedTab.Selected = false;
            this.advancedTab.SelectBackColor = System.Drawing.Color.Empty;
            this.advancedTab.SelectTextBackColor = System.Drawing.Color.Empty;
            this.advancedTab.SelectTextColor = System.Drawing.Color.Empty;
            this.advancedTab.Size = new System.Drawing.Size(278, 79);
            this.advancedTab.TabIndex = 4;
            this.advancedTab.Title = "Web";
            this.advancedTab.ToolTip = "";
            // 
            // panel17
            // 
            this.viewPanel.Controls.Add(this.allLocationsRadio);
            this.viewPanel.Controls.Add(this.currentLocationRadio);
            this.viewPanel.Controls.Add(this.customLocationRadio);
            this.viewPanel.Location = new System.Drawing.Point(0, 0);
            this.viewPanel.Name = "panel17";
            this.viewPanel.Size = new System.Drawing.Size(232, 93);
            this.viewPanel.TabIndex = 32;
            // 
            // rbtnWebResultListOpenAll
            // 
            this.allLocationsRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.allLocationsRadio.Location = new System.Drawing.Point(8, 8);
            this.allLocationsRadio.Name = "rbtnWebResultListOpenAll";
            this.allLocationsRadio.Size = new System.Drawing.Size(168, 24);
            this.allLocationsRadio.TabIndex = 25;
            this.allLocationsRadio.Text = "Alle Treffer öffnen";
            this.allLocationsRadio.CheckedChanged += new System.EventHandler(this.rbtnWebResultListOpenAll_CheckedChanged);
            // 
            // rbtnWebResultListOpenOnlyFirstGroup
            // 
            this.currentLocationRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.currentLocationRadio.Location = new System.Drawing.Point(8, 32);
            this.currentLocationRadio.Name = "rbtnWebResultListOpenOnlyFirstGroup";
            this.currentLocationRadio.Size = new System.Drawing.Size(232, 24);
            this.currentLocationRadio.TabIndex = 26;
            this.currentLocationRadio.Text = "Nur Treffer der 1. Zeitgruppierung öffnen";
            this.currentLocationRadio.CheckedChanged += new System.EventHandler(this.rbtnWebResultListOpenOnlyFirstGroup_CheckedChanged);
            // 
            // rbtnWebResultListCloseAll
            // 
            this.customLocationRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.customLocationRadio.Location = new System.Drawing.Point(8, 56);
            this.customLocationRadio.Name = "rbtnWebResultListCloseAll";
            this.customLocationRadio.Size = new System.Drawing.Size(168, 24);
            this.customLocationRadio.TabIndex = 24;
            this.customLocationRadio.Text = "Alle Treffer schliessen";
            this.customLocationRadio.CheckedChanged += new System.EventHandler(this.rbtnWebResultListCloseAll_CheckedChanged);
            // 
            // panWebResultListHeadlineOnly
            // 
            this.customPanel.Controls.Add(this.sortPanel);
            this.customPanel.Controls.Add(this.hitsHeadlineDescriptionRadio);
            this.customPanel.Controls.Add(this.hitsHeadlineOnlyRadio);
            this.customPanel.Location = new System.Drawing.Point(232, 0);
            this.customPanel.Name = "panWebResultListHeadlineOnly";
            this.customPanel.Size = new System.Drawing.Size(176, 96);
            this.customPanel.TabIndex = 33;
            // 
            // panel16
            // 
            this.sortPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.sortPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.sortPanel.Location = new System.Drawing.Point(0, 0);
            this.sortPanel.Name = "panel16";
            this.sortPanel.Size = new System.Drawing.Size(1, 96);
            this.sortPanel.TabIndex = 2;
            // 
            // rbtnWebResultListHeadlinePlusDescription
            // 
            this.hitsHeadlineDescriptionRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hitsHeadlineDescriptionRadio.Location = new System.Drawing.Point(8, 8);
            this.hitsHeadlineDescriptionRadio.Name = "rbtnWebResultListHeadlinePlusDescription";
            this.hitsHeadlineDescriptionRadio.Size = new System.Drawing.Size(152, 16);
            this.hitsHeadlineDescriptionRadio.TabIndex = 1;
            this.hitsHeadlineDescriptionRadio.Text = "Überschrift + Beschreibung";
            this.hitsHeadlineDescriptionRadio.CheckedChanged += new System.EventHandler(this.rbtnWebResultListHeadlinePlusDescription_CheckedChanged);
            // 
            // rbtnWebResultListHeadlineOnly
            // 
            this.hitsHeadlineOnlyRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.hitsHeadlineOnlyRadio.Location = new System.Drawing.Point(8, 32);
            this.hitsHeadlineOnlyRadio.Name = "rbtnWebResultListHeadlineOnly";
            this.hitsHeadlineOnlyRadio.Size = new System.Drawing.Size(144, 16);
            this.hitsHeadlineOnlyRadio.TabIndex = 0;
            this.hitsHeadlineOnlyRadio.Text = "Nur Trefferüberschrift";
            this.hitsHeadlineOnlyRadio.CheckedChanged += new System.EventHandler(this.rbtnWebResultListHeadlineOnly_CheckedChanged);
            // 
            // btnResultListTreeViewDefault
            // 
            this.customBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.customBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.customBrowseButton.Location = new System.Drawing.Point(208, 376);
            this.customBrowseButton.Name = "btnResultListTreeViewDefault";
            this.customBrowseButton.Size = new System.Drawing.Size(80, 23);
            this.customBrowseButton.TabIndex = 31;
            this.customBrowseButton.Text = "Standard";
            this.customBrowseButton.Click += new System.EventHandler(this.btnResultListTreeViewDefault_Click);
            // 
            // panResultListTreeViewSep1
            // 
            this.versionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.versionPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.versionPanel.Location = new System.Drawing.Point(8, 368);
            this.versionPanel.Name = "panResultListTreeViewSep1";
            this.versionPanel.Size = new System.Drawing.Size(280, 1);
            this.versionPanel.TabIndex = 30;
            // 
            // panel8
            // 
            this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.gridPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridPanel.Controls.Add(this.recursivePanel);
            this.gridPanel.Controls.Add(this.customPathLabel);
            this.gridPanel.Controls.Add(this.wordOptionPanel);
            this.gridPanel.Controls.Add(this.customHintLabel);
            this.gridPanel.Controls.Add(this.caseOptionPanel);
            this.gridPanel.Controls.Add(this.customNoteLabel);
            this.gridPanel.Location = new System.Drawing.Point(8, 144);
            this.gridPanel.Name = "panel8";
            this.gridPanel.Size = new System.Drawing.Size(280, 216);
            this.gridPanel.TabIndex = 27;
            // 
            // panLastWeek
            // 
            this.recursivePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recursivePanel.Controls.Add(this.locationLabel);
            this.recursivePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recursivePanel.Location = new System.Drawing.Point(0, 199);
            this.recursivePanel.Name = "panLastWeek";
            this.recursivePanel.Size = new System.Drawing.Size(278, 15);
            this.recursivePanel.TabIndex = 5;
            // 
            // lbLastWeekDotDotDot
            // 
            this.locationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.locationLabel.Location = new System.Drawing.Point(8, 8);
            this.locationLabel.Name = "lbLastWeekDotDotDot";
            this.locationLabel.TabIndex = 1;
            this.locationLabel.Text = ". . . ";
            // 
            // lbLastWeekHeader
            // 
            this.customPathLabel.BackColor = System.Drawing.SystemColors.Control;
            this.customPathLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPathLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.customPathLabel.Location = new System.Drawing.Point(0, 176);
            this.customPathLabel.Name = "lbLastWeekHeader";
            this.customPathLabel.Size = new System.Drawing.Size(278, 23);
            this.customPathLabel.TabIndex = 4;
            this.customPathLabel.Text = "Letzte Woche";
            this.customPathLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panResultListTreeviewYesterday
            // 
            this.wordOptionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wordOptionPanel.Controls.Add(this.infoLabel);
            this.wordOptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wordOptionPanel.Location = new System.Drawing.Point(0, 127);
            this.wordOptionPanel.Name = "panResultListTreeviewYesterday";
            this.wordOptionPanel.Size = new System.Drawing.Size(278, 49);
            this.wordOptionPanel.TabIndex = 3;
            // 
            // label19
            // 
            this.infoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.infoLabel.Location = new System.Drawing.Point(8, 8);
            this.infoLabel.Name = "label19";
            this.infoLabel.TabIndex = 0;
            this.infoLabel.Text = ". . . ";
            // 
            // lbYesterdayHeader
            // 
            this.customHintLabel.BackColor = System.Drawing.SystemColors.Control;
            this.customHintLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customHintLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.customHintLabel.Location = new System.Drawing.Point(0, 104);
            this.customHintLabel.Name = "lbYesterdayHeader";
            this.customHintLabel.Size = new System.Drawing.Size(278, 23);
            this.customHintLabel.TabIndex = 2;
            this.customHintLabel.Text = "Gestern";
            this.customHintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panResultListTreeviewToday
            // 
            this.caseOptionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.caseOptionPanel.Controls.Add(this.infoIcon);
            this.caseOptionPanel.Controls.Add(this.warningIcon);
            this.caseOptionPanel.Controls.Add(this.hitOneHeadlineLabel);
            this.caseOptionPanel.Controls.Add(this.logoBox);
            this.caseOptionPanel.Controls.Add(this.errorLabel);
            this.caseOptionPanel.Controls.Add(this.hitThreeHeadlineLabel);
            this.caseOptionPanel.Controls.Add(this.hintLabel);
            this.caseOptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.caseOptionPanel.Location = new System.Drawing.Point(0, 23);
            this.caseOptionPanel.Name = "panResultListTreeviewToday";
            this.caseOptionPanel.Size = new System.Drawing.Size(278, 81);
            this.caseOptionPanel.TabIndex = 1;
            // 
            // pbHitOneHeadline3
            // 
            this.infoIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbHitOneHeadline3.Image")));
            this.infoIcon.Location = new System.Drawing.Point(8, 56);
            this.infoIcon.Name = "pbHitOneHeadline3";
            this.infoIcon.Size = new System.Drawing.Size(16, 16);
            this.infoIcon.TabIndex = 5;
            this.infoIcon.TabStop = false;
            // 
            // pbHitOneHeadline2
            // 
            this.warningIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbHitOneHeadline2.Image")));
            this.warningIcon.Location = new System.Drawing.Point(8, 32);
            this.warningIcon.Name = "pbHitOneHeadline2";
            this.warningIcon.Size = new System.Drawing.Size(16, 16);
            this.warningIcon.TabIndex = 3;
            this.warningIcon.TabStop = false;
            // 
            // lbHitOneHeadline
            // 
            this.hitOneHeadlineLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.hitOneHeadlineLabel.Location = new System.Drawing.Point(32, 8);
            this.hitOneHeadlineLabel.Name = "lbHitOneHeadline";
            this.hitOneHeadlineLabel.Size = new System.Drawing.Size(112, 16);
            this.hitOneHeadlineLabel.TabIndex = 1;
            this.hitOneHeadlineLabel.Text = "Treffer Überschrift";
            // 
            // pbHitOneHeadline
            // 
            this.logoBox.Image = ((System.Drawing.Image)(resources.GetObject("pbHitOneHeadline.Image")));
            this.logoBox.Location = new System.Drawing.Point(8, 8);
            this.logoBox.Name = "pbHitOneHeadline";
            this.logoBox.Size = new System.Drawing.Size(16, 16);
            this.logoBox.TabIndex = 0;
            this.logoBox.TabStop = false;
            // 
            // lbHitOneHeadline2
            // 
            this.errorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.errorLabel.Location = new System.Drawing.Point(32, 32);
            this.errorLabel.Name = "lbHitOneHeadline2";
            this.errorLabel.Size = new System.Drawing.Size(112, 16);
            this.errorLabel.TabIndex = 4;
            this.errorLabel.Text = "Treffer Überschrift 2";
            // 
            // lbHitOneHeadline3
            // 
            this.hitThreeHeadlineLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.hitThreeHeadlineLabel.Location = new System.Drawing.Point(32, 56);
            this.hitThreeHeadlineLabel.Name = "lbHitOneHeadline3";
            this.hitThreeHeadlineLabel.Size = new System.Drawing.Size(112, 16);
            this.hitThreeHeadlineLabel.TabIndex = 6;
            this.hitThreeHeadlineLabel.Text = "Treffer Überschrift 3";
            // 
            // lbHitDescription
            // 
            this.hintLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.hintLabel.Location = new System.Drawing.Point(32, 24);
            this.hintLabel.Name = "lbHitDescription";
            this.hintLabel.Size = new System.Drawing.Size(240, 48);
            this.hintLabel.TabIndex = 2;
            this.hintLabel.Text = "Bezeichnung Text Text Text Text Text Text Text Text Text Text Text Text Text Text " +
                "Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Text Te" +
                "xt Text Text Text Text Text Text Text Text ";
            // 
            // lbTodayHeader
            // 
            this.customNoteLabel.BackColor = System.Drawing.SystemColors.Control;
            this.customNoteLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customNoteLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.customNoteLabel.Location = new System.Drawing.Point(0, 0);
            this.customNoteLabel.Name = "lbTodayHeader";
            this.customNoteLabel.Size = new System.Drawing.Size(278, 23);
            this.customNoteLabel.TabIndex = 0;
            this.customNoteLabel.Text = "Heute";
            this.customNoteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.toolbarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.toolbarPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.toolbarPanel.Location = new System.Drawing.Point(8, 32);
            this.toolbarPanel.Name = "panel9";
            this.toolbarPanel.Size = new System.Drawing.Size(280, 1);
            this.toolbarPanel.TabIndex = 23;
            // 
            // lbTreeViewHeadline
            // 
            this.commentLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.commentLabel.Location = new System.Drawing.Point(8, 8);
            this.commentLabel.Name = "lbTreeViewHeadline";
            this.commentLabel.Size = new System.Drawing.Size(280, 16);
            this.commentLabel.TabIndex = 0;
            this.commentLabel.Text = "Legen Sie fest, wie die Treffer in der Trefferliste angezeigt werden sollen.";
            // 
            // panResultlistFontsColors
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.buttonPanel.Controls.Add(this.previewDefaultButton);
            this.buttonPanel.Controls.Add(this.footerPanel);
            this.buttonPanel.Controls.Add(this.choiceButton3);
            this.buttonPanel.Controls.Add(this.moreDetailsFontColorLabel);
            this.buttonPanel.Controls.Add(this.choiceButton2);
            this.buttonPanel.Controls.Add(this.descriptionFontColorLabel);
            this.buttonPanel.Controls.Add(this.browseButton);
            this.buttonPanel.Controls.Add(this.extHintLabel);
            this.buttonPanel.Controls.Add(this.iconPanel);
            this.buttonPanel.Location = new System.Drawing.Point(8, 32);
            this.buttonPanel.Name = "panResultlistFontsColors";
            this.buttonPanel.Size = new System.Drawing.Size(328, 352);
            this.buttonPanel.TabIndex = 3;
            // 
            // btnResultlistFontsDefault
            // 
            this.previewDefaultButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.previewDefaultButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.previewDefaultButton.Location = new System.Drawing.Point(240, 320);
            this.previewDefaultButton.Name = "btnResultlistFontsDefault";
            this.previewDefaultButton.Size = new System.Drawing.Size(80, 23);
            this.previewDefaultButton.TabIndex = 24;
            this.previewDefaultButton.Text = "Standard";
            this.previewDefaultButton.Click += new System.EventHandler(this.btnResultlistFontsDefault_Click);
            // 
            // panResultlistFontsColorsSep1
            // 
            this.footerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.footerPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.footerPanel.Location = new System.Drawing.Point(8, 312);
            this.footerPanel.Name = "panResultlistFontsColorsSep1";
            this.footerPanel.Size = new System.Drawing.Size(312, 1);
            this.footerPanel.TabIndex = 23;
            // 
            // btnMoreDetailsChoise
            // 
            this.choiceButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.choiceButton3.BackColor = System.Drawing.SystemColors.Control;
            this.choiceButton3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.choiceButton3.Location = new System.Drawing.Point(248, 72);
            this.choiceButton3.Name = "btnMoreDetailsChoise";
            this.choiceButton3.TabIndex = 10;
            this.choiceButton3.Text = "Auswahl ...";
            this.choiceButton3.Click += new System.EventHandler(this.btnMoreDetailsChoise_Click);
            // 
            // lbMoreDetailsFont
            // 
            this.moreDetailsFontColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.moreDetailsFontColorLabel.Location = new System.Drawing.Point(8, 76);
            this.moreDetailsFontColorLabel.Name = "lbMoreDetailsFont";
            this.moreDetailsFontColorLabel.Size = new System.Drawing.Size(224, 16);
            this.moreDetailsFontColorLabel.TabIndex = 9;
            this.moreDetailsFontColorLabel.Text = "Mehr Details -  Schriftart und Farbe";
            // 
            // btnDescriptionChoise
            // 
            this.choiceButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.choiceButton2.BackColor = System.Drawing.SystemColors.Control;
            this.choiceButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.choiceButton2.Location = new System.Drawing.Point(248, 40);
            this.choiceButton2.Name = "btnDescriptionChoise";
            this.choiceButton2.TabIndex = 8;
            this.choiceButton2.Text = "Auswahl ...";
            this.choiceButton2.Click += new System.EventHandler(this.btnDescriptionChoise_Click);
            // 
            // lbDescriptionFont
            // 
            this.descriptionFontColorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descriptionFontColorLabel.Location = new System.Drawing.Point(8, 44);
            this.descriptionFontColorLabel.Name = "lbDescriptionFont";
            this.descriptionFontColorLabel.Size = new System.Drawing.Size(224, 16);
            this.descriptionFontColorLabel.TabIndex = 7;
            this.descriptionFontColorLabel.Text = "Kurzbeschreibung -  Schriftart und Farbe";
            // 
            // btnHeadlineChoise
            // 
            this.browseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.browseButton.BackColor = System.Drawing.SystemColors.Control;
            this.browseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.browseButton.Location = new System.Drawing.Point(248, 8);
            this.browseButton.Name = "btnHeadlineChoise";
            this.browseButton.TabIndex = 3;
            this.browseButton.Text = "Auswahl ...";
            this.browseButton.Click += new System.EventHandler(this.btnHeadlineChoise_Click);
            // 
            // lbFontHeadline
            // 
            this.extHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.extHintLabel.Location = new System.Drawing.Point(8, 12);
            this.extHintLabel.Name = "lbFontHeadline";
            this.extHintLabel.Size = new System.Drawing.Size(224, 16);
            this.extHintLabel.TabIndex = 1;
            this.extHintLabel.Text = "Überschrift -  Schriftart und Farbe";
            // 
            // panel5
            // 
            this.iconPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.iconPanel.BackColor = System.Drawing.Color.White;
            this.iconPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.iconPanel.Controls.Add(this.moreDetailsFontPreviewLabel);
            this.iconPanel.Controls.Add(this.searchIcon);
            this.iconPanel.Controls.Add(this.dateLabel);
            this.iconPanel.Controls.Add(this.fontHeadlinePreviewLabel);
            this.iconPanel.Controls.Add(this.fileIcon);
            this.iconPanel.Controls.Add(this.folderIcon);
            this.iconPanel.Controls.Add(this.groupLabel);
            this.iconPanel.Location = new System.Drawing.Point(8, 104);
            this.iconPanel.Name = "panel5";
            this.iconPanel.Size = new System.Drawing.Size(312, 200);
            this.iconPanel.TabIndex = 11;
            // 
            // lbMoreDetailsPreview
            // 
            this.moreDetailsFontPreviewLabel.AutoSize = true;
            this.moreDetailsFontPreviewLabel.Location = new System.Drawing.Point(72, 80);
            this.moreDetailsFontPreviewLabel.Name = "lbMoreDetailsPreview";
            this.moreDetailsFontPreviewLabel.Size = new System.Drawing.Size(168, 16);
            this.moreDetailsFontPreviewLabel.TabIndex = 6;
            this.moreDetailsFontPreviewLabel.Text = "More Details Text Text Text Text";
            this.moreDetailsFontPreviewLabel.Click += new System.EventHandler(this.btnMoreDetailsChoise_Click);
            // 
            // pbMinusDetails
            // 
            this.searchIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbMinusDetails.Image")));
            this.searchIcon.Location = new System.Drawing.Point(48, 80);
            this.searchIcon.Name = "pbMinusDetails";
            this.searchIcon.Size = new System.Drawing.Size(16, 16);
            this.searchIcon.TabIndex = 5;
            this.searchIcon.TabStop = false;
            // 
            // lbDescriptionPreview
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new System.Drawing.Point(48, 56);
            this.dateLabel.Name = "lbDescriptionPreview";
            this.dateLabel.Size = new System.Drawing.Size(161, 16);
            this.dateLabel.TabIndex = 4;
            this.dateLabel.Text = "Description Text Text Text Text";
            this.dateLabel.Click += new System.EventHandler(this.btnDescriptionChoise_Click);
            // 
            // lbHeadlinePreview
            // 
            this.fontHeadlinePreviewLabel.AutoSize = true;
            this.fontHeadlinePreviewLabel.Location = new System.Drawing.Point(48, 32);
            this.fontHeadlinePreviewLabel.Name = "lbHeadlinePreview";
            this.fontHeadlinePreviewLabel.Size = new System.Drawing.Size(74, 16);
            this.fontHeadlinePreviewLabel.TabIndex = 3;
            this.fontHeadlinePreviewLabel.Text = "Headline Text";
            this.fontHeadlinePreviewLabel.Click += new System.EventHandler(this.btnHeadlineChoise_Click);
            // 
            // pictureBox2
            // 
            this.fileIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.fileIcon.Location = new System.Drawing.Point(28, 32);
            this.fileIcon.Name = "pictureBox2";
            this.fileIcon.Size = new System.Drawing.Size(16, 16);
            this.fileIcon.TabIndex = 2;
            this.fileIcon.TabStop = false;
            // 
            // pictureBox1
            // 
            this.folderIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.folderIcon.Location = new System.Drawing.Point(8, 32);
            this.folderIcon.Name = "pictureBox1";
            this.folderIcon.Size = new System.Drawing.Size(16, 16);
            this.folderIcon.TabIndex = 1;
            this.folderIcon.TabStop = false;
            // 
            // lbResultlistPreview
            // 
            this.groupLabel.BackColor = System.Drawing.SystemColors.Control;
            this.groupLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupLabel.Location = new System.Drawing.Point(0, 0);
            this.groupLabel.Name = "lbResultlistPreview";
            this.groupLabel.Size = new System.Drawing.Size(310, 24);
            this.groupLabel.TabIndex = 0;
            this.groupLabel.Text = "Trefferliste";
            this.groupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panFillBottomBorderLine
            // 
            this.advancedPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.advancedPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.advancedPanel.Location = new System.Drawing.Point(1, 459);
            this.advancedPanel.Name = "panFillBottomBorderLine";
            this.advancedPanel.Size = new System.Drawing.Size(431, 1);
            this.advancedPanel.TabIndex = 9;
            // 
            // panFillRightBorderLine
            // 
            this.filterPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.filterPanel.Location = new System.Drawing.Point(432, 6);
            this.filterPanel.Name = "panFillRightBorderLine";
            this.filterPanel.Size = new System.Drawing.Size(1, 454);
            this.filterPanel.TabIndex = 8;
            // 
            // panFillLeftBorderLine
            // 
            this.scopePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.scopePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.scopePanel.Location = new System.Drawing.Point(0, 6);
            this.scopePanel.Name = "panFillLeftBorderLine";
            this.scopePanel.Size = new System.Drawing.Size(1, 454);
            this.scopePanel.TabIndex = 7;
            // 
            // panFillTopBorderLine
            // 
            this.typePanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.typePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.typePanel.Location = new System.Drawing.Point(0, 5);
            this.typePanel.Name = "panFillTopBorderLine";
            this.typePanel.Size = new System.Drawing.Size(433, 1);
            this.typePanel.TabIndex = 6;
            // 
            // panFillBottomBorder
            // 
            this.attributePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.attributePanel.Location = new System.Drawing.Point(0, 460);
            this.attributePanel.Name = "panFillBottomBorder";
            this.attributePanel.Size = new System.Drawing.Size(433, 5);
            this.attributePanel.TabIndex = 5;
            this.attributePanel.Visible = false;
            // 
            // panFillRightBorder
            // 
            this.ownerPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ownerPanel.Location = new System.Drawing.Point(433, 5);
            this.ownerPanel.Name = "panFillRightBorder";
            this.ownerPanel.Size = new System.Drawing.Size(5, 460);
            this.ownerPanel.TabIndex = 4;
            // 
            // panFillTopBorder
            // 
            this.tagPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.tagPanel.Location = new System.Drawing.Point(0, 0);
            this.tagPanel.Name = "panFillTopBorder";
            this.tagPanel.Size = new System.Drawing.Size(438, 5);
            this.tagPanel.TabIndex = 1;
            // 
            // panNav
            // 
            this.optionsPanel.Controls.Add(this.treePanel);
            this.optionsPanel.Controls.Add(this.nameSearchPanel);
            this.optionsPanel.Controls.Add(this.nameRowPanel);
            this.optionsPanel.Controls.Add(this.fieldPanel);
            this.optionsPanel.Controls.Add(this.matchPanel);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.optionsPanel.Location = new System.Drawing.Point(0, 0);
            this.optionsPanel.Name = "panNav";
            this.optionsPanel.Size = new System.Drawing.Size(200, 465);
            this.optionsPanel.TabIndex = 2;
            // 
            // panNavFill
            // 
            this.treePanel.Controls.Add(this.folderTree);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePanel.Location = new System.Drawing.Point(5, 5);
            this.treePanel.Name = "panNavFill";
            this.treePanel.Size = new System.Drawing.Size(190, 455);
            this.treePanel.TabIndex = 4;
            // 
            // treeControl
            // 
            this.folderTree.AutoEdit = false;
            this.folderTree.ClickExpand = Crownwood.DotNetMagic.Controls.ClickExpandAction.Toggle;
            this.folderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderTree.DoubleClickExpand = Crownwood.DotNetMagic.Controls.ClickExpandAction.None;
            this.folderTree.FocusNode = null;
            this.folderTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.folderTree.GroupClickExpand = Crownwood.DotNetMagic.Controls.ClickExpandAction.None;
            this.folderTree.GroupColoring = Crownwood.DotNetMagic.Controls.GroupColoring.WholeWidth;
            this.folderTree.GroupDoubleClickExpand = Crownwood.DotNetMagic.Controls.ClickExpandAction.None;
            this.folderTree.GroupFont = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.folderTree.GroupNodesSelectable = false;
            this.folderTree.HotBackColor = System.Drawing.Color.Empty;
            this.folderTree.HotForeColor = System.Drawing.Color.Empty;
            this.folderTree.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.Focus;
            this.folderTree.Location = new System.Drawing.Point(0, 0);
            this.folderTree.Name = "treeControl";
            this.folderTree.SelectedNode = null;
            this.folderTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.folderTree.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.Single;
            this.folderTree.Size = new System.Drawing.Size(190, 455);
            this.folderTree.TabIndex = 0;
            this.folderTree.Text = "treeControl";
            this.folderTree.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnSettingsNodeSelected);
            // 
            // panNavRightBorder
            // 
            this.nameSearchPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.nameSearchPanel.Location = new System.Drawing.Point(195, 5);
            this.nameSearchPanel.Name = "panNavRightBorder";
            this.nameSearchPanel.Size = new System.Drawing.Size(5, 455);
            this.nameSearchPanel.TabIndex = 3;
            // 
            // panNavLeftBorder
            // 
            this.nameRowPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.nameRowPanel.Location = new System.Drawing.Point(0, 5);
            this.nameRowPanel.Name = "panNavLeftBorder";
            this.nameRowPanel.Size = new System.Drawing.Size(5, 455);
            this.nameRowPanel.TabIndex = 2;
            // 
            // panNavBottomBorder
            // 
            this.fieldPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fieldPanel.Location = new System.Drawing.Point(0, 460);
            this.fieldPanel.Name = "panNavBottomBorder";
            this.fieldPanel.Size = new System.Drawing.Size(200, 5);
            this.fieldPanel.TabIndex = 1;
            this.fieldPanel.Visible = false;
            // 
            // panNavTopBorder
            // 
            this.matchPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.matchPanel.Location = new System.Drawing.Point(0, 0);
            this.matchPanel.Name = "panNavTopBorder";
            this.matchPanel.Size = new System.Drawing.Size(200, 5);
            this.matchPanel.TabIndex = 0;
            // 
            // panBottom
            // 
            this.headerPanel.Controls.Add(this.okButton);
            this.headerPanel.Controls.Add(this.cancelButton);
            this.headerPanel.Controls.Add(this.cancelButton2);
            this.headerPanel.Controls.Add(this.applyButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerPanel.Location = new System.Drawing.Point(0, 465);
            this.headerPanel.Name = "panBottom";
            this.headerPanel.Size = new System.Drawing.Size(638, 40);
            this.headerPanel.TabIndex = 1;
            // 
            // btnDeserialize
            // 
            this.okButton.Location = new System.Drawing.Point(256, 8);
            this.okButton.Name = "btnDeserialize";
            this.okButton.Size = new System.Drawing.Size(136, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "Deserialize (LOAD)";
            this.okButton.Visible = false;
            // 
            // btnSerialize
            // 
            this.cancelButton.Location = new System.Drawing.Point(96, 8);
            this.cancelButton.Name = "btnSerialize";
            this.cancelButton.Size = new System.Drawing.Size(152, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Serialize (SAVE)";
            this.cancelButton.Visible = false;
            // 
            // btnCancel
            // 
            this.cancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cancelButton2.Location = new System.Drawing.Point(472, 8);
            this.cancelButton2.Name = "btnCancel";
            this.cancelButton2.TabIndex = 1;
            this.cancelButton2.Text = "Abbrechen";
            this.cancelButton2.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // btnOK
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.applyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.applyButton.Location = new System.Drawing.Point(552, 8);
            this.applyButton.Name = "btnOK";
            this.applyButton.Size = new System.Drawing.Size(80, 23);
            this.applyButton.TabIndex = 2;
            this.applyButton.Text = "Übernehmen";
            this.applyButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // imgListPlusMinus
            // 
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListPlusMinus.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(638, 505);
            this.Controls.Add(this.mainPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(250, 150);
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.SystemColorsChanged += new System.EventHandler(this.LoadThemeColors);
            this.mainPanel.ResumeLayout(false);
            this.datePanel.ResumeLayout(false);
            this.browseRowPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.attributeTabPanel.ResumeLayout(false);
            this.optionTabs.ResumeLayout(false);
            this.attributesTab.ResumeLayout(false);
            this.dateTab.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.fontPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxYearUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minYearUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minSizeUpDown)).EndInit();
            this.sizePanel.ResumeLayout(false);
            this.sizeRowPanel.ResumeLayout(false);
            this.hiddenPanel.ResumeLayout(false);
            this.readOnlyPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.criteriaPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxResultsUpDown)).EndInit();
            this.criteriaListPanel.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.mainTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.locationPanel.ResumeLayout(false);
            this.listPanel.ResumeLayout(false);
            this.advancedTab.ResumeLayout(false);
            this.viewPanel.ResumeLayout(false);
            this.customPanel.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            this.recursivePanel.ResumeLayout(false);
            this.wordOptionPanel.ResumeLayout(false);
            this.caseOptionPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.iconPanel.ResumeLayout(false);
            this.optionsPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}

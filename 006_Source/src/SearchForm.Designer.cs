namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchForm));
			statusBar = new Crownwood.DotNetMagic.Controls.StatusBarControl();
			clockTimer = new System.Windows.Forms.Timer(components);
			smallIcons = new System.Windows.Forms.ImageList(components);
			statusImages = new System.Windows.Forms.ImageList(components);
			disabledIcons = new System.Windows.Forms.ImageList(components);
			typeImages = new System.Windows.Forms.ImageList(components);
			SortAscendingCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			SortDescendingCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			mainToolbar = new Crownwood.DotNetMagic.Controls.ToolControl();
			firstSeparator = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
			IndexUpdateButton = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			FileWatcherButton = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			helpButtonCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			secondSeparator = new Crownwood.DotNetMagic.Controls.Command.SeparatorCommand();
			deleteButtonCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			helpButton = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			cancelButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			showRecordsLowButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			mainPanel = new System.Windows.Forms.Panel();
			menuControl = new Crownwood.DotNetMagic.Menus.MenuControl();
			viewCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			MatchCaseMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			MatchWholeWordMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			closeCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			IncludeDeletedMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			IncludeArchivedMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			fullScreenCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			gridCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			UseRegexMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			SearchBodyMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			sidebarCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			ReadingPaneMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			databasesMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			guidesCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			recentCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results10Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results25Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results50Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results100Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results200Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			Results500Menu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			duplicateCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			moveUpCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			moveDownCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			sortCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			filterCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			groupCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			saveConfigMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			lockCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			resultListLayoutHeadlineMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			hideCommand = new Crownwood.DotNetMagic.Menus.MenuCommand();
			resultListLayoutDetailsMenu = new Crownwood.DotNetMagic.Menus.MenuCommand();
			welcomeTab = new Crownwood.DotNetMagic.Controls.TabPage();
			bottomPanel = new System.Windows.Forms.Panel();
			sidePanel = new System.Windows.Forms.Panel();
			itemTree = new Crownwood.DotNetMagic.Controls.TreeControl();
			footerPanel = new XPPanel.XPPanel();
			footerButtonOne = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			footerButtonTwo = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			footerLabel = new System.Windows.Forms.Label();
			captionPanelLeft = new XPPanel.XPPanel();
			displayCountLabel = new System.Windows.Forms.Label();
			expandButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			collapseButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			cancelSearchButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			primaryButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			clearButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			doneButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			captionPanelMain = new XPPanel.XPPanel();
			advancedLabel = new System.Windows.Forms.Label();
			attributeButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			sideButtonFour = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			emailButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			filterButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			filetypesButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			saveButton = new Crownwood.DotNetMagic.Controls.ButtonWithStyle();
			advancedContainer = new System.Windows.Forms.Panel();
			contentPanel = new System.Windows.Forms.Panel();
			ScopeComboBox = new System.Windows.Forms.ComboBox();
			advancedPanel = new XPPanel.XPPanel();
			captionPanelRight = new XPPanel.XPPanel();
			toolbarOpenCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			documentTabs = new Crownwood.DotNetMagic.Controls.TabControl();
			logoBox = new System.Windows.Forms.PictureBox();
			toolbarNewCommand = new Crownwood.DotNetMagic.Controls.Command.ButtonCommand();
			engineImages = new System.Windows.Forms.ImageList(components);
			sideToolbar = new Crownwood.DotNetMagic.Controls.ToolControl();
			treeImages = new System.Windows.Forms.ImageList(components);
			listImages = new System.Windows.Forms.ImageList(components);
			refreshButton = new System.Windows.Forms.Button();
			menuImages = new System.Windows.Forms.ImageList(components);
			overlayImages = new System.Windows.Forms.ImageList(components);
			fontDialog = new System.Windows.Forms.FontDialog();
			dialogImages = new System.Windows.Forms.ImageList(components);
			hintToolTip = new System.Windows.Forms.ToolTip(components);
			dockImages = new System.Windows.Forms.ImageList(components);
			((System.ComponentModel.ISupportInitialize)mainToolbar).BeginInit();
			mainPanel.SuspendLayout();
			welcomeTab.SuspendLayout();
			bottomPanel.SuspendLayout();
			sidePanel.SuspendLayout();
			footerPanel.SuspendLayout();
			captionPanelLeft.SuspendLayout();
			captionPanelMain.SuspendLayout();
			contentPanel.SuspendLayout();
			documentTabs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)sideToolbar).BeginInit();
			SuspendLayout();
			// 
			// statusBarControl1
			// 
			statusBar.Location = new System.Drawing.Point(0, 647);
			statusBar.Name = "statusBarControl1";
			statusBar.Size = new System.Drawing.Size(988, 22);
			statusBar.TabIndex = 12;
			// 
			// timer1
			// 
			clockTimer.Enabled = true;
			clockTimer.Interval = 900;
			clockTimer.Tick += new System.EventHandler(OnClockTick);
			// 
			// imageList
			// 
			smallIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			smallIcons.ImageSize = new System.Drawing.Size(16, 16);
			smallIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
			smallIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListPrios
			// 
			statusImages.ImageSize = new System.Drawing.Size(16, 16);
			statusImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListPrios.ImageStream");
			statusImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageGroups
			// 
			disabledIcons.ImageSize = new System.Drawing.Size(16, 16);
			disabledIcons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageGroups.ImageStream");
			disabledIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// iconList
			// 
			typeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			typeImages.ImageSize = new System.Drawing.Size(16, 16);
			typeImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("iconList.ImageStream");
			typeImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnDesktopSearch
			// 
			SortAscendingCommand.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			SortAscendingCommand.Image = (System.Drawing.Image)resources.GetObject("btnDesktopSearch.Image");
			SortAscendingCommand.Pushed = true;
			SortAscendingCommand.Tag = null;
			SortAscendingCommand.Text = "Desktop Search";
			SortAscendingCommand.Tooltip = "Change mode to desktop search";
			SortAscendingCommand.Click += new System.EventHandler(EnterAdvancedSearchMode);
			// 
			// btnWebSearch
			// 
			SortDescendingCommand.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			SortDescendingCommand.Image = (System.Drawing.Image)resources.GetObject("btnWebSearch.Image");
			SortDescendingCommand.Tag = null;
			SortDescendingCommand.Text = "Web Search";
			SortDescendingCommand.Tooltip = "Change mode to websearch";
			SortDescendingCommand.Click += new System.EventHandler(EnterBasicSearchMode);
			// 
			// tcToolbarTop
			// 
			mainToolbar.AllowDrop = true;
			mainToolbar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			mainToolbar.Commands.AddRange(new Crownwood.DotNetMagic.Controls.Command.CommandBase[] {SortAscendingCommand, SortDescendingCommand, firstSeparator, IndexUpdateButton, FileWatcherButton, helpButtonCommand, secondSeparator, deleteButtonCommand, helpButton});
			mainToolbar.Dock = System.Windows.Forms.DockStyle.None;
			mainToolbar.EqualButtonHorz = true;
			mainToolbar.Location = new System.Drawing.Point(1, 1);
			mainToolbar.Name = "tcToolbarTop";
			mainToolbar.Padding.Left = 9;
			mainToolbar.Padding.Right = 2;
			mainToolbar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			mainToolbar.Size = new System.Drawing.Size(986, 50);
			mainToolbar.TabIndex = 6;
			mainToolbar.TextEdge = Crownwood.DotNetMagic.Common.TextEdge.Bottom;
			mainToolbar.UpdateTimeout = 100;
			// 
			// separatorCommand1
			// 
			firstSeparator.Tag = null;
			// 
			// btnIndexUpdate
			// 
			IndexUpdateButton.Image = (System.Drawing.Image)resources.GetObject("btnIndexUpdate.Image");
			IndexUpdateButton.Tag = null;
			IndexUpdateButton.Text = "Index Update";
			IndexUpdateButton.Click += new System.EventHandler(OnIndexUpdateClick);
			// 
			// btnFileWatcher
			// 
			FileWatcherButton.Image = (System.Drawing.Image)resources.GetObject("btnFileWatcher.Image");
			FileWatcherButton.Tag = null;
			FileWatcherButton.Text = "Importer";
			FileWatcherButton.Click += new System.EventHandler(OnImporterClick);
			// 
			// btnScheduler
			// 
			helpButtonCommand.Image = (System.Drawing.Image)resources.GetObject("btnScheduler.Image");
			helpButtonCommand.Tag = null;
			helpButtonCommand.Text = "Scheduler";
			helpButtonCommand.Click += new System.EventHandler(OnSchedulerClick);
			// 
			// separatorCommand2
			// 
			secondSeparator.Tag = null;
			// 
			// btnSettings
			// 
			deleteButtonCommand.Image = (System.Drawing.Image)resources.GetObject("btnSettings.Image");
			deleteButtonCommand.Tag = null;
			deleteButtonCommand.Text = "Settings";
			deleteButtonCommand.Click += new System.EventHandler(OnSettingsClick);
			// 
			// btnHelp
			// 
			helpButton.Image = (System.Drawing.Image)resources.GetObject("btnHelp.Image");
			helpButton.Tag = null;
			helpButton.Text = "Help";
			helpButton.Click += new System.EventHandler(OnHelpClick);
			// 
			// ShowRecordsHigh
			// 
			cancelButton.BackColor = System.Drawing.Color.Transparent;
			cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
			cancelButton.Image = (System.Drawing.Image)resources.GetObject("ShowRecordsHigh.Image");
			cancelButton.Location = new System.Drawing.Point(811, 0);
			cancelButton.Name = "ShowRecordsHigh";
			cancelButton.Size = new System.Drawing.Size(40, 22);
			cancelButton.TabIndex = 12;
			cancelButton.Text = "Alle";
			cancelButton.Click += new System.EventHandler(RunSearch2);
			// 
			// ShowRecordsLow
			// 
			showRecordsLowButton.BackColor = System.Drawing.Color.Transparent;
			showRecordsLowButton.Dock = System.Windows.Forms.DockStyle.Right;
			showRecordsLowButton.Image = (System.Drawing.Image)resources.GetObject("ShowRecordsLow.Image");
			showRecordsLowButton.Location = new System.Drawing.Point(851, 0);
			showRecordsLowButton.Name = "ShowRecordsLow";
			showRecordsLowButton.Size = new System.Drawing.Size(40, 22);
			showRecordsLowButton.TabIndex = 13;
			showRecordsLowButton.Text = "Alle";
			showRecordsLowButton.Click += new System.EventHandler(RunSearch2);
			// 
			// panToolTop
			// 
			mainPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			mainPanel.Controls.Add(mainToolbar);
			mainPanel.Dock = System.Windows.Forms.DockStyle.Top;
			mainPanel.Location = new System.Drawing.Point(0, 25);
			mainPanel.Name = "panToolTop";
			mainPanel.Size = new System.Drawing.Size(988, 52);
			mainPanel.TabIndex = 0;
			// 
			// menuControl1
			// 
			menuControl.AllowLayered = true;
			menuControl.AnimateStyle = Crownwood.DotNetMagic.Menus.Animation.System;
			menuControl.AnimateTime = 100;
			menuControl.Cursor = System.Windows.Forms.Cursors.Arrow;
			menuControl.Direction = Crownwood.DotNetMagic.Common.LayoutDirection.Horizontal;
			menuControl.Dock = System.Windows.Forms.DockStyle.Top;
			menuControl.Font = new System.Drawing.Font("Tahoma", 11.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			menuControl.HighlightTextColor = System.Drawing.SystemColors.MenuText;
			menuControl.IgnoreF10 = false;
			menuControl.Location = new System.Drawing.Point(0, 0);
			menuControl.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {viewCommand, gridCommand, databasesMenu, guidesCommand});
			menuControl.Name = "menuControl1";
			menuControl.Size = new System.Drawing.Size(988, 25);
			menuControl.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			menuControl.TabIndex = 8;
			menuControl.TabStop = false;
			menuControl.Text = "menuControl1";
			// 
			// menuCommand11
			// 
			viewCommand.Description = "Menu";
			viewCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {MatchCaseMenu, MatchWholeWordMenu, closeCommand, IncludeDeletedMenu, IncludeArchivedMenu, fullScreenCommand});
			viewCommand.Text = "Ansicht";
			// 
			// menuCommand8
			// 
			MatchCaseMenu.Checked = true;
			MatchCaseMenu.Description = "Menu";
			MatchCaseMenu.Text = "Filter";
			MatchCaseMenu.Click += new System.EventHandler(OnFilterMenuClick);
			// 
			// menuCommand9
			// 
			MatchWholeWordMenu.Checked = true;
			MatchWholeWordMenu.Description = "Menu";
			MatchWholeWordMenu.Text = "Pfad";
			MatchWholeWordMenu.Click += new System.EventHandler(OnPathMenuClick);
			// 
			// menuCommand12
			// 
			closeCommand.Description = "Menu";
			closeCommand.Text = "-";
			// 
			// menuCommand20
			// 
			IncludeDeletedMenu.Checked = true;
			IncludeDeletedMenu.Description = "Menu";
			IncludeDeletedMenu.Text = "Quickbox";
			IncludeDeletedMenu.Click += new System.EventHandler(ToggleQuickbox);
			// 
			// menuCommand21
			// 
			IncludeArchivedMenu.Description = "Menu";
			IncludeArchivedMenu.Text = "Auto-Resize Eingabefeld";
			IncludeArchivedMenu.Click += new System.EventHandler(ToggleResizeInput);
			// 
			// menuCommand13
			// 
			fullScreenCommand.Checked = true;
			fullScreenCommand.Description = "Menu";
			fullScreenCommand.Text = "Statusleiste";
			fullScreenCommand.Visible = false;
			// 
			// menuCommand15
			// 
			gridCommand.Description = "Menu";
			gridCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {UseRegexMenu, SearchBodyMenu, sidebarCommand, ReadingPaneMenu});
			gridCommand.Text = "Suchmethode";
			// 
			// menuCommand16
			// 
			UseRegexMenu.Checked = true;
			UseRegexMenu.Description = "Menu";
			UseRegexMenu.Text = "Verknüpfung mit UND";
			UseRegexMenu.Click += new System.EventHandler(OnAndLinkClick);
			// 
			// menuCommand17
			// 
			SearchBodyMenu.Description = "Menu";
			SearchBodyMenu.Text = "Verknüpfung mit ODER";
			SearchBodyMenu.Click += new System.EventHandler(OnOrLinkClick);
			// 
			// menuCommand18
			// 
			sidebarCommand.Description = "Menu";
			sidebarCommand.Text = "-";
			// 
			// menuCommand14
			// 
			ReadingPaneMenu.Checked = true;
			ReadingPaneMenu.Description = "Menu";
			ReadingPaneMenu.Text = "Kein Treffer Assistent zeigen";
			ReadingPaneMenu.Click += new System.EventHandler(OnNoHitAssistantClick);
			// 
			// menuCommand19
			// 
			databasesMenu.Description = "Menu";
			databasesMenu.Text = "Datenbanken";
			// 
			// menuCommand25
			// 
			guidesCommand.Description = "Menu";
			guidesCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {recentCommand, duplicateCommand, lockCommand});
			guidesCommand.Text = "Extras";
			// 
			// menuCommand22
			// 
			recentCommand.Description = "Menu";
			recentCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {Results10Menu, Results25Menu, Results50Menu, Results100Menu, Results200Menu, Results500Menu});
			recentCommand.Text = "Trefferliste";
			// 
			// menuCommand29
			// 
			Results10Menu.Description = "Menu";
			Results10Menu.Text = "10 Treffer";
			Results10Menu.Click += new System.EventHandler(OnResults10Click);
			// 
			// menuCommand23
			// 
			Results25Menu.Checked = true;
			Results25Menu.Description = "Menu";
			Results25Menu.Text = "25 Treffer";
			Results25Menu.Click += new System.EventHandler(OnResults25Click);
			// 
			// menuCommand24
			// 
			Results50Menu.Description = "Menu";
			Results50Menu.Text = "50 Treffer";
			Results50Menu.Click += new System.EventHandler(OnResults50Click);
			// 
			// menuCommand26
			// 
			Results100Menu.Description = "Menu";
			Results100Menu.Text = "100 Treffer";
			Results100Menu.Click += new System.EventHandler(OnResults100Click);
			// 
			// menuCommand27
			// 
			Results200Menu.Description = "Menu";
			Results200Menu.Text = "200 Treffer";
			Results200Menu.Click += new System.EventHandler(OnResults200Click);
			// 
			// menuCommand28
			// 
			Results500Menu.Description = "Menu";
			Results500Menu.Text = "500 Treffer";
			Results500Menu.Click += new System.EventHandler(OnResults500Click);
			// 
			// menuCommand30
			// 
			duplicateCommand.Description = "Menu";
			duplicateCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {moveUpCommand, moveDownCommand, sortCommand, filterCommand, groupCommand, saveConfigMenu});
			duplicateCommand.Text = "Fenster Anordnung";
			// 
			// menuCommand31
			// 
			moveUpCommand.Checked = true;
			moveUpCommand.Description = "Menu";
			moveUpCommand.Text = "Anordnung landen";
			moveUpCommand.Click += new System.EventHandler(OnLoadLayoutClick);
			// 
			// menuCommand32
			// 
			moveDownCommand.Description = "Menu";
			moveDownCommand.Text = "Standard";
			moveDownCommand.Click += new System.EventHandler(OnDefaultLayoutClick);
			// 
			// menuCommand33
			// 
			sortCommand.Description = "Menu";
			sortCommand.Text = "Alle links anordnen";
			sortCommand.Click += new System.EventHandler(OnAllLeftLayoutClick);
			// 
			// menuCommand34
			// 
			filterCommand.Description = "Menu";
			filterCommand.Text = "Kleine Anordnung";
			filterCommand.Click += new System.EventHandler(OnSmallLayoutClick);
			// 
			// menuCommand35
			// 
			groupCommand.Description = "Menu";
			groupCommand.Text = "-";
			// 
			// menuCommand36
			// 
			saveConfigMenu.Description = "Menu";
			saveConfigMenu.Text = "Anordnung speichern";
			saveConfigMenu.Click += new System.EventHandler(OnSaveLayoutClick);
			// 
			// menuCommand37
			// 
			lockCommand.Description = "Menu";
			lockCommand.MenuCommands.AddRange(new Crownwood.DotNetMagic.Menus.MenuCommand[] {resultListLayoutHeadlineMenu, hideCommand, resultListLayoutDetailsMenu});
			lockCommand.Text = "Darstellung Trefferliste";
			// 
			// menuCommand38
			// 
			resultListLayoutHeadlineMenu.Description = "Menu";
			resultListLayoutHeadlineMenu.Text = "Titelzeile";
			resultListLayoutHeadlineMenu.Click += new System.EventHandler(OnHeadlineLayoutClick);
			// 
			// menuCommand39
			// 
			hideCommand.Description = "Menu";
			hideCommand.Text = "Beschreibung";
			hideCommand.Click += new System.EventHandler(OnDescriptionLayoutClick);
			// 
			// menuCommand40
			// 
			resultListLayoutDetailsMenu.Description = "Menu";
			resultListLayoutDetailsMenu.Text = "Mehr Details";
			resultListLayoutDetailsMenu.Click += new System.EventHandler(OnDetailsLayoutClick);
			// 
			// tabPageFirst
			// 
			welcomeTab.Controls.Add(bottomPanel);
			welcomeTab.Font = new System.Drawing.Font("Tahoma", 11.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			welcomeTab.Icon = (System.Drawing.Icon)resources.GetObject("tabPageFirst.Icon");
			welcomeTab.ImageIndex = 6;
			welcomeTab.InactiveBackColor = System.Drawing.Color.Empty;
			welcomeTab.InactiveTextBackColor = System.Drawing.Color.Empty;
			welcomeTab.InactiveTextColor = System.Drawing.Color.Empty;
			welcomeTab.Location = new System.Drawing.Point(1, 1);
			welcomeTab.Name = "tabPageFirst";
			welcomeTab.SelectBackColor = System.Drawing.Color.Empty;
			welcomeTab.SelectTextBackColor = System.Drawing.Color.Empty;
			welcomeTab.SelectTextColor = System.Drawing.Color.Empty;
			welcomeTab.Size = new System.Drawing.Size(986, 537);
			welcomeTab.TabIndex = 3;
			welcomeTab.Title = "Search Resultlist";
			welcomeTab.ToolTip = "First Page";
			// 
			// panMiddle
			// 
			bottomPanel.Controls.Add(sidePanel);
			bottomPanel.Controls.Add(captionPanelLeft);
			bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			bottomPanel.Location = new System.Drawing.Point(0, 0);
			bottomPanel.Name = "panMiddle";
			bottomPanel.Size = new System.Drawing.Size(986, 537);
			bottomPanel.TabIndex = 0;
			// 
			// panResultlist
			// 
			sidePanel.Controls.Add(itemTree);
			sidePanel.Controls.Add(footerPanel);
			sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			sidePanel.Location = new System.Drawing.Point(0, 22);
			sidePanel.Name = "panResultlist";
			sidePanel.Size = new System.Drawing.Size(986, 515);
			sidePanel.TabIndex = 3;
			// 
			// resultList
			// 
			itemTree.AutoEdit = false;
			itemTree.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.None;
			itemTree.Dock = System.Windows.Forms.DockStyle.Fill;
			itemTree.FocusNode = null;
			itemTree.GroupExpandOnDragHover = false;
			itemTree.GroupExtraLeft = 20;
			itemTree.GroupFont = new System.Drawing.Font("Tahoma", 9.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) ( 0 )));
			itemTree.GroupHotTrack = false;
			itemTree.HotBackColor = System.Drawing.Color.Empty;
			itemTree.HotForeColor = System.Drawing.Color.Empty;
			itemTree.ImageGapRight = 8;
			itemTree.Infotips = false;
			itemTree.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.Nowhere;
			itemTree.Location = new System.Drawing.Point(0, 0);
			itemTree.Name = "resultList";
			itemTree.SelectedNode = null;
			itemTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			itemTree.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.Multiple;
			itemTree.Size = new System.Drawing.Size(986, 493);
			itemTree.TabIndex = 4;
			itemTree.Text = "treeControl1";
			itemTree.Tooltips = false;
			itemTree.MouseUp += new System.Windows.Forms.MouseEventHandler(OnTreeMouseUp);
			itemTree.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(OnNodeSelected);
			itemTree.MouseDown += new System.Windows.Forms.MouseEventHandler(TrackMouseDown);
			itemTree.DoubleClick += new System.EventHandler(OpenSelectedNode);
			itemTree.MouseMove += new System.Windows.Forms.MouseEventHandler(TrackMouseMove);
			itemTree.Click += new System.EventHandler(OnSelectionChanged);
			itemTree.BeforeSelect += new Crownwood.DotNetMagic.Controls.CancelNodeEventHandler(OnNodeBeforeToggle);
			// 
			// panBottom
			// 
			footerPanel.Controls.Add(footerButtonOne);
			footerPanel.Controls.Add(footerButtonTwo);
			footerPanel.Controls.Add(footerLabel);
			footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			footerPanel.Farbe1 = System.Drawing.Color.FromArgb(218, 212, 200);
			footerPanel.Farbe2 = System.Drawing.Color.FromArgb(245, 245, 244);
			footerPanel.is3Dimensional = true;
			footerPanel.isHorizontal = false;
			footerPanel.Location = new System.Drawing.Point(0, 493);
			footerPanel.Name = "panBottom";
			footerPanel.Size = new System.Drawing.Size(986, 22);
			footerPanel.TabIndex = 5;
			footerPanel.XPStyle = true;
			// 
			// btnPrevious
			// 
			footerButtonOne.Anchor = System.Windows.Forms.AnchorStyles.Right;
			footerButtonOne.BackColor = System.Drawing.Color.Transparent;
			footerButtonOne.Cursor = System.Windows.Forms.Cursors.Hand;
			footerButtonOne.Location = new System.Drawing.Point(786, 0);
			footerButtonOne.Name = "btnPrevious";
			footerButtonOne.Size = new System.Drawing.Size(88, 22);
			footerButtonOne.TabIndex = 6;
			footerButtonOne.Text = "<< Zurück";
			footerButtonOne.Click += new System.EventHandler(OnPreviousPageClick);
			// 
			// btnNext
			// 
			footerButtonTwo.Anchor = System.Windows.Forms.AnchorStyles.Right;
			footerButtonTwo.BackColor = System.Drawing.Color.Transparent;
			footerButtonTwo.Cursor = System.Windows.Forms.Cursors.Hand;
			footerButtonTwo.Location = new System.Drawing.Point(880, 0);
			footerButtonTwo.Name = "btnNext";
			footerButtonTwo.Size = new System.Drawing.Size(88, 22);
			footerButtonTwo.TabIndex = 5;
			footerButtonTwo.Text = "Vorwärts >>";
			footerButtonTwo.Click += new System.EventHandler(OnNextPageClick);
			// 
			// lbBottomLeft
			// 
			footerLabel.BackColor = System.Drawing.Color.Transparent;
			footerLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			footerLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			footerLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			footerLabel.Location = new System.Drawing.Point(0, 0);
			footerLabel.Name = "lbBottomLeft";
			footerLabel.Size = new System.Drawing.Size(986, 22);
			footerLabel.TabIndex = 0;
			footerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panToolResult
			// 
			captionPanelLeft.BackgroundImage = (System.Drawing.Image)resources.GetObject("panToolResult.BackgroundImage");
			captionPanelLeft.Controls.Add(displayCountLabel);
			captionPanelLeft.Controls.Add(expandButton);
			captionPanelLeft.Controls.Add(collapseButton);
			captionPanelLeft.Controls.Add(cancelButton);
			captionPanelLeft.Controls.Add(showRecordsLowButton);
			captionPanelLeft.Controls.Add(cancelSearchButton);
			captionPanelLeft.Controls.Add(primaryButton);
			captionPanelLeft.Controls.Add(clearButton);
			captionPanelLeft.Controls.Add(doneButton);
			captionPanelLeft.Dock = System.Windows.Forms.DockStyle.Top;
			captionPanelLeft.Farbe1 = System.Drawing.Color.FromArgb(218, 212, 200);
			captionPanelLeft.Farbe2 = System.Drawing.Color.FromArgb(245, 245, 244);
			captionPanelLeft.is3Dimensional = true;
			captionPanelLeft.isHorizontal = false;
			captionPanelLeft.Location = new System.Drawing.Point(0, 0);
			captionPanelLeft.Name = "panToolResult";
			captionPanelLeft.Size = new System.Drawing.Size(986, 22);
			captionPanelLeft.TabIndex = 2;
			captionPanelLeft.XPStyle = true;
			// 
			// btnTreffer
			// 
			displayCountLabel.BackColor = System.Drawing.Color.Transparent;
			displayCountLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			displayCountLabel.Font = new System.Drawing.Font("Tahoma", 11.0f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
			displayCountLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			displayCountLabel.Location = new System.Drawing.Point(200, 0);
			displayCountLabel.Name = "btnTreffer";
			displayCountLabel.Size = new System.Drawing.Size(611, 22);
			displayCountLabel.TabIndex = 11;
			displayCountLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnExpand
			// 
			expandButton.BackColor = System.Drawing.Color.Transparent;
			expandButton.Dock = System.Windows.Forms.DockStyle.Left;
			expandButton.Image = (System.Drawing.Image)resources.GetObject("btnExpand.Image");
			expandButton.Location = new System.Drawing.Point(100, 0);
			expandButton.Name = "btnExpand";
			expandButton.Size = new System.Drawing.Size(100, 22);
			expandButton.TabIndex = 11;
			expandButton.Text = "Alle schliessen";
			expandButton.Click += new System.EventHandler(OnExpandAllClicked);
			// 
			// btnCollapse
			// 
			collapseButton.BackColor = System.Drawing.Color.Transparent;
			collapseButton.Dock = System.Windows.Forms.DockStyle.Left;
			collapseButton.Image = (System.Drawing.Image)resources.GetObject("btnCollapse.Image");
			collapseButton.Location = new System.Drawing.Point(0, 0);
			collapseButton.Name = "btnCollapse";
			collapseButton.Size = new System.Drawing.Size(100, 22);
			collapseButton.TabIndex = 11;
			collapseButton.Text = "Alle öffnen";
			collapseButton.Click += new System.EventHandler(OnCollapseAllClicked);
			// 
			// btnSeparator
			// 
			cancelSearchButton.BackColor = System.Drawing.Color.Transparent;
			cancelSearchButton.Dock = System.Windows.Forms.DockStyle.Right;
			cancelSearchButton.Enabled = false;
			cancelSearchButton.Image = (System.Drawing.Image)resources.GetObject("btnSeparator.Image");
			cancelSearchButton.Location = new System.Drawing.Point(891, 0);
			cancelSearchButton.Name = "btnSeparator";
			cancelSearchButton.Size = new System.Drawing.Size(20, 22);
			cancelSearchButton.TabIndex = 15;
			// 
			// btnPrioToHigh
			// 
			primaryButton.BackColor = System.Drawing.Color.Transparent;
			primaryButton.Dock = System.Windows.Forms.DockStyle.Right;
			primaryButton.Enabled = false;
			primaryButton.Image = (System.Drawing.Image)resources.GetObject("btnPrioToHigh.Image");
			primaryButton.Location = new System.Drawing.Point(911, 0);
			primaryButton.Name = "btnPrioToHigh";
			primaryButton.Size = new System.Drawing.Size(25, 22);
			primaryButton.TabIndex = 12;
			primaryButton.Click += new System.EventHandler(OnPriorityOneClick);
			// 
			// btnPrioToLow
			// 
			clearButton.BackColor = System.Drawing.Color.Transparent;
			clearButton.Dock = System.Windows.Forms.DockStyle.Right;
			clearButton.Enabled = false;
			clearButton.Image = (System.Drawing.Image)resources.GetObject("btnPrioToLow.Image");
			clearButton.Location = new System.Drawing.Point(936, 0);
			clearButton.Name = "btnPrioToLow";
			clearButton.Size = new System.Drawing.Size(25, 22);
			clearButton.TabIndex = 13;
			clearButton.Click += new System.EventHandler(OnPriorityMinusOneClick);
			// 
			// btnPrioToNormal
			// 
			doneButton.BackColor = System.Drawing.Color.Transparent;
			doneButton.Dock = System.Windows.Forms.DockStyle.Right;
			doneButton.Enabled = false;
			doneButton.Image = (System.Drawing.Image)resources.GetObject("btnPrioToNormal.Image");
			doneButton.Location = new System.Drawing.Point(961, 0);
			doneButton.Name = "btnPrioToNormal";
			doneButton.Size = new System.Drawing.Size(25, 22);
			doneButton.TabIndex = 14;
			doneButton.Click += new System.EventHandler(OnPriorityZeroClick);
			// 
			// panSearchLine
			// 
			captionPanelMain.BackgroundImage = (System.Drawing.Image)resources.GetObject("panSearchLine.BackgroundImage");
			captionPanelMain.Controls.Add(advancedLabel);
			captionPanelMain.Controls.Add(attributeButton);
			captionPanelMain.Controls.Add(sideButtonFour);
			captionPanelMain.Controls.Add(emailButton);
			captionPanelMain.Controls.Add(filterButton);
			captionPanelMain.Controls.Add(filetypesButton);
			captionPanelMain.Controls.Add(saveButton);
			captionPanelMain.Controls.Add(advancedContainer);
			captionPanelMain.Controls.Add(contentPanel);
			captionPanelMain.Controls.Add(advancedPanel);
			captionPanelMain.Controls.Add(captionPanelRight);
			captionPanelMain.Dock = System.Windows.Forms.DockStyle.Top;
			captionPanelMain.Farbe1 = System.Drawing.Color.FromArgb(218, 212, 200);
			captionPanelMain.Farbe2 = System.Drawing.Color.FromArgb(245, 245, 244);
			captionPanelMain.is3Dimensional = true;
			captionPanelMain.isHorizontal = false;
			captionPanelMain.Location = new System.Drawing.Point(0, 77);
			captionPanelMain.Name = "panSearchLine";
			captionPanelMain.Size = new System.Drawing.Size(988, 30);
			captionPanelMain.TabIndex = 9;
			captionPanelMain.XPStyle = true;
			captionPanelMain.Resize += new System.EventHandler(OnTreeModeChanged);
			// 
			// lbQuickbox
			// 
			advancedLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			advancedLabel.BackColor = System.Drawing.Color.Transparent;
			advancedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold);
			advancedLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			advancedLabel.Location = new System.Drawing.Point(406, 3);
			advancedLabel.Name = "lbQuickbox";
			advancedLabel.Size = new System.Drawing.Size(70, 24);
			advancedLabel.TabIndex = 17;
			advancedLabel.Text = "Quickbox";
			advancedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			advancedLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			advancedLabel.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnPath
			// 
			attributeButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			attributeButton.BackColor = System.Drawing.Color.Transparent;
			attributeButton.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			attributeButton.Location = new System.Drawing.Point(725, 3);
			attributeButton.Name = "btnPath";
			attributeButton.Size = new System.Drawing.Size(61, 24);
			attributeButton.TabIndex = 11;
			attributeButton.Text = "Pfad";
			attributeButton.Click += new System.EventHandler(OnPathButtonToggled);
			attributeButton.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			attributeButton.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnTime
			// 
			sideButtonFour.Anchor = System.Windows.Forms.AnchorStyles.Left;
			sideButtonFour.BackColor = System.Drawing.Color.Transparent;
			sideButtonFour.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			sideButtonFour.Location = new System.Drawing.Point(663, 3);
			sideButtonFour.Name = "btnTime";
			sideButtonFour.Size = new System.Drawing.Size(61, 24);
			sideButtonFour.TabIndex = 12;
			sideButtonFour.Text = "Zeit";
			sideButtonFour.Click += new System.EventHandler(OnTimeFilterToggled);
			sideButtonFour.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			sideButtonFour.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnEmail
			// 
			emailButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			emailButton.BackColor = System.Drawing.Color.Transparent;
			emailButton.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			emailButton.Location = new System.Drawing.Point(601, 3);
			emailButton.Name = "btnEmail";
			emailButton.Size = new System.Drawing.Size(61, 24);
			emailButton.TabIndex = 13;
			emailButton.Text = "E-Mail";
			emailButton.Click += new System.EventHandler(OnWebSearchToggled);
			emailButton.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			emailButton.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnImportance
			// 
			filterButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			filterButton.BackColor = System.Drawing.Color.Transparent;
			filterButton.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			filterButton.Enabled = false;
			filterButton.Location = new System.Drawing.Point(539, 3);
			filterButton.Name = "btnImportance";
			filterButton.Size = new System.Drawing.Size(61, 24);
			filterButton.TabIndex = 14;
			filterButton.Text = "Wichtigkeit";
			filterButton.Click += new System.EventHandler(OnImportanceReset);
			filterButton.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			filterButton.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnFiletypes
			// 
			filetypesButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			filetypesButton.BackColor = System.Drawing.Color.Transparent;
			filetypesButton.ButtonStyle = Crownwood.DotNetMagic.Common.ButtonStyle.ToggleButton;
			filetypesButton.Enabled = false;
			filetypesButton.Location = new System.Drawing.Point(477, 3);
			filetypesButton.Name = "btnFiletypes";
			filetypesButton.Size = new System.Drawing.Size(61, 24);
			filetypesButton.TabIndex = 15;
			filetypesButton.Text = "Dateitypen";
			filetypesButton.Click += new System.EventHandler(OnSelectAllFileTypesClicked);
			filetypesButton.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			filetypesButton.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// btnSearch
			// 
			saveButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			saveButton.BackColor = System.Drawing.Color.Transparent;
			saveButton.Image = (System.Drawing.Image)resources.GetObject("btnSearch.Image");
			saveButton.Location = new System.Drawing.Point(310, 3);
			saveButton.Name = "btnSearch";
			saveButton.Size = new System.Drawing.Size(85, 24);
			saveButton.TabIndex = 16;
			saveButton.Text = "Suche";
			saveButton.Click += new System.EventHandler(OnSearchClick);
			saveButton.MouseMove += new System.Windows.Forms.MouseEventHandler(OnCaptionPanelMouseEnter);
			saveButton.MouseLeave += new System.EventHandler(RestoreCaptionImage);
			// 
			// panQuickbox2
			// 
			advancedContainer.Anchor = System.Windows.Forms.AnchorStyles.Left;
			advancedContainer.BackColor = System.Drawing.Color.Transparent;
			advancedContainer.Location = new System.Drawing.Point(406, 3);
			advancedContainer.Name = "panQuickbox2";
			advancedContainer.Size = new System.Drawing.Size(380, 24);
			advancedContainer.TabIndex = 21;
			advancedContainer.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			advancedContainer.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// panSearch2
			// 
			contentPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			contentPanel.BackColor = System.Drawing.Color.Transparent;
			contentPanel.Controls.Add(ScopeComboBox);
			contentPanel.Location = new System.Drawing.Point(3, 3);
			contentPanel.Name = "panSearch2";
			contentPanel.Size = new System.Drawing.Size(398, 24);
			contentPanel.TabIndex = 20;
			contentPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(OnCaptionPanelMouseEnter);
			contentPanel.MouseLeave += new System.EventHandler(RestoreCaptionImage);
			// 
			// txtSelect
			// 
			ScopeComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte) ( 0 )));
			ScopeComboBox.Location = new System.Drawing.Point(4, 1);
			ScopeComboBox.Name = "txtSelect";
			ScopeComboBox.Size = new System.Drawing.Size(300, 21);
			ScopeComboBox.TabIndex = 1;
			ScopeComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(HandleKeyPress);
			ScopeComboBox.MouseMove += new System.Windows.Forms.MouseEventHandler(OnCaptionPanelMouseEnter);
			ScopeComboBox.MouseLeave += new System.EventHandler(RestoreCaptionImage);
			// 
			// panQuickbox
			// 
			advancedPanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
			advancedPanel.BackgroundImage = (System.Drawing.Image)resources.GetObject("panQuickbox.BackgroundImage");
			advancedPanel.Farbe1 = System.Drawing.Color.White;
			advancedPanel.Farbe2 = System.Drawing.Color.Gray;
			advancedPanel.is3Dimensional = true;
			advancedPanel.isHorizontal = false;
			advancedPanel.Location = new System.Drawing.Point(405, 2);
			advancedPanel.Name = "panQuickbox";
			advancedPanel.Size = new System.Drawing.Size(382, 26);
			advancedPanel.TabIndex = 19;
			advancedPanel.XPStyle = true;
			advancedPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(OnHoverPanelEnter);
			advancedPanel.MouseLeave += new System.EventHandler(RestoreHoverImage);
			// 
			// panSearch
			// 
			captionPanelRight.Anchor = System.Windows.Forms.AnchorStyles.Left;
			captionPanelRight.BackgroundImage = (System.Drawing.Image)resources.GetObject("panSearch.BackgroundImage");
			captionPanelRight.Farbe1 = System.Drawing.Color.White;
			captionPanelRight.Farbe2 = System.Drawing.Color.Gray;
			captionPanelRight.is3Dimensional = true;
			captionPanelRight.isHorizontal = false;
			captionPanelRight.Location = new System.Drawing.Point(2, 2);
			captionPanelRight.Name = "panSearch";
			captionPanelRight.Size = new System.Drawing.Size(400, 26);
			captionPanelRight.TabIndex = 18;
			captionPanelRight.XPStyle = true;
			captionPanelRight.MouseMove += new System.Windows.Forms.MouseEventHandler(OnCaptionPanelMouseEnter);
			captionPanelRight.MouseLeave += new System.EventHandler(RestoreCaptionImage);
			// 
			// buttonCommand1
			// 
			toolbarOpenCommand.Enabled = false;
			toolbarOpenCommand.Tag = null;
			toolbarOpenCommand.Text = "";
			// 
			// tabControl1
			// 
			documentTabs.Appearance = Crownwood.DotNetMagic.Controls.VisualAppearance.MultiDocument;
			documentTabs.Dock = System.Windows.Forms.DockStyle.Fill;
			documentTabs.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideAlways;
			documentTabs.ImageList = smallIcons;
			documentTabs.Location = new System.Drawing.Point(0, 108);
			documentTabs.Name = "tabControl1";
			documentTabs.OfficeDockSides = false;
			documentTabs.SelectedIndex = 0;
			documentTabs.Size = new System.Drawing.Size(988, 539);
			documentTabs.TabIndex = 3;
			documentTabs.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {welcomeTab});
			documentTabs.TextTips = true;
			// 
			// pbRedDogLogo
			// 
			logoBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			logoBox.BackColor = System.Drawing.Color.White;
			logoBox.Image = (System.Drawing.Image)resources.GetObject("pbRedDogLogo.Image");
			logoBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			logoBox.Location = new System.Drawing.Point(891, 27);
			logoBox.Name = "pbRedDogLogo";
			logoBox.Size = new System.Drawing.Size(95, 48);
			logoBox.TabIndex = 10;
			logoBox.TabStop = false;
			// 
			// buttonCommand2
			// 
			toolbarNewCommand.Tag = null;
			// 
			// NumberList
			// 
			engineImages.ImageSize = new System.Drawing.Size(16, 16);
			engineImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("NumberList.ImageStream");
			engineImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tcDesign
			// 
			sideToolbar.Location = new System.Drawing.Point(0, 107);
			sideToolbar.Name = "tcDesign";
			sideToolbar.Padding.Bottom = 0;
			sideToolbar.Padding.Top = 1;
			sideToolbar.Size = new System.Drawing.Size(988, 1);
			sideToolbar.TabIndex = 11;
			// 
			// imageListCollapse
			// 
			treeImages.ImageSize = new System.Drawing.Size(16, 16);
			treeImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListCollapse.ImageStream");
			treeImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListPic4
			// 
			listImages.ImageSize = new System.Drawing.Size(4, 16);
			listImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListPic4.ImageStream");
			listImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnForTooltip
			// 
			refreshButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			refreshButton.Location = new System.Drawing.Point(360, 0);
			refreshButton.Name = "btnForTooltip";
			refreshButton.Size = new System.Drawing.Size(40, 16);
			refreshButton.TabIndex = 4;
			refreshButton.Visible = false;
			// 
			// imListResultPopup
			// 
			menuImages.ImageSize = new System.Drawing.Size(20, 20);
			menuImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imListResultPopup.ImageStream");
			menuImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageList6PicLeer
			// 
			overlayImages.ImageSize = new System.Drawing.Size(6, 16);
			overlayImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList6PicLeer.ImageStream");
			overlayImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgkendoxLogo
			// 
			dialogImages.ImageSize = new System.Drawing.Size(172, 48);
			dialogImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgkendoxLogo.ImageStream");
			dialogImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imgFastLogo
			// 
			dockImages.ImageSize = new System.Drawing.Size(100, 48);
			dockImages.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imgFastLogo.ImageStream");
			dockImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmSearchDlgXP
			// 
			AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			BackColor = System.Drawing.SystemColors.Control;
			ClientSize = new System.Drawing.Size(988, 669);
			Controls.Add(documentTabs);
			Controls.Add(sideToolbar);
			Controls.Add(logoBox);
			Controls.Add(captionPanelMain);
			Controls.Add(mainPanel);
			Controls.Add(statusBar);
			Controls.Add(menuControl);
			Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			KeyPreview = true;
			Name = "frmSearchDlgXP";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "RedDog";
			KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnKeyPressed);
			Load += new System.EventHandler(OnFormLoad);
			Activated += new System.EventHandler(OnFormActivated);
			SystemColorsChanged += new System.EventHandler(OnThemeChanged);
			Deactivate += new System.EventHandler(OnFormDeactivate);
			((System.ComponentModel.ISupportInitialize)mainToolbar).EndInit();
			mainPanel.ResumeLayout(false);
			welcomeTab.ResumeLayout(false);
			bottomPanel.ResumeLayout(false);
			sidePanel.ResumeLayout(false);
			footerPanel.ResumeLayout(false);
			captionPanelLeft.ResumeLayout(false);
			captionPanelMain.ResumeLayout(false);
			contentPanel.ResumeLayout(false);
			documentTabs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)sideToolbar).EndInit();
			ResumeLayout(false);
		}
	}
}

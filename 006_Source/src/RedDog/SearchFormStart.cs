// SearchForm: der Konstruktor, die Suche gegen den Server, die Trefferliste und die Handler, die
// InitializeComponent (SearchForm.Designer.cs) verdrahtet.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Menus;
using DockingLayout = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eDockingLayout;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		public SearchForm(string Language)
		{
			lastQuery = Language;
			resources = new ResourceManager("BrameRia.RedDog.strings", typeof(SearchForm).Assembly);
			InitializeComponent();
			// die Bilder der Bildlisten fehlen in den Ressourcen: leere Bilder stehen an ihrer Stelle
			foreach (ImageList list in new ImageList[] { smallIcons, statusImages, typeImages, overlayImages, engineImages, treeImages })
				while (list.Images.Count < 20)
					list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
			foreach (Node node in new Node[] { nodeToday, nodeYesterday, filesNode, nodeLastWeek, nodeTwoWeeksAgo, nodeLastMonth, historyNode, nodeThisYear, nodeLastYear, helpNode, logNode })
				node.Image = treeImages.Images[0];
			foreach (StatusPanel panel in new StatusPanel[] { dirtyPanel, timePanel, pagePanel, databaseStatusPanel, cursorPanel, userPanel, datePanel })
			{
				panel.Dock = DockStyle.Left;
				panel.Width = 140;
				statusBar.Controls.Add(panel);
			}

			dockingManager = new DockingManager(this, VisualStyle.Office2003);
			dockingManager.InnerControl = documentTabs;
			dockingManager.OuterControl = captionPanelMain;

			// Pfadfenster: Kontextmenü des Ordnerbaums
			aboutCommand = AddCommand(toolsPopup, "frmSearchDlgXP.PathAutoCheck", new EventHandler(OnAutoCheckToggle));
			aboutCommand.Checked = true;
			menuCommand28 = AddCommand(toolsPopup, "frmSearchDlgXP.PathClearChecks", new EventHandler(OnClearAllChecks));
			menuCommand29 = AddCommand(toolsPopup, null, null);
			menuCommand30 = AddCommand(toolsPopup, "frmSearchDlgXP.PathExpandAll", new EventHandler(OnExpandAllClick));
			menuCommand31 = AddCommand(toolsPopup, "frmSearchDlgXP.PathCollapseAll", new EventHandler(OnCollapseAllClick));

			// Trefferliste: Kontextmenü, ShowAttachmentMenus zeigt die zum Treffer passenden Einträge
			menuOpenFile = AddCommand(popupMenu, "frmSearchDlgXP.PopupShow", new EventHandler(OnTreeNodeSelected));
			menuOpenExternal = AddCommand(popupMenu, null, null);
			menuOpenFolder = AddCommand(popupMenu, "frmSearchDlgXP.PopupShow", new EventHandler(OnTreeNodeSelected));
			exitCommand = AddCommand(popupMenu, null, null);
			copyCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupOpenOriginal", new EventHandler(OpenAttachment));
			cutCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupOpenFolder", new EventHandler(OpenAttachmentFolder));
			menuOpenItemPath = AddCommand(popupMenu, "frmSearchDlgXP.OpenAttachmentMail", new EventHandler(OpenMailAttachment));
			menuViewItem = AddCommand(popupMenu, null, null);
			menuShowItem = AddCommand(popupMenu, null, null);
			menuMailSend = AddCommand(popupMenu, "frmSearchDlgXP.PopupSendByMail", new EventHandler(SendAttachmentByMail));
			menuSearchSender = AddCommand(popupMenu, null, null);
			boldCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupReply", new EventHandler(ReplyToMail));
			italicCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupReplyAll", new EventHandler(ReplyAllToMail));
			fitPageCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupForward", new EventHandler(ForwardMail));
			menuForwardMail = AddCommand(popupMenu, null, null);
			findCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupSearchSubject", new EventHandler(SearchBySubject));
			forwardMailCommand = AddCommand(popupMenu, null, null);
			fontCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupMailContact", new EventHandler(EmailContact));
			colorCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupForwardVcard", new EventHandler(ForwardContactAsVcard));
			alignLeftCommand = AddCommand(popupMenu, null, null);
			menuShowDetails = AddCommand(popupMenu, "frmSearchDlgXP.PopupSearchSender", new EventHandler(SearchBySender));
			alignCenterCommand = AddCommand(popupMenu, null, null);
			alignRightCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupOpenBrowser", new EventHandler(OpenAttachment));
			bulletCommand = AddCommand(popupMenu, "frmSearchDlgXP.PopupShow", new EventHandler(OnTreeNodeSelected));
			menuSeparatorA = AddCommand(popupMenu, null, null);
			indentCommand = AddCommand(popupMenu, null, null);

			searchEngine = new SearchDlg.SearchSettings();
			searchEngine.Load();
			LoadSearchTypes();
			InitializeTabGroups(null, null);
			SetupDockContents(null, null);
			BuildServerMenu();
			// die Strukturen (Dokumentarten) jedes Servers
			for (int i = 0; i < AppState.Connection.CountServerConnections(); i++)
				AppState.PendingItems.Add(SearchResultLoader.LoadSearchResults(i, resources));
			AppState.IsStopRequested = true;
		}

		private MenuCommand AddCommand(PopupMenu menu, string key, EventHandler handler)
		{
			MenuCommand command = new MenuCommand();
			command.Text = key == null ? "-" : resources.GetString(key);
			if (handler != null)
				command.Click += handler;
			menu.MenuCommands.Add(command);
			return command;
		}

		private void ApplyLocalizedText()
		{
			object[] texts = {
				SortAscendingCommand, "DesktopSearch", SortDescendingCommand, "WebSearch", IndexUpdateButton, "IndexUpdate",
				FileWatcherButton, "Importer", helpButtonCommand, "Scheduler", deleteButtonCommand, "Settings", helpButton, "Help",
				viewCommand, "mnuView", MatchCaseMenu, "mnuViewFilter", MatchWholeWordMenu, "mnuViewPath", IncludeDeletedMenu, "mnuViewQuickbox",
				IncludeArchivedMenu, "mnuViewAutoResize", gridCommand, "mnuMethod", UseRegexMenu, "mnuMethodAnd", SearchBodyMenu, "mnuMethodOr",
				ReadingPaneMenu, "mnuNoHitAssistant", databasesMenu, "Databases", guidesCommand, "mnuExtras", recentCommand, "mnuResultList",
				duplicateCommand, "mnuLayout", moveUpCommand, "mnuLayoutLoad", moveDownCommand, "mnuLayoutDefault", sortCommand, "mnuLayoutAllLeft",
				filterCommand, "mnuLayoutSmall", saveConfigMenu, "mnuLayoutSave", lockCommand, "mnuResultView", resultListLayoutHeadlineMenu, "mnuResultViewHeadline",
				hideCommand, "mnuResultViewDescription", resultListLayoutDetailsMenu, "mnuResultViewDetails",
				saveButton, "btnSearch", advancedLabel, "Quickbox", filetypesButton, "Filetypes", filterButton, "Importance", emailButton, "EMail",
				sideButtonFour, "btnTime", attributeButton, "btnPath", collapseButton, "btnExpandAll", expandButton, "btnCollapseAll",
				cancelButton, "btnAll", showRecordsLowButton, "btnAll", footerButtonOne, "btnPrevious", footerButtonTwo, "btnNext" };
			for (int i = 0; i < texts.Length; i += 2)
			{
				string text = resources.GetString("frmSearchDlgXP." + texts[i + 1]);
				if (texts[i] is MenuCommand)
					((MenuCommand)texts[i]).Text = text;
				else if (texts[i] is ButtonCommand)
					((ButtonCommand)texts[i]).Text = text;
				else
					((Control)texts[i]).Text = text;
			}
			welcomeTab.Title = resources.GetString("frmSearchDlgXP.ResultTab");
			SortAscendingCommand.Tooltip = resources.GetString("frmSearchDlgXP.DesktopSearchTip");
			SortDescendingCommand.Tooltip = resources.GetString("frmSearchDlgXP.WebSearchTip");
		}

		#region Suche

		/// <summary>
		/// Schickt die Abfrage an jeden gewählten Server (Handles mit Struktur und Zeit) und legt die Treffer in
		/// AllResults/ResultLookup ("Handle:Struktur:Zeit"); builderQuery (Ordner aus dem Pfadfenster) schränkt ein.
		/// </summary>
		private bool ExecuteQuery(string query, string builderQuery)
		{
			bookmarks.Clear();
			pendingHits.Clear();
			AllResults.Clear();
			ResultLookup.Clear();
			hitIndexes.Clear();
			currentQuery2 = "";
			int savedIndex = AppState.Connection.GetSelectedIndex();
			for (int server = 0; server < AppState.PendingItems.Count; server++)
			{
				if (AppState.StartIndex > 3 && !serverMenuCommands[server].Checked)
					continue;
				AppState.Connection.SetSelectedIndex(server);
				AppState.Connection.ResetServerError();
				AppState.Connection.ResetServerParameter();
				AppState.Connection.AddServerParameter("cmd", query);
				AppState.Connection.AddServerParameter("_g10_withstruct", "true");
				AppState.Connection.AddServerParameter("_g10_withtime", "true");
				AppState.Connection.AddServerParameter("_g10_highlightlist", "true");
				AppState.Connection.AddServerParameter("_g10_hdlrange", "100000");
				if (builderQuery.Length > 0)
				{
					AppState.Connection.AddServerParameter("_g10_selectwithpath", "true");
					AppState.Connection.AddServerParameter("_g10_theselectpaths", builderQuery);
				}
				string response = AppState.Connection.HttpAutoRequest(AppState.Connection.GetServerCall());
				if (AppState.Connection.IsServerError())
				{
					AppState.WriteLog(AppState.Connection.BuildServerErrorString());
					continue;
				}
				currentQuery2 += XmlText.UnescapeXml(AppState.Connection.FindXMLValue("_g10_HighLightList", response));
				foreach (string hit in AppState.Connection.FindXMLValue("_g10_Handles", response).Split(';'))
				{
					if (hit.Length < 1)
						continue;
					string[] parts = hit.Split(':');
					AttachmentRecord record = new AttachmentRecord(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt64(parts[2]));
					record.ParentIndex = server;
					record.Location = AppState.Connection.GetServerName();
					record.Sender = AppState.Connection.GetServerDatabase();
					AllResults.Add(hit);
					pendingHits.Add(parts[0] + ";0");
					ResultLookup.Add(ResultLookup.Count, record);
				}
			}
			AppState.Connection.SetSelectedIndex(savedIndex);
			hitCount = ResultLookup.Count;
			outputFolder = AppState.Connection.GetIndexName(savedIndex);
			if (hitCount > 0)
				return true;
			ShowResults();
			UpdateResultCount();
			if (ReadingPaneMenu.Checked)
				MessageBox.Show(resources.GetString("frmSearchDlgXP.NoHitFound"), resources.GetString("frmSearchDlgXP.Notice"));
			return false;
		}

		// Leerzeichen statt der Zeichen, die die Befehlszeile des Servers nicht versteht
		private string CleanInput(string text)
		{
			foreach (char c in "\"'()[]{};,!&<>|")
				text = text.Replace(c, ' ');
			return text.Trim();
		}

		// der Server kennt als Platzhalter nur '*'
		private string ConvertWildcards(string query)
		{
			return query.Replace('?', '*');
		}

		/// <summary>
		/// Lässt die Wörter der Stoppliste (AppState.StopListFileName beim Programm) und doppelte Wörter weg;
		/// changed sagt, ob etwas wegfiel, tell zeigt dann die weggelassenen Wörter.
		/// </summary>
		private string NormalizeQuery(string query, out bool changed, bool tell)
		{
			ArrayList stopWords = new ArrayList();
			string stopList = Application.StartupPath + "\\" + AppState.StopListFileName;
			if (File.Exists(stopList))
				foreach (string line in File.ReadAllLines(stopList))
					stopWords.Add(line.Trim().ToLower());
			ArrayList kept = new ArrayList();
			string dropped = "";
			foreach (string word in query.Split(' '))
			{
				if (word.Length < 1)
					continue;
				if (stopWords.Contains(word.ToLower()) || kept.Contains(word))
					dropped += " " + word;
				else
					kept.Add(word);
			}
			changed = dropped.Length > 0;
			if (changed && tell)
				MessageBox.Show(resources.GetString("frmSearchDlgXP.WordsLeftOut") + dropped, resources.GetString("frmSearchDlgXP.Notice"));
			return String.Join(" ", (string[])kept.ToArray(typeof(string)));
		}

		// cancelled, wenn nach dem Normalisieren kein Wort übrig ist
		private string PrepareQuery(string query, out bool cancelled)
		{
			bool changed;
			query = NormalizeQuery(query, out changed, true);
			cancelled = changed && query.Length < 1;
			return query;
		}

		#endregion

		#region Trefferliste

		// neue Trefferliste: Zähler der Filterfenster auf 0 und erste Seite
		private void ShowResults()
		{
			ResetFilterCounts(true);
		}

		// zählt und filtert die Treffer und zeigt die Seite
		private void UpdateResultCount()
		{
			ResetFilterCounts(false);
			FilterHits();
			ShowPage();
		}

		// nach einer Änderung der Filter: von der ersten Seite an neu
		private void RefreshResultTree()
		{
			ShowResults();
			UpdateResultCount();
		}

		private void UpdateSearchString()
		{
			RefreshResultTree();
		}

		// Zähler der Filterfenster auf 0; newList: erste Seite
		private void ResetFilterCounts(bool newList)
		{
			FileTypeFilter.ClearFileTypeCounts();
			ImportanceFilter.highCheckBox.Text = "0";
			ImportanceFilter.normalCheckBox.Text = "0";
			ImportanceFilter.lowCheckBox.Text = "0";
			if (AppState.StartIndex > 3)
				foreach (CheckBox box in DatabaseFilter.DatabaseCheckBoxes)
					box.Text = "0";
			if (!newList)
				return;
			pageStart = 1;
			displayedPage = 1;
			pageEnd = hitsPerPage;
			savedPageSize = hitsPerPage;
		}

		/// <summary>
		/// Baut hitIndexes (die Treffer, die durch die Filter gehen) und pendingItems ("Handle;0" für den Betrachter)
		/// und zählt sie in den Filterfenstern.
		/// </summary>
		private void FilterHits()
		{
			hitIndexes.Clear();
			pendingItems.Clear();
			DateTime from = DateTime.MinValue, to = DateTime.MaxValue;
			if (TimeFilter.activeCheckBox.Checked)
				GetTimeRange(out from, out to);
			for (int index = 0; index < ResultLookup.Count; index++)
			{
				AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(index);
				ArrayList resultNodes = (ArrayList)AppState.PendingItems[record.ParentIndex];
				int typeIndex = ((SearchResultLoader.ResultNode)resultNodes[record.StructureId]).Index;
				if (typeIndex < 0 || !((CheckableItem)checkableItems[typeIndex]).IsVisible)
					continue;
				if (!hasSavedResults)
				{
					record.Count = AppState.PriorityList.FindOwner(record.Location, record.Sender, record.WindowHandle, record.Comment, hasSavedResults);
					ResultLookup.SetByIndex(index, record);
					DateTime time = new DateTime(record.Timestamp, DateTimeKind.Utc).ToLocalTime();
					if (time < from || time >= to)
						continue;
				}
				UpdateCounts(record);
				if (record.Count > 0 && !ImportanceFilter.highCheckBox.Checked || record.Count == 0 && !ImportanceFilter.normalCheckBox.Checked || record.Count < 0 && !ImportanceFilter.lowCheckBox.Checked)
					continue;
				hitIndexes.Add(index);
				pendingItems.Add(record.WindowHandle.ToString() + ";0");
			}
			filteredHitCount = hitIndexes.Count;
		}

		// der Zeitraum, den das Zeitfenster wählt
		private void GetTimeRange(out DateTime from, out DateTime to)
		{
			DateTime today = DateTime.Today;
			to = today.AddDays(1);
			from = today;
			if (TimeFilter.yesterdayRadio.Checked)
				from = today.AddDays(-1);
			if (TimeFilter.dayBeforeYesterdayRadio.Checked)
				from = today.AddDays(-2);
			if (TimeFilter.lastWeekRadio.Checked)
				from = today.AddDays(-7);
			if (TimeFilter.lastMonthRadio.Checked)
				from = today.AddMonths(-1);
			if (TimeFilter.lastYearRadio.Checked)
				from = today.AddYears(-1);
			if (TimeFilter.userDayRadio.Checked)
			{
				from = TimeFilter.userDayPicker.Value.Date;
				to = from.AddDays(1);
			}
			if (TimeFilter.userRangeRadio.Checked)
			{
				from = TimeFilter.userTimeFromPicker.Value.Date;
				to = TimeFilter.userTimeToPicker.Value.Date.AddDays(1);
			}
		}

		// zeigt die Seite ab pageStart
		private void ShowPage()
		{
			RenderResults();
			if (searchEngine.ResultList.DesktopResultView == SearchDlg.SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL)
				foreach (Node group in itemTree.Nodes)
					group.Collapse();
			Refresh();
		}

		private void OnNextPageClick(object sender, EventArgs e)
		{
			pageStart += hitsPerPage;
			pageEnd += hitsPerPage;
			displayedPage++;
			ShowPage();
		}

		private void OnPreviousPageClick(object sender, EventArgs e)
		{
			pageStart -= hitsPerPage;
			pageEnd -= hitsPerPage;
			displayedPage--;
			ShowPage();
		}

		private void OnTreeMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right || itemTree.SelectedNode == null)
				return;
			OnSelectionChanged(itemTree, e);
			popupMenu.TrackPopup(itemTree.PointToScreen(new Point(e.X, e.Y)));
		}

		#endregion

		#region Menüs und Schaltflächen

		private void OnFormActivated(object sender, EventArgs e)
		{
			AppState.IsVisible = true;
		}

		private void OnFormDeactivate(object sender, EventArgs e)
		{
			AppState.IsVisible = false;
		}

		private void OnFilterMenuClick(object sender, EventArgs e)
		{
			MatchCaseMenu.Checked = !MatchCaseMenu.Checked;
			if (MatchCaseMenu.Checked)
				dockingManager.ShowContent(firstDockContent);
			else
				dockingManager.HideContent(firstDockContent);
		}

		private void OnPathMenuClick(object sender, EventArgs e)
		{
			MatchWholeWordMenu.Checked = !MatchWholeWordMenu.Checked;
			if (MatchWholeWordMenu.Checked)
				dockingManager.ShowContent(outputContent);
			else
				dockingManager.HideContent(outputContent);
		}

		private void ToggleQuickbox(object sender, EventArgs e)
		{
			IncludeDeletedMenu.Checked = !IncludeDeletedMenu.Checked;
			foreach (Control control in new Control[] { advancedPanel, advancedContainer, advancedLabel, filetypesButton, filterButton, emailButton, sideButtonFour, attributeButton })
				control.Visible = IncludeDeletedMenu.Checked;
			LayoutSearchControls(IncludeArchivedMenu.Checked);
		}

		private void ToggleResizeInput(object sender, EventArgs e)
		{
			IncludeArchivedMenu.Checked = !IncludeArchivedMenu.Checked;
			LayoutSearchControls(IncludeArchivedMenu.Checked);
		}

		// autoResize: die Suchzeile nimmt die freie Breite der Leiste ein; die Quickbox rückt mit
		private void LayoutSearchControls(bool autoResize)
		{
			int free = captionPanelMain.Width - (advancedPanel.Visible ? 795 : 405);
			int shift = (autoResize ? Math.Max(0, free) : 0) - (contentPanel.Width - 398);
			captionPanelRight.Width += shift;
			contentPanel.Width += shift;
			ScopeComboBox.Width += shift;
			foreach (Control control in new Control[] { saveButton, advancedPanel, advancedContainer, advancedLabel, filetypesButton, filterButton, emailButton, sideButtonFour, attributeButton })
				control.Left += shift;
		}

		// die Schaltflächen der Quickbox wie die Filterfenster
		private void RefreshFilterDisplay()
		{
			filterButton.Pushed = !ImportanceFilter.highCheckBox.Checked || !ImportanceFilter.normalCheckBox.Checked || ImportanceFilter.lowCheckBox.Checked;
			filterButton.Enabled = filterButton.Pushed;
			emailButton.Pushed = EmailFilter.emailFieldsCheckBox.Checked;
			sideButtonFour.Pushed = TimeFilter.activeCheckBox.Checked;
			attributeButton.Pushed = ContactFilter.PathCheckBox.Checked;
		}

		private void OnAndLinkClick(object sender, EventArgs e)
		{
			UseRegexMenu.Checked = true;
			SearchBodyMenu.Checked = false;
			matchMode = DisplayMode.Default;
			cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodAnd");
		}

		private void OnOrLinkClick(object sender, EventArgs e)
		{
			UseRegexMenu.Checked = false;
			SearchBodyMenu.Checked = true;
			matchMode = DisplayMode.Extended;
			cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodOr");
		}

		private void OnNoHitAssistantClick(object sender, EventArgs e)
		{
			ReadingPaneMenu.Checked = !ReadingPaneMenu.Checked;
			CompactViewState.ShowReadingPane = ReadingPaneMenu.Checked;
			ReadingPaneVisible = ReadingPaneMenu.Checked;
		}

		private void OnResults10Click(object sender, EventArgs e) { SetPageSize(Results10Menu, 10); }
		private void OnResults25Click(object sender, EventArgs e) { SetPageSize(Results25Menu, 25); }
		private void OnResults50Click(object sender, EventArgs e) { SetPageSize(Results50Menu, 50); }
		private void OnResults100Click(object sender, EventArgs e) { SetPageSize(Results100Menu, 100); }
		private void OnResults200Click(object sender, EventArgs e) { SetPageSize(Results200Menu, 200); }
		private void OnResults500Click(object sender, EventArgs e) { SetPageSize(Results500Menu, 500); }

		// Treffer je Seite (Extras - Trefferliste)
		private void SetPageSize(MenuCommand menu, int count)
		{
			foreach (MenuCommand command in recentCommand.MenuCommands)
				command.Checked = command == menu;
			hitsPerPage = count;
			searchEngine.Menubar.ResultCount = searchEngine.ToResultCount(count);
			RefreshResultTree();
		}

		private void OnLoadLayoutClick(object sender, EventArgs e) { ApplyLayout(DockingLayout.CUSTOMIZE, moveUpCommand); }
		private void OnDefaultLayoutClick(object sender, EventArgs e) { ApplyLayout(DockingLayout.DEFAULT, moveDownCommand); }
		private void OnAllLeftLayoutClick(object sender, EventArgs e) { ApplyLayout(DockingLayout.ALL_LEFT, sortCommand); }
		private void OnSmallLayoutClick(object sender, EventArgs e) { ApplyLayout(DockingLayout.CLEAR_SCREEN, filterCommand); }

		/// <summary>
		/// Fensteranordnung: Standard (Filter links, Pfad/Websuche rechts), alle links, klein (nur die Trefferliste)
		/// oder die gespeicherte (Ansicht Filter/Pfad aus den Einstellungen).
		/// </summary>
		private void ApplyLayout(DockingLayout layout, MenuCommand menu)
		{
			foreach (MenuCommand command in new MenuCommand[] { moveUpCommand, moveDownCommand, sortCommand, filterCommand })
				command.Checked = command == menu;
			bool left = layout == DockingLayout.ALL_LEFT;
			if (documentContent.Dock != (left ? DockStyle.Left : DockStyle.Right))
			{
				Content shown = SortDescendingCommand.Pushed ? toolboxContent : outputContent;
				Content hidden = SortDescendingCommand.Pushed ? outputContent : toolboxContent;
				documentContent = dockingManager.AddContentWithState(hidden, left ? State.DockLeft : State.DockRight);
				dockingManager.AddContentToWindowContent(shown, documentContent);
				dockingManager.HideContent(hidden);
			}
			MatchCaseMenu.Checked = !(layout == DockingLayout.CUSTOMIZE ? searchEngine.Menubar.ViewShowFilter : layout != DockingLayout.CLEAR_SCREEN);
			OnFilterMenuClick(null, null);
			MatchWholeWordMenu.Checked = !(layout == DockingLayout.CUSTOMIZE ? searchEngine.Menubar.ViewShowPath : layout != DockingLayout.CLEAR_SCREEN);
			if (MatchWholeWordMenu.Enabled)
				OnPathMenuClick(null, null);
			if (layout != DockingLayout.CUSTOMIZE)
				searchEngine.Menubar.DockingLayout = layout;
		}

		private void OnSaveLayoutClick(object sender, EventArgs e)
		{
			searchEngine.Menubar.ViewShowFilter = MatchCaseMenu.Checked;
			searchEngine.Menubar.ViewShowPath = MatchWholeWordMenu.Checked;
			searchEngine.Menubar.DockingLayout = DockingLayout.CUSTOMIZE;
			searchEngine.Save();
		}

		private void OnHeadlineLayoutClick(object sender, EventArgs e) { SetResultView(resultListLayoutHeadlineMenu, SearchDlg.SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL); }
		private void OnDescriptionLayoutClick(object sender, EventArgs e) { SetResultView(hideCommand, SearchDlg.SearchSettings.ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY); }
		private void OnDetailsLayoutClick(object sender, EventArgs e) { SetResultView(resultListLayoutDetailsMenu, SearchDlg.SearchSettings.ResultListSettings.ResultView.EXPAND_ALL); }

		// Darstellung der Trefferliste: nur die Titelzeilen (Gruppen zu) oder aufgeklappt
		private void SetResultView(MenuCommand menu, SearchDlg.SearchSettings.ResultListSettings.ResultView view)
		{
			foreach (MenuCommand command in lockCommand.MenuCommands)
				command.Checked = command == menu;
			searchEngine.ResultList.DesktopResultView = view;
			if (view == SearchDlg.SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL)
				foreach (Node group in itemTree.Nodes)
					group.Collapse();
			else
				itemTree.ExpandAll();
		}

		// Index aktualisieren: der FileWatcher liest die überwachten Ordner neu ein (wie im Menü des Servers)
		private void OnIndexUpdateClick(object sender, EventArgs e)
		{
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(AppState.Connection);
			fwForm.SetServerConnection(AppState.Connection);
			fwForm.Show();
			fwForm.btnConfirm.Tag = 3;
			fwForm.tabControl.SelectedIndex = 3;
			fwForm.Refresh();
			Application.DoEvents();
			fwForm.RunImport(null, null);
			fwForm.Close();
		}

		private void OnImporterClick(object sender, EventArgs e)
		{
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(AppState.Connection);
			fwForm.SetServerConnection(AppState.Connection);
			fwForm.Show();
		}

		private void OnSchedulerClick(object sender, EventArgs e)
		{
			OpenCloseTaskList(sender, e);
		}

		// legt beim Start den Terminplaner an (Aufgaben in TaskList.xml beim Programm); aus dem Menü zeigt er sein Fenster
		private void OpenCloseTaskList(object sender, EventArgs e)
		{
			if (taskScheduler == null)
			{
				taskScheduler = new BrameRia.TaskList.TaskListScheduler(lastQuery == "de" ? BrameRia.TaskList.TaskListScheduler.LANGUAGE_TYPE.GERMAN : BrameRia.TaskList.TaskListScheduler.LANGUAGE_TYPE.ENGLISH,
					BrameRia.TaskList.TaskListScheduler.CLASS_USER.USER, 1, BrameRia.TaskList.TaskListScheduler.RUN_AS_PART_OF.REDDOG, Application.StartupPath);
				taskScheduler.Start();
			}
			if (sender != null)
				taskScheduler.ApplicationStart();
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			Form settings = new SearchDlg.SearchSettingsForm(resources, searchEngine);
			if (settings.ShowDialog() == DialogResult.OK)
				ApplySettings();
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
			new StartAssistent.StartAssistantForm(resources, lastQuery).ShowDialog();
		}

		private void OnTimeFilterChanged(object sender, EventArgs e)
		{
			sideButtonFour.Pushed = TimeFilter.activeCheckBox.Checked;
			RefreshResultTree();
		}

		// Einzel-DB-Modus der Datenbankenliste umgeschaltet
		private void OnAddDatabasePath(object sender, EventArgs e)
		{
			ApplyHitFilters();
			FileTypeFilter.ApplyVisibilityFilter();
			RefreshResultTree();
		}

		// Filter- und Pfadfenster schaltet das Menü Ansicht; die Docking-Fenster haben kein eigenes Kontextmenü
		private void OnDockContextMenu(PopupMenu menu, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
		}

		#endregion
	}

	/// <summary>
	/// Ob der Kein-Treffer-Assistent gezeigt wird (Menü Suchmethode), für alle Fenster.
	/// </summary>
	public class CompactViewState
	{
		public static bool ShowReadingPane = true;
	}
}

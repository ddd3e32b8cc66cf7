/*
 * Builds and drives the search form's dockable filter panes. InitializeTabGroups stacks the filter
 * panels in dockGroups as vertical leaves, with the file type leaf first and opened.
 * OnTabActivated opens whichever leaf's title bar raised it and collapses the rest.
 * SetupDockContents docks the web-search and path contents into one right-hand window, and the two
 * mode switchers move between them while saving, clearing and restoring panel state through shared
 * fields. The leaves must exist before the mode switchers or OnTabActivated run, because both walk
 * them by position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Refreshes the status bar on each tick, putting the short date in datePanel and the long
		/// time in userPanel.
		/// </summary>
		private void OnClockTick(object sender, System.EventArgs e)
		{
			datePanel.Text = System.DateTime.Now.ToShortDateString();
			userPanel.Text = System.DateTime.Now.ToLongTimeString();
		}
		/// <summary>
		/// Creates the web search panel, keeps it in AdvancedFilter for the mode switchers, and
		/// wraps it as docking content. windowCount++ % 6 cycles the smallIcons index through 0 to
		/// 5, so a windowCount of 7 gives icon 1 and leaves the counter at 8.
		/// </summary>
		private Crownwood.DotNetMagic.Docking.Content CreateWebSearchContent()
		{
			AdvancedFilter = new WebSearchDialog(lastQuery, resources);
			return dockingManager.Contents.Add(AdvancedFilter, resources.GetString("frmSearchDlgXP.DockWebSearch"), smallIcons, windowCount++ % 6);
		}
		/// <summary>
		/// Builds the path panel with the path search and node-check handlers wired in. It
		/// registers the panel as docking content in the same way as CreateWebSearchContent, and
		/// both share the windowCount icon cycle.
		/// </summary>
		private Crownwood.DotNetMagic.Docking.Content CreatePathContent()
		{
			ContactFilter = new ContactFilterPanel(attributeButton, serverMenuCommands, AppState.Connection, new System.EventHandler(OnSearchFromPath), toolsPopup, new NodeEventHandler(OnNodeCheckChanged), lastQuery, resources);
			Crownwood.DotNetMagic.Docking.Content MyContent = dockingManager.Contents.Add(ContactFilter, resources.GetString("frmSearchDlgXP.DockPath"), smallIcons, windowCount++ % 6);
			return MyContent;
		}

		/// <summary>
		/// Runs two passes over the leaves in layout order. The first pass finds the position i of
		/// the leaf whose panel title bar is the sender. The second pass marks only that leaf
		/// active and gives it all the space. If no title bar matches, i ends equal to the leaf
		/// count, so no leaf is opened. For example, with leaves FileType, Priority, Email and
		/// Time, the Email title bar gives i = 2.
		/// </summary>
		private void OnTabActivated(object sender, System.EventArgs e)
		{
			TitleBar mytitlebar = sender as TitleBar;
			int i = 0;
			TabGroupLeaf tgl = dockGroups.FirstLeaf();
			TitleBar myXP;
			while ( tgl != null )
			{
				// Each cast uses as, so a leaf that holds another panel type yields null and the
				// property read throws. The catch then tries the next type. The
				// DatabaseFilterPanel attempt has no catch, so a leaf that holds none of these
				// types lets the exception escape the handler.
				try
				{
					EmailFilterGroup mypnTree = tgl.TabPages[0].Control as EmailFilterGroup;
					myXP = mypnTree.TitleBarControl;
				}
				catch
				{
					try
					{
						// PriorityFilter exposes its bar as TitleBar rather than TitleBarControl.
						PriorityFilter mypnTree = tgl.TabPages[0].Control as PriorityFilter;
						myXP = mypnTree.TitleBar;
					}
					catch
					{
						try
						{
							TimeFilterForm mypnTree = tgl.TabPages[0].Control as TimeFilterForm;
							myXP = mypnTree.TitleBarControl;
						}
						catch
						{
							try
							{
								FileTypeFilterPanel mypnTree = tgl.TabPages[0].Control as FileTypeFilterPanel;
								myXP = mypnTree.TitleBarControl;
							}
							catch
							{
								DatabaseFilterPanel mypnTree = tgl.TabPages[0].Control as DatabaseFilterPanel;
								myXP = mypnTree.TitleBarControl;
							}
						}
					}
				}
				// This is a reference comparison, and breaking here leaves i at the matching
				// leaf's position.
				if ( myXP == mytitlebar )
					break;
				tgl = dockGroups.NextLeaf(tgl);
				i++;
			}

			// The second pass repeats the same type probing, and c counts positions so it can be
			// compared with the index found above.
			int c = 0;
			tgl = dockGroups.FirstLeaf();
			while ( tgl != null )
			{
				TitleBar myXP2;
				try
				{
					EmailFilterGroup mypnTree = tgl.TabPages[0].Control as EmailFilterGroup;
					myXP2 = mypnTree.TitleBarControl;
				}
				catch
				{
					try
					{
						PriorityFilter mypnTree = tgl.TabPages[0].Control as PriorityFilter;
						myXP2 = mypnTree.TitleBar;
					}
					catch
					{
						try
						{
							TimeFilterForm mypnTree = tgl.TabPages[0].Control as TimeFilterForm;
							myXP2 = mypnTree.TitleBarControl;
						}
						catch
						{
							try
							{
								FileTypeFilterPanel mypnTree = tgl.TabPages[0].Control as FileTypeFilterPanel;
								myXP2 = mypnTree.TitleBarControl;
							}
							catch
							{
								DatabaseFilterPanel mypnTree = tgl.TabPages[0].Control as DatabaseFilterPanel;
								myXP2 = mypnTree.TitleBarControl;
							}
						}
					}
				}
				// Space is the leaf's share of the sequence. A value of 100 for the chosen leaf
				// and 0 for the others leaves the others only the room their MinimumSize gives
				// them, which is set from title bar or button sizes in InitializeTabGroups.
				myXP2.Active = ( i==c );
				tgl.Space = ( (i==c) ? 100 : 0 );
				tgl = dockGroups.NextLeaf(tgl);
				c++;
			}
			// Lays out the sequence again so the new Space values take effect.
			dockGroups.RootSequence.Reposition();
		}

		/// <summary>
		/// Handles TabControlCreated for each leaf. It drops the IDE border and uses offsets of -1,
		/// so the hosted panel reaches one pixel past every edge of the tab control.
		/// </summary>
		private void ConfigureTabControl(TabbedGroups originator, Crownwood.DotNetMagic.Controls.TabControl page)
		{
			page.IDEPixelBorder = false;
			page.ControlLeftOffset = -1;
			page.ControlRightOffset = -1;
			page.ControlTopOffset = -1;
			page.ControlBottomOffset = -1;
		}
		/// <summary>
		/// Builds the leaves in a fixed order: file types, importance, databases only when
		/// AppState.StartIndex &gt; 3, e-mail, then time. That gives five or four leaves, and
		/// OnTabActivated and both mode switchers rely on this order. HideAll hides the tab strips,
		/// so each leaf shows just its panel.
		/// </summary>
		private void InitializeTabGroups(object sender, System.EventArgs e)
		{
			dockGroups.AllowDrop = true;
			dockGroups.AtLeastOneLeaf=true;
			dockGroups.DisplayTabMode=DisplayTabModes.HideAll;
			
			dockGroups.Location=new System.Drawing.Point(112, 72);
			dockGroups.Name="tabbedGroups1";
			dockGroups.ProminentLeaf=null;
			dockGroups.ResizeBarColor=System.Drawing.SystemColors.Control;
			dockGroups.Size=new System.Drawing.Size(224, 239);
			
			dockGroups.TabIndex=0;
			dockGroups.Style = VisualStyle.Office2003;
			// This is subscribed before any leaf is added, so every leaf's tab control gets
			// ConfigureTabControl.
			dockGroups.TabControlCreated += ConfigureTabControl;

			// With AtLeastOneLeaf set, clearing keeps a single empty leaf, and the next lines take
			// it as leftGroup.
			dockGroups.RootSequence.Clear();
			
			dockGroups.RootDirection = LayoutDirection.Vertical;
			leftGroup = dockGroups.RootSequence[0] as TabGroupLeaf;
			FileTypeFilter = new FileTypeFilterPanel( resources.GetString("frmSearchDlgXP.Filetypes"), " filter", string.Empty, ArrowButton.None, new System.EventHandler(this.OnTabActivated), typeImages, checkableItems, new System.EventHandler(this.OnCheckChanged), lastQuery, resources );
			leftGroup.TabPages.Add( new Crownwood.DotNetMagic.Controls.TabPage( string.Empty, FileTypeFilter ) );
			
			FileTypeFilter.FileTypeTree.MinimumNodeHeight = 25;
			// The file type leaf starts with a share of 50 while every later leaf starts at 0, so
			// it opens first, matching Active = true below.
			leftGroup.Space=50;
			// A MinimumSize equal to the title bar keeps a collapsed leaf's bar visible and
			// clickable.
			leftGroup.MinimumSize = FileTypeFilter.TitleBarSize;
			
			// The bar is locked so the user cannot drag it, which leaves OnTabActivated as the
			// only thing that moves space between leaves.
			leftGroup.ResizeBarLock=true;

			FileTypeFilter.TitleBarControl.ActAsButton= ActAsButton.JustArrow;
			FileTypeFilter.TitleBarControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			FileTypeFilter.TitleBarControl.ImageList=smallIcons;
			// The panes use icons 0 to 4 in build order. EnterBasicSearchMode replaces some of
			// them with 7, and EnterAdvancedSearchMode restores them.
			FileTypeFilter.TitleBarControl.ImageIndex=0;
			FileTypeFilter.TitleBarControl.Active=true;

			
			rightGroup = dockGroups.RootSequence.AddNewLeaf();
			ImportanceFilter = new PriorityFilter( resources.GetString("frmSearchDlgXP.Importance"), "filter", string.Empty, ArrowButton.None, new System.EventHandler(this.OnTabActivated), filterButton, statusImages, new System.EventHandler(this.UpdateFilterButton), new System.EventHandler(this.RunSearch2), lastQuery, resources );
			rightGroup.TabPages.Add( new Crownwood.DotNetMagic.Controls.TabPage( string.Empty, ImportanceFilter ) );
			rightGroup.Space=0;
			rightGroup.MinimumSize = ImportanceFilter.ButtonSize;
			rightGroup.ResizeBarLock=true;
			ImportanceFilter.TitleBar.ActAsButton= ActAsButton.JustArrow;
			ImportanceFilter.TitleBar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			ImportanceFilter.TitleBar.ImageList=smallIcons;
			ImportanceFilter.TitleBar.ImageIndex=1;
			ImportanceFilter.TitleBar.Active=false;
			
			// When this condition fails, DatabaseFilter is never created and stays null, which
			// EnterBasicSearchMode checks for.
			if ( AppState.StartIndex > 3 )
			{
				bottomGroup = dockGroups.RootSequence.AddNewLeaf();
				DatabaseFilter = new DatabaseFilterPanel( resources.GetString("frmSearchDlgXP.Databases"), "filter", string.Empty, ArrowButton.None, new System.EventHandler(this.OnTabActivated), AppState.Connection, databasesMenu, new System.EventHandler(this.OnRefreshClick), contextMenu, new System.EventHandler(this.OnAddDatabasePath), lastQuery, resources);
				bottomGroup.TabPages.Add( new Crownwood.DotNetMagic.Controls.TabPage( string.Empty, DatabaseFilter ) );
				bottomGroup.Space=0;
				bottomGroup.MinimumSize = DatabaseFilter.TitleBarSize;
				bottomGroup.ResizeBarLock=true;
				DatabaseFilter.TitleBarControl.ActAsButton= ActAsButton.JustArrow;
				DatabaseFilter.TitleBarControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
				DatabaseFilter.TitleBarControl.ImageList=smallIcons;
				DatabaseFilter.TitleBarControl.ImageIndex=2;
				DatabaseFilter.TitleBarControl.Active=false;
			}
			centerGroup = dockGroups.RootSequence.AddNewLeaf();
			EmailFilter = new EmailFilterGroup(resources.GetString("frmSearchDlgXP.EMail"),  "search", string.Empty, ArrowButton.None, new System.EventHandler(this.OnTabActivated), emailButton, lastQuery, resources);
			centerGroup.TabPages.Add( new Crownwood.DotNetMagic.Controls.TabPage( string.Empty, EmailFilter ) );
			centerGroup.Space=0;
			centerGroup.MinimumSize = EmailFilter.TitleBarSize;
			centerGroup.ResizeBarLock=true;
			
			EmailFilter.TitleBarControl.ActAsButton= ActAsButton.JustArrow;
			EmailFilter.TitleBarControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			EmailFilter.TitleBarControl.ImageList=smallIcons;
			EmailFilter.TitleBarControl.ImageIndex=3;
			EmailFilter.TitleBarControl.Active=false;

			floatingGroup = dockGroups.RootSequence.AddNewLeaf();
			TimeFilter = new TimeFilterForm( resources.GetString("frmSearchDlgXP.TimeFilter"), "filter", string.Empty, ArrowButton.None, new System.EventHandler(this.OnTabActivated), sideButtonFour, new System.EventHandler(this.OnTimeFilterChanged), lastQuery, resources);
			floatingGroup.TabPages.Add( new Crownwood.DotNetMagic.Controls.TabPage( string.Empty, TimeFilter) );
			floatingGroup.Space=0;
			floatingGroup.MinimumSize = TimeFilter.DefaultButtonSize;
			floatingGroup.ResizeBarLock=true;
			TimeFilter.TitleBarControl.ActAsButton= ActAsButton.JustArrow;
			TimeFilter.TitleBarControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			TimeFilter.TitleBarControl.ImageList=smallIcons;
			TimeFilter.TitleBarControl.ImageIndex=4;
			TimeFilter.TitleBarControl.Active=false;
			dockGroups.ResizeBarVector = 0;
			dockGroups.RootSequence.Reposition();
			// The whole stack becomes a single docking content titled "Filter " and docked on the
			// left.
			this.firstDockContent = dockingManager.Contents.Add(dockGroups, "Filter ", smallIcons, windowCount++ % 6);

			dockingManager.AddContentWithState( firstDockContent, State.DockLeft );
			// Give it an initial size
			firstDockContent.FloatingSize = new Size(175, 450);

			// OnGroupsContentHiding can veto hiding, while the shown handler only logs.
			dockingManager.ContentHiding       += new DockingManager.ContentHidingHandler(this.OnGroupsContentHiding);
			dockingManager.ContentShown        += new DockingManager.ContentHandler(this.OnGroupsContentShown);
			dockingManager.ContextMenu         += new DockingManager.ContextMenuHandler(this.OnDockContextMenu);
		
			// Runs after every panel exists so the colours reach all of them.
			ApplyThemeColors();
		
		}

		/// <summary>
		/// Creates both right-hand contents and applies their chrome before docking. The toolbox is
		/// docked right and the path content is added into the same window, so the two share one
		/// window. The toolbox is then hidden, leaving the path pane shown.
		/// </summary>
		private void SetupDockContents(object sender, System.EventArgs e)
		{
			toolboxContent = CreateWebSearchContent();
			outputContent = CreatePathContent();
			ApplyContentChrome(toolboxContent);
			ApplyContentChrome(outputContent);
			this.SuspendLayout();
			documentContent = dockingManager.AddContentWithState( toolboxContent, State.DockRight );
			dockingManager.AddContentToWindowContent( outputContent, documentContent );
			// Give it an initial size
			toolboxContent.FloatingSize = new Size(175, 450);
			outputContent.FloatingSize = new Size(175, 450);
			dockingManager.HideContent( toolboxContent );
			this.ResumeLayout();
		}

		protected void OnGroupsContentShown(Crownwood.DotNetMagic.Docking.Content c, System.EventArgs e)
		{
			System.Console.WriteLine("OnContentShown {0}", c.Title);
		}

		protected void OnContentHidden(Crownwood.DotNetMagic.Docking.Content c, System.EventArgs e)
		{
			System.Console.WriteLine("OnContentHidden {0}", c.Title);
		}

		/// <summary>
		/// Vetoes hiding based on activeTabIndex. A value of 1 blocks hiding TreeControl content, 2
		/// blocks TextBox content, and 4 blocks any content. Other values leave Cancel as it
		/// arrived, so for example index 3 hiding "Filter " goes ahead.
		/// </summary>
		protected void OnGroupsContentHiding(Crownwood.DotNetMagic.Docking.Content c, System.ComponentModel.CancelEventArgs e)
		{
			System.Console.WriteLine("OnContentHiding {0}", c.Title);
			switch (activeTabIndex)
			{
				case 1:
					e.Cancel = (c.Control is Crownwood.DotNetMagic.Controls.TreeControl);
					break;
				case 2:
					e.Cancel = (c.Control is System.Windows.Forms.TextBox);
					break;
				case 4:
					e.Cancel = true;
					break;
			}
		}
		
		/// <summary>
		/// Reads isLoaded and isClosing at call time, so later changes to those fields do not reach
		/// content that was already set up.
		/// </summary>
		private void ApplyContentChrome(Content c)
		{
			c.CaptionBar = isLoaded;
			c.CloseButton = isClosing;
		}

		/// <summary>
		/// Sets up the status bar, localizes the text, then loads the search engine before
		/// ApplySettings and before reading MailFilterActivated. This order matters because the
		/// mail filter state comes from the loaded engine.
		/// </summary>
		private void OnFormLoad(object sender, System.EventArgs e)
		{
			ScopeComboBox.Focus();
			OpenCloseTaskList(null, null);
			pagePanel.Visible=false;
			timePanel.Visible=false;
			timePanel.Enabled=true;
			timePanel.Enabled=true;
			System.Reflection.Assembly myAssembly=System.Reflection.Assembly.GetExecutingAssembly();
			// Loads the window icon from an embedded resource stream.
			this.Icon = new System.Drawing.Icon (myAssembly.GetManifestResourceStream("BrameRia.RedDog.logo1.ico"));
			// Both progress bars use the range 0 to 30 and fill their host panels. The upload bar
			// goes into timePanel and the download bar into pagePanel, and both panels were hidden
			// above.
			uploadProgress.Minimum = 0;
			uploadProgress.Maximum = 30;
			uploadProgress.Enabled = true;
			uploadProgress.Value = 0;
			uploadProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.timePanel.Controls.Add(uploadProgress);
			timePanel.Text = resources.GetString("frmSearchDlgXP.StatusBarIndexing");
			downloadProgress.Minimum = 0;
			downloadProgress.Maximum = 30;
			downloadProgress.Enabled = true;
			downloadProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			downloadProgress.Value = 0;
			this.pagePanel.Controls.Add(downloadProgress);
			timePanel.Text = resources.GetString("frmSearchDlgXP.StatusBarIndexing");
			timePanel.Text = resources.GetString("frmSearchDlgXP.StatusBarIndexing");

			ApplyLocalizedText();

			searchEngine.Load();
			ApplySettings();
			// The e-mail checkbox and its toolbar button are set together, so the button's pushed
			// state mirrors the filter.
			if(searchEngine.Filters.MailFilterActivated)
			{
				EmailFilter.emailFieldsCheckBox.Checked=true;
				emailButton.Pushed=true;
			}
			else
			{
				EmailFilter.emailFieldsCheckBox.Checked=false;
				emailButton.Pushed=false;
			}

			emailButton.Refresh();
		}
		/// <summary>
		/// Switches to basic mode. It disables the advanced toolbar buttons, saves and clears the
		/// e-mail and time checkboxes, empties every result store, and opens the file type leaf. It
		/// then disables the leaves after importance and shows the web search content in place of
		/// the path content.
		/// </summary>
		private void EnterBasicSearchMode(object sender, System.EventArgs e)
		{
			primaryButton.Enabled=false;
			clearButton.Enabled=false;
			doneButton.Enabled=false;
			SortAscendingCommand.Pushed=false;
			SortDescendingCommand.Pushed=true;
			sideButtonFour.Enabled=false;
			emailButton.Enabled=false;
			attributeButton.Enabled=false;
			// The states are saved before the boxes are cleared, so EnterAdvancedSearchMode can
			// put them back.
			emailFilterActive = EmailFilter.emailFieldsCheckBox.Checked;
			isReadOnly = TimeFilter.activeCheckBox.Checked;
			TimeFilter.activeCheckBox.Checked=false;
			EmailFilter.emailFieldsCheckBox.Checked=false;
			AdvancedFilter.ShowDomainLabels(null, null);
			itemTree.Nodes.Clear();
			hitIndexes.Clear();
			ResultLookup.Clear();
			AllResults.Clear();
			displayCountLabel.Text="";
			footerLabel.Text="";
			dirtyPanel.Text="";

			// Opens the file type leaf and collapses the others; a null EventArgs is fine here
			// because OnTabActivated never reads it.
			OnTabActivated(FileTypeFilter.TitleBarControl, null);
			
			// Walks the leaves in build order, skipping the first two: file types and importance
			// stay enabled. With StartIndex 5 the database, e-mail and time leaves are disabled,
			// and with StartIndex 2 only the e-mail and time leaves are.
			TabGroupLeaf myLeaf = dockGroups.RootSequence[0].TabbedGroups.FirstLeaf();
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			if ( AppState.StartIndex > 3 )
			{
				myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
				myLeaf.GroupControl.Enabled = false;
			}
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			myLeaf.GroupControl.Enabled = false;
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			myLeaf.GroupControl.Enabled = false;
			
			if ( DatabaseFilter != null )
			{
				DatabaseFilter.TitleBarControl.ImageIndex=7;
			}
			EmailFilter.TitleBarControl.ImageIndex=7;
			TimeFilter.TitleBarControl.ImageIndex=7;

			// Auto-hide is switched off around the move and then re-applied to both contents, so
			// the pair ends up auto-hidden just as the path content was.
			if ( outputContent.Visible )
			{
				this.SuspendLayout();
				bool ae = outputContent.IsAutoHidden;

				if ( ae )
				{
					dockingManager.ToggleContentAutoHide(outputContent);
				}
				dockingManager.AddContentToWindowContent(toolboxContent, outputContent.ParentWindowContent);
				dockingManager.ShowContent(toolboxContent);
				dockingManager.HideContent(outputContent);
				if ( ae )
				{
					dockingManager.ToggleContentAutoHide(outputContent);
					dockingManager.ToggleContentAutoHide(toolboxContent);
				}
				this.ResumeLayout(false);
			}
			else
			{
				dockingManager.ShowContent(toolboxContent);
			}
			toolboxContent.CloseButton = false;
			MatchWholeWordMenu.Enabled = false;
			// The two contents share one window, so the toolbox is brought to the front of it.
			toolboxContent.ParentWindowContent.BringContentToFront(toolboxContent);
		}
		/// <summary>
		/// Switches to advanced mode as the reverse of EnterBasicSearchMode. It restores the saved
		/// checkbox states, re-enables the later leaves and their icons, and may swap the path
		/// content back in. It then re-applies the filters.
		/// </summary>
		private void EnterAdvancedSearchMode(object sender, System.EventArgs e)
		{
			primaryButton.Enabled=false;
			clearButton.Enabled=false;
			doneButton.Enabled=false;
			SortAscendingCommand.Pushed=true;
			SortDescendingCommand.Pushed=false;
			sideButtonFour.Enabled=true;
			emailButton.Enabled=true;
			attributeButton.Enabled=true;
			EmailFilter.emailFieldsCheckBox.Checked = emailFilterActive;
			TimeFilter.activeCheckBox.Checked = isReadOnly;
			// Drops the last pending item once and clears the flag. PendingItems must hold at
			// least one entry here, or RemoveAt(-1) throws.
			if ( hasSavedResults && !AdvancedFilter.OpenResultsInBrowserCheckBox.Checked )
			{
				AppState.PendingItems.RemoveAt(AppState.PendingItems.Count - 1);
				hasSavedResults = false;
			}

			OnTabActivated(FileTypeFilter.TitleBarControl, null);

			TabGroupLeaf myLeaf = dockGroups.RootSequence[0].TabbedGroups.FirstLeaf();
			itemTree.Nodes.Clear();
			hitIndexes.Clear();
			ResultLookup.Clear();
			AllResults.Clear();
			displayCountLabel.Text="";
			footerLabel.Text="";
			dirtyPanel.Text="";
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			// The same condition that built the database leaf guards this step, so DatabaseFilter
			// is non-null inside it.
			if ( AppState.StartIndex > 3 )
			{
				myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
				myLeaf.GroupControl.Enabled = true;
				DatabaseFilter.TitleBarControl.ImageIndex=2;
			}
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			myLeaf.GroupControl.Enabled = true;
			myLeaf = dockGroups.RootSequence[0].TabbedGroups.NextLeaf(myLeaf);
			myLeaf.GroupControl.Enabled = true;

			EmailFilter.TitleBarControl.ImageIndex=3;
			TimeFilter.TitleBarControl.ImageIndex=4;

			// The path content returns only when the toolbox is visible and whole-word matching is
			// checked. Otherwise the toolbox is simply hidden.
			if ( toolboxContent.Visible && MatchWholeWordMenu.Checked )
			{
				this.SuspendLayout();
				bool ae = toolboxContent.IsAutoHidden;

				if ( ae )
				{
					dockingManager.ToggleContentAutoHide(toolboxContent);
				}
				dockingManager.AddContentToWindowContent(outputContent, toolboxContent.ParentWindowContent);
				dockingManager.ShowContent(outputContent);
				dockingManager.HideContent(toolboxContent);
				if ( ae )
				{
					dockingManager.ToggleContentAutoHide(toolboxContent);
					dockingManager.ToggleContentAutoHide(outputContent);
				}
				this.ResumeLayout(false);
			}
			else
			{
				dockingManager.HideContent(toolboxContent);
			}
			toolboxContent.CloseButton = true;
			MatchWholeWordMenu.Enabled = true;
			// The filters are re-applied after the panes are re-enabled and the results cleared.
			ApplyHitFilters();
			FileTypeFilter.ApplyVisibilityFilter();
		}
		private void OnExpandAllClicked(object sender, System.EventArgs e)
		{
			itemTree.ExpandAll();
		}
		private void OnCollapseAllClicked(object sender, System.EventArgs e)
		{
			itemTree.CollapseAll();
		}

		/// <summary>
		/// Empties the result tree and the children of every date bucket node. It then gives each
		/// bucket its localized heading, makes it visible and tags it with -1, and collapses the
		/// tree.
		/// </summary>
		private void BuildDateResultNodes()
		{
			footerButtonTwo.Enabled = false;
			footerButtonOne.Enabled = false;
			nodeToday.Nodes.Clear();
			nodeYesterday.Nodes.Clear();
			filesNode.Nodes.Clear();
			nodeLastWeek.Nodes.Clear();
			nodeTwoWeeksAgo.Nodes.Clear();
			nodeLastMonth.Nodes.Clear();
			historyNode.Nodes.Clear();
			nodeThisYear.Nodes.Clear();
			nodeLastYear.Nodes.Clear();
			helpNode.Nodes.Clear();
			logNode.Nodes.Clear();
			itemTree.Nodes.Clear();

			nodeToday.Text = resources.GetString("frmSearchDlgXP.ResultToday");
			nodeToday.Visible = true;
			nodeToday.Tag = -1;

			nodeYesterday.Text = resources.GetString("frmSearchDlgXP.ResultYesterday");
			nodeYesterday.Visible = true;
			nodeYesterday.Tag = -1;
			System.DateTime myTime = System.DateTime.Now;
			// This bucket is labelled with the weekday two days back, so on a Friday it reads
			// "Wednesday". DayOfWeek.ToString gives the enum name, not a localized one.
			myTime=myTime.AddDays(-2);
			string myWeekday = myTime.DayOfWeek.ToString();
			filesNode.Text = myWeekday;
			filesNode.Visible = true;
			filesNode.Tag = -1;

			nodeLastWeek.Text = resources.GetString("frmSearchDlgXP.ResultLastWeek");
			nodeLastWeek.Visible = true;
			nodeLastWeek.Tag = -1;
			nodeTwoWeeksAgo.Text = resources.GetString("frmSearchDlgXP.ResultTwoWeeksAgo");
			nodeTwoWeeksAgo.Visible = true;
			nodeTwoWeeksAgo.Tag = -1;
			nodeLastMonth.Text = resources.GetString("frmSearchDlgXP.ResultLastMonth");
			nodeLastMonth.Visible = true;
			nodeLastMonth.Tag = -1;
			historyNode.Text = resources.GetString("frmSearchDlgXP.ResultLast6Month");
			historyNode.Visible = true;
			historyNode.Tag = -1;
			nodeThisYear.Text = resources.GetString("frmSearchDlgXP.frmSearchDlgXP.ResultThisYear");
			nodeThisYear.Visible = true;
			nodeThisYear.Tag = -1;
			nodeLastYear.Text = resources.GetString("frmSearchDlgXP.ResultLastYear");
			nodeLastYear.Visible = true;
			nodeLastYear.Tag = -1;
			helpNode.Text = resources.GetString("frmSearchDlgXP.ResultOlder");
			helpNode.Visible = true;
			helpNode.Tag = -1;
			logNode.Text = resources.GetString("frmSearchDlgXP.ResultUnknownDate");
			logNode.Visible = true;
			logNode.Tag = -1;
			itemTree.CollapseAll();	
		}



		/// <summary>
		/// Flips the path checkbox and makes attributeButton's pushed state match the new value.
		/// The time and e-mail toggles below follow the same pattern.
		/// </summary>
		private void OnPathButtonToggled(object sender, System.EventArgs e)
		{
			ContactFilter.PathCheckBox.Checked = !ContactFilter.PathCheckBox.Checked;
			if ( ContactFilter.PathCheckBox.Checked )
			{
				attributeButton.Pushed=true;
			}
			else
			{
				attributeButton.Pushed=false;
			}
		}

		private void OnTimeFilterToggled(object sender, System.EventArgs e)
		{
			TimeFilter.activeCheckBox.Checked = !TimeFilter.activeCheckBox.Checked;
			if ( TimeFilter.activeCheckBox.Checked )
			{
				sideButtonFour.Pushed=true;
				
			}
			else
			{
				sideButtonFour.Pushed=false;
			}

		}

		private void OnWebSearchToggled(object sender, System.EventArgs e)
		{
			EmailFilter.emailFieldsCheckBox.Checked=!EmailFilter.emailFieldsCheckBox.Checked;
			if ( EmailFilter.emailFieldsCheckBox.Checked )
			{
				emailButton.Pushed=true;
				
			}
			else
			{
				emailButton.Pushed=false;
			}
		}

		/// <summary>
		/// Marks every file type visible, two levels deep under the first root node. Each node's
		/// Tag is an index into checkableItems, and the item is fetched, updated and written back
		/// at that index. isPrinting stays true during the updates and is cleared before
		/// UpdateSearchString runs once. For example, a root with 3 categories, one of which has 4
		/// children, updates 7 items.
		/// </summary>
		private void OnSelectAllFileTypesClicked(object sender, System.EventArgs e)
		{
			filetypesButton.Pushed=false;
			filetypesButton.Enabled = false;
			Node myn = FileTypeFilter.TreeNodes[0];
			isPrinting = true;

			CheckableItem oCat;
			bool bvalue = true;
			for (int j = 0;j<myn.Nodes.Count;j++)
			{
				int i = (int)myn.Nodes[j].Tag;
				oCat = (CheckableItem) checkableItems[i];
				oCat.IsVisible = bvalue;
				checkableItems[i] = oCat;
				myn.Nodes[j].Checked=oCat.IsVisible;
				if ( myn.Nodes[j].Nodes.Count > 0 )
				{
					Node myn2 = myn.Nodes[j];
					for (int s = 0; s < myn2.Nodes.Count; s++)
					{
						int x = (int)myn2.Nodes[s].Tag;
						oCat = (CheckableItem) checkableItems[x];
						oCat.IsVisible = bvalue;
						checkableItems[x] = oCat;
						myn2.Nodes[s].Checked=oCat.IsVisible;
					}
				}
			}
			myn.Checked=true;
			isPrinting = false;
			UpdateSearchString();
		}

		/// <summary>
		/// When filterButton is not pushed, this restores high and normal importance on with low
		/// off. The button is unpushed either way.
		/// </summary>
		private void OnImportanceReset(object sender, System.EventArgs e)
		{
			if ( !filterButton.Pushed )
			{
				ImportanceFilter.highCheckBox.Checked=true;
				ImportanceFilter.lowCheckBox.Checked=false;
				ImportanceFilter.normalCheckBox.Checked=true;
			}
			filterButton.Pushed=false;
		}
	}
}

/*
 * Loads a search engine's stored settings into the controls of a settings dialog, lets the user
 * switch between option pages, and copies the controls back into the engine on OK. OnFormLoad
 * styles the panels, builds a navigation tree whose node Tags 0 to 8 choose the page that
 * OnSettingsNodeSelected brings to the front, sets the up-down ranges and then calls LoadSettings.
 * LoadSettings and SaveSettings map the shared searchEngine object to and from the controls, and
 * ApplyFirstGroupView and ApplySecondGroupView turn a stored result view back into a pair of radio
 * choices. OnOkClicked saves, may apply defaults, sets the auto-save flag, persists and closes;
 * Cancel closes without copying anything back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using System.Collections;
using System.Data.SqlClient;



namespace BrameRia.RedDog.SearchDlg
{
	public partial class SearchSettingsForm :  System.Windows.Forms.Form
	{
            /// <summary>
            /// Form Load handler. The up-down ranges must be set before LoadSettings runs, because
            /// LoadSettings assigns stored values to those controls and relies on their Minimum and
            /// Maximum for its fallback and clamping.
            /// </summary>
            private void OnFormLoad(object sender, EventArgs e)
            {
                      // FromArgb with alpha 0 keeps the label's current RGB background but makes
                      // it fully transparent.
                      sampleLabel.BackColor = System.Drawing.Color.FromArgb(0, sampleLabel.BackColor);
            sizePanel.BackColor = System.Drawing.Color.White;
            contentPanel.BackColor = System.Drawing.Color.White;
            bottomPanel.BackColor = System.Drawing.Color.White;
            buttonPanel.BackColor = System.Drawing.Color.White;
            statusPanel.BackColor = System.Drawing.Color.White;
            hiddenPanel.BackColor = System.Drawing.Color.White;
            attributeTabPanel.BackColor = System.Drawing.Color.White;
            criteriaPanel.BackColor = System.Drawing.Color.White;
            criteriaListPanel.BackColor = System.Drawing.Color.White;
            // The page for node Tag 0 is shown first, which matches the root node being selected
            // in the tree.
            sizePanel.Dock = DockStyle.Fill;
            sizePanel.BringToFront();
            sampleLabel.Text = resourceManager.GetString("frmSettings.General");
            // Clearing first keeps the tree from holding duplicate nodes if this handler runs more
            // than once.
            folderTree.Nodes.Clear();

            // Each node's Tag is the integer that OnSettingsNodeSelected switches on, so a new
            // page needs both a node with an unused Tag here and a matching case there.
            Crownwood.DotNetMagic.Controls.Node NodeGeneral = new Crownwood.DotNetMagic.Controls.Node("nodeGeneral");
            NodeGeneral.Text = resourceManager.GetString("frmSettings.General");
            NodeGeneral.Tag = 0;

            // Tags 1, 2, 5 and 8 hang directly under the root; 3 and 4 sit under the search node
            // and 6 and 7 sit under the result list node.
            Crownwood.DotNetMagic.Controls.Node NodeDialog = new Crownwood.DotNetMagic.Controls.Node("nodeDialog");
            NodeDialog.Text = resourceManager.GetString("frmSettings.DialogPosition");
            NodeDialog.Tag = 1;
            NodeGeneral.Nodes.Add(NodeDialog);

            Crownwood.DotNetMagic.Controls.Node NodeSearch = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeSearch.Text = resourceManager.GetString("frmSettings.Search");
            NodeSearch.Tag = 2;
            NodeGeneral.Nodes.Add(NodeSearch);

            Crownwood.DotNetMagic.Controls.Node NodeDesktopSearch = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeDesktopSearch.Text = resourceManager.GetString("frmSettings.DesktopSearch");
            NodeDesktopSearch.Tag = 3;
            NodeSearch.Nodes.Add(NodeDesktopSearch);

            Crownwood.DotNetMagic.Controls.Node NodeWebSearch = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeWebSearch.Text = resourceManager.GetString("frmSettings.WebSearch");
            NodeWebSearch.Tag = 4;
            NodeSearch.Nodes.Add(NodeWebSearch);

            Crownwood.DotNetMagic.Controls.Node NodeResultlist = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeResultlist.Text = resourceManager.GetString("frmSettings.Resultlist");
            NodeResultlist.Tag = 5;
            NodeGeneral.Nodes.Add(NodeResultlist);

            Crownwood.DotNetMagic.Controls.Node NodeFonts = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeFonts.Text = resourceManager.GetString("frmSettings.FontsColors");
            NodeFonts.Tag = 6;
            NodeResultlist.Nodes.Add(NodeFonts);

            Crownwood.DotNetMagic.Controls.Node NodeTreeView = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeTreeView.Text = resourceManager.GetString("frmSettings.TreeView");
            NodeTreeView.Tag = 7;
            NodeResultlist.Nodes.Add(NodeTreeView);

            Crownwood.DotNetMagic.Controls.Node NodeFilters = new Crownwood.DotNetMagic.Controls.Node("nodeFilters");
            NodeFilters.Text = resourceManager.GetString("frmSettings.Filters");
            NodeFilters.Tag = 8;
            NodeGeneral.Nodes.Add(NodeFilters);

            folderTree.Nodes.Add(NodeGeneral);

            // Expanding the whole tree makes all nine pages visible without extra clicks.
            folderTree.ExpandAll();
            sampleLabel.Text = resourceManager.GetString("frmSettings.General");
            // This helper supplies the theme colours used for the inner panels and the caption
            // gradient below.
            ThemeColorHelper ThemeColors = new ThemeColorHelper();


            advancedPanel.BackColor = ThemeColors.DarkBaseColor();
            filterPanel.BackColor = ThemeColors.DarkBaseColor();
            typePanel.BackColor = ThemeColors.DarkBaseColor();
            scopePanel.BackColor = ThemeColors.DarkBaseColor();
            captionPanel.Farbe1 = ThemeColors.CaptionColor1();
            captionPanel.Farbe2 = ThemeColors.CaptionColor2();

            // The four up-downs hold the dialog's Top, Left, Width and Height in that order (see
            // SaveSettings). Their maximums come from the primary screen's working area; with a
            // 1920 by 1040 working area the Top range is 0 to 1005 and the Left range is 0 to
            // 1870.
            minSizeUpDown.Minimum = 0;
            minSizeUpDown.Maximum = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - 35;
            maxSizeUpDown.Minimum = 0;
            maxSizeUpDown.Maximum = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - 50;
            // The Height control is capped at the working-area height and the Width control at the
            // working-area width, so a stored size larger than the screen is clamped on load.
            maxYearUpDown.Minimum = 0;
            maxYearUpDown.Maximum = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            minYearUpDown.Minimum = 0;
            minYearUpDown.Maximum= System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;

            // Runs only after the ranges above are in place; see LoadSettings for how values
            // outside them are handled.
            LoadSettings();
            
            // setting form icon
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            // The icon is read from an embedded manifest resource of the running assembly, so the
            // resource name must match the embedded file's full name.
            this.Icon = new System.Drawing.Icon(myAssembly.GetManifestResourceStream("BrameRia.RedDog.logo1.ico"));

            // Stored in a field, so other members of the form can reuse this helper; here it gives
            // the form its base background colour.
            themeHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
            this.BackColor = themeHelper.BaseColor();

            tabContentPanel.BackColor = ThemeColors.DarkBaseColor();
            datesPanel.BackColor = ThemeColors.DarkBaseColor();
            groupPanel.BackColor = ThemeColors.DarkBaseColor();
            extPanel.BackColor = ThemeColors.DarkBaseColor();
            actionPanel.BackColor = ThemeColors.DarkBaseColor();
            yearPanel.BackColor = ThemeColors.DarkBaseColor();
            commentPanel.BackColor = ThemeColors.DarkBaseColor();
            ownerRowPanel.BackColor = ThemeColors.DarkBaseColor();
            rangePanel.BackColor = ThemeColors.DarkBaseColor();
            footerPanel.BackColor = ThemeColors.DarkBaseColor();
            versionPanel.BackColor = ThemeColors.DarkBaseColor();
            patternPanel.BackColor = ThemeColors.DarkBaseColor();
            keywordPanel.BackColor = ThemeColors.DarkBaseColor();

            // Called last, after the tree, colours and loaded values are in place.
            ApplyLocalizedTexts();
            }
            /// <summary>
            /// Closes without calling SaveSettings, so nothing is copied back into searchEngine on
            /// this path; LoadSettings only reads from it.
            /// </summary>
            private void OnCancelClicked(object sender, EventArgs e)
            {
                Close();
            }
            /// <summary>
            /// Shows the page belonging to the selected tree node and puts the node's text into the
            /// heading label.
            /// </summary>
            private void OnSettingsNodeSelected(Crownwood.DotNetMagic.Controls.TreeControl tree, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
            {
                // switch panels for preview
                int nNode = System.Convert.ToInt32(e.Node.Tag);

                // Each page is docked to fill the shared area and brought to the top of the
                // z-order, so it covers the pages behind it. A Tag outside 0 to 8 matches no case
                // and leaves the current page on top.
                switch (nNode)
                {
                    case 0:
                        sizePanel.Dock = DockStyle.Fill;
                        sizePanel.BringToFront();
                        break;
                    case 1:
                        contentPanel.Dock = DockStyle.Fill;
                        contentPanel.BringToFront();
                        break;
                    case 2:
                        criteriaPanel.Dock = DockStyle.Fill;
                        criteriaPanel.BringToFront();
                        break;
                    case 3:
                        criteriaListPanel.Dock = DockStyle.Fill;
                        criteriaListPanel.BringToFront();
                        break;
                    case 4:
                        attributeTabPanel.Dock = DockStyle.Fill;
                        attributeTabPanel.BringToFront();
                        break;
                    case 5: 
                        bottomPanel.Dock = DockStyle.Fill;
                        bottomPanel.BringToFront();
                        sampleLabel.Text = "Trefferliste";
                        break;
                    case 6:
                        buttonPanel.Dock = DockStyle.Fill;
                        buttonPanel.BringToFront();
                        break;
                    case 7:
                        statusPanel.Dock = DockStyle.Fill;
                        statusPanel.BringToFront();
                        break;
                    case 8:
                        hiddenPanel.Dock = DockStyle.Fill;
                        hiddenPanel.BringToFront();
                        break;
                }
                
                // Runs for every node after the switch, so the heading always ends up showing the
                // selected node's text.
                sampleLabel.Text = e.Node.Text;
                
            }
            /// <summary>
            /// Copies every control back into searchEngine; it is the mirror of LoadSettings, and
            /// each pair of mappings has to change together. OnOkClicked calls it before it
            /// persists anything.
            /// </summary>
            private void SaveSettings()
            {
                // dialog position and size
                if (isClosing)
                    searchEngine.Dialog.StartPos = false;
                else
                    searchEngine.Dialog.StartPos = true;

                // Same control-to-field pairing LoadSettings uses: minSizeUpDown is Top,
                // maxSizeUpDown is Left, minYearUpDown is Width and maxYearUpDown is Height.
                // Convert.ToInt32 rounds the decimal Value to an int.
                searchEngine.Dialog.Top = System.Convert.ToInt32(minSizeUpDown.Value);
                searchEngine.Dialog.Left = System.Convert.ToInt32(maxSizeUpDown.Value);
                searchEngine.Dialog.Width = System.Convert.ToInt32(minYearUpDown.Value);
                searchEngine.Dialog.Height = System.Convert.ToInt32(maxYearUpDown.Value);

                // OnOkClicked overwrites SettingsAutoSave after this method returns, based on
                // anyDateRadio, so on the OK path the value set here does not survive.
                if (autoSaveRadio.Checked)
                    searchEngine.SettingsAutoSave = true;
                else
                    searchEngine.SettingsAutoSave = false;

                // Maximized and Normal are always written as opposites, so the stored dialog state
                // never has both set or both cleared.
                if (maximizedRadio.Checked)
                {
                    searchEngine.Dialog.Maximized = true;
                    searchEngine.Dialog.Normal = false;
                }
                else
                {
                    searchEngine.Dialog.Maximized = false;
                    searchEngine.Dialog.Normal = true;
                }

                // fonts and colors
                searchEngine.FontDesktopHeadline = fontHeadlinePreviewLabel.Font;
                searchEngine.FontColorDesktopHeadline = fontHeadlinePreviewLabel.ForeColor;
                searchEngine.FontDesktopDescription = dateLabel.Font;
                searchEngine.FontColorDesktopDescription = dateLabel.ForeColor;
                searchEngine.FontDesktopPath = moreDetailsFontPreviewLabel.Font;
                searchEngine.FontColorDesktopPath = moreDetailsFontPreviewLabel.ForeColor;

                // result list views
                if (exactMatchRadio.Checked)
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL;
                else if (prefixMatchRadio.Checked && descendingRadio.Checked)
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL;
                else if (prefixMatchRadio.Checked && ascendingRadio.Checked)
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY;
                else if (regexMatchRadio.Checked && descendingRadio.Checked)
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB;
                else if (regexMatchRadio.Checked && ascendingRadio.Checked)
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY;
                else
                    searchEngine.ResultList.DesktopResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL;

                // Same five-way encoding for the web view: customLocationRadio alone gives
                // COLLAPSE_ALL, and the location radio paired with the headline radios gives the
                // other four. Any unmatched combination falls back to EXPAND_ALL.
                // ApplySecondGroupView is the inverse.
                if (customLocationRadio.Checked)
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL;
                else if (allLocationsRadio.Checked && hitsHeadlineDescriptionRadio.Checked)
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL;
                else if (allLocationsRadio.Checked && hitsHeadlineOnlyRadio.Checked)
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY;
                else if (currentLocationRadio.Checked && hitsHeadlineDescriptionRadio.Checked)
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB;
                else if (currentLocationRadio.Checked && hitsHeadlineOnlyRadio.Checked)
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY;
                else
                    searchEngine.ResultList.WebResultView = SearchSettings.ResultListSettings.ResultView.EXPAND_ALL;

                // result count
                if (hits10Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.Ten;
                else if (hits25Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE;
                else if (hits50Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.FIFTY;
                else if (hits100Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED;
                else if (hits200Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.TWOHUNDRED;
                else if (hits500Radio.Checked)
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED;
                else
                    searchEngine.Menubar.ResultCount = SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE;

                // LoadSettings also uses this flag to enable readOnlyPanel.
                searchEngine.Menubar.ViewShowFilter = hiddenCheck.Checked;

                // active filter
                if (fileTypesRadio.Checked)
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.FILES;
                else if (archiveYesRadio.Checked)
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.IMPORTANCE;
                else if (databasesRadio.Checked)
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.DATABASES;
                else if (archiveNoRadio.Checked)
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.EMAIL;
                else if (systemYesRadio.Checked)
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.TIME;
                else
                    searchEngine.Filters.ActiveFilter = SearchSettings.FilterSettings.eActiveFilter.FILES;

                // search options
                searchEngine.Web.GoogleCom = caseCheck.Checked;
                searchEngine.Web.GoogleDe = followLinksCheck.Checked;
                searchEngine.Web.MsnCom = wholeWordCheck.Checked;
                searchEngine.Web.MsnDe = includeFoldersCheck.Checked;
                searchEngine.Web.MicrosoftCom = subfoldersCheck.Checked;
                searchEngine.Web.MicrosoftDe = includeFilesCheck.Checked;
                searchEngine.Web.YahooCom = includeHiddenCheck.Checked;
                searchEngine.Web.YahooDe = includeSystemCheck.Checked;
                // Convert.ToInt32 throws FormatException when the text is not an integer, for
                // example when it is empty. That exception leaves SaveSettings here, so the
                // settings after this line are not copied.
                searchEngine.Web.Hits = System.Convert.ToInt32(searchTextBox.Text);
                searchEngine.Web.ResultsToBrowser = ignoreAccentsCheck.Checked;

                // statements
                searchEngine.Statements.StatementCount = (int)maxResultsUpDown.Value;
                // The request list is cleared and then rebuilt in list order, so saving replaces
                // the stored requests instead of appending to them. An empty list saves no
                // requests.
                searchEngine.Statements.ClearRequests();
                for (int i = 0; i < criteriaList.Items.Count; i++)
                {
                    searchEngine.Statements.AddRequest(criteriaList.Items[i].ToString());
                }

                // MethodAnd and MethodOr are always written as opposites. If neither radio is
                // checked, AND is stored.
                if (andRadio.Checked)
                {
                    searchEngine.Menubar.MethodAnd = true;
                    searchEngine.Menubar.MethodOr = false;
                }
                else if (orRadio.Checked)
                {
                    searchEngine.Menubar.MethodAnd = false;
                    searchEngine.Menubar.MethodOr = true;
                }
                else
                {
                    searchEngine.Menubar.MethodAnd = true;
                    searchEngine.Menubar.MethodOr = false;
                }

                // Four check boxes are copied straight into menu bar and toolbar flags, in the
                // same order LoadSettings reads them back.
                searchEngine.Menubar.ViewShowPath = matchAllCheck.Checked;
                searchEngine.Menubar.NoResultsAss = negateCheck.Checked;
                searchEngine.Toolbars.ShowQuickBox = includeDotsCheck.Checked;
                searchEngine.Toolbars.QuickBoxAutoResize = autoResizeCheckBox.Checked;
            }
            /// <summary>
            /// Fills the controls from searchEngine without changing it. It must run after
            /// OnFormLoad has set the up-down ranges, because assigning a NumericUpDown Value
            /// outside Minimum..Maximum throws ArgumentOutOfRangeException.
            /// </summary>
            private void LoadSettings()
            {
                // dialog position and size
                try
                {
                    // If the stored Top is out of range, the catch centres the dialog vertically
                    // instead. For example, with a working height of 1040 and DefaultHeight 600
                    // the result is 520 - 300 = 220.
                    minSizeUpDown.Value = searchEngine.Dialog.Top;
                }
                catch
                {
                    minSizeUpDown.Value = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - searchEngine.Dialog.DefaultHeight / 2;
                }
                try
                {
                    // Same fallback for Left: with a working width of 1920 and DefaultWidth 800
                    // the dialog is centred at 960 - 400 = 560.
                    maxSizeUpDown.Value = searchEngine.Dialog.Left;
                }
                catch
                {
                    maxSizeUpDown.Value = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - searchEngine.Dialog.DefaultWidth / 2;
                }
                // Width and Height are clamped rather than caught. For example, a stored width of
                // 2500 with a maximum of 1920 loads as 1920, and a negative width loads as 0.
                minYearUpDown.Value = Math.Max(minYearUpDown.Minimum, Math.Min(minYearUpDown.Maximum, searchEngine.Dialog.Width));
                maxYearUpDown.Value = Math.Max(maxYearUpDown.Minimum, Math.Min(maxYearUpDown.Maximum, searchEngine.Dialog.Height));

                // Besides the radio, this sets isUpdating and autoSaveChecked to opposite values,
                // so they always hold a known state after a load.
                if (searchEngine.SettingsAutoSave)
                {
                    autoSaveRadio.Checked = true;
                    isUpdating = false;
                    autoSaveChecked = true;
                }
                else
                {
                    anyDateRadio.Checked = true;
                    isUpdating = true;
                    autoSaveChecked = false;
                }

                // The radio pair mirrors SaveSettings, where only maximizedRadio is tested.
                if (searchEngine.Dialog.Maximized)
                    maximizedRadio.Checked = true;
                else
                    monthRadio.Checked = true;

                // fonts and colors
                fontHeadlinePreviewLabel.Font = searchEngine.FontDesktopHeadline;
                fontHeadlinePreviewLabel.ForeColor = searchEngine.FontColorDesktopHeadline;
                dateLabel.Top = fontHeadlinePreviewLabel.Top + fontHeadlinePreviewLabel.Height + 5;
                dateLabel.Font = searchEngine.FontDesktopDescription;
                dateLabel.ForeColor = searchEngine.FontColorDesktopDescription;
                searchIcon.Top = dateLabel.Top + dateLabel.Height + 5;
                moreDetailsFontPreviewLabel.Top = dateLabel.Top + dateLabel.Height + 5;
                moreDetailsFontPreviewLabel.Font = searchEngine.FontDesktopPath;
                moreDetailsFontPreviewLabel.ForeColor = searchEngine.FontColorDesktopPath;

                // Opens the dialog on the first tab.
                mainTabs.SelectedIndex = 0;
                mainTabs.TabPages[0].BringToFront();

                // result list views
                ApplyFirstGroupView(searchEngine.ResultList.DesktopResultView);
                ApplySecondGroupView(searchEngine.ResultList.WebResultView);
                UpdatePreview();

                // The sample hits reuse the headline colour for their headline-style labels and
                // the description colour for the hint.
                hitOneHeadlineLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
                errorLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
                hitThreeHeadlineLabel.ForeColor = fontHeadlinePreviewLabel.ForeColor;
                hintLabel.ForeColor = dateLabel.ForeColor;

                // result count
                switch (searchEngine.Menubar.ResultCount)
                {
                    case SearchSettings.MenubarSettings.eResultCount.Ten:
                        hits10Radio.Checked = true;
                        break;
                    case SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE:
                        hits25Radio.Checked = true;
                        break;
                    case SearchSettings.MenubarSettings.eResultCount.FIFTY:
                        hits50Radio.Checked = true;
                        break;
                    case SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED:
                        hits100Radio.Checked = true;
                        break;
                    case SearchSettings.MenubarSettings.eResultCount.TWOHUNDRED:
                        hits200Radio.Checked = true;
                        break;
                    case SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED:
                        hits500Radio.Checked = true;
                        break;
                }

                hiddenCheck.Checked = searchEngine.Menubar.ViewShowFilter;
                // readOnlyPanel is enabled only when the filter view is shown.
                if (searchEngine.Menubar.ViewShowFilter)
                    readOnlyPanel.Enabled = true;
                else
                    readOnlyPanel.Enabled = false;

                // active filter
                fileTypesRadio.Checked = false;
                archiveYesRadio.Checked = false;
                databasesRadio.Checked = false;
                archiveNoRadio.Checked = false;
                systemYesRadio.Checked = false;
                switch (searchEngine.Filters.ActiveFilter)
                {
                    case SearchSettings.FilterSettings.eActiveFilter.FILES:
                        fileTypesRadio.Checked = true;
                        break;
                    case SearchSettings.FilterSettings.eActiveFilter.IMPORTANCE:
                        archiveYesRadio.Checked = true;
                        break;
                    case SearchSettings.FilterSettings.eActiveFilter.DATABASES:
                        databasesRadio.Checked = true;
                        break;
                    case SearchSettings.FilterSettings.eActiveFilter.EMAIL:
                        archiveNoRadio.Checked = true;
                        break;
                    case SearchSettings.FilterSettings.eActiveFilter.TIME:
                        systemYesRadio.Checked = true;
                        break;
                    default:
                        fileTypesRadio.Checked = true;
                        break;
                }

                // search options
                caseCheck.Checked = searchEngine.Web.GoogleCom;
                followLinksCheck.Checked = searchEngine.Web.GoogleDe;
                wholeWordCheck.Checked = searchEngine.Web.MsnCom;
                includeFoldersCheck.Checked = searchEngine.Web.MsnDe;
                subfoldersCheck.Checked = searchEngine.Web.MicrosoftCom;
                includeFilesCheck.Checked = searchEngine.Web.MicrosoftDe;
                includeHiddenCheck.Checked = searchEngine.Web.YahooCom;
                includeSystemCheck.Checked = searchEngine.Web.YahooDe;
                searchTextBox.Text = searchEngine.Web.Hits.ToString();
                ignoreAccentsCheck.Checked = searchEngine.Web.ResultsToBrowser;

                // statements
                maxResultsUpDown.Value = searchEngine.Statements.StatementCount;
                // The list is cleared and then filled from Requests for RequestCount entries, each
                // shown through ToString.
                criteriaList.Items.Clear();
                ArrayList statements = searchEngine.Statements.Requests;
                for (int i = 0; i < searchEngine.Statements.RequestCount; i++)
                {
                    criteriaList.Items.Add(statements[i].ToString());
                }

                // Only the second if decides the result: MethodOr checks orRadio and anything else
                // checks andRadio. So when both flags are true OR is shown, and when neither is
                // set AND is shown.
                if (searchEngine.Menubar.MethodAnd)
                    andRadio.Checked = true;
                if (searchEngine.Menubar.MethodOr)
                    orRadio.Checked = true;
                else
                    andRadio.Checked = true;

                matchAllCheck.Checked = searchEngine.Menubar.ViewShowPath;
                negateCheck.Checked = searchEngine.Menubar.NoResultsAss;
                includeDotsCheck.Checked = searchEngine.Toolbars.ShowQuickBox;
                autoResizeCheckBox.Checked = searchEngine.Toolbars.QuickBoxAutoResize;
            }
            /// <summary>
            /// Inverse of the desktop view mapping in SaveSettings. It checks one match radio and
            /// one order radio, and enables locationPanel for every view except COLLAPSE_ALL. A
            /// view that is not listed changes nothing.
            /// </summary>
            private void ApplyFirstGroupView(SearchSettings.ResultListSettings.ResultView view)
            {
                switch (view)
                {
                    // COLLAPSE_ALL still checks descendingRadio, so the order group has a defined
                    // state while locationPanel is disabled.
                    case SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL:
                        exactMatchRadio.Checked = true;
                        descendingRadio.Checked = true;
                        locationPanel.Enabled = false;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_ALL:
                        prefixMatchRadio.Checked = true;
                        descendingRadio.Checked = true;
                        locationPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY:
                        prefixMatchRadio.Checked = true;
                        ascendingRadio.Checked = true;
                        locationPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB:
                        regexMatchRadio.Checked = true;
                        descendingRadio.Checked = true;
                        locationPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY:
                        regexMatchRadio.Checked = true;
                        ascendingRadio.Checked = true;
                        locationPanel.Enabled = true;
                        break;
                }
            }
            /// <summary>
            /// Inverse of the web view mapping in SaveSettings. It checks one location radio and
            /// one headline radio, and enables customPanel for every view except COLLAPSE_ALL. A
            /// view that is not listed changes nothing.
            /// </summary>
            private void ApplySecondGroupView(SearchSettings.ResultListSettings.ResultView view)
            {
                switch (view)
                {
                    case SearchSettings.ResultListSettings.ResultView.COLLAPSE_ALL:
                        customLocationRadio.Checked = true;
                        hitsHeadlineDescriptionRadio.Checked = true;
                        customPanel.Enabled = false;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_ALL:
                        allLocationsRadio.Checked = true;
                        hitsHeadlineDescriptionRadio.Checked = true;
                        customPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY:
                        allLocationsRadio.Checked = true;
                        hitsHeadlineOnlyRadio.Checked = true;
                        customPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB:
                        currentLocationRadio.Checked = true;
                        hitsHeadlineDescriptionRadio.Checked = true;
                        customPanel.Enabled = true;
                        break;
                    case SearchSettings.ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY:
                        currentLocationRadio.Checked = true;
                        hitsHeadlineOnlyRadio.Checked = true;
                        customPanel.Enabled = true;
                        break;
                }
            }
            /// <summary>
            /// OK handler. The order matters: copy the controls back, optionally apply defaults,
            /// then set SettingsAutoSave, then persist and close.
            /// </summary>
            private void OnOkClicked(object sender, EventArgs e)
            {
                SaveSettings();
                // ApplyDefaults runs after SaveSettings has copied the controls, and the one-shot
                // flag is cleared so it does not run again on a later OK.
                if (autoSaveRequested)
                {
                    searchEngine.ApplyDefaults();
                    autoSaveRequested = false;
                }

                // Written after SaveSettings and ApplyDefaults, so the stored SettingsAutoSave
                // always follows anyDateRadio: checked stores false, unchecked stores true.
                if (anyDateRadio.Checked)
                    searchEngine.SettingsAutoSave = false;
                else
                    searchEngine.SettingsAutoSave = true;

                // Save runs only after every value above is final; the form then closes.
                searchEngine.Save();
                Close();
            }
	}//end class
}// end namespace

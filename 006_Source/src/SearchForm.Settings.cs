/*
 * Copies the saved settings held by searchEngine onto the search form: window placement and size,
 * fonts, docked panes, menu check marks, search mode, filter panels, file-type tree, web engine
 * choices, request history and mail filter fields. ApplySettings only reads settings and writes
 * control state; the one exception is that it stores a computed centre position back into
 * searchEngine.Dialog when the saved Top is not positive. Where two settings drive the same
 * controls, the later block in the method decides the final state. It ends by rebuilding the
 * filter display and repainting the form.
 */
using System;
using System.Collections;
using System.Windows.Forms;



namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
    {
        private void ApplySettings()
        {
            // A maximized window ignores the saved position and size entirely; only the normal
            // state restores Top, Left, Width and Height.
            if (searchEngine.Dialog.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                if (searchEngine.Dialog.StartPos)
                {
                    // A Top of zero or less is taken as no saved position, so the window is
                    // centred on the primary screen's working area using the default size.
                    // Example: a 1920x1080 working area with a default size of 800x600 gives Top
                    // 1080/2 - 600/2 = 240 and Left 1920/2 - 800/2 = 560, and both values are
                    // written back into the settings.
                    if (searchEngine.Dialog.Top <= 0)
                    {
                        int top1 = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - searchEngine.Dialog.DefaultHeight / 2;
                        
                        searchEngine.Dialog.Top = top1;

                        int top2 = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - searchEngine.Dialog.DefaultWidth / 2;

                        searchEngine.Dialog.Left = top2;
                    }
                    this.Top = searchEngine.Dialog.Top;
                    this.Left = searchEngine.Dialog.Left;


                    this.Width = searchEngine.Dialog.Width;
                    this.Height = searchEngine.Dialog.Height;



                    // WinForms applies StartPosition when the form is first shown, so if this runs
                    // before then, CenterScreen governs the initial placement instead of the Top
                    // and Left set above.
                    this.StartPosition = FormStartPosition.CenterScreen;

                }
                else
                {
                    this.Top = searchEngine.Dialog.Top;
                    this.Left = searchEngine.Dialog.Left;
                    this.Width = searchEngine.Dialog.Width;
                    this.Height = searchEngine.Dialog.Height;

                }
            }

            // Body, heading and small text take the description, headline and path font and colour
            // pairs respectively.
            BodyFont = searchEngine.FontDesktopDescription;
            BodyColor = searchEngine.FontColorDesktopDescription;

            HeadingFont = searchEngine.FontDesktopHeadline;
            HeadingColor = searchEngine.FontColorDesktopHeadline;

            SmallFont = searchEngine.FontDesktopPath;
            SmallColor = searchEngine.FontColorDesktopPath;


            // Each docked pane is shown or hidden from its view flag, and the matching menu item's
            // check mark is set to that same flag so the two stay in step.
            if (searchEngine.Menubar.ViewShowFilter)
            {
                dockingManager.ShowContent(firstDockContent);
            }
            else
            {
                dockingManager.HideContent(firstDockContent);
            }
            MatchCaseMenu.Checked = searchEngine.Menubar.ViewShowFilter;
           
            if (searchEngine.Menubar.ViewShowPath)
            {
                dockingManager.ShowContent(outputContent);
            }
            else
            {
                dockingManager.HideContent(outputContent);
            }
            MatchWholeWordMenu.Checked = searchEngine.Menubar.ViewShowPath;


            // MethodAnd and MethodOr are checked independently: if both are true the Or block runs
            // second and wins; if neither is true, the two menu items, matchMode and the status
            // text keep whatever they held before.
            if (searchEngine.Menubar.MethodAnd)
            {
                UseRegexMenu.Checked = true;
                SearchBodyMenu.Checked = false;
                matchMode = SearchForm.DisplayMode.Default;
                cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodAnd");
            }

            if (searchEngine.Menubar.MethodOr)
            {
                UseRegexMenu.Checked = false;
                SearchBodyMenu.Checked = true;
                matchMode = SearchForm.DisplayMode.Extended;
                cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodOr");
            }

            // IncludeArchivedMenu follows QuickBoxAutoResize; IncludeDeletedMenu is set again
            // inside the block below, and ends equal to ShowQuickBox either way.
            IncludeDeletedMenu.Checked = searchEngine.Toolbars.ShowQuickBox;
            IncludeArchivedMenu.Checked = searchEngine.Toolbars.QuickBoxAutoResize;

            // ShowQuickBox switches the whole advanced panel, its container, label and five side
            // buttons together, so any button added to that group must be handled in both
            // branches.
            if (searchEngine.Toolbars.ShowQuickBox==false)
            {
                advancedPanel.Visible = false;
                advancedContainer.Visible = false;
                advancedLabel.Visible = false;
                filetypesButton.Visible = false;
                filterButton.Visible = false;
                emailButton.Visible = false;
                sideButtonFour.Visible = false;
                attributeButton.Visible = false;
                IncludeDeletedMenu.Checked = false;
            }
            else
            {
                advancedPanel.Visible = true;
                advancedContainer.Visible = true;
                advancedLabel.Visible = true;
                filetypesButton.Visible = true;
                filterButton.Visible = true;
                emailButton.Visible = true;
                sideButtonFour.Visible = true;
                attributeButton.Visible = true;
                IncludeDeletedMenu.Checked = true;
            }

            // Called once the quick-box controls' visibility is settled, with the same auto-resize
            // flag that drives IncludeArchivedMenu.
            LayoutSearchControls(searchEngine.Toolbars.QuickBoxAutoResize);

            // The single NoResultsAss flag drives the menu check, the compact view state and the
            // reading pane's visibility.
            ReadingPaneMenu.Checked = searchEngine.Menubar.NoResultsAss;
            CompactViewState.ShowReadingPane = searchEngine.Menubar.NoResultsAss;
            
            ReadingPaneVisible = searchEngine.Menubar.NoResultsAss;

            // All six result-count items are cleared first so that exactly one ends up checked by
            // the switch below.
            Results10Menu.Checked = false;
            Results25Menu.Checked = false;
            Results50Menu.Checked = false;
            Results100Menu.Checked = false;
            Results200Menu.Checked = false;
            Results500Menu.Checked = false;





            // hitsPerPage is set together with the check mark. Any value outside the six listed
            // cases falls back to 25 results per page.
            switch (searchEngine.Menubar.ResultCount)
            {
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.Ten:
                    Results10Menu.Checked = true;
                    hitsPerPage = 10;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE:
                    Results25Menu.Checked = true;
                    hitsPerPage = 25;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIFTY:
                    Results50Menu.Checked = true;
                    hitsPerPage = 50;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED:
                    Results100Menu.Checked = true;
                    hitsPerPage = 100;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWOHUNDRED:
                    Results200Menu.Checked = true;
                    hitsPerPage = 200;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED:
                    Results500Menu.Checked = true;
                    hitsPerPage = 500;
                    break;

                default:
                    Results25Menu.Checked = true;
                    hitsPerPage = 25;
                    break;
            }


            // As with the search methods, both toggle flags are tested separately; if both are
            // true, the later block leaves Descending pushed and basic mode entered last. The mode
            // methods are called directly with null sender and arguments.
            if (searchEngine.Toolbars.DesktopSearch == true)
            {
                SortAscendingCommand.Pushed = true;
                SortDescendingCommand.Pushed = false;
                EnterAdvancedSearchMode(null, null);

            }
            if (searchEngine.Toolbars.WebSearch == true)
            {
                SortDescendingCommand.Pushed = true;
                SortAscendingCommand.Pushed = false;
                EnterBasicSearchMode(null, null);

            }

            ImportanceFilter.highCheckBox.Checked = searchEngine.Filters.Importance;
            ImportanceFilter.normalCheckBox.Checked = searchEngine.Filters.Neutral;
            ImportanceFilter.lowCheckBox.Checked = searchEngine.Filters.Unimportance;

            // Every filter title bar is deactivated first so that the switch below leaves at most
            // one active. The database filter is touched only when AppState.StartIndex is above 3.
            FileTypeFilter.TitleBarControl.Active = false;
            ImportanceFilter.TitleBar.Active = false;
            if (AppState.StartIndex > 3)
            {
                DatabaseFilter.TitleBarControl.Active = false;
            }
            EmailFilter.TitleBarControl.Active = false;
            TimeFilter.TitleBarControl.Active = false;


            // Unknown values fall back to the file-type filter. With DATABASES saved and
            // StartIndex 3 or less, the case breaks without activating anything, so no filter
            // title bar is left active.
            switch (searchEngine.Filters.ActiveFilter)
            {
                case SearchDlg.SearchSettings.FilterSettings.eActiveFilter.FILES:
                    FileTypeFilter.TitleBarControl.Active = true;
                    OnTabActivated(FileTypeFilter.TitleBarControl, null);
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eActiveFilter.IMPORTANCE:
                    ImportanceFilter.TitleBar.Active = true;
                    OnTabActivated(ImportanceFilter.TitleBar, null);
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eActiveFilter.DATABASES:
                    if (AppState.StartIndex > 3)
                    {
                        DatabaseFilter.TitleBarControl.Active = true;
                        OnTabActivated(DatabaseFilter.TitleBarControl, null);
                    }
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eActiveFilter.EMAIL:
                    EmailFilter.TitleBarControl.Active = true;
                    OnTabActivated(EmailFilter.TitleBarControl, null);
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eActiveFilter.TIME:
                    TimeFilter.TitleBarControl.Active = true;
                    OnTabActivated(TimeFilter.TitleBarControl, null);
                    break;

                default:
                    FileTypeFilter.TitleBarControl.Active = true;
                    OnTabActivated(FileTypeFilter.TitleBarControl, null);
                    break;
            }





            // The contact filter's include-subfolders box reflects the path setting, not a filter
            // setting.
            ContactFilter.includeSubfoldersCheckBox.Checked = searchEngine.Path.PathActivated;

            // isReadOnly is kept equal to the time filter's activation flag, along with the
            // checkbox and the side button's pushed state.
            if (searchEngine.Filters.TimeFilterActivated == true)
            {
                TimeFilter.activeCheckBox.Checked = true;
                sideButtonFour.Pushed = true;
                isReadOnly = true;
            }
            else
            {
                TimeFilter.activeCheckBox.Checked = false;
                sideButtonFour.Pushed = false;
                isReadOnly = false;
            }

            // Exactly one radio button is chosen from the saved range; an unrecognized value
            // selects Today.
            switch (searchEngine.Filters.TimeDayRange)
            {
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.TODAY:
                    TimeFilter.todayRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.YESTERDAY:
                    TimeFilter.yesterdayRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.THREE_DAYS:
                    TimeFilter.dayBeforeYesterdayRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_WEEK:
                    TimeFilter.lastWeekRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_MONTH:
                    TimeFilter.lastMonthRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_YEAR:
                    TimeFilter.lastYearRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.SINGLE_DAY:
                    TimeFilter.userDayRadio.Checked = true;
                    break;
                case SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.RANGE_DAY:
                    TimeFilter.userRangeRadio.Checked = true;
                    break;

                default:
                    TimeFilter.todayRadio.Checked = true;
                    break;
            }

            // The single-day picker and the end-time picker both take TimeRangeDayEnd, while only
            // the start-time picker takes TimeRangeDayBegin. Convert.ToDateTime must be able to
            // convert these values, or the call throws.
            TimeFilter.userDayPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.TimeRangeDayEnd);
            TimeFilter.userTimeToPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.TimeRangeDayEnd);
            TimeFilter.userTimeFromPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.TimeRangeDayBegin);

            // Tree nodes are matched by their lower-cased caption, accepting either the English or
            // the German label for the group nodes.
            for (int x = 0; x < FileTypeFilter.TreeNodes.Length; x++)
            {
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "all" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "alle")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeAll;
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "office family" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "office familie")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeOffice;
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "outlook")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeOutlook;
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "others" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "andere")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeOthers;
                }

                // The remaining nodes are matched by pattern text in their tooltip. A node is
                // matched only where IndexOf returns a position above zero. Every test runs, so a
                // tooltip containing more than one pattern gets the value of the last one matched;
                // for example, text with both "mail" and "contact" ends with TypeContact.
                if (FileTypeFilter.TreeNodes[x].Tooltip != null & FileTypeFilter.TreeNodes[x].Tooltip != "")
                {
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.doc", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeWord;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.xls", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeExcel;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.ppt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypePpt;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("mail", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeMail;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("contact", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("kontakt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeContact;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.pdf", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypePdf;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.htm", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeHtml;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.txt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeTxt;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.xml", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeXml;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("note", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("notiz", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeNote;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("task", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("aufgabe", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeTask;
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("appointment", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("termin", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.TypeAppointment;
                    }
                }
            }

            // Each web search engine checkbox mirrors its own flag; the hit count is shown as its
            // decimal text.
            AdvancedFilter.GoogleComCheckBox.Checked = searchEngine.Web.GoogleCom;
            AdvancedFilter.MsnComCheckBox.Checked = searchEngine.Web.MsnCom;
            AdvancedFilter.MicrosoftComCheckBox.Checked = searchEngine.Web.MicrosoftCom;
            AdvancedFilter.YahooComCheckBox.Checked = searchEngine.Web.YahooCom;
            AdvancedFilter.AltavistaComCheckBox.Checked = searchEngine.Web.AltavistaCom;
            AdvancedFilter.AllTheWebComCheckBox.Checked = searchEngine.Web.AllTheWebCom;
            AdvancedFilter.GoogleDeCheckBox.Checked = searchEngine.Web.GoogleDe;
            AdvancedFilter.MsnDeCheckBox.Checked = searchEngine.Web.MsnDe;
            AdvancedFilter.MicrosoftDeCheckBox.Checked = searchEngine.Web.MicrosoftDe;
            AdvancedFilter.YahooDeCheckBox.Checked = searchEngine.Web.YahooDe;
            AdvancedFilter.AltavistaDeCheckBox.Checked = searchEngine.Web.AltavistaDe;
            AdvancedFilter.OpenResultsInBrowserCheckBox.Checked = searchEngine.Web.ResultsToBrowser;
            AdvancedFilter.WebResultsTextBox.Text = searchEngine.Web.Hits.ToString();

            // The combo box text takes the last request, and its list is rebuilt from the saved
            // requests. The loop runs RequestCount times and indexes the list directly, so
            // RequestCount must not exceed the number of entries in Requests, or the indexer
            // throws.
            ScopeComboBox.Text = searchEngine.Statements.LastRequest;
            ScopeComboBox.Items.Clear();
            ArrayList doclist = new ArrayList();
            doclist = searchEngine.Statements.Requests;
            for (int j = 0; j < searchEngine.Statements.RequestCount; j++)
            {
                ScopeComboBox.Items.Add(doclist[j].ToString());
            }


            // The single-database option exists only under the same StartIndex condition used for
            // the database filter above.
            if (AppState.StartIndex > 3)
            {
                DatabaseFilter.SingleDbModeCheckBox.Checked = searchEngine.Filters.SingleDbMode;
            }



            // The five mail fields are restored as text regardless of whether the mail filter is
            // active.
            EmailFilter.emailSenderNameTextBox.Text = searchEngine.Filters.MailFrom;
            EmailFilter.emailToTextBox.Text = searchEngine.Filters.MailTo;
            EmailFilter.emailCCTextBox.Text = searchEngine.Filters.MailCc;
            EmailFilter.emailSubjectTextBox.Text = searchEngine.Filters.MailSubject;
            EmailFilter.emailMessageTextBox.Text = searchEngine.Filters.MailContent;
            // emailFilterActive, the button's pushed state and the fields checkbox are all kept
            // equal to MailFilterActivated. The button is then refreshed so its new pushed state
            // is painted.
            if (searchEngine.Filters.MailFilterActivated == true)
            {
                emailButton.Pushed = true;
                EmailFilter.emailFieldsCheckBox.Checked = true;
                emailFilterActive = true;
            }
            else
            {
                emailButton.Pushed = false;
                EmailFilter.emailFieldsCheckBox.Checked = false;
                emailFilterActive = false;
            }
            emailButton.Refresh();



            // Runs after every filter control has been set, so the filter display is rebuilt from
            // the final state before the whole form repaints.
            RefreshFilterDisplay();



			this.Refresh();
		}
	}
}

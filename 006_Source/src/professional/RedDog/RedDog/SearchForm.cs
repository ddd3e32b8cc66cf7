using System;
using System.Collections;
using System.Windows.Forms;



namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
    {
        private void ApplySettings()
        {
            if (searchEngine.Dialog.GetMaximized())
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                if (searchEngine.Dialog.GetCenterScreen())
                {
                    if (searchEngine.Dialog.GetTop() <= 0)
                    {
                        int top1 = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height / 2 - searchEngine.Dialog.GetDefaultHeight() / 2;
                        
                        searchEngine.Dialog.SetTop(top1);

                        int top2 = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width / 2 - searchEngine.Dialog.GetDefaultWidth() / 2;

                        searchEngine.Dialog.SetLeft(top2);
                    }
                    this.Top = searchEngine.Dialog.GetTop();
                    this.Left = searchEngine.Dialog.GetLeft();


                    this.Width = searchEngine.Dialog.GetWidth();
                    this.Height = searchEngine.Dialog.GetHeight();



                    this.StartPosition = FormStartPosition.CenterScreen;

                }
                else
                {
                    this.Top = searchEngine.Dialog.GetTop();
                    this.Left = searchEngine.Dialog.GetLeft();
                    this.Width = searchEngine.Dialog.GetWidth();
                    this.Height = searchEngine.Dialog.GetHeight();

                }
            }

            BodyFont = searchEngine.GetBodyFont();
            BodyColor = searchEngine.GetBodyColor();

            HeadingFont = searchEngine.GetHeadingFont();
            HeadingColor = searchEngine.GetHeadingColor();

            SmallFont = searchEngine.GetSmallFont();
            SmallColor = searchEngine.GetSmallColor();


            if (searchEngine.Menubar.GetShowFirstContent())
            {
                dockingManager.ShowContent(firstDockContent);
            }
            else
            {
                dockingManager.HideContent(firstDockContent);
            }
            MatchCaseMenu.Checked = searchEngine.Menubar.GetShowFirstContent();
           
            if (searchEngine.Menubar.GetShowOutput())
            {
                dockingManager.ShowContent(outputContent);
            }
            else
            {
                dockingManager.HideContent(outputContent);
            }
            MatchWholeWordMenu.Checked = searchEngine.Menubar.GetShowOutput();


            if (searchEngine.Menubar.GetSearchMethodAnd())
            {
                UseRegexMenu.Checked = true;
                SearchBodyMenu.Checked = false;
                matchMode = SearchForm.DisplayMode.Default;
                cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodAnd");
            }

            if (searchEngine.Menubar.GetSearchMethodOr())
            {
                UseRegexMenu.Checked = false;
                SearchBodyMenu.Checked = true;
                matchMode = SearchForm.DisplayMode.Extended;
                cursorPanel.Text = resources.GetString("frmSearchDlgXP.SearchMethodOr");
            }

            IncludeDeletedMenu.Checked = searchEngine.Toolbars.GetShowFilterBar();
            IncludeArchivedMenu.Checked = searchEngine.Toolbars.GetExpandedLayout();

            if (searchEngine.Toolbars.GetShowFilterBar()==false)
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

            LayoutSearchControls(searchEngine.Toolbars.GetExpandedLayout());

            ReadingPaneMenu.Checked = searchEngine.Menubar.GetReadingPane();
            CompactViewState.ShowReadingPane = searchEngine.Menubar.GetReadingPane();
            
            ReadingPaneVisible = searchEngine.Menubar.GetReadingPane();

            Results10Menu.Checked = false;
            Results25Menu.Checked = false;
            Results50Menu.Checked = false;
            Results100Menu.Checked = false;
            Results200Menu.Checked = false;
            Results500Menu.Checked = false;





            switch (searchEngine.Menubar.GetResultCount())
            {
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.Ten:
                    Results10Menu.Checked = true;
                    leftMargin = 10;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE:
                    Results25Menu.Checked = true;
                    leftMargin = 25;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIFTY:
                    Results50Menu.Checked = true;
                    leftMargin = 50;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED:
                    Results100Menu.Checked = true;
                    leftMargin = 100;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWOHUNDRED:
                    Results200Menu.Checked = true;
                    leftMargin = 200;
                    break;
                case SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED:
                    Results500Menu.Checked = true;
                    leftMargin = 500;
                    break;

                default:
                    Results25Menu.Checked = true;
                    leftMargin = 25;
                    break;
            }


            if (searchEngine.Toolbars.GetAdvancedMode() == true)
            {
                SortAscendingCommand.Pushed = true;
                SortDescendingCommand.Pushed = false;
                EnterAdvancedSearchMode(null, null);

            }
            if (searchEngine.Toolbars.GetBasicMode() == true)
            {
                SortDescendingCommand.Pushed = true;
                SortAscendingCommand.Pushed = false;
                EnterBasicSearchMode(null, null);

            }

            ImportanceFilter.highCheckBox.Checked = searchEngine.Filters.GetHighPriority();
            ImportanceFilter.normalCheckBox.Checked = searchEngine.Filters.GetNormalPriority();
            ImportanceFilter.lowCheckBox.Checked = searchEngine.Filters.GetLowPriority();

            FileTypeFilter.TitleBarControl.Active = false;
            ImportanceFilter.TitleBar.Active = false;
            if (AppState.StartIndex > 3)
            {
                DatabaseFilter.TitleBarControl.Active = false;
            }
            EmailFilter.TitleBarControl.Active = false;
            TimeFilter.TitleBarControl.Active = false;


            switch (searchEngine.Filters.GetActiveFilter())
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





            ContactFilter.includeSubfoldersCheckBox.Checked = searchEngine.Path.GetIncludeSubfolders();

            if (searchEngine.Filters.GetTimeFilterActive() == true)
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

            switch (searchEngine.Filters.GetTimeDayRange())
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
                    TimeFilter.lastMonthRadio.Checked = true;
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

            TimeFilter.userDayPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.GetTimeTo());
            TimeFilter.userTimeToPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.GetTimeTo());
            TimeFilter.userTimeFromPicker.Value = System.Convert.ToDateTime(searchEngine.Filters.GetTimeFrom());

            for (int x = 0; x < FileTypeFilter.TreeNodes.Length; x++)
            {
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "all" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "alle")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetAllTypes();
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "office family" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "office familie")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetOfficeFamily();
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "outlook")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetOutlook();
                }
                if (FileTypeFilter.TreeNodes[x].Text.ToLower() == "others" | FileTypeFilter.TreeNodes[x].Text.ToLower() == "andere")
                {
                    FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetOthers();
                }

                if (FileTypeFilter.TreeNodes[x].Tooltip != null & FileTypeFilter.TreeNodes[x].Tooltip != "")
                {
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.doc", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetWord();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.xls", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetExcel();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.ppt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetPowerPoint();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("mail", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetMails();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("contact", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("kontakt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetContacts();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.pdf", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetPdf();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.htm", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetHtml();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.txt", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetText();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("*.xml", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetXml();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("note", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("notiz", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetNotes();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("task", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("aufgabe", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetTasks();
                    }
                    if (FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("appointment", 0) > 0 | FileTypeFilter.TreeNodes[x].Tooltip.ToLower().IndexOf("termin", 0) > 0)
                    {
                        FileTypeFilter.TreeNodes[x].Checked = searchEngine.Filters.GetAppointments();
                    }
                }
            }

            AdvancedFilter.GoogleComCheckBox.Checked = searchEngine.Web.GetGoogleCom();
            AdvancedFilter.MsnComCheckBox.Checked = searchEngine.Web.GetMsnCom();
            AdvancedFilter.MicrosoftComCheckBox.Checked = searchEngine.Web.GetMicrosoftCom();
            AdvancedFilter.YahooComCheckBox.Checked = searchEngine.Web.GetYahooCom();
            AdvancedFilter.AltavistaComCheckBox.Checked = searchEngine.Web.GetAltavistaCom();
            AdvancedFilter.AllTheWebComCheckBox.Checked = searchEngine.Web.GetAllTheWebCom();
            AdvancedFilter.GoogleDeCheckBox.Checked = searchEngine.Web.GetGoogleDe();
            AdvancedFilter.MsnDeCheckBox.Checked = searchEngine.Web.GetMsnDe();
            AdvancedFilter.MicrosoftDeCheckBox.Checked = searchEngine.Web.GetMicrosoftDe();
            AdvancedFilter.YahooDeCheckBox.Checked = searchEngine.Web.GetYahooDe();
            AdvancedFilter.AltavistaDeCheckBox.Checked = searchEngine.Web.GetAltavistaDe();
            AdvancedFilter.OpenResultsInBrowserCheckBox.Checked = searchEngine.Web.GetOpenResultsInBrowser();
            AdvancedFilter.WebResultsTextBox.Text = searchEngine.Web.GetWebResultCount().ToString();

            ScopeComboBox.Text = searchEngine.Statements.GetCurrentStatement();
            ScopeComboBox.Items.Clear();
            ArrayList doclist = new ArrayList();
            doclist = searchEngine.Statements.GetStatements();
            for (int j = 0; j < searchEngine.Statements.GetStatementCount(); j++)
            {
                ScopeComboBox.Items.Add(doclist[j].ToString());
            }


            if (AppState.StartIndex > 3)
            {
                DatabaseFilter.SingleDbModeCheckBox.Checked = searchEngine.Filters.GetSingleDbMode();
            }



            EmailFilter.emailSenderNameTextBox.Text = searchEngine.Filters.GetEmailFrom();
            EmailFilter.emailToTextBox.Text = searchEngine.Filters.GetEmailTo();
            EmailFilter.emailCCTextBox.Text = searchEngine.Filters.GetEmailCc();
            EmailFilter.emailSubjectTextBox.Text = searchEngine.Filters.GetEmailSubject();
            EmailFilter.emailMessageTextBox.Text = searchEngine.Filters.GetEmailBody();
            if (searchEngine.Filters.GetEmailFilterActive() == true)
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



            RefreshFilterDisplay();



			this.Refresh();
		}
	}
}

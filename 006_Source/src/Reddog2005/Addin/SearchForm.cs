using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		public static ArrayList AllResults = new ArrayList();
		public static SortedList ResultLookup = new SortedList();
		public static int ResultCounter = 0;
		public static ArrayList ScannedPaths = new ArrayList();
		public struct OptionEntry
		{
			public string Value;
			public bool IsEnabled;
		}
		public struct AttachmentRecord
		{
			public int ItemIndex;
			public bool IsValid;
			public int WindowHandle;
			public int StructureId;
			public XmlDocument Document;
			public string Name;
			public string Description;
			public string Path;
			public System.Collections.ArrayList Children;
			public bool IsExpanded;
			public string Subject;
			public string Sender;
			public string Location;
			public int Count;
			public long Timestamp;
			public int ParentIndex;
			public string Comment;
            public bool IsSelected;
            public string Tag;
            public string Url;

			public AttachmentRecord(int Handle, int Struc, long Ticks)
			{
				ItemIndex = -1;
				IsValid = true;
				WindowHandle = Handle;
				StructureId = Struc;
				Timestamp = Ticks;
				Children = new ArrayList();
				Name = "";
				Description = "";
				Path = "";
				IsExpanded = false;
				Document = null;
				Subject = "";
				Sender = "";
				Location = "";
				ParentIndex = -1;
				Count = 0;
				Timestamp = Ticks;
				Comment = "";
                IsSelected = false;
                Tag = "";
                Url = "";
			}
		}
		static public ArrayList ErrorMessages = new ArrayList();
		public struct CheckableItem
		{
			public string Label;
			public bool IsChecked;
			public bool IsVisible;
			public Int32 ImageCount;
			public bool IsCategory;
            
			public CheckableItem(string Name, bool IsVisible, bool IsChecked, Int32 ImagesNumber, bool IsCategorie)
			{
				Label = Name;
				this.IsChecked = false;
				this.IsVisible = true;
				ImageCount = ImagesNumber;
				IsCategory = IsCategorie;
			}
		}
		public enum DisplayMode : int
		{
			Default,
			Extended,
			Custom,
		}
		private void ApplySettings2()
		{
			if (searchEngine.RememberSettings)
			{
				if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
				{
					searchEngine.Dialog.IsMaximized = true;
					searchEngine.Dialog.IsNormal = false;
				}
				if (WindowState == System.Windows.Forms.FormWindowState.Normal)
				{
					searchEngine.Dialog.IsNormal = true;
					searchEngine.Dialog.IsMaximized = false;
					searchEngine.Dialog.Top = Top;
					searchEngine.Dialog.Left = Left;
					searchEngine.Dialog.Width = Width;
					searchEngine.Dialog.Height = Height;
				}

				searchEngine.BodyFont = BodyFont;
				searchEngine.BodyColor = BodyColor;
				searchEngine.HeadingFont = HeadingFont;
				searchEngine.HeadingColor = HeadingColor;
				searchEngine.SmallFont = SmallFont;
				searchEngine.SmallColor = SmallColor;
				searchEngine.Menubar.MatchCase = MatchCaseMenu.Checked;
				searchEngine.Menubar.MatchWholeWord = MatchWholeWordMenu.Checked;
				searchEngine.Menubar.UseRegex = UseRegexMenu.Checked;
				searchEngine.Menubar.SearchBody = SearchBodyMenu.Checked;
				searchEngine.Menubar.ReadingPane = ReadingPaneMenu.Checked;
				CompactViewState.ReadingPane = ReadingPaneMenu.Checked;
				ReadingPaneVisible = ReadingPaneMenu.Checked;

                searchEngine.Toolbars.IncludeDeleted = IncludeDeletedMenu.Checked;
				searchEngine.Toolbars.IncludeArchived = IncludeArchivedMenu.Checked;


				if (Results10Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.Ten;
				}
				else if (Results25Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE;
				}
				else if (Results50Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIFTY;
				}
				else if (Results100Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.ONEHUNDRED;
				}
				else if (Results200Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWOHUNDRED;
				}
				else if (Results500Menu.Checked)
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.FIVEHUNDRED;
				}
				else
				{
					searchEngine.Menubar.ResultCount = BrameRia.RedDog.SearchDlg.SearchSettings.MenubarSettings.eResultCount.TWENTYFIVE;
				}

				if (SortAscendingCommand.Pushed)
				{
					searchEngine.Toolbars.SortAscending = true;
					searchEngine.Toolbars.SortDescending = false;
				}
				if (SortDescendingCommand.Pushed)
				{
					searchEngine.Toolbars.SortAscending = false;
					searchEngine.Toolbars.SortDescending = true;
				}

				searchEngine.Filters.TimeActive = TimeFilter.activeCheckBox.Checked;

				if (TimeFilter.todayRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.TODAY;
				}
				else if (TimeFilter.yesterdayRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.YESTERDAY;
				}
				else if (TimeFilter.dayBeforeYesterdayRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.THREE_DAYS;
				}
				else if (TimeFilter.lastWeekRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_WEEK;
				}
				else if (TimeFilter.lastMonthRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_MONTH;
				}
				else if (TimeFilter.lastYearRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_YEAR;
				}
				else if (TimeFilter.userDayRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.SINGLE_DAY;
				}
				else if (TimeFilter.userRangeRadio.Checked)
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.RANGE_DAY;
				}
				else
				{
					searchEngine.Filters.TimeRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.TODAY;
				}

				searchEngine.Filters.UserDay = TimeFilter.userDayPicker.Text;
				searchEngine.Filters.UserTimeFrom = TimeFilter.userTimeFromPicker.Text;
				searchEngine.Filters.UserTimeTo = TimeFilter.userTimeToPicker.Text;

				searchEngine.Filters.EmailActive = EmailFilter.emailFieldsCheckBox.Checked;
				searchEngine.Filters.EmailFrom = EmailFilter.emailSenderNameTextBox.Text;
				searchEngine.Filters.EmailTo = EmailFilter.emailToTextBox.Text;
				searchEngine.Filters.EmailCc = EmailFilter.emailCCTextBox.Text;
				searchEngine.Filters.EmailSubject = EmailFilter.emailSubjectTextBox.Text;
				searchEngine.Filters.EmailBody = EmailFilter.emailMessageTextBox.Text;

				for (int e = 0; e <= FileTypeFilter.TreeNodes.Length - 1; e++)
				{
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "all" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "alle")
					{
						searchEngine.Filters.SearchAll = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "office family" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "office familie")
					{
						searchEngine.Filters.SearchOfficeFamily = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "outlook")
					{
						searchEngine.Filters.SearchOutlook = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "others" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "andere")
					{
						searchEngine.Filters.SearchOthers = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Tooltip != null & FileTypeFilter.TreeNodes[e].Tooltip != "")
					{
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.doc", 0) > 0)
						{
							searchEngine.Filters.SearchWord = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.xls", 0) > 0)
						{
							searchEngine.Filters.SearchExcel = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.ppt", 0) > 0)
						{
							searchEngine.Filters.SearchPowerpoint = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("mail", 0) > 0)
						{
							searchEngine.Filters.SearchMail = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("contact", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("kontakt", 0) > 0)
						{
							searchEngine.Filters.SearchContacts = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.pdf", 0) > 0)
						{
							searchEngine.Filters.SearchPdf = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.htm", 0) > 0)
						{
							searchEngine.Filters.SearchHtml = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.txt", 0) > 0)
						{
							searchEngine.Filters.SearchText = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.xml", 0) > 0)
						{
							searchEngine.Filters.SearchXml = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("note", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("notiz", 0) > 0)
						{
							searchEngine.Filters.SearchNotes = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("task", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("aufgabe", 0) > 0)
						{
							searchEngine.Filters.SearchTasks = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("appointment", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("termin", 0) > 0)
						{
							searchEngine.Filters.SearchAppointments = FileTypeFilter.TreeNodes[e].Checked;
						}
					}
				}

				searchEngine.Filters.HighImportance = ImportanceFilter.highCheckBox.Checked;
				searchEngine.Filters.NormalImportance = ImportanceFilter.normalCheckBox.Checked;
				searchEngine.Filters.LowImportance = ImportanceFilter.lowCheckBox.Checked;

				if (AppState.StartIndex > 3)
				{
					searchEngine.Filters.SingleDbMode = DatabaseFilter.SingleDbModeCheckBox.Checked;
				}


				if (FileTypeFilter.TitleBarControl.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.FILES;
				}

				if (ImportanceFilter.TitleBar.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.IMPORTANCE;
				}

				if (AppState.StartIndex > 3)
				{
					if (DatabaseFilter.TitleBarControl.Active == true)
					{
						searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.DATABASES;
					}
				}

				if (EmailFilter.TitleBarControl.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.EMAIL;
				}

				if (TimeFilter.TitleBarControl.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.TIME;
				}

				searchEngine.Path.IncludeSubfolders = ContactFilter.includeSubfoldersCheckBox.Checked;
				searchEngine.Web.GoogleCom = AdvancedFilter.GoogleComCheckBox.Checked;
				searchEngine.Web.MsnCom = AdvancedFilter.MsnComCheckBox.Checked;
				searchEngine.Web.MicrosoftCom = AdvancedFilter.MicrosoftComCheckBox.Checked;
				searchEngine.Web.YahooCom = AdvancedFilter.YahooComCheckBox.Checked;
				searchEngine.Web.AltavistaCom = AdvancedFilter.AltavistaComCheckBox.Checked;
				searchEngine.Web.AllTheWebCom = AdvancedFilter.AllTheWebComCheckBox.Checked;
                searchEngine.Web.GoogleDe = AdvancedFilter.GoogleDeCheckBox.Checked;
				searchEngine.Web.MsnDe = AdvancedFilter.MsnDeCheckBox.Checked;
				searchEngine.Web.MicrosoftDe = AdvancedFilter.MicrosoftDeCheckBox.Checked;
				searchEngine.Web.YahooDe = AdvancedFilter.YahooDeCheckBox.Checked;
				searchEngine.Web.AltavistaDe = AdvancedFilter.AltavistaDeCheckBox.Checked;
				searchEngine.Web.OpenResultsInBrowser = AdvancedFilter.OpenResultsInBrowserCheckBox.Checked;
				try
				{
					searchEngine.Web.MaxResults = System.Convert.ToInt32(AdvancedFilter.WebResultsTextBox.Text);
				}
				catch
				{
					searchEngine.Web.MaxResults = 100;
				}

			}
			else
			{
				searchEngine.ResetVolatileState();
			}

			searchEngine.Statements.Scope = ScopeComboBox.Text;

		}
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPressed(sender, e);
         }
    }
}

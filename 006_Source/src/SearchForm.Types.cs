/*
 * Declares data types and shared static lists for the search form, and copies the form's current
 * control state into the searchEngine settings object. ApplySettings2 reads the window, menus,
 * toolbar buttons and each filter panel, then writes the matching settings groups (Dialog,
 * Menubar, Toolbars, Filters, Path, Web). It does this only when SettingsAutoSave is on; otherwise
 * it calls ResetVolatileState instead. In both cases it ends by recording the scope combo box text
 * as the last request. HandleKeyPress passes key presses on to OnKeyPressed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// These static collections and the counter belong to the class, not to one form instance,
		/// so every SearchForm in the process sees the same contents.
		/// </summary>
		public static ArrayList AllResults = new ArrayList();
		public static SortedList ResultLookup = new SortedList();
		public static int ResultCounter = 0;
		public static ArrayList ScannedPaths = new ArrayList();
		public struct OptionEntry
		{
			public string Value;
			public bool IsEnabled;
		}
		/// <summary>
		/// One result entry with its window handle, structure id, optional XML document, display
		/// strings, child list and parent link.
		/// </summary>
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

			/// <summary>
			/// ItemIndex and ParentIndex start at -1, meaning no position and no parent yet. Every
			/// string starts as "" rather than null. A record made with the parameterless default
			/// instead leaves the strings and Children null. Because this is a struct, copying a
			/// record copies the Children reference, so both copies add to the same ArrayList.
			/// </summary>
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
		/// <summary>
		/// Static and therefore shared by every form instance, like the result lists above.
		/// </summary>
		static public ArrayList ErrorMessages = new ArrayList();
		/// <summary>
		/// A list entry with a label, check and visibility flags, an image count and a category
		/// flag.
		/// </summary>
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
		/// <summary>
		/// Backed by int with implicit values Default = 0, Extended = 1, Custom = 2, so a zeroed
		/// field reads as Default.
		/// </summary>
		public enum DisplayMode : int
		{
			Default,
			Extended,
			Custom,
		}
		/// <summary>
		/// Everything inside the if runs only when SettingsAutoSave is set. Nothing is saved when
		/// it is off, and ResetVolatileState runs instead.
		/// </summary>
		private void ApplySettings2()
		{
			if (searchEngine.SettingsAutoSave)
			{
				// A minimized window matches neither branch, so the stored Maximized and Normal
				// flags and the stored bounds keep their previous values. Bounds are recorded only
				// in the normal state, so a later restore uses the last un-maximized size and
				// position.
				if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
				{
					searchEngine.Dialog.Maximized = true;
					searchEngine.Dialog.Normal = false;
				}
				if (WindowState == System.Windows.Forms.FormWindowState.Normal)
				{
					searchEngine.Dialog.Normal = true;
					searchEngine.Dialog.Maximized = false;
					searchEngine.Dialog.Top = Top;
					searchEngine.Dialog.Left = Left;
					searchEngine.Dialog.Width = Width;
					searchEngine.Dialog.Height = Height;
				}

				// The three font and color pairs go into the desktop description, headline and
				// path settings, in that order.
				searchEngine.FontDesktopDescription = BodyFont;
				searchEngine.FontColorDesktopDescription = BodyColor;
				searchEngine.FontDesktopHeadline = HeadingFont;
				searchEngine.FontColorDesktopHeadline = HeadingColor;
				searchEngine.FontDesktopPath = SmallFont;
				searchEngine.FontColorDesktopPath = SmallColor;
				searchEngine.Menubar.ViewShowFilter = MatchCaseMenu.Checked;
				searchEngine.Menubar.ViewShowPath = MatchWholeWordMenu.Checked;
				searchEngine.Menubar.MethodAnd = UseRegexMenu.Checked;
				searchEngine.Menubar.MethodOr = SearchBodyMenu.Checked;
				searchEngine.Menubar.NoResultsAss = ReadingPaneMenu.Checked;
				// The reading pane menu check goes to three places: the Menubar setting,
				// CompactViewState and the form's own ReadingPaneVisible flag.
				CompactViewState.ShowReadingPane = ReadingPaneMenu.Checked;
				ReadingPaneVisible = ReadingPaneMenu.Checked;

                searchEngine.Toolbars.ShowQuickBox = IncludeDeletedMenu.Checked;
				searchEngine.Toolbars.QuickBoxAutoResize = IncludeArchivedMenu.Checked;


				// The checks run from 10 up to 500 and the first checked item wins. For example,
				// if both the 50 and 200 items were checked, ResultCount would become FIFTY. If
				// none is checked, ResultCount falls back to TWENTYFIVE.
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

				// The two tests are independent and the descending one runs second. If both
				// buttons are pushed, WebSearch ends true and DesktopSearch false. If neither is
				// pushed, both Toolbars flags keep their old values.
				if (SortAscendingCommand.Pushed)
				{
					searchEngine.Toolbars.DesktopSearch = true;
					searchEngine.Toolbars.WebSearch = false;
				}
				if (SortDescendingCommand.Pushed)
				{
					searchEngine.Toolbars.DesktopSearch = false;
					searchEngine.Toolbars.WebSearch = true;
				}

				searchEngine.Filters.TimeFilterActivated = TimeFilter.activeCheckBox.Checked;

				// The first checked radio button in this order sets the range. If none is checked,
				// the range falls back to TODAY.
				if (TimeFilter.todayRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.TODAY;
				}
				else if (TimeFilter.yesterdayRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.YESTERDAY;
				}
				else if (TimeFilter.dayBeforeYesterdayRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.THREE_DAYS;
				}
				else if (TimeFilter.lastWeekRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_WEEK;
				}
				else if (TimeFilter.lastMonthRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_MONTH;
				}
				else if (TimeFilter.lastYearRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.ONE_YEAR;
				}
				else if (TimeFilter.userDayRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.SINGLE_DAY;
				}
				else if (TimeFilter.userRangeRadio.Checked)
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.RANGE_DAY;
				}
				else
				{
					searchEngine.Filters.TimeDayRange = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eTimeDayRange.TODAY;
				}

				// The picker texts are stored as strings every time, whichever range radio button
				// is selected.
				searchEngine.Filters.TimeSingleDay = TimeFilter.userDayPicker.Text;
				searchEngine.Filters.TimeRangeDayBegin = TimeFilter.userTimeFromPicker.Text;
				searchEngine.Filters.TimeRangeDayEnd = TimeFilter.userTimeToPicker.Text;

				searchEngine.Filters.MailFilterActivated = EmailFilter.emailFieldsCheckBox.Checked;
				searchEngine.Filters.MailFrom = EmailFilter.emailSenderNameTextBox.Text;
				searchEngine.Filters.MailTo = EmailFilter.emailToTextBox.Text;
				searchEngine.Filters.MailCc = EmailFilter.emailCCTextBox.Text;
				searchEngine.Filters.MailSubject = EmailFilter.emailSubjectTextBox.Text;
				searchEngine.Filters.MailContent = EmailFilter.emailMessageTextBox.Text;

				// Each node is matched by its lowercased text against the English or German group
				// names. Nodes with non-empty tooltips are also matched against extension or
				// item-type fragments. A node whose tooltip contains several fragments sets
				// several Type flags. When two nodes match the same flag, the later node in the
				// array decides it.
				for (int e = 0; e <= FileTypeFilter.TreeNodes.Length - 1; e++)
				{
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "all" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "alle")
					{
						searchEngine.Filters.TypeAll = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "office family" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "office familie")
					{
						searchEngine.Filters.TypeOffice = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "outlook")
					{
						searchEngine.Filters.TypeOutlook = FileTypeFilter.TreeNodes[e].Checked;
					}
					if (FileTypeFilter.TreeNodes[e].Text.ToLower() == "others" | FileTypeFilter.TreeNodes[e].Text.ToLower() == "andere")
					{
						searchEngine.Filters.TypeOthers = FileTypeFilter.TreeNodes[e].Checked;
					}
					// The != operator on strings accepts null, so testing both conditions with the
					// non-short-circuit & does not throw when Tooltip is null.
					if (FileTypeFilter.TreeNodes[e].Tooltip != null & FileTypeFilter.TreeNodes[e].Tooltip != "")
					{
						// For example, the tooltip "Word (*.doc)" lowercases to "word (*.doc)".
						// There IndexOf("*.doc") returns 6, which is greater than 0, so TypeWord
						// takes the node's checked state. A tooltip containing "*.docx" matches as
						// well.
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.doc", 0) > 0)
						{
							searchEngine.Filters.TypeWord = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.xls", 0) > 0)
						{
							searchEngine.Filters.TypeExcel = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.ppt", 0) > 0)
						{
							searchEngine.Filters.TypePpt = FileTypeFilter.TreeNodes[e].Checked;
						}
						// Any tooltip containing "mail" as a substring matches, including text
						// such as "email".
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("mail", 0) > 0)
						{
							searchEngine.Filters.TypeMail = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("contact", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("kontakt", 0) > 0)
						{
							searchEngine.Filters.TypeContact = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.pdf", 0) > 0)
						{
							searchEngine.Filters.TypePdf = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.htm", 0) > 0)
						{
							searchEngine.Filters.TypeHtml = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.txt", 0) > 0)
						{
							searchEngine.Filters.TypeTxt = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("*.xml", 0) > 0)
						{
							searchEngine.Filters.TypeXml = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("note", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("notiz", 0) > 0)
						{
							searchEngine.Filters.TypeNote = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("task", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("aufgabe", 0) > 0)
						{
							searchEngine.Filters.TypeTask = FileTypeFilter.TreeNodes[e].Checked;
						}
						if (FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("appointment", 0) > 0 | FileTypeFilter.TreeNodes[e].Tooltip.ToLower().IndexOf("termin", 0) > 0)
						{
							searchEngine.Filters.TypeAppointment = FileTypeFilter.TreeNodes[e].Checked;
						}
					}
				}

				searchEngine.Filters.Importance = ImportanceFilter.highCheckBox.Checked;
				searchEngine.Filters.Neutral = ImportanceFilter.normalCheckBox.Checked;
				searchEngine.Filters.Unimportance = ImportanceFilter.lowCheckBox.Checked;

				// The single-database check box is read only when AppState.StartIndex is above 3,
				// so SingleDbMode keeps its stored value otherwise.
				if (AppState.StartIndex > 3)
				{
					searchEngine.Filters.SingleDbMode = DatabaseFilter.SingleDbModeCheckBox.Checked;
				}


				// These tests run in the order files, importance, databases, email, time. When
				// more than one title bar is active, the last active one in that order is saved.
				// When none is active, ActiveFilter is left unchanged.
				if (FileTypeFilter.TitleBarControl.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.FILES;
				}

				if (ImportanceFilter.TitleBar.Active == true)
				{
					searchEngine.Filters.ActiveFilter = BrameRia.RedDog.SearchDlg.SearchSettings.FilterSettings.eActiveFilter.IMPORTANCE;
				}

				// The same StartIndex gate as above decides whether the database panel may become
				// the active filter.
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

				// PathActivated comes from the contact filter's subfolder check box, whatever the
				// settings group name suggests.
				searchEngine.Path.PathActivated = ContactFilter.includeSubfoldersCheckBox.Checked;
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
				searchEngine.Web.ResultsToBrowser = AdvancedFilter.OpenResultsInBrowserCheckBox.Checked;
				// Convert.ToInt32 throws on empty or non-numeric text and on values beyond Int32
				// range, and the catch then stores 100. For example, "50" stores 50, while "" or
				// "abc" store 100. No range check is applied, so text such as "-5" is stored as
				// -5.
				try
				{
					searchEngine.Web.Hits = System.Convert.ToInt32(AdvancedFilter.WebResultsTextBox.Text);
				}
				catch
				{
					searchEngine.Web.Hits = 100;
				}

			}
			else
			{
				// With auto-save off, only the volatile state is reset. The window, filter and web
				// settings above are not written.
				searchEngine.ResetVolatileState();
			}

			// This runs whether or not auto-save is on, so the scope combo box text is always kept
			// as the last request.
			searchEngine.Statements.LastRequest = ScopeComboBox.Text;

		}
        /// <summary>
        /// Passes the same sender and event arguments straight on to OnKeyPressed without handling
        /// the key itself.
        /// </summary>
        private void HandleKeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPressed(sender, e);
         }
    }
}

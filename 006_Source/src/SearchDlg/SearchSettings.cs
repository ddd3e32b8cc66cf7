/*
 * Stores the search dialog's user settings in eight nested structs held in public fields: window
 * placement, toolbar and menu options, search filters, path, web search flags, result-list views,
 * recent search statements and result fonts. The constructor fills every group through
 * ApplyDefaults. Load then overlays the values it finds in Settings.xml beside the executable, and
 * Save writes the current values back in the same element layout. Save and Load are hand-written
 * mirrors of each other, so each element name and each enum or number text that Save writes must
 * be matched by a case in Load, or that value keeps its previous setting on the next start. The
 * groups are mutable structs in fields, so callers change them in place through the field; copying
 * a group into a local variable changes only the copy.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	[Serializable, XmlRootAttribute("Settings")]
	public class SearchSettings
	{
		#region STRUCTS

		/// <summary>
		/// Window placement and state. Reset sets StartPos and Normal and the 1004 by 698 size, but
		/// it does not touch Top or Left, so a fresh value keeps 0 for both rather than UnsetLeft
		/// and UnsetTop. Save writes all seven values under Dialog, and Load reads them back by
		/// lower-cased tag name.
		/// </summary>
		[Serializable, XmlRootAttribute("Dialog")]
		public struct DialogSettings
		{
			/// <summary>
			/// Reset and DefaultWidth/DefaultHeight both read these constants, so changing one
			/// moves both the reset size and the size those properties report.
			/// </summary>
			public const int InitialWidth = 1004;
			public const int InitialHeight = 698;
			public const int UnsetLeft = -1;
			public const int UnsetTop = -1;

			private bool _startPosition;
			private bool _maximized;
			private bool _normal;
			private int _top;
			private int _left;
			private int _width;
			private int _height;
			
			public void Reset()
			{
				_startPosition = true;
				_maximized = false;			
				_normal = true;
				_width = InitialWidth;
				_height = InitialHeight;
			}

			public bool StartPos
			{
				get { return _startPosition; }
				set { _startPosition = value; }
			}

			public bool Maximized
			{
				get { return _maximized; }
				set { _maximized = value; }
			}

			public bool Normal
			{
				get { return _normal; }
				set { _normal = value; }
			}

			public int Top
			{
				get { return _top; }
				set { _top = value; }
			}

			public int Left
			{
				get { return _left; }
				set { _left = value; }
			}

			public int Width
			{
				get { return _width; }
				set { _width = value; }
			}

			public int Height
			{
				get { return _height; }
				set { _height = value; }
			}

			/// <summary>
			/// The Default properties return fixed literals or constants and read no field, so they
			/// keep reporting the same value after the matching setting has been changed or loaded.
			/// </summary>
			public bool DefaultMaximized
			{
				get { return false; }
			}

			public bool DefaultNormal
			{
				get { return true; }
			}

			public int DefaultWidth
			{
				get { return InitialWidth; }
			}

			public int DefaultHeight
			{
				get { return InitialHeight; }
			}

		}

		/// <summary>
		/// Scratch record that Load fills one element at a time from a font section before it
		/// builds a Font. It is only used as a local in Load and is never stored on the settings
		/// object.
		/// </summary>
		public struct FontSpec
		{

			public string FontFamily;
			public System.Drawing.GraphicsUnit Unit;
			public float Size;
			public System.Drawing.FontStyle Style;

		}

		/// <summary>
		/// Toolbar options. ResetDefaults turns on desktop search and the quick box and turns off
		/// web search and quick-box auto-resize. Save writes the four values under Toolbars.
		/// </summary>
		[Serializable]
		public struct ToolbarSettings
		{
			private bool _desktopSearch;
			private bool _webSearch;
			private bool _showQuickBox;
			private bool _quickBoxAutoResize;
			
			public void ResetDefaults()
			{			
				_desktopSearch = true;
				_webSearch = false;
				_showQuickBox = true;
				_quickBoxAutoResize = false;				
			}

			public bool DesktopSearch
			{
				get { return _desktopSearch; }
				set { _desktopSearch = value; }
			}

			public bool WebSearch
			{
				get { return _webSearch; }
				set { _webSearch = value; }
			}

			public bool ShowQuickBox
			{
				get { return _showQuickBox; }
				set { _showQuickBox = value; }
			}

			public bool DefaultShowQuickBox
			{
				get { return true; }
			}

			public bool QuickBoxAutoResize
			{
				get { return _quickBoxAutoResize; }
				set { _quickBoxAutoResize = value; }
			}

			public bool DefaultQuickBoxAutoResize
			{
				get { return false; }
			}
		}

		/// <summary>
		/// Menu options. The two enums are written to the file by member name, not by number, and
		/// Load turns each name back into a value with a string switch.
		/// </summary>
		[Serializable]
		public struct MenubarSettings
		{
			/// <summary>
			/// Save stores this through ToString, for example "ALL_LEFT", and Load matches those
			/// exact upper-case names. Renaming a member or adding one needs a matching case in
			/// Load, or a stored value stops loading and the current setting is kept.
			/// </summary>
			public enum eDockingLayout
			{
				DEFAULT = 1,
				ALL_LEFT = 2,
				CLEAR_SCREEN = 3,
				CUSTOMIZE = 4,
			}

			/// <summary>
			/// The numeric values 1 to 6 are positions, not hit counts; ToResultCount turns a count
			/// such as 100 into ONEHUNDRED. The first member's name is "Ten", which is what Save
			/// writes, and Load accepts both "Ten" and "TEN".
			/// </summary>
			public enum eResultCount
			{
				Ten = 1,
				TWENTYFIVE = 2,
				FIFTY = 3,
				ONEHUNDRED = 4,
				TWOHUNDRED = 5,
				FIVEHUNDRED = 6,
			}

			private bool _viewShowFilter;
			private bool _viewShowPath;
			private bool _methodAnd; 
			private bool _methodOr;
			private bool _noResultsAss;
			private eResultCount _resultCount;
			private eDockingLayout _dockingLayout;

			public void ResetDefaults()
			{	
				_viewShowFilter = true;
				_viewShowPath = true;
				_methodAnd = true;
                _methodOr = false;
                _noResultsAss = true;
				// new eResultCount() yields 0, which no member names; the next line sets the real
				// default of TWENTYFIVE. The docking layout pair below follows the same pattern
				// and ends on DEFAULT.
				_resultCount = new eResultCount();
				_resultCount = eResultCount.TWENTYFIVE;
                _dockingLayout = new eDockingLayout();
                _dockingLayout = eDockingLayout.DEFAULT;
            }	

			public bool DefaultViewShowFilter
			{
				get { return true; }
			}

			public bool ViewShowFilter
			{
				get { return _viewShowFilter; }
				set { _viewShowFilter = value; }
			}

			public bool DefaultViewShowPath
			{
				get { return true; }
			}

			public bool ViewShowPath
			{
				get { return _viewShowPath; }
				set { _viewShowPath = value; }
			}

			public bool DefaultMethodAnd
			{
				get { return true; }
			}

			public bool MethodAnd
			{
				get { return _methodAnd; }
				set { _methodAnd = value; }
			}

			public bool DefaultMethodOr
			{
				get { return true; }
			}

			public bool MethodOr
			{
				get { return _methodOr; }
				set { _methodOr = value; }
			}

			public bool DefaultNoResultsAss
			{
				get { return true; }
			}

			public bool NoResultsAss
			{
				get { return _noResultsAss; }
				set { _noResultsAss = value; }
			}

			public eResultCount ResultCount
			{
				get { return _resultCount; }
				set { _resultCount = value; }
			}

			public eResultCount DefaultResultCount
			{
				get { return eResultCount.TWENTYFIVE; }
			}

			public eDockingLayout DockingLayout
			{
				get { return _dockingLayout; }
				set { _dockingLayout = value; }
			}

		}

		/// <summary>
		/// Search filter state: the active filter tab, file-type flags, the time and mail filters,
		/// the importance flags and the database mode. Load reads each element through the index in
		/// SearchMaps.FieldMap, so adding a field here means adding a Save line, a map key and a
		/// case in that switch.
		/// </summary>
		[Serializable, XmlRootAttribute("Filters")]
		public struct FilterSettings
		{
			public enum eActiveFilter
			{
				FILES = 1,
				IMPORTANCE = 2,
				DATABASES = 3,
				EMAIL = 4,
				TIME = 5,
			}

			/// <summary>
			/// Load reads this back by member name in case 18 of the filter switch. The numbers
			/// start at 0 here, while the other enums in this class start at 1.
			/// </summary>
			public enum eTimeDayRange
			{
				TODAY = 0,
				YESTERDAY = 1,
				THREE_DAYS = 2,
				ONE_WEEK = 3,
				ONE_MONTH = 4,
				ONE_YEAR = 5,
				SINGLE_DAY = 6,
				RANGE_DAY = 7
			}

			#region Declarations

			private bool _typeAll;
			private bool _typeOffice;
			private bool _typeWord;
			private bool _typeExcel;
			private bool _typePpt;
			private bool _typeOutlook;
			private bool _typeMail;
			private bool _typeContact;
			private bool _typeOthers;
			private bool _typePdf;
			private bool _typeHtml;
			private bool _typeTxt;
			private bool _typeXml;
			private bool _typeNote;
			private bool _typeAppointment;
			private bool _typeTask;
			private bool _timeFilterActivated;
			private eTimeDayRange _timeDayRange;
			/// <summary>
			/// The three time values are kept as plain text. Nothing here parses them as dates, so
			/// whatever text the file holds is copied back as it is.
			/// </summary>
			private string _timeSingleDay;
			private string _timeRangeDayBegin;
			private string _timeRangeDayEnd;
			private bool _mailFilterActivated;
			private string _mailFrom;
			private string _mailTo;
			private string _mailCc;
			private string _mailSubject;
			private string _mailContent;
			private bool _importance;
			private bool _neutral;
			private bool _unimportance;

			private eActiveFilter _activeFilter;

			private bool _singleDbMode;
			#endregion

			#region Methods
			/// <summary>
			/// ActiveFilter goes to FILES and every file-type flag is turned on. The time and mail
			/// filters are turned off and their texts reset, importance and neutral are turned on,
			/// unimportance is turned off, and single-database mode is turned on.
			/// </summary>
			public void ResetDefaults()
			{	
				_activeFilter = new eActiveFilter();
				_activeFilter = eActiveFilter.FILES;
				_typeAll = true;
				_typeOffice = true;
				_typeWord = true;
				_typeExcel = true;
				_typePpt = true;
				_typeOutlook = true;
				_typeMail = true;
				_typeContact = true;
				_typeOthers = true;
				_typePdf = true;
				_typeHtml = true;
				_typeTxt = true;
				_typeXml = true;
				_typeNote = true;
				_typeAppointment = true;
				_typeTask = true;
				_timeFilterActivated = false;
				_timeDayRange = new eTimeDayRange();
				_timeDayRange = eTimeDayRange.TODAY;
				_timeSingleDay = "01.01.2004";
				_timeRangeDayBegin = "01.01.2004";
				_timeRangeDayEnd = "01.01.2004";
				_mailFilterActivated = false;
				_mailFrom = "";
				_mailTo = "";
				_mailCc = "";
				_mailSubject = "";
				_mailContent = "";
				_importance = true;
				_neutral = true;
				_unimportance = false;
                _singleDbMode = true;
            }	

			/// <summary>
			/// Gives every field the same value as ResetDefaults except _activeFilter, which it
			/// leaves alone. This is why ResetVolatileState clears the filter criteria but keeps
			/// the selected filter tab.
			/// </summary>
			public void ClearFilters()
			{	
				_typeAll = true;
				_typeOffice = true;
				_typeWord = true;
				_typeExcel = true;
				_typePpt = true;
				_typeOutlook = true;
				_typeMail = true;
				_typeContact = true;
				_typeOthers = true;
				_typePdf = true;
				_typeHtml = true;
				_typeTxt = true;
				_typeXml = true;
				_typeNote = true;
				_typeAppointment = true;
				_typeTask = true;
				_timeFilterActivated = false;
				_timeDayRange = eTimeDayRange.TODAY;
				_timeSingleDay = "01.01.2004";
				_timeRangeDayBegin = "01.01.2004";
				_timeRangeDayEnd = "01.01.2004";
				_mailFilterActivated = false;
				_mailFrom = "";
				_mailTo = "";
				_mailCc = "";
				_mailSubject = "";
				_mailContent = "";
				_importance = true;
				_neutral = true;
                _unimportance = false;
                _singleDbMode = true;
            }			
			#endregion

			public eActiveFilter DefaultActiveFilter
			{
				get { return eActiveFilter.FILES; }
			}

			public eActiveFilter ActiveFilter
			{
				get { return _activeFilter; }
				set { _activeFilter = value; }
			}

			public bool TypeAll
			{
				get { return _typeAll; }
				set { _typeAll = value; }
			}

			public bool TypeOffice
			{
				get { return _typeOffice; }
				set { _typeOffice = value; }
			}

			public bool TypeWord
			{
				get { return _typeWord; }
				set { _typeWord = value; }
			}

			public bool TypeExcel
			{
				get { return _typeExcel; }
				set { _typeExcel = value; }
			}

			public bool TypePpt
			{
				get { return _typePpt; }
				set { _typePpt = value; }
			}

			public bool TypeOutlook
			{
				get { return _typeOutlook; }
				set { _typeOutlook = value; }
			}

			public bool TypeMail
			{
				get { return _typeMail; }
				set { _typeMail = value; }
			}

			public bool TypeContact
			{
				get { return _typeContact; }
				set { _typeContact = value; }
			}

			public bool TypeOthers
			{
				get { return _typeOthers; }
				set { _typeOthers = value; }
			}

			public bool TypePdf
			{
				get { return _typePdf; }
				set { _typePdf = value; }
			}

			public bool TypeHtml
			{
				get { return _typeHtml; }
				set { _typeHtml = value; }
			}

			public bool TypeTxt
			{
				get { return _typeTxt; }
				set { _typeTxt = value; }
			}

			public bool TypeXml
			{
				get { return _typeXml; }
				set { _typeXml = value; }
			}

			public bool TypeNote
			{
				get { return _typeNote; }
				set { _typeNote = value; }
			}

			public bool TypeAppointment
			{
				get { return _typeAppointment; }
				set { _typeAppointment = value; }
			}

			public bool TypeTask
			{
				get { return _typeTask; }
				set { _typeTask = value; }
			}

			public bool TimeFilterActivated
			{
				get { return _timeFilterActivated; }
				set { _timeFilterActivated = value; }
			}

			public eTimeDayRange TimeDayRange
			{
				get { return _timeDayRange; }
				set { _timeDayRange = value; }
			}

			public string TimeSingleDay
			{
				get { return _timeSingleDay; }
				set { _timeSingleDay = value; }
			}

			public string TimeRangeDayBegin
			{
				get { return _timeRangeDayBegin; }
				set { _timeRangeDayBegin = value; }
			}

			public string TimeRangeDayEnd
			{
				get { return _timeRangeDayEnd; }
				set { _timeRangeDayEnd = value; }
			}

			public bool MailFilterActivated
			{
				get { return _mailFilterActivated; }
				set { _mailFilterActivated = value; }
			}

			public string MailFrom
			{
				get { return _mailFrom; }
				set { _mailFrom = value; }
			}

			public string MailTo
			{
				get { return _mailTo; }
				set { _mailTo = value; }
			}

			public string MailCc
			{
				get { return _mailCc; }
				set { _mailCc = value; }
			}

			public string MailSubject
			{
				get { return _mailSubject; }
				set { _mailSubject = value; }
			}

			public string MailContent
			{
				get { return _mailContent; }
				set { _mailContent = value; }
			}

			public bool Importance
			{
				get { return _importance; }
				set { _importance = value; }
			}

			public bool Neutral
			{
				get { return _neutral; }
				set { _neutral = value; }
			}

			public bool Unimportance
			{
				get { return _unimportance; }
				set { _unimportance = value; }
			}

			public bool SingleDbMode
			{
				get { return _singleDbMode; }
				set { _singleDbMode = value; }
			}
		}

		/// <summary>
		/// Most-recent-first list of search statements, capped at StatementCount entries when a new
		/// statement is added. ResetDefaults must run before any other member, because until then
		/// _requests is null and every list access throws.
		/// </summary>
		[Serializable, XmlRootAttribute("SearchStatements")]
		public struct SearchStatementList
		{

			#region Declarations
			/// <summary>
			/// Cap that ResetDefaults restores and DefaultStatementCount reports.
			/// </summary>
			private const int DefaultCount = 25;
			private string _lastRequest;
			/// <summary>
			/// Holds the statements as strings, newest at index 0. Save writes it and Load fills it
			/// through the Requests property.
			/// </summary>
			private ArrayList _requests;
			private int _statementCount;
			#endregion

			#region Methods
			/// <summary>
			/// Creates a new ArrayList, so a list reference a caller took from Requests earlier
			/// keeps pointing at the old list. The Clear call on the fresh list leaves it empty as
			/// it already was.
			/// </summary>
			public void ResetDefaults()
			{
				_lastRequest = "";
				_requests = new ArrayList();
				_requests.Clear();
				_statementCount = DefaultCount;
			}	

			/// <summary>
			/// Records a statement as the newest entry. Duplicates are found case-insensitively
			/// through IndexOfRequest. A new statement is inserted at the front and the tail is
			/// trimmed, and an existing one is moved to the front. For example, with ["b", "a"] and
			/// AddRecent("A"), "a" is found at index 1, removed, and "A" is inserted, giving ["A",
			/// "b"].
			/// </summary>
			public void AddRecent(string statement)
			{
				// An empty statement is ignored and the list stays unchanged.
				if (statement != "")
				{
					int index = IndexOfRequest(statement);


					// New statement: insert at the front, then drop the oldest entries from the
					// end until the count fits. With a cap of 25 and 25 entries, the insert makes
					// 26 and the loop removes one. With a cap of 0, the list ends empty.
					if (index == -1)
					{
						// not found
						_requests.Insert(0, statement);
						if (_requests.Count > _statementCount)
						{
							// delete old statements
							while (_requests.Count > _statementCount)
							{
								_requests.RemoveAt(_requests.Count - 1);
							}
						}
					}
			
					// A match at index 0 is already newest and stays as stored, keeping its old
					// letter case; only a match further down is moved to the front under the new
					// spelling.
					if (index > 0)
					{
						// PUT FOUND AT TOP (NEWEST)
						_requests.RemoveAt(index);
						_requests.Insert(0, statement);
					}
				}
			}

			/// <summary>
			/// Appends at the end, the oldest position, without a duplicate check and without
			/// trimming to StatementCount.
			/// </summary>
			public void AddRequest(string statement)
			{
				_requests.Add (statement);
			}

			public void ClearRequests()
			{
				_requests.Clear();
			}

			/// <summary>
			/// Returns the index of the first entry equal to the statement ignoring case, or -1.
			/// Both sides go through ToLower, which follows the current culture. Each entry is read
			/// through ToString.
			/// </summary>
			public int IndexOfRequest(string statement)
			{
				int index = -1;

				for (int i = 0; i < _requests.Count; i++)
				{
					if (_requests[i].ToString().ToLower() == statement.ToLower())
					{
						index = i;
                        return index;
					}
				}

                return index;
			}
			#endregion

			public string LastRequest
			{
				get { return _lastRequest; }
				set { _lastRequest = value; }
			}

			/// <summary>
			/// Reads _requests directly, so it needs ResetDefaults to have run first.
			/// </summary>
			public int RequestCount
			{
				get { return _requests.Count; }
			}

			/// <summary>
			/// Changing the cap does not trim the list at once; extra entries are dropped only the
			/// next time AddRecent inserts a statement that is not already present.
			/// </summary>
			public int StatementCount
			{
				get { return _statementCount; }
				set { _statementCount = value; }
			}

			public int DefaultStatementCount
			{
				get { return DefaultCount; }
			}

			/// <summary>
			/// Returns the stored ArrayList itself, so Add or Clear on the result changes this
			/// list. Load relies on that when it adds requests through this property.
			/// </summary>
			public ArrayList Requests
			{
				get { return _requests; }
			}
		}

		protected enum DisplayMode
		{
			Standard = 0,
			Compact = 1
		}

		/// <summary>
		/// Result-list expansion modes for desktop and web results. Save writes the member names
		/// and Load maps them back with a string switch.
		/// </summary>
		[Serializable, XmlRootAttribute("ResultList")]
		public struct ResultListSettings
		{
			public enum ResultView
			{
				EXPAND_ALL = 0,
				EXPAND_ALL_HEADER_ONLY = 1,
				EXPAND_FIRST_TAB = 2,
				EXPAND_FIRST_TAB_HEADER_ONLY = 3,
				COLLAPSE_ALL = 4,
			}

			private ResultView _desktopResultView;
			private ResultView _webResultView;
			/// <summary>
			/// Only the last assignment to each field counts: desktop ends as EXPAND_ALL and web as
			/// COLLAPSE_ALL, the same values the two Default properties return.
			/// </summary>
			public void ResetDefaults()
			{
				_desktopResultView = new ResultView();
				_desktopResultView = ResultView.EXPAND_ALL;
				_desktopResultView = ResultView.EXPAND_ALL;
				_webResultView = new ResultView();
				_webResultView = ResultView.EXPAND_ALL;
				_webResultView = ResultView.COLLAPSE_ALL;
			}	

			public ResultView DesktopResultView
			{
				get { return _desktopResultView; }
				set { _desktopResultView = value; }
			}

			public ResultView WebResultView
			{
				get { return _webResultView; }
				set { _webResultView = value; }
			}

			public ResultView DefaultDesktopResultView
			{
				get { return ResultView.EXPAND_ALL; }
			}

			public ResultView DefaultWebResultView
			{
				get { return ResultView.COLLAPSE_ALL; }
			}
		}

		/// <summary>
		/// Whether the path filter is on. ResetDefaults and ClearPath both set it to false, and
		/// ResetVolatileState calls ClearPath.
		/// </summary>
		[Serializable, XmlRootAttribute("Path")]
		public struct PathSettings
		{
			private bool _pathActivated;
			public void ResetDefaults()
			{
				_pathActivated = false;
			}

			public void ClearPath()
			{
				_pathActivated = false;
			}	

			public bool PathActivated
			{
				get { return _pathActivated; }
				set { _pathActivated = value; }
			}
		}

		/// <summary>
		/// Flags for the web search engines, whether results go to the browser, and a hit count.
		/// ResetDefaults turns every flag off and sets Hits to 100. Load reads these elements
		/// through the indices in SearchMaps.TagNames.
		/// </summary>
		[Serializable, XmlRootAttribute("Web")]
		public struct WebSettings
		{

			private bool _googleCom;
			private bool _msnCom;
			private bool _microsoftCom;
			private bool _yahooCom;
			private bool _altavistaCom;
			private bool _allTheWebCom; 
			private bool _googleDe;
			private bool _msnDe;
			private bool _microsoftDe;
			private bool _yahooDe;
			private bool _altavistaDe; 
			private bool _resultsToBrowser;
			/// <summary>
			/// Saved and loaded as a plain integer; nothing here checks its range.
			/// </summary>
			private int _hits;
			public void ResetDefaults()
			{
				_googleCom = false;
				_msnCom = false;
				_microsoftCom = false;
                _yahooCom = false;
                _altavistaCom = false;
				_allTheWebCom = false;
				_googleDe = false;
                _msnDe = false;
                _microsoftDe = false;
                _yahooDe = false;
				_altavistaDe = false;
				_resultsToBrowser = false;
				_hits = 100;
			}	

			public bool GoogleCom
			{
				get { return _googleCom; }
				set { _googleCom = value; }
			}

			public bool MsnCom
			{
				get { return _msnCom; }
				set { _msnCom = value; }
			}

			public bool MicrosoftCom
			{
				get { return _microsoftCom; }
				set { _microsoftCom = value; }
			}

			public bool YahooCom
			{
				get { return _yahooCom; }
				set { _yahooCom = value; }
			}

			public bool AltavistaCom
			{
				get { return _altavistaCom; }
				set { _altavistaCom = value; }
			}

			public bool AllTheWebCom
			{
				get { return _allTheWebCom; }
				set { _allTheWebCom = value; }
			}

			public bool GoogleDe
			{
				get { return _googleDe; }
				set { _googleDe = value; }
			}

			public bool MsnDe
			{
				get { return _msnDe; }
				set { _msnDe = value; }
			}

			public bool MicrosoftDe
			{
				get { return _microsoftDe; }
				set { _microsoftDe = value; }
			}

			public bool YahooDe
			{
				get { return _yahooDe; }
				set { _yahooDe = value; }
			}

			public bool AltavistaDe
			{
				get { return _altavistaDe; }
				set { _altavistaDe = value; }
			}

			public bool ResultsToBrowser
			{
				get { return _resultsToBrowser; }
				set { _resultsToBrowser = value; }
			}

			public int Hits
			{
				get { return _hits; }
				set { _hits = value; }
			}

			public bool DefaultGoogleCom
			{
				get { return false; }
			}

			public bool DefaultMsnCom
			{
				get { return false; }
			}

			public bool DefaultMicrosoftCom
			{
				get { return false; }
			}

			public bool DefaultYahooCom
			{
				get { return false; }
			}

			public bool DefaultAltavistaCom
			{
				get { return false; }
			}

			public bool DefaultGoogleDe
			{
				get { return false; }
			}

			public bool DefaultMsnDe
			{
				get { return false; }
			}

			public bool DefaultMicrosoftDe
			{
				get { return false; }
			}

			public bool DefaultAltavistaDe
			{
				get { return false; }
			}

			public int DefaultHits
			{
				get { return 100; }
			}
		}
		#endregion STRUCTS

		#region LocalFont - LiveGrid-HeadlineFont
		/// <summary>
		/// The ResultLiveGrid fonts and colours have getters only and are set only in
		/// ApplyDefaults. They are the source values that ApplyDefaults copies into the FontDesktop
		/// properties, and the FontDesktop fonts start as the same Font objects.
		/// </summary>
		private Font _resultHeadlineFont;
		private Color _resultHeadlineFontColor;

		/// <summary>
		/// XmlIgnore and Browsable(false) keep this Font out of XmlSerializer output and the
		/// property grid. The colour below is marked Browsable(true) but has no setter, so it can
		/// only be read.
		/// </summary>
		[XmlIgnoreAttribute, Browsable(false)]
		public Font ResultLiveGridHeadlineFont
		{
			get { return _resultHeadlineFont; }
		}
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for the headline results.")]
		public Color ResultLiveGridHeadlineFontColor
		{
			get { return _resultHeadlineFontColor; }
		}
		#endregion

		#region LocalFont - LiveGrid-DescriptionFont
		private Font _resultDescriptionFont;
		private Color _resultDescriptionFontColor;

		[XmlIgnoreAttribute, Browsable(false)]
		public Font ResultLiveGridDescriptionFont
		{
			get { return _resultDescriptionFont; }
		}
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for the description results.")]
		public Color ResultLiveGridDescriptionFontColor
		{
			get { return _resultDescriptionFontColor; }
		}
		#endregion

		#region LocalFont - LiveGrid-NormalFont
		private Font _resultNormalFont;
		private Color _resultNormalFontColor;

		[XmlIgnoreAttribute, Browsable(false)]
		public Font ResultLiveGridNormalFont
		{
			get { return _resultNormalFont; }
		}
        [Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for nothing.")]
		public Color ResultLiveGridNormalFontColor
		{
			get { return _resultNormalFontColor; }
		}
		#endregion

		#region MISCS
		/// <summary>
		/// Saved as the AutoSave element and read back by Load; nothing in this class calls Save
		/// based on it.
		/// </summary>
		private bool _settingsAutoSave;
		[Browsable(true), Category("Misc"), DescriptionAttribute("Set the option if the settings should automatically be saved on exit (or manually).")]
		public bool SettingsAutoSave
		{
			get { return _settingsAutoSave; }
			set { _settingsAutoSave = value; }
		}

		/// <summary>
		/// Has no backing field and always returns false. Neither Save nor Load handles it.
		/// </summary>
		[Browsable(false), DescriptionAttribute("Specifies whether the toolbar buttons should be displayed as images and text.")]
		public bool ToolbarButtonTextAndImage
		{
			get { return false; }
		}
		#endregion

		#region desktopHeadlineFont
		/// <summary>
		/// Saved as "R;G;B" with the alpha dropped, and loaded back fully opaque.
		/// </summary>
		private Color _fontColorDesktopHeadline;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font color for the results in the Desktop-Results-Filed.")]
		public Color FontColorDesktopHeadline
		{
			get { return _fontColorDesktopHeadline; }
			set { _fontColorDesktopHeadline = value; }
		}

		/// <summary>
		/// After ApplyDefaults this is the same Font object as _resultHeadlineFont; Load replaces
		/// it with a new Font, leaving the grid font unchanged. Save reads FontFamily from it, so
		/// it must hold a Font when Save runs.
		/// </summary>
		private Font _fontDesktopHeadline;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for the results in the Desktop-Results-Filed.")]
		public Font FontDesktopHeadline
		{
			get { return _fontDesktopHeadline; }
			set { _fontDesktopHeadline = value; }
		}
		#endregion
		#region desktopDescriptionFont
		/// <summary>
		/// Same "R;G;B" form as the headline colour, under DescriptionFontColor in the file.
		/// </summary>
		private Color _fontColorDesktopDescription;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font color for the results in the Desktop-Results-Filed.")]
		public Color FontColorDesktopDescription
		{
			get { return _fontColorDesktopDescription; }
			set { _fontColorDesktopDescription = value; }
		}

		/// <summary>
		/// Starts as the same Font object as _resultDescriptionFont and is saved under
		/// DescriptionFont.
		/// </summary>
		private Font _fontDesktopDescription;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for the results in the Desktop-Results-Filed.")]
		public Font FontDesktopDescription
		{
			get { return _fontDesktopDescription; }
			set { _fontDesktopDescription = value; }
		}
		#endregion
		#region desktopPathFont
		/// <summary>
		/// Saved under MoreDetailsFontColor, not under a name containing "Path"; Load reads it back
		/// by that name.
		/// </summary>
		private Color _fontColorDesktopPath;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font color for the results in the Desktop-Results-Filed.")]
		public Color FontColorDesktopPath
		{
			get { return _fontColorDesktopPath; }
			set { _fontColorDesktopPath = value; }
		}

		/// <summary>
		/// Starts as the same Font object as _resultNormalFont and is saved under MoreDetailsFont.
		/// </summary>
		private Font _fontDesktopPath;
		[Browsable(true), Category("Font"), DescriptionAttribute("Sets the font for the results in the Desktop-Results-Filed.")]
		public Font FontDesktopPath
		{
			get { return _fontDesktopPath; }
			set { _fontDesktopPath = value; }
		}
		#endregion

		#region Saves the settings
		/// <summary>
		/// Clears the filter criteria and the path flag in place while keeping the active filter
		/// tab and all other groups. Filters and Path are fields, so the struct methods change the
		/// stored values.
		/// </summary>
		public void ResetVolatileState()
		{                
			this.Filters.ClearFilters();
			this.Path.ClearPath();
		}

		/// <summary>
		/// Saves the settings to the local XML file (Settings.xml).
		/// </summary>
		public void Save()
		{
			// Saves next to the executable in the file that Load reads, replacing any earlier
			// contents.
			string settingsPath = System.Windows.Forms.Application.StartupPath + "\\Settings.xml";
			XmlTextWriter writer = new XmlTextWriter(settingsPath,System.Text.Encoding.UTF8);

			// Load takes the document element whatever its name, but it finds every section and
			// value as a direct child of it.
			writer.WriteStartElement("Settings");

			writer.WriteStartElement("Dialog");
			// bool.ToString writes "True" or "False", which Convert.ToBoolean in Load parses back.
			writer.WriteElementString("StartPos", this.Dialog.StartPos.ToString());
			writer.WriteElementString("Maximized", this.Dialog.Maximized.ToString());
			writer.WriteElementString("Normal", this.Dialog.Normal.ToString());
			writer.WriteElementString("Top", this.Dialog.Top.ToString());
			writer.WriteElementString("Left", this.Dialog.Left.ToString());
			writer.WriteElementString("Width", this.Dialog.Width.ToString());
			writer.WriteElementString("Height", this.Dialog.Height.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("Toolbars");
			writer.WriteElementString("DesktopSearch", this.Toolbars.DesktopSearch.ToString());
			writer.WriteElementString("WebSearch", this.Toolbars.WebSearch.ToString());
			writer.WriteElementString("ShowQuickBox", this.Toolbars.ShowQuickBox.ToString());
			// The tag is written and read as "QuickBoxAutoRezize"; Load matches
			// "quickboxautorezize", so renaming it here alone would stop the value from loading.
			writer.WriteElementString("QuickBoxAutoRezize", this.Toolbars.QuickBoxAutoResize.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("Menubar");
			writer.WriteElementString("ViewShowFilter", this.Menubar.ViewShowFilter.ToString());
 			writer.WriteElementString("ViewShowPath", this.Menubar.ViewShowPath.ToString());
			writer.WriteElementString("MethodAND", this.Menubar.MethodAnd.ToString());
			writer.WriteElementString("MethodOR", this.Menubar.MethodOr.ToString());
            writer.WriteElementString("NoResultsAss", this.Menubar.NoResultsAss.ToString());
			// The enums are written by member name, for example "TWENTYFIVE" and "DEFAULT", which
			// the string switches in Load expect.
			writer.WriteElementString("ResultCount", this.Menubar.ResultCount.ToString());
			writer.WriteElementString("DockingLayout", this.Menubar.DockingLayout.ToString());
			writer.WriteEndElement();

			// Each element name here, lower-cased, must be a key in SearchMaps.FieldMap; for
			// example "TypePDF" becomes "typepdf", which maps to 10, and case 10 sets TypePdf. An
			// element without a key is skipped on load.
			writer.WriteStartElement("Filters");
			writer.WriteElementString("ActiveFilter", this.Filters.ActiveFilter.ToString());
			writer.WriteElementString("TypeAll", this.Filters.TypeAll.ToString());
			writer.WriteElementString("TypeOffice", this.Filters.TypeOffice.ToString());
			writer.WriteElementString("TypeWord", this.Filters.TypeWord.ToString());
			writer.WriteElementString("TypeExcel", this.Filters.TypeExcel.ToString());
			writer.WriteElementString("TypePPT", this.Filters.TypePpt.ToString());
			writer.WriteElementString("TypeOutlook", this.Filters.TypeOutlook.ToString());
			writer.WriteElementString("TypeMail", this.Filters.TypeMail.ToString());
			writer.WriteElementString("TypeContact", this.Filters.TypeContact.ToString());
			writer.WriteElementString("TypeOthers", this.Filters.TypeOthers.ToString());
			writer.WriteElementString("TypePDF", this.Filters.TypePdf.ToString());
			writer.WriteElementString("TypeHTML", this.Filters.TypeHtml.ToString());
			writer.WriteElementString("TypeTXT", this.Filters.TypeTxt.ToString());
			writer.WriteElementString("TypeXML", this.Filters.TypeXml.ToString());
			writer.WriteElementString("TypeNote", this.Filters.TypeNote.ToString());
			writer.WriteElementString("TypeAppointment", this.Filters.TypeAppointment.ToString());
			writer.WriteElementString("TypeTask", this.Filters.TypeTask.ToString());
			writer.WriteElementString("TimeFilterActivated", this.Filters.TimeFilterActivated.ToString());
			writer.WriteElementString("TimeDayRange", this.Filters.TimeDayRange.ToString());
			writer.WriteElementString("TimeSingleDay", this.Filters.TimeSingleDay.ToString());
			writer.WriteElementString("TimeRangeDayBegin", this.Filters.TimeRangeDayBegin.ToString());
			writer.WriteElementString("TimeRangeDayEnd", this.Filters.TimeRangeDayEnd.ToString());
			writer.WriteElementString("MailFilterActivated", this.Filters.MailFilterActivated.ToString());
			writer.WriteElementString("MailFrom", this.Filters.MailFrom.ToString());
			writer.WriteElementString("MailTo", this.Filters.MailTo.ToString());
			writer.WriteElementString("MailCC", this.Filters.MailCc.ToString());
			writer.WriteElementString("MailSubject", this.Filters.MailSubject.ToString());
			writer.WriteElementString("MailContent", this.Filters.MailContent.ToString());
			writer.WriteElementString("Importance", this.Filters.Importance.ToString());
			writer.WriteElementString("Neutral", this.Filters.Neutral.ToString());
			writer.WriteElementString("Unimportance", this.Filters.Unimportance.ToString());
			writer.WriteElementString("SingleDBMode", this.Filters.SingleDbMode.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("Path");
			writer.WriteElementString("PathActivated", this.Path.PathActivated.ToString());
			writer.WriteEndElement();

			// As with Filters, each name here, lower-cased, must be a key in SearchMaps.TagNames
			// for Load to read it back.
			writer.WriteStartElement("Web");
			writer.WriteElementString("GoogleCom", this.Web.GoogleCom.ToString());
			writer.WriteElementString("MsnCom", this.Web.MsnCom.ToString());
			writer.WriteElementString("MicrosoftCom", this.Web.MicrosoftCom.ToString());
			writer.WriteElementString("YahooCom", this.Web.YahooCom.ToString());
			writer.WriteElementString("AltavistaCom", this.Web.AltavistaCom.ToString());
			writer.WriteElementString("AllTheWebCom", this.Web.AllTheWebCom.ToString());
			writer.WriteElementString("GoogleDE", this.Web.GoogleDe.ToString());
			writer.WriteElementString("MsnDE", this.Web.MsnDe.ToString());
			writer.WriteElementString("MicrosoftDE", this.Web.MicrosoftDe.ToString());
			writer.WriteElementString("YahooDE", this.Web.YahooDe.ToString());
			writer.WriteElementString("AltavistaDE", this.Web.AltavistaDe.ToString());
			writer.WriteElementString("ResultsToBrowser", this.Web.ResultsToBrowser.ToString());
			writer.WriteElementString("Hits", this.Web.Hits.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("ResultList");
			writer.WriteElementString("DesktopResultView", this.ResultList.DesktopResultView.ToString());
			writer.WriteElementString("WebResultView", this.ResultList.WebResultView.ToString());
			writer.WriteEndElement();

			writer.WriteStartElement("SearchStatements");
			writer.WriteElementString("LastRequest", this.Statements.LastRequest.ToString());
			writer.WriteElementString("StatementCount", this.Statements.StatementCount.ToString());

			// Requests are written in list order, newest first, and Load appends them in document
			// order, so the order survives a save and load.
			for (int i = 0; i < this.Statements.Requests.Count; i++)
			{
				writer.WriteElementString("Request", this.Statements.Requests[i].ToString());
			}

			writer.WriteEndElement();

			// AutoSave, the three colours and the three font sections are direct children of the
			// root, outside any section, because Load looks them up on the root.
			writer.WriteElementString("AutoSave", this.SettingsAutoSave.ToString());
			// Only red, green and blue are written, so Color.Blue becomes "0;0;255" and any alpha
			// is lost.
			writer.WriteElementString("HeadlineFontColor", FontColorDesktopHeadline.R + ";" + FontColorDesktopHeadline.G + ";" + FontColorDesktopHeadline.B);

			writer.WriteStartElement("HeadlineFont");
			writer.WriteElementString("FontFamily",FontDesktopHeadline.FontFamily.Name.ToString());
			writer.WriteElementString("GraphicsUnit",FontDesktopHeadline.Unit.ToString());
			writer.WriteElementString("Size",FontDesktopHeadline.Size.ToString());
			// A combined style is written as "Bold, Italic", which Load handles in its Enum.Parse
			// fallback.
			writer.WriteElementString("Style",FontDesktopHeadline.Style.ToString());
			writer.WriteEndElement();

			writer.WriteElementString("DescriptionFontColor", FontColorDesktopDescription.R + ";" + FontColorDesktopDescription.G + ";" + FontColorDesktopDescription.B);
			writer.WriteStartElement("DescriptionFont");
			writer.WriteElementString("FontFamily",FontDesktopDescription.FontFamily.Name.ToString());
			writer.WriteElementString("GraphicsUnit",FontDesktopDescription.Unit.ToString());
			writer.WriteElementString("Size",FontDesktopDescription.Size.ToString());
			writer.WriteElementString("Style",FontDesktopDescription.Style.ToString());
			writer.WriteEndElement();

			writer.WriteElementString("MoreDetailsFontColor", FontColorDesktopPath.R + ";" + FontColorDesktopPath.G + ";" + FontColorDesktopPath.B);
			writer.WriteStartElement("MoreDetailsFont");
			writer.WriteElementString("FontFamily",FontDesktopPath.FontFamily.Name.ToString());
			writer.WriteElementString("GraphicsUnit",FontDesktopPath.Unit.ToString());
			writer.WriteElementString("Size",FontDesktopPath.Size.ToString());
			writer.WriteElementString("Style",FontDesktopPath.Style.ToString());
			writer.WriteEndElement();

			// Closes the root Settings element opened at the start.
			writer.WriteEndElement();

			// Flush pushes the buffered XML to the file before Close releases it.
			writer.Flush();
			writer.Close();
		}
		#endregion

		/// <summary>
		/// Load the settings from the local XML file (Settings.xml).
		/// </summary>
		public void Load()
		{
            #region HASHTABLES

			// Builds the shared name-to-index maps that let the Filters and Web loops below use
			// integer switches. Keys are lower-case because the loops lower-case each element name
			// before the lookup. The numbers must match the case labels below, so a new key needs
			// a matching case.
			if (SearchMaps.TagNames == null)
			{
				Hashtable webKeys = new Hashtable(24);
				webKeys.Add("googlecom", 0);
				webKeys.Add("msncom", 1);
				webKeys.Add("microsoftcom", 2);
				webKeys.Add("yahoocom", 3);
				webKeys.Add("altavistacom", 4);
				webKeys.Add("googlede", 5);
				webKeys.Add("msnde", 6);
				webKeys.Add("microsoftde", 7);
				webKeys.Add("yahoode", 8);
				webKeys.Add("altavistade", 9);
				webKeys.Add("resultstobrowser", 10);
				webKeys.Add("hits", 11);
				webKeys.Add("allthewebcom", 12);

				SearchMaps.TagNames = webKeys;
	
				// FieldMap is filled only when TagNames was still null on entry, because this
				// check sits inside that branch.
				if (SearchMaps.FieldMap == null)
				{ 
					Hashtable filterKeys = new Hashtable(64);
					filterKeys.Add("activefilter", 0);
					filterKeys.Add("typeall", 1);
					filterKeys.Add("typeoffice", 2);
					filterKeys.Add("typeword", 3);
					filterKeys.Add("typeexcel", 4);
					filterKeys.Add("typeppt", 5);
					filterKeys.Add("typeoutlook", 6);
					filterKeys.Add("typemail", 7);
					filterKeys.Add("typecontact", 8);
					filterKeys.Add("typeothers", 9);
					filterKeys.Add("typepdf", 10);
					filterKeys.Add("typehtml", 11);
					filterKeys.Add("typetxt", 12);
					filterKeys.Add("typexml", 13);
					filterKeys.Add("typenote", 14);
					filterKeys.Add("typeappointment", 15);
					filterKeys.Add("typetask", 16);
					filterKeys.Add("timefilteractivated", 17);
					filterKeys.Add("timedayrange", 18);
					filterKeys.Add("timesingleday", 19);
					filterKeys.Add("timerangedaybegin", 20);
					filterKeys.Add("timerangedayend", 21);
					filterKeys.Add("mailfilteractivated", 22);
					filterKeys.Add("mailfrom", 23);
					filterKeys.Add("mailto", 24);
					filterKeys.Add("mailcc", 25);
					filterKeys.Add("mailsubject", 26);
					filterKeys.Add("mailcontent", 27);
					filterKeys.Add("importance", 28);
					filterKeys.Add("neutral", 29);
					filterKeys.Add("unimportance", 30);
					filterKeys.Add("singledbmode", 31);

					SearchMaps.FieldMap = filterKeys;
				}
			}

			#endregion

			string settingsPath = System.Windows.Forms.Application.StartupPath + "\\Settings.xml";
			// With no file, Load does nothing, and every value keeps what the constructor or
			// earlier code set.
			if (File.Exists(settingsPath))
			{
				// Reads the whole file into a string and closes the reader before parsing.
				StreamReader reader = File.OpenText(settingsPath);
				string content = reader.ReadToEnd();
				reader.Close();

				XmlDocument doc = new XmlDocument();
				// With no resolver, parsing fetches no external DTDs or entities that the file
				// might reference.
				doc.XmlResolver = null;
				doc.LoadXml(content);
				XmlElement root = doc.DocumentElement;

				// Each section looked up here must be present, because foreach over a null node
				// throws; Load expects the full layout that Save writes.
				XmlNode dialogNode = root.SelectSingleNode("Dialog");
				foreach (XmlNode dialogItem in dialogNode)
				{
					// Unknown tags fall through the switch and are ignored. Text that Convert
					// cannot parse throws FormatException, which stops Load with the sections read
					// so far already applied.
					switch (dialogItem.Name.ToLower())
					{
						case "startpos":
							this.Dialog.StartPos = Convert.ToBoolean(dialogItem.InnerText);
							break;
						case "maximized":
							this.Dialog.Maximized = Convert.ToBoolean(dialogItem.InnerText);
							break;
						case "normal":
							this.Dialog.Normal = Convert.ToBoolean(dialogItem.InnerText);
							break;
						case "top":
							this.Dialog.Top = Convert.ToInt32(dialogItem.InnerText);
							break;
						case "left":
							this.Dialog.Left = Convert.ToInt32(dialogItem.InnerText);
							break;
						case "width":
							this.Dialog.Width = Convert.ToInt32(dialogItem.InnerText);
							break;
						case "height":
							this.Dialog.Height = Convert.ToInt32(dialogItem.InnerText);
							break;
					}
				}

				XmlNode toolbarsNode = root.SelectSingleNode("Toolbars");
				foreach (XmlNode toolbarItem in toolbarsNode)
				{
					switch(toolbarItem.Name.ToLower())
					{
						case "desktopsearch":
							this.Toolbars.DesktopSearch = Convert.ToBoolean(toolbarItem.InnerText);
							break;
						case "websearch":
							this.Toolbars.WebSearch = Convert.ToBoolean(toolbarItem.InnerText);
							break;
						case "showquickbox":
							this.Toolbars.ShowQuickBox = Convert.ToBoolean(toolbarItem.InnerText);
							break;
						case "quickboxautorezize":
							this.Toolbars.QuickBoxAutoResize = Convert.ToBoolean(toolbarItem.InnerText);
							break;
					}
				}

				XmlNode menubarNode = root.SelectSingleNode("Menubar");
				foreach (XmlNode menubarItem in menubarNode)
				{
					switch(menubarItem.Name.ToLower())
					{
						case "viewshowfilter":
							this.Menubar.ViewShowFilter = Convert.ToBoolean(menubarItem.InnerText);
							break;
						case "viewshowpath":
							this.Menubar.ViewShowPath = Convert.ToBoolean(menubarItem.InnerText);
							break;
						case "methodand":
							this.Menubar.MethodAnd = Convert.ToBoolean(menubarItem.InnerText);
							break;
						case "methodor":
							this.Menubar.MethodOr = Convert.ToBoolean(menubarItem.InnerText);
							break;
						case "noresultsass":
							this.Menubar.NoResultsAss = Convert.ToBoolean(menubarItem.InnerText);
                            break;
						case "resultcount":
							// Matched case-sensitively against member names; any other text,
							// including a number such as "2", leaves ResultCount unchanged.
							switch(menubarItem.InnerText)
							{
								case "TEN":
								case "Ten":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.Ten; 
									break;
								case "TWENTYFIVE":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.TWENTYFIVE;
									break;
								case "FIFTY":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.FIFTY;
									break;
								case "ONEHUNDRED":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.ONEHUNDRED;
									break;
								case "TWOHUNDRED":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.TWOHUNDRED;
									break;
								case "FIVEHUNDRED":
									this.Menubar.ResultCount = MenubarSettings.eResultCount.FIVEHUNDRED;
									break;
							}
							break;
						case "dockinglayout":
							switch(menubarItem.InnerText)
							{
								case "DEFAULT":
									this.Menubar.DockingLayout = MenubarSettings.eDockingLayout.DEFAULT; 
									break;
								case "ALL_LEFT":
									this.Menubar.DockingLayout = MenubarSettings.eDockingLayout.ALL_LEFT;
									break;
								case "CLEAR_SCREEN":
									this.Menubar.DockingLayout = MenubarSettings.eDockingLayout.CLEAR_SCREEN;
									break;
								case "CUSTOMIZE":
									this.Menubar.DockingLayout = MenubarSettings.eDockingLayout.CUSTOMIZE;
									break;
							}
							break;
					}
				}

				XmlNode filtersNode = root.SelectSingleNode("Filters");
				foreach (XmlNode filterItem in filtersNode)
				{
					// The Hashtable indexer returns null for a missing key, so an unknown element
					// is skipped instead of throwing.
					object filterIndex = SearchMaps.FieldMap[filterItem.Name.ToLower()];
					if (filterIndex == null)
					{
						continue;
					}

					// Unboxes the stored int; the case numbers are the values added to FieldMap
					// above.
					switch((int)filterIndex)
					{
						case 0:
							// Index 0 is ActiveFilter, stored by member name; unknown text leaves
							// the current tab selected.
							switch(filterItem.InnerText)
							{
								case "FILES": 
									this.Filters.ActiveFilter = FilterSettings.eActiveFilter.FILES;
									break;
								case "IMPORTANCE":
									this.Filters.ActiveFilter = FilterSettings.eActiveFilter.IMPORTANCE;
									break;
								case "DATABASES":
									this.Filters.ActiveFilter = FilterSettings.eActiveFilter.DATABASES;
									break;
					
								case "EMAIL":
									this.Filters.ActiveFilter = FilterSettings.eActiveFilter.EMAIL;
									break;
								case "TIME":
									this.Filters.ActiveFilter = FilterSettings.eActiveFilter.TIME;
									break;
							}
							break;
						case 1:
							this.Filters.TypeAll = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 2:
							this.Filters.TypeOffice = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 3:
							this.Filters.TypeWord = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 4:
							this.Filters.TypeExcel = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 5:
							this.Filters.TypePpt = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 6:
							this.Filters.TypeOutlook = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 7:
							this.Filters.TypeMail = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 8:
							this.Filters.TypeContact = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 9:
							this.Filters.TypeOthers = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 10:
							this.Filters.TypePdf = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 11:
							this.Filters.TypeHtml = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 12:
							this.Filters.TypeTxt = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 13:
							this.Filters.TypeXml = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 14:
							this.Filters.TypeNote = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 15:
							this.Filters.TypeAppointment = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 16:
							this.Filters.TypeTask = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 17:
							this.Filters.TimeFilterActivated = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 18:
							// Index 18 is TimeDayRange, matched by exact member name; other text
							// keeps the current range.
							switch(filterItem.InnerText)
							{
								case "TODAY":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.TODAY;
									break;
								case "YESTERDAY":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.YESTERDAY;
									break;
								case "THREE_DAYS":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.THREE_DAYS;
									break;
								case "ONE_WEEK":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.ONE_WEEK;
									break;
								case "ONE_MONTH":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.ONE_MONTH;
									break;
								case "ONE_YEAR":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.ONE_YEAR;
									break;
								case "SINGLE_DAY":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.SINGLE_DAY;
									break;
								case "RANGE_DAY":
									this.Filters.TimeDayRange = FilterSettings.eTimeDayRange.RANGE_DAY;
									break;
							}
							break;
						case 19:
							// The time and mail strings are copied as they are, with no format
							// check.
							this.Filters.TimeSingleDay = filterItem.InnerText;
							break;
						case 20:
							this.Filters.TimeRangeDayBegin = filterItem.InnerText;
							break;
						case 21:
							this.Filters.TimeRangeDayEnd = filterItem.InnerText;
							break;
						case 22:
							this.Filters.MailFilterActivated = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 23:
							this.Filters.MailFrom = filterItem.InnerText;
							break;
						case 24:
							this.Filters.MailTo = filterItem.InnerText;
							break;
						case 25:
							this.Filters.MailCc = filterItem.InnerText;
							break;
						case 26:
							this.Filters.MailSubject = filterItem.InnerText;
							break;
						case 27:
							this.Filters.MailContent = filterItem.InnerText;
							break;
						case 28:
							this.Filters.Importance = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 29:
							this.Filters.Neutral = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 30:
							this.Filters.Unimportance = Convert.ToBoolean(filterItem.InnerText);
							break;
						case 31:
							this.Filters.SingleDbMode = Convert.ToBoolean(filterItem.InnerText);
							break;
					}
				}

				XmlNode pathNode = root.SelectSingleNode("Path");
				foreach (XmlNode pathItem in pathNode)
				{
					switch(pathItem.Name.ToLower())
					{
						case "pathactivated":
							this.Path.PathActivated = Convert.ToBoolean(pathItem.InnerText);
							break;
					}
				}

				XmlNode webNode = root.SelectSingleNode("Web");
				foreach (XmlNode webItem in webNode)
				{
					// Same lookup pattern as Filters, using the TagNames indices built above.
					object webIndex = SearchMaps.TagNames[webItem.Name.ToLower()];
					if (webIndex == null)
					{
						continue;
					}

					switch((int)webIndex)
					{
						case 0:
							this.Web.GoogleCom = Convert.ToBoolean(webItem.InnerText);
							break;
						case 1:
							this.Web.MsnCom = Convert.ToBoolean(webItem.InnerText);
							break;
						case 2:
							this.Web.MicrosoftCom = Convert.ToBoolean(webItem.InnerText);
							break;
						case 3:
							this.Web.YahooCom = Convert.ToBoolean(webItem.InnerText);
							break;
						case 4:
							this.Web.AltavistaCom = Convert.ToBoolean(webItem.InnerText);
							break;
						case 5:
							this.Web.GoogleDe = Convert.ToBoolean(webItem.InnerText);
							break;
						case 6:
							this.Web.MsnDe = Convert.ToBoolean(webItem.InnerText);
							break;
						case 7:
							this.Web.MicrosoftDe = Convert.ToBoolean(webItem.InnerText);
							break;
						case 8:
							this.Web.YahooDe = Convert.ToBoolean(webItem.InnerText);
							break;
						case 9:
							this.Web.AltavistaDe = Convert.ToBoolean(webItem.InnerText);
							break;
						case 10:	
							this.Web.ResultsToBrowser = Convert.ToBoolean(webItem.InnerText);
							break;
						case 11:	
							// Index 11 is Hits, parsed with Convert.ToInt32; non-numeric text
							// throws.
							this.Web.Hits = Convert.ToInt32(webItem.InnerText);
							break;
						case 12:
							this.Web.AllTheWebCom = Convert.ToBoolean(webItem.InnerText);
							break;
					}
				}

				XmlNode resultList = root.SelectSingleNode("ResultList");
				foreach (XmlNode resultItem in resultList)
				{
					switch(resultItem.Name.ToLower())
					{
						case "desktopresultview":
							switch(resultItem.InnerText)
							{
								case "EXPAND_ALL":
									this.ResultList.DesktopResultView = ResultListSettings.ResultView.EXPAND_ALL;
									break;
								case "EXPAND_ALL_HEADER_ONLY":
									this.ResultList.DesktopResultView = ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY;
									break;
								case "EXPAND_FIRST_TAB":
									this.ResultList.DesktopResultView = ResultListSettings.ResultView.EXPAND_FIRST_TAB;
									break;
								case "EXPAND_FIRST_TAB_HEADER_ONLY":
									this.ResultList.DesktopResultView = ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY;
									break;
								case "COLLAPSE_ALL":
									this.ResultList.DesktopResultView = ResultListSettings.ResultView.COLLAPSE_ALL;
									break;
							}
							break;
						case "webresultview":
							switch(resultItem.InnerText)
							{
								case "EXPAND_ALL":
									this.ResultList.WebResultView = ResultListSettings.ResultView.EXPAND_ALL;
									break;
								case "EXPAND_ALL_HEADER_ONLY":
									this.ResultList.WebResultView = ResultListSettings.ResultView.EXPAND_ALL_HEADER_ONLY;
									break;
								case "EXPAND_FIRST_TAB":
									this.ResultList.WebResultView = ResultListSettings.ResultView.EXPAND_FIRST_TAB;
									break;
								case "EXPAND_FIRST_TAB_HEADER_ONLY":
									this.ResultList.WebResultView = ResultListSettings.ResultView.EXPAND_FIRST_TAB_HEADER_ONLY;
									break;
								case "COLLAPSE_ALL":
									this.ResultList.WebResultView = ResultListSettings.ResultView.COLLAPSE_ALL;
									break;
							}
							break;
					}
				}

				XmlNode statements = root.SelectSingleNode("SearchStatements");
				// Clearing first makes the file's requests replace the current list instead of
				// being added after it.
				this.Statements.ClearRequests();
				foreach (XmlNode statementItem in statements)
				{
					switch(statementItem.Name.ToLower())
					{
						case "lastrequest":
							this.Statements.LastRequest = statementItem.InnerText;
							break;
						case "statementcount":
							// The loaded cap does not trim the list read from the file.
							this.Statements.StatementCount = Convert.ToInt32(statementItem.InnerText);
							break;
						case "request":
							// Added directly at the end without a duplicate check or trimming, so
							// a file with more requests than StatementCount keeps all of them
							// until AddRecent next inserts a new statement.
							this.Statements.Requests.Add(statementItem.InnerText);
							break;
					}
				}

				XmlNode autoSave = root.SelectSingleNode("AutoSave");
				// Read from a direct child of the root; if the element is missing, the null node
				// throws.
				this.SettingsAutoSave = Convert.ToBoolean(autoSave.InnerText);

				XmlNode headlineColorNode = root.SelectSingleNode("HeadlineFontColor");
				string headlineColorText = headlineColorNode.InnerText;
				// "0;0;255" splits into three parts and each goes through Convert.ToByte. A part
				// above 255 throws OverflowException, and fewer than three parts throws
				// IndexOutOfRangeException.
				string[] headlineColorParts = headlineColorText.Split(new Char [] {';'});
				// Alpha is fixed at 255 because Save does not store it, so the colour is always
				// opaque after loading.
				this.FontColorDesktopHeadline = Color.FromArgb(255,Convert.ToByte(headlineColorParts[0]),Convert.ToByte(headlineColorParts[1]),Convert.ToByte(headlineColorParts[2]));

				// Each field starts with a fallback (empty family, pixel unit, size 8.25, regular
				// style) that an element in the section replaces.
				FontSpec fontSpec = new FontSpec();
				fontSpec.FontFamily = "";
				fontSpec.Unit = GraphicsUnit.Pixel;
				fontSpec.Size = 8.25F;
				fontSpec.Style = FontStyle.Regular;

				XmlNode headlineFontNode = root.SelectSingleNode("HeadlineFont");
				foreach (XmlNode headlineFontItem in headlineFontNode)
				{
					switch(headlineFontItem.Name.ToLower())
					{
						case "fontfamily": 
							fontSpec.FontFamily = headlineFontItem.InnerText;
							break;
						case "graphicsunit": 
							// Enum.Parse needs a GraphicsUnit member name such as "Pixel"; other
							// text throws.
							fontSpec.Unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), headlineFontItem.InnerText);
							break;
						case "size":
							fontSpec.Size = (float)Convert.ToDouble(headlineFontItem.InnerText);
							break;
						case "style":
							switch(headlineFontItem.InnerText.ToLower())
							{
								case "bold": 
									fontSpec.Style = FontStyle.Bold;
									break;
								case "italic":
									fontSpec.Style = FontStyle.Italic;
									break;
								case "regular": 
									fontSpec.Style = FontStyle.Regular;
									break;
								case "strikeout":
									fontSpec.Style = FontStyle.Strikeout;
									break;
								case "underline":
									fontSpec.Style = FontStyle.Underline;
									break;
								default:
									// The explicit cases cover single lower-case names; this
									// fallback parses names as written, including a combined
									// "Bold, Italic", which Enum.Parse reads as the two flags
									// together.
									fontSpec.Style = (FontStyle)Enum.Parse(typeof(FontStyle), headlineFontItem.InnerText);
									break;
							}
							break;
					}

					// A new Font is built after every child element, so with Save's order (family,
					// unit, size, style) four Fonts are made and the fourth, holding all four
					// values, is kept. A section with no children leaves the current font
					// unchanged.
					this.FontDesktopHeadline = new Font(fontSpec.FontFamily, fontSpec.Size, fontSpec.Style, fontSpec.Unit);
				}

				XmlNode descriptionColorNode = root.SelectSingleNode("DescriptionFontColor");
				string descriptionColorText = descriptionColorNode.InnerText;
				// Same "R;G;B" parsing and failure cases as the headline colour.
				string[] descriptionColorParts = descriptionColorText.Split(new Char [] {';'});
				this.FontColorDesktopDescription = Color.FromArgb(255,Convert.ToByte(descriptionColorParts[0]),Convert.ToByte(descriptionColorParts[1]),Convert.ToByte(descriptionColorParts[2]));

				// Reseeded so nothing from the headline section carries over into the description
				// font.
				fontSpec = new FontSpec();
				fontSpec.FontFamily = "";
				fontSpec.Unit = GraphicsUnit.Pixel;
				fontSpec.Size = 8.25F;
				fontSpec.Style = FontStyle.Regular;

				XmlNode descriptionFontNode = root.SelectSingleNode("DescriptionFont");
				foreach (XmlNode descriptionFontItem in descriptionFontNode)
				{
					switch(descriptionFontItem.Name.ToLower())
					{
						case "fontfamily":
							fontSpec.FontFamily = descriptionFontItem.InnerText;
							break;
						case "graphicsunit":
							fontSpec.Unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), descriptionFontItem.InnerText);
							break;
						case "size":
							fontSpec.Size = (float)Convert.ToDouble(descriptionFontItem.InnerText);
							break;
						case "style":
							switch(descriptionFontItem.InnerText.ToLower())
							{
								case "bold": 
									fontSpec.Style = FontStyle.Bold;
									break;
								case "italic":
									fontSpec.Style = FontStyle.Italic;
									break;
								case "regular": 
									fontSpec.Style = FontStyle.Regular;
									break;
								case "strikeout":
									fontSpec.Style = FontStyle.Strikeout;
									break;
								case "underline":
									fontSpec.Style = FontStyle.Underline;
									break;
								default:
									fontSpec.Style = (FontStyle)Enum.Parse(typeof(FontStyle), descriptionFontItem.InnerText);
									break;
							}
							break;
					}

					// As with the headline font, the Font built after the last child element is
					// the one kept.
					this.FontDesktopDescription = new Font(fontSpec.FontFamily, fontSpec.Size, fontSpec.Style, fontSpec.Unit);
				}

				XmlNode moreDetailsColorNode = root.SelectSingleNode("MoreDetailsFontColor");
				string moreDetailsColorText = moreDetailsColorNode.InnerText;
				string[] moreDetailsColorParts = moreDetailsColorText.Split(new Char [] {';'});
				// MoreDetailsFontColor feeds the path colour, the reverse of the name mapping used
				// in Save.
				this.FontColorDesktopPath = Color.FromArgb(255,Convert.ToByte(moreDetailsColorParts[0]),Convert.ToByte(moreDetailsColorParts[1]),Convert.ToByte(moreDetailsColorParts[2]));

				// Reseeded again so the path font starts from the same fallbacks.
				fontSpec = new FontSpec();
				fontSpec.FontFamily = "";
				fontSpec.Unit = GraphicsUnit.Pixel;
				fontSpec.Size = 8.25F;
				fontSpec.Style = FontStyle.Regular;

				XmlNode moreDetailsFontNode = root.SelectSingleNode("MoreDetailsFont");
				foreach (XmlNode moreDetailsFontItem in moreDetailsFontNode)
				{
					switch(moreDetailsFontItem.Name.ToLower())
					{
						case "fontfamily": 
							fontSpec.FontFamily = moreDetailsFontItem.InnerText;
							break;
						case "graphicsunit": 
							fontSpec.Unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), moreDetailsFontItem.InnerText);
							break;
						case "size":
							fontSpec.Size = (float)Convert.ToDouble(moreDetailsFontItem.InnerText);
							break;
						case "style":
							switch(moreDetailsFontItem.InnerText.ToLower())
							{
								case "bold": 
									fontSpec.Style = FontStyle.Bold;
									break;
								case "italic":
									fontSpec.Style = FontStyle.Italic;
									break;
								case "regular": 
									fontSpec.Style = FontStyle.Regular;
									break;
								case "strikeout":
									fontSpec.Style = FontStyle.Strikeout;
									break;
								case "underline":
									fontSpec.Style = FontStyle.Underline;
									break;
								default:
									fontSpec.Style = (FontStyle)Enum.Parse(typeof(FontStyle), moreDetailsFontItem.InnerText);
									break;
							}
							break;
					}

					// Replaces FontDesktopPath as each child is read, so only the Font from the
					// last element stays.
					this.FontDesktopPath = new Font(fontSpec.FontFamily, fontSpec.Size, fontSpec.Style, fontSpec.Unit);
				}
			}

		}

		public SearchSettings()
		{
			// Field initializers run before the constructor body, so the struct fields exist when
			// ApplyDefaults resets them.
			this.ApplyDefaults();
		}

		/// <summary>
		/// Maps a hit count to its enum member, for example 50 to FIFTY; any count not listed, such
		/// as 30 or 0, gives TWENTYFIVE.
		/// </summary>
		public MenubarSettings.eResultCount ToResultCount(int count)
		{
			switch (count)
			{
				case 10:
					return MenubarSettings.eResultCount.Ten;
				case 25:
					return MenubarSettings.eResultCount.TWENTYFIVE;
				case 50:
					return MenubarSettings.eResultCount.FIFTY;
				case 100:
					return MenubarSettings.eResultCount.ONEHUNDRED;
				case 200:
					return MenubarSettings.eResultCount.TWOHUNDRED;
				case 500:
					return MenubarSettings.eResultCount.FIVEHUNDRED;
				default:
					return MenubarSettings.eResultCount.TWENTYFIVE;
			}
		}

		/// <summary>
		/// Sets the grid fonts and colours, copies them into the FontDesktop fields, turns
		/// auto-save off, and resets every struct group. Load never calls this, so calling it after
		/// Load discards the loaded values.
		/// </summary>
		public void ApplyDefaults()
		{
			// Bold with the size in pixels; the last argument is the GDI character set.
			_resultHeadlineFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Pixel, ((Byte)(0)));
			_resultHeadlineFontColor = Color.Black;

			// This constructor measures the size in points, unlike the pixel sizes of the other
			// two defaults.
			_resultDescriptionFont = new Font("Microsoft Sans Serif", 8.25F);
			_resultDescriptionFontColor = Color.Blue;

			_resultNormalFont = new Font("Microsoft Sans Serif", 8.25F,  FontStyle.Underline, GraphicsUnit.Pixel, ((Byte)(0)));
			_resultNormalFontColor =  Color.Blue;

			_settingsAutoSave = false;

			// The FontDesktop fields take the same Font references as the grid fields, so until
			// Load or a setter replaces them, both refer to one object.
			_fontColorDesktopHeadline = _resultHeadlineFontColor;
			_fontDesktopHeadline = _resultHeadlineFont;

			_fontColorDesktopDescription = _resultDescriptionFontColor;
			_fontDesktopDescription = _resultDescriptionFont;

			_fontColorDesktopPath = _resultNormalFontColor;
			_fontDesktopPath = _resultNormalFont;            
			// The struct methods are called on the fields themselves, so the stored values change;
			// this works because the groups are fields and not properties.
			Dialog.Reset();
			Toolbars.ResetDefaults();
			Menubar.ResetDefaults();
			Filters.ResetDefaults();
			Path.ResetDefaults();
			this.Web.ResetDefaults();
			this.ResultList.ResetDefaults();
			// Gives Statements its first non-null list, which everything that reads Requests
			// depends on.
			this.Statements.ResetDefaults();
		}

		/// <summary>
		/// The groups are public fields, not properties, so Settings.Dialog.Top = 5 changes the
		/// stored struct; through a property returning a struct copy, the C# compiler would reject
		/// that assignment.
		/// </summary>
		public DialogSettings Dialog = new DialogSettings();
		public ToolbarSettings Toolbars = new ToolbarSettings();
		public MenubarSettings Menubar = new MenubarSettings();
		public FilterSettings Filters = new FilterSettings();
		public PathSettings Path = new PathSettings();
		public WebSettings Web = new WebSettings();
		public ResultListSettings ResultList = new ResultListSettings();
		public SearchStatementList Statements = new SearchStatementList();
	}
}

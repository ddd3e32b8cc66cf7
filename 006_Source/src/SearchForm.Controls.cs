/*
 * Declares the state of the partial SearchForm class (menu and toolbar commands, docking groups,
 * filter panels, status panels, fonts, paging counters and work lists) and overrides Dispose.
 * Field initializers run before any constructor body, so the inline-created lists, nodes, menus,
 * status panels and progress bars already exist when construction code runs. Dispose always
 * applies settings and saves searchEngine first. After that, KeepTempFiles selects one of two
 * paths: delete the temporary files, dispose the components and the base form, or only hide the
 * window.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Crownwood.DotNetMagic.Menus;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Controls.Command;
using Crownwood.DotNetMagic.Docking;
using System.Resources;
using System.Management;
using Crownwood.DotNetMagic.Common;
using XPPanel;

namespace BrameRia.RedDog
{
	public partial class SearchForm : System.Windows.Forms.Form
	{
		#region Fields

		/// <summary>
		/// Closes, in reverse order, the four elements opened by the initial value of documentName,
		/// so text placed between the two strings sits inside root, _g10_body, Text and TheText.
		/// </summary>
		private const string BodyEndTag = "</TheText></Text></_g10_body></root>";

		private string currentQuery;

		/// <summary>
		/// ArrayList fields like this one are untyped, so every element read back must be cast to
		/// its real type, and a wrong cast fails at run time rather than at compile time.
		/// </summary>
		private ArrayList checkableItems = new ArrayList();

		private DisplayMode matchMode;

		private ArrayList hitIndexes = new ArrayList();

		private string outputFolder;

		private System.Resources.ResourceManager resources;

		private int pageStart;

		private int hitCount;

		private ArrayList bookmarks = new ArrayList();

		private ArrayList currentPath = new ArrayList();

		private ArrayList externalItemPaths;

		private string currentQuery2;

		private int hitsPerPage;

		private int pageEnd;

		private double savedPageSize;

		private double scaleY;

		/// <summary>
		/// isLoaded, isPreviewing and isClosing start as true; every other bool field declared here
		/// starts as false by default.
		/// </summary>
		private bool isLoaded = true;

		private ArrayList pendingHits = new ArrayList();

		private ArrayList pendingItems = new ArrayList();

		private ArrayList contents;

		private ArrayList extraContents;

		private ArrayList miscItems;

		/// <summary>
		/// Despite its name, this holds the opening tags that BodyEndTag closes; as a non-const
		/// field it can still be reassigned, unlike BodyEndTag.
		/// </summary>
		private string documentName = "<root><_g10_body><Text><TheText>";

		private int displayedPage;

		private int filteredHitCount;

		private bool isPrinting;

		private bool hasSavedResults;

		private MenuCommand[] serverMenuCommands;

		/// <summary>
		/// Each Node field is created in its initializer, so none of them is null unless it is
		/// later reassigned.
		/// </summary>
		private Node nodeToday = new Node();

		private Node nodeYesterday = new Node();

		private Node filesNode = new Node();

		private Node nodeLastWeek = new Node();

		private Node nodeTwoWeeksAgo = new Node();

		private Node nodeLastMonth = new Node();

		private Node historyNode = new Node();

		private Node nodeThisYear = new Node();

		private Node nodeLastYear = new Node();

		private Node helpNode = new Node();

		private Node logNode = new Node();

		private string lastQuery;

		private TabGroupLeaf leftGroup;

		private TabGroupLeaf rightGroup;

		private TabGroupLeaf bottomGroup;

		private TabGroupLeaf centerGroup;

		private TabGroupLeaf floatingGroup;

		private ContextMenu contextMenu = new ContextMenu();

		private System.Windows.Forms.MenuItem[] serverMenuItems;

		/// <summary>
		/// Holds file paths as strings: Dispose casts every entry to string before deleting it, so
		/// a non-string entry would throw InvalidCastException there.
		/// </summary>
		private ArrayList tempFiles = new ArrayList();

		private System.Windows.Forms.Form ownerForm;

		private Font HeadingFont;

		private Color HeadingColor;

		private Font BodyFont;

		private Color BodyColor;

		private Font SmallFont;

		private Color SmallColor;

		/// <summary>
		/// Read by Dispose. True makes it delete the files in tempFiles and dispose the form. False
		/// makes it hide the form and leave both the form and the files in place.
		/// </summary>
		public bool KeepTempFiles;

		private System.Windows.Forms.MenuItem menuItem1;

		private System.Windows.Forms.MenuItem menuItem2;

		private SearchDlg.SearchSettings searchEngine;

		private int activeTabIndex;

		private System.Windows.Forms.ImageList smallIcons;

		private DockingManager dockingManager;

		private bool isPreviewing = true;

		private bool isReadOnly;

		private int windowCount;

		public ContactFilterPanel ContactFilter;

		public FileTypeFilterPanel FileTypeFilter;

		private PriorityFilter ImportanceFilter;

		private DatabaseFilterPanel DatabaseFilter;

		private EmailFilterGroup EmailFilter;

		private TimeFilterForm TimeFilter;

		private WebSearchDialog AdvancedFilter;

		private Color accentColor;

		private Point dragStartPoint;

		private PopupMenu popupMenu = new PopupMenu();

		private MenuCommand menuOpenFile;

		private MenuCommand menuOpenExternal;

		private MenuCommand menuOpenFolder;

		private MenuCommand exitCommand;

		private MenuCommand copyCommand;

		private MenuCommand cutCommand;

		private MenuCommand menuViewItem;

		private MenuCommand menuShowItem;

		private MenuCommand menuMailSend;

		private MenuCommand menuOpenItemPath;

		private MenuCommand menuSearchSender;

		private MenuCommand boldCommand;

		private MenuCommand italicCommand;

		private MenuCommand menuShowDetails;

		private MenuCommand fitPageCommand;

		private MenuCommand menuForwardMail;

		private MenuCommand findCommand;

		private MenuCommand forwardMailCommand;

		private MenuCommand fontCommand;

		private MenuCommand colorCommand;

		private MenuCommand alignLeftCommand;

		private MenuCommand alignCenterCommand;

		private MenuCommand alignRightCommand;

		private MenuCommand bulletCommand;

		private MenuCommand menuSeparatorA;

		private MenuCommand indentCommand;

		private PopupMenu toolsPopup = new PopupMenu();

		private MenuCommand aboutCommand;

		private MenuCommand menuCommand28;

		private MenuCommand menuCommand29;

		private MenuCommand menuCommand30;

		private MenuCommand menuCommand31;

		private StatusBarControl statusBar;

		private System.Windows.Forms.Timer clockTimer;

		private System.Windows.Forms.ImageList statusImages;

		private System.Windows.Forms.ImageList disabledIcons;

		private System.Windows.Forms.ImageList typeImages;

		private Panel mainPanel;

		private System.ComponentModel.IContainer components;

		private MenuControl menuControl;

		private Crownwood.DotNetMagic.Controls.TabPage welcomeTab;

		private TreeControl itemTree;

		private Crownwood.DotNetMagic.Controls.TabControl documentTabs;

		private PictureBox logoBox;

		private MenuCommand viewCommand;

		private ButtonCommand SortAscendingCommand;

		private ButtonCommand SortDescendingCommand;

		private ButtonWithStyle cancelButton;

		private ButtonWithStyle showRecordsLowButton;

		private ButtonWithStyle footerButtonOne;

		private ButtonWithStyle footerButtonTwo;

		private ButtonWithStyle expandButton;

		private ButtonWithStyle collapseButton;

		private ButtonCommand helpButtonCommand;

		private System.Windows.Forms.ImageList engineImages;

		private ButtonCommand deleteButtonCommand;

		private XPPanel.XPPanel footerPanel;

		private Panel bottomPanel;

		private ToolControl mainToolbar;

		public ButtonCommand IndexUpdateButton;

		public ButtonCommand FileWatcherButton;

		private Panel sidePanel;

		private XPPanel.XPPanel captionPanelLeft;

		private ButtonWithStyle cancelSearchButton;

		private ButtonWithStyle primaryButton;

		private ButtonWithStyle clearButton;

		private ButtonWithStyle doneButton;

		private ButtonWithStyle attributeButton;

		private ToolControl sideToolbar;

		private XPPanel.XPPanel captionPanelMain;

		private System.Windows.Forms.Label footerLabel;

		private ButtonWithStyle sideButtonFour;

		private ButtonWithStyle emailButton;

		private MenuCommand MatchCaseMenu;

		private MenuCommand MatchWholeWordMenu;

		private MenuCommand closeCommand;

		private MenuCommand databasesMenu;

		private MenuCommand IncludeDeletedMenu;

		private MenuCommand IncludeArchivedMenu;

		private MenuCommand fullScreenCommand;

		private MenuCommand gridCommand;

		private MenuCommand UseRegexMenu;

		private MenuCommand SearchBodyMenu;

		private MenuCommand sidebarCommand;

		private System.Windows.Forms.Label displayCountLabel;

		private ButtonWithStyle filterButton;

		private ButtonWithStyle filetypesButton;

		private System.Windows.Forms.ImageList treeImages;

		private System.Windows.Forms.ImageList listImages;

		private System.Windows.Forms.Button refreshButton;

		private System.Windows.Forms.Label advancedLabel;

		private XPPanel.XPPanel advancedPanel;

		private XPPanel.XPPanel captionPanelRight;

		private Panel advancedContainer;

		private Panel contentPanel;

		private SeparatorCommand firstSeparator;

		private SeparatorCommand secondSeparator;

		private StatusPanel datePanel = new StatusPanel();

		private ButtonCommand helpButton;

		private MenuCommand ReadingPaneMenu;

		private MenuCommand guidesCommand;

		private MenuCommand recentCommand;

		private MenuCommand Results10Menu;

		private MenuCommand Results25Menu;

		private MenuCommand Results50Menu;

		private MenuCommand Results100Menu;

		private ButtonCommand toolbarOpenCommand;

		private ButtonCommand toolbarNewCommand;

		private StatusPanel userPanel = new StatusPanel();

		private StatusPanel cursorPanel = new StatusPanel();

		private System.Windows.Forms.ImageList menuImages;

		private MenuCommand Results200Menu;

		private MenuCommand Results500Menu;

		private MenuCommand duplicateCommand;

		private MenuCommand moveUpCommand;

		private MenuCommand moveDownCommand;

		private MenuCommand sortCommand;

		private MenuCommand filterCommand;

		private System.Windows.Forms.ImageList overlayImages;

		private MenuCommand groupCommand;

		private MenuCommand saveConfigMenu;

		private MenuCommand lockCommand;

		private MenuCommand resultListLayoutHeadlineMenu;

		private FontDialog fontDialog;

		private ButtonWithStyle saveButton;

		private StatusPanel databaseStatusPanel = new StatusPanel();

		private StatusPanel pagePanel = new StatusPanel();

		private StatusPanel timePanel = new StatusPanel();

		private StatusPanel dirtyPanel = new StatusPanel();

		/// <summary>
		/// Unlike the other StatusPanel fields, this one has no initializer and stays null until
		/// assigned.
		/// </summary>
		private StatusPanel statusPanel8;

		private System.Windows.Forms.ImageList dialogImages;

		private MenuCommand hideCommand;

		private MenuCommand resultListLayoutDetailsMenu;

		private System.Windows.Forms.ComboBox ScopeComboBox;

		private System.Windows.Forms.ToolTip hintToolTip;

		private System.Windows.Forms.ImageList dockImages;

		private TabbedGroups dockGroups = new TabbedGroups();

		private Content firstDockContent;

		private Content toolboxContent;

		private Content outputContent;

		private WindowContent documentContent;

		/// <summary>
		/// Both progress bars are created inline, so they exist even before they are added to any
		/// parent control.
		/// </summary>
		private System.Windows.Forms.ProgressBar uploadProgress = new System.Windows.Forms.ProgressBar();

		private System.Windows.Forms.ProgressBar downloadProgress = new System.Windows.Forms.ProgressBar();

		bool autoSaveEnabled;

		bool isClosing = true;

		public string ReportTitle;

		bool ReadingPaneVisible;

		private bool emailFilterActive;

		private BrameRia.TaskList.TaskListScheduler taskScheduler;

		/// <summary>
		/// Überschreibt Dispose(bool), um die Komponenten zu entsorgen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Settings are applied and saved before the KeepTempFiles check, so they are persisted
			// on both branches, including when the form is only hidden.
			ApplySettings2();
			// searchEngine must be non-null here, otherwise a NullReferenceException is thrown
			// before any temp file is handled or base.Dispose runs.
			searchEngine.Save();
			#region //loeschen der temporaeren Dateien

			// Note the direction of the test: the temporary files are deleted when KeepTempFiles
			// is true, and kept when it is false.
			if (KeepTempFiles == true)
			{
				// When called with disposing false, as in the standard finalizer path, managed
				// work is skipped. No files are deleted and components is not disposed, but
				// base.Dispose(false) still runs below.
				if( disposing )
				{
					// Walks tempFiles by index; an empty list deletes nothing. The list is not
					// cleared afterwards, so a second Dispose call would check the same paths
					// again.
					for (int i=0; i<tempFiles.Count; i++)
					{
						string theDir = (string)tempFiles[i];
						// Only paths whose file still exists are deleted: with two entries where
						// one file was already removed, exactly one File.Delete call is made.
						if (System.IO.File.Exists(theDir))
							System.IO.File.Delete(theDir);
					}
					// components can be null when no designer-managed components were created, so
					// it is disposed only when present.
					if(components != null)
					{
						components.Dispose();
					}
				}
				// Reached only on the KeepTempFiles branch, so only that branch releases the
				// form's handle and the resources held by the base class.
				base.Dispose( disposing );
			}
            #endregion
			else
			{
				// Neither base.Dispose nor components.Dispose is called here. The form object, its
				// child controls and the files listed in tempFiles all remain after the window
				// disappears.
				this.Hide();
			}
		}



		#endregion
	}
}

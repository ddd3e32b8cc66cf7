/*
 * Builds a window that shows one search result and docks a properties pane on the right side. The
 * constructor stores the server index, data position, select statement, highlight terms and
 * resource manager it is given. It copies the caller's integer-keyed handle list into its own
 * sorted list. It splits each "key;size" string into two parallel lists whose length becomes the
 * result count. It then sets up a DockingManager over the form's panels and adds the content
 * returned by CreatePropertiesContent, docked right.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Crownwood.DotNetMagic;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Controls;
using BrameRia.SearchAPI;
using BrameRia.SearchAPI.Communication;
using BrameRia.SearchAPI.Data;

using System.Collections.Generic;



namespace BrameRia.RedDog.ViewContent_V2
{
	public partial class ViewContentForm : Form
	{
		#region Deklarationsteil

		/// <summary>
		/// Created during field initialization, so it takes whatever AppState.Connection holds
		/// before the constructor body runs.
		/// </summary>
		private SearchCommunicator searchCommunicator = new SearchCommunicator(AppState.Connection);
		private ResultTree            dataItems = new ResultTree();
		private ResourceManager resourceManager;
        private SortedList dieHandles;
		private ImageList largeImages;
		private ImageList toolImages;
		private string language = "";
		private string currentFilter = "";
		private int dataPosition = 0;
		private int resultCount = 0;
		private int serverIndex = 0;
		private string selectStatement = "";
		/// <summary>
		/// Parallel to resultSizes: the constructor adds to both in one loop, so index i in each
		/// list comes from the same entry of the constructor's ar list.
		/// </summary>
		private ArrayList resultKeys = new ArrayList();
		private ArrayList resultSizes = new ArrayList();
        /// <summary>
        /// Holds a separate copy of the handle entries; dieHandles keeps a reference to the
        /// caller's list itself, so later changes the caller makes appear there but not here.
        /// </summary>
        private SortedList handleMap = new SortedList();
		private string highlightTerms = "";

		private TreeControl resultTree;
		private Panel dockInnerPanel;
		private Panel sidePanel;
		private DockingManager dockingManager;
		private Panel columnPanel;
		private Panel shadowPanel;
		private bool captionBarEnabled;
		private bool closeButtonEnabled;
		private Panel hostPanel;
		private Panel dragPanel;
		private Panel linePanel;
		private Panel tipPanel;
		private Panel markerPanel;
		private TitleBar titleBar;
		private OOGroup.Windows.Forms.ImageButton lastButton;
		private Panel backPanel;
		private Panel contentArea = new Panel();
		private Panel rightHost = new Panel();
		private Panel scrollBarPanel = new Panel();
		private VScrollBar hostScrollBar = new VScrollBar();
		private Panel bottomHost = new Panel();
		private ArrayList selectedItems = new ArrayList();
		private int layoutY = 10;
		private ArrayList pendingItems = new ArrayList();
		private Panel glowPanel;
		private Panel contentPanel;
		private Panel overlayPanel;
		private OOGroup.Windows.Forms.ImageButton closeButton;
		private Panel dropPanel;
		private OOGroup.Windows.Forms.ImageButton refreshButton;
		private SortedList columnMap = new SortedList();
		private string sortField = "";
		private string filterText = "";
		private Panel navPanel;
		private ImageList smallImages;
		private Panel borderPanel;
		private OOGroup.Windows.Forms.ImageButton saveButton;
		private Label attachmentLabel;
		private Label countLabel;
		private LinkLabel helpLink;
		private OOGroup.Windows.Forms.ImageButton printButton;
		private Panel headerPanel;
		private Panel resultsPanel;
		private VScrollBar resultsScrollBar;
		private Panel headerPanel2;
		private Panel detailPanel;
		private PictureBox logoBox;
		private TextBox searchTextBox;
		private Panel toolbarPanel;
		private Panel attachmentPanel;
		private Panel attachmentHeaderPanel;
		private Panel attachmentIconPanel;
		private Panel statusPanel;
		private Panel filterPanel;
		private Panel bottomPanel2;
		private Panel pagerPanel;
		private Panel thumbnailPanel;
		private PictureBox iconBox;
		private PictureBox previewBox;
		private Panel captionPanel;
		private PictureBox arrowBox;
		private Panel innerPanel;
		private Panel outerPanel;
		private Panel bottomPanel;
		private VScrollBar pageScrollBar;
		private Panel scrollPanel;
		private Panel gridPanel;
		private Label sortLabel;
		private TrackBar zoomTrackBar;
		private ToolTip hintToolTip;
		private Button firstButton;
		private ComboBox pageSizeCombo;
		private Button searchButton;
		private Panel dockOuterPanel;
		private ImageList iconImages;
		private ImageList iconImages2;
		private Panel contentPanel2;
		private Panel footerPanel;
		private Panel headPanel;
		private Panel bodyPanel;
		private Panel cellPanel;
		private VScrollBar rowScrollBar;
		private OOGroup.Windows.Forms.ImageButton prevButton;
		private OOGroup.Windows.Forms.ImageButton nextButton;
		private OOGroup.Windows.Forms.ImageButton openButton;
		private ImageList buttonImages;
		private bool isSearching = false;
		private string lastQuery = "";
		private ResultTree resultData = new ResultTree();
		private bool isDirty = false;
		private int currentPage = 0;
		private int rowsPerPage = 10;
		private string subjectText = "";
		private string groupName = "";
		private string keyword = "";
		private ComboBox attachmentCombo = new ComboBox();
		private RichTextBox notesBox;
		private string displayText = "";
		private ThemeColorHelper themeColors = new ThemeColorHelper();
		private ViewMode viewMode;
		private int attachmentIndex = 0;
		private string selectedAttachmentName = "";
		private int previousControlCount = -1;
		private int currentControlCount = -1;
		private bool isExpanded = false;
		private System.ComponentModel.IContainer components;
	
		#endregion

		#region Neue DockingManager-Funktionen

		public ViewContentForm(int sServerIndex, int iDataPos, string sActSelectStatement, ArrayList ar, string HighLightList, string Language,SortedList _DieHandles,TreeControl TheResultTree,ResourceManager RM)
		{
			// These two are assigned before InitializeComponent, so they already hold the caller's
			// values when it runs.
			resultTree = TheResultTree;
			resourceManager = RM;
            InitializeComponent();
			language = Language;
			serverIndex = sServerIndex;
			dataPosition = iDataPos;	
			selectStatement = sActSelectStatement;
            dieHandles = _DieHandles;
			int e, f;
			object record;

			// Copies each entry by key and value; keys must be boxed ints, or the cast throws
			// InvalidCastException. Keys from a SortedList are already unique, so Add does not
			// meet a duplicate.
			for ( e = 0; e < _DieHandles.Count; e++)
			{
				f = (int)_DieHandles.GetKey(e);
				record = _DieHandles.GetByIndex(e);
				handleMap.Add(f, record);
			}

			// Each entry must look like "A17;2048", giving key "A17" and size 2048. An entry
			// without ';' throws IndexOutOfRangeException, and a non-numeric size throws
			// FormatException. Fields after the second are ignored.
			for ( int i = 0; i < ar.Count; i++ )
			{
				string s = (string)ar[i]; 
				string[] s1 = s.Split(';');
				resultKeys.Add(s1[0]);
				resultSizes.Add(Convert.ToInt32(s1[1]));
			}
			// One result per entry of ar, so an empty ar gives a count of 0.
			resultCount = resultKeys.Count;
			// A null HighLightList throws NullReferenceException here.
			highlightTerms = HighLightList.ToString();
			captionBarEnabled = true;

            // Docking is set up after InitializeComponent, because the panels it uses as inner and
            // outer controls must exist first.
            dockingManager = new DockingManager(this, VisualStyle.Office2003);
			dockingManager.ResizeBarVector = 2;
			dockingManager.InnerControl = dockInnerPanel;
			dockingManager.OuterControl = dockOuterPanel;
			dockingManager.OuterControl = gridPanel;
            Content c = CreatePropertiesContent();
			// The pane is 250 by 500 pixels both when docked and when floating.
			c.DisplaySize = new Size(250, 500);
			c.FloatingSize = new Size(250, 500);
            this.ApplyContentSettings(c);

			// Suspending layout while the content is docked lets the form lay itself out once,
			// after the pane is in place.
			SuspendLayout();
            dockingManager.AddContentWithState(c, State.DockRight);
			ResumeLayout();
		}

		#endregion

	}
}

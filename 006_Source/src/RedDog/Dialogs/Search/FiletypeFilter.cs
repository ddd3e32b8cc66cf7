/*
 * Builds two borderless child forms for a search dialog's filter area: one shows file types as a
 * checkable tree, the other lists database connections as a scrolling column of checkboxes. Each
 * constructor stores the caller's handlers, lists and resources first and only then runs
 * InitializeComponent, which reads them to build the controls. Both panels pass a title-bar arrow
 * click on to the caller and dock the title bar according to the arrow's direction. Afterwards the
 * caller resets the displayed counts with ClearFileTypeCounts or ResetDatabaseCounts, and
 * reapplies file-type visibility with ApplyVisibilityFilter.
 */
namespace BrameRia.RedDog
{
/// <summary>
/// Shows the file-type list as a tree: entry 0 is a bold select-all root, category entries hang
/// under it, and each non-category entry hangs under the nearest category before it.
/// </summary>
public class FileTypeFilterPanel : System.Windows.Forms.Form {
    private System.EventHandler arrowClickHandler;
    private System.EventHandler checkedChangedHandler;
    
    private Crownwood.DotNetMagic.Controls.TitleBar titleBar;
    
    public Crownwood.DotNetMagic.Controls.TreeControl FileTypeTree;
    
    private System.Windows.Forms.ImageList iconList;
    
    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// Index 0 is the root entry and later indexes are categories or file types. The same index is
    /// used for the TreeNodes slot, the image index and the node Tag.
    /// </summary>
    private System.Collections.ArrayList fileTypeItems;
    
    /// <summary>
    /// Runs parallel to fileTypeItems, so fileTypeItems[p] and TreeNodes[p] always describe the
    /// same entry.
    /// </summary>
    public Crownwood.DotNetMagic.Controls.Node[] TreeNodes;
    
    /// <summary>
    /// Counts the checked non-category entries found on the last pass, which are the leaf nodes
    /// left visible.
    /// </summary>
    public int CheckedCount = 0;
    
    private System.Resources.ResourceManager resourceManager;
    
    private string language = "de";
    
    public FileTypeFilterPanel(
            string preText, 
            string text, 
            string postText, 
            Crownwood.DotNetMagic.Controls.ArrowButton arrow, 
            System.EventHandler arrowClick, 
            System.Windows.Forms.ImageList _iconList, 
            System.Collections.ArrayList _arrMyIcons, 
            System.EventHandler _checkBox_CheckedChanged, 
            string sLanguage, 
            System.Resources.ResourceManager RM) {
        // These must be set before InitializeComponent, which sizes TreeNodes from fileTypeItems,
        // reads tooltips through resourceManager and binds checkedChangedHandler.Invoke; binding
        // from a null handler throws there.
        checkedChangedHandler = _checkBox_CheckedChanged;
        iconList = _iconList;
        fileTypeItems = _arrMyIcons;
        resourceManager = RM;
        CheckedCount = 0;
        InitializeComponent();
        // With TopLevel off, the form can be added as a child control inside another container.
        this.TopLevel = false;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        ((System.Windows.Forms.Control)(this.titleBar)).Text = preText;
        this.titleBar.ArrowButton = arrow;
        this.titleBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
        this.arrowClickHandler = arrowClick;
        // Up, Down and None place the title bar across the top, while Right and Left dock it to
        // that side.
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Up)
            || (arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Down)
            || (arrow == Crownwood.DotNetMagic.Controls.ArrowButton.None)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
        }
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Right)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Right;
        }
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Left)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Left;
        }
    }
    
    protected override void Dispose(bool disposing) {
        if (((disposing) 
                    && (this.components != null))) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Builds the root node, then walks entries 1 onward. A category becomes a hidden child of the
    /// root and the current parent. A file type is added under that parent with text "0" and is
    /// hidden unless checked; if it is checked, its category is shown and CheckedCount grows.
    /// Example: All, Docs(category), Word(checked), Excel(unchecked) shows Docs and Word and gives
    /// CheckedCount 1. Entry 1 must be a category, because the parent index starts at -1.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchForm));
        this.titleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
        this.FileTypeTree = new Crownwood.DotNetMagic.Controls.TreeControl();
        this.TreeNodes = new Crownwood.DotNetMagic.Controls.Node[fileTypeItems.Count];
        base.SuspendLayout();
        // 
        // titleBar1
        // 
        this.titleBar.ArrowButton = Crownwood.DotNetMagic.Controls.ArrowButton.Down;
        this.titleBar.Location = new System.Drawing.Point(0, 0);
        this.titleBar.MouseOverColor = System.Drawing.Color.Empty;
        this.titleBar.Name = "titleBar1";
        this.titleBar.Size = new System.Drawing.Size(24, 24);
        this.titleBar.TabIndex = 0;
        this.titleBar.Text = "titleBar1";
        this.titleBar.ButtonClick += new System.EventHandler(this.OnTitleBarButtonClick);
        // 
        // treeControl1
        // 
        this.FileTypeTree.BorderColor = System.Drawing.Color.White;
        this.FileTypeTree.BorderStyle = Crownwood.DotNetMagic.Controls.TreeBorderStyle.None;
        this.FileTypeTree.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.Normal;
        this.FileTypeTree.FocusNode = null;
        this.FileTypeTree.GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
        this.FileTypeTree.HotBackColor = System.Drawing.Color.Empty;
        this.FileTypeTree.HotForeColor = System.Drawing.Color.Empty;
        this.FileTypeTree.ImageList = this.iconList;
        this.FileTypeTree.Location = new System.Drawing.Point(5, 40);
        this.FileTypeTree.Name = "treeControl1";
        this.FileTypeTree.SelectedNode = null;
        this.FileTypeTree.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
        this.FileTypeTree.Size = new System.Drawing.Size(184, 344);
        this.FileTypeTree.TabIndex = 0;
        this.FileTypeTree.Text = "treeControl1";
        this.FileTypeTree.BoxVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.All;
        this.FileTypeTree.LineVisibility = Crownwood.DotNetMagic.Controls.LineBoxVisibility.All;
        this.FileTypeTree.Dock = System.Windows.Forms.DockStyle.Fill;
        this.FileTypeTree.MinimumNodeHeight = 80;
        // 
        // node1
        // 
        this.TreeNodes[0] = new Crownwood.DotNetMagic.Controls.Node();
        this.TreeNodes[0].Checked = true;
        this.TreeNodes[0].CheckState = Crownwood.DotNetMagic.Controls.CheckState.Checked;
        this.TreeNodes[0].CheckStates = Crownwood.DotNetMagic.Controls.NodeCheckStates.Normal;
        this.TreeNodes[0].CheckStateChanged += new System.EventHandler(this.checkedChangedHandler.Invoke);
        this.TreeNodes[0].Expanded = true;
        this.TreeNodes[0].Selectable = false;
        this.TreeNodes[0].ImageIndex = 0;
        SearchForm.CheckableItem item = ((SearchForm.CheckableItem)(this.fileTypeItems[0]));
        this.TreeNodes[0].Text = item.Label;
        this.TreeNodes[0].NodeFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        this.TreeNodes[0].Tooltip = this.resourceManager.GetString("frmSearchDlgXP.SelectDeselectALL");
        this.TreeNodes[0].Tag = 0;
        int iNode_Root = -1;
        int iNode_Active = -1;
        int p;
        for (p = 1; (p < this.fileTypeItems.Count);
        p++) {
            item = ((SearchForm.CheckableItem)(this.fileTypeItems[p]));
            this.TreeNodes[p] = new Crownwood.DotNetMagic.Controls.Node();
            this.TreeNodes[p].Checked = true;
            this.TreeNodes[p].CheckState = Crownwood.DotNetMagic.Controls.CheckState.Checked;
            this.TreeNodes[p].Expanded = true;
            this.TreeNodes[p].Selectable = false;
            this.TreeNodes[p].Tag = p;
            this.TreeNodes[p].ImageIndex = p;
            this.TreeNodes[p].Text = item.Label;
            if (item.IsCategory) {
                iNode_Active = p;
                this.TreeNodes[p].CheckStates = Crownwood.DotNetMagic.Controls.NodeCheckStates.Normal;
                this.TreeNodes[0].Nodes.AddRange(new Crownwood.DotNetMagic.Controls.Node[] {
                                this.TreeNodes[p]});
                this.TreeNodes[p].CheckStateChanged += new System.EventHandler(this.checkedChangedHandler.Invoke);
                iNode_Root = p;
                this.TreeNodes[p].NodeFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
                this.TreeNodes[p].Text = item.Label;
                this.TreeNodes[p].Tooltip = (this.resourceManager.GetString("frmSearchDlgXP.SelectDeselect") 
                            + (" \"" 
                            + (item.Label + "\"")));
                this.TreeNodes[p].Visible = false;
            }
            else {
                this.TreeNodes[p].CheckStates = Crownwood.DotNetMagic.Controls.NodeCheckStates.Normal;
                this.TreeNodes[p].CheckStateChanged += new System.EventHandler(this.checkedChangedHandler.Invoke);
                this.TreeNodes[iNode_Root].Nodes.AddRange(new Crownwood.DotNetMagic.Controls.Node[] {
                                this.TreeNodes[p]});
                this.TreeNodes[p].NodeFont = new System.Drawing.Font("Tahoma", 8.25F);
                this.TreeNodes[p].Text = "0";
                this.TreeNodes[p].Tooltip = this.GetFileTypeTooltip(p);
                // only visible if the according filetype is in the search...
                if ((item.IsChecked == false)) {
                    this.TreeNodes[p].Visible = false;
                }
                else {
                    this.TreeNodes[iNode_Active].Visible = true;
                    CheckedCount++;
                }
            }
        }
        this.FileTypeTree.Nodes.AddRange(new Crownwood.DotNetMagic.Controls.Node[] {
                        this.TreeNodes[0]});
        // 
        // FiletypeFilter
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(292, 266);
        this.Controls.Add(this.FileTypeTree);
        this.Controls.Add(this.titleBar);
        this.Name = "FiletypeFilterDesign";
        this.Text = "todelete4";
        base.ResumeLayout(false);

    }
    
    /// <summary>
    /// Resets each file-type node's text to "0". Category nodes keep their labels, and index 0 is
    /// skipped.
    /// </summary>
    public void ClearFileTypeCounts() {
        SearchForm.CheckableItem item;
        int i = 1;
        for (; (i < this.fileTypeItems.Count); i = (i + 1)) {
            item = ((SearchForm.CheckableItem)(this.fileTypeItems[i]));
            if ((item.IsCategory == false)) {
                this.TreeNodes[i].Text = "0";
            }
        }
    }

    /// <summary>
    /// Forwards the click only when the caller supplied a handler, so passing null simply disables
    /// the arrow.
    /// </summary>
    private void OnTitleBarButtonClick(object sender, System.EventArgs e) {
        if ((this.arrowClickHandler != null)) {
            this.arrowClickHandler(sender, e);
        }
    }
    
    public Crownwood.DotNetMagic.Controls.TitleBar TitleBarControl {
        get {
            return this.titleBar;
        }
    }

    /// <summary>
    /// This fixed value does not read the title bar, whose designer size is 24 by 24.
    /// </summary>
    public System.Drawing.Size TitleBarSize {
        get {
            return new System.Drawing.Size(23, 23);
        }
    }

    
    // 
    // Functions
    // 
    public string GetFileTypeTooltip(int e) {
        // Builds a tooltip by joining a localized prefix with a type name for the given list
        // index. Indexes that have no case, such as 1, 6 or 12, fall through to the unknown-type
        // text in default. For example, 13 gives the prefix plus "Acrobat *.pdf".
        switch (e) {
            case 0:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeUnknown"));
            case 2:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Word *.doc");
            case 3:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Excel *.xls");
            case 4:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Powerpoint *.ppt");
            case 5:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Access *.mdb");
            case 7:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "EMail");
            case 8:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeKontakt"));
            case 9:
                return (this.resourceManager.GetString("frmSearchDlg.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeNode"));
            case 10:
                return (this.resourceManager.GetString("frmSearchDlg.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeTask"));
            case 11:
                return (this.resourceManager.GetString("frmSearchDlg.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeAppointment"));
            case 13:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType")
                            + "Acrobat *.pdf");
            case 14:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Extended XML *.xml");
            case 15:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "HTML *.htm; *.html");
            case 16:
                return (this.resourceManager.GetString("frmSearchDlgXP.FileType") 
                            + "Text(ANSI) *.txt");
            case 17:
                return (this.resourceManager.GetString("frmSearchDlg.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeUnknown"));
            default:
                return (this.resourceManager.GetString("frmSearchDlg.FileType") 
                            + this.resourceManager.GetString("frmSearchDlgXP.FileTypeUnknown"));				
        }
    }
    
    /// <summary>
    /// Repeats the visibility pass from InitializeComponent on the current IsChecked values. Each
    /// node is first made visible, then categories are hidden and reshown only if one of their
    /// children is checked. Unchecked file types are hidden, and checked ones are counted. As in
    /// the build step, entry 1 must be a category, or test is still -1 when a file type is indexed.
    /// </summary>
    public void ApplyVisibilityFilter() {
        int test = -1;
        CheckedCount = 0;
        for (int p = 1; (p < this.fileTypeItems.Count); p++) {
            SearchForm.CheckableItem item = ((SearchForm.CheckableItem)(this.fileTypeItems[p]));
            this.TreeNodes[p].Visible = true;
            if (item.IsCategory) {
                test = p;
                this.TreeNodes[p].Visible = false;
            }
            else if ((item.IsChecked == false)) {
                 this.TreeNodes[p].Visible = false;
            }
            else {
                this.TreeNodes[test].Visible = true;
                CheckedCount++;
            }
        }
    }
}
/// <summary>
/// Lists one row per server connection, each row being a number picture, a name label and a
/// checkbox whose text holds a count. The rows sit in a scroll panel moved by a separate scroll
/// bar, with a single-database-mode checkbox below.
/// </summary>
public class DatabaseFilterPanel : System.Windows.Forms.Form {
    private System.Resources.ResourceManager resourceManager;
    private System.EventHandler arrowClickHandler;
    private System.EventHandler databaseCheckedChangedHandler;
    private System.EventHandler singleModeCheckedChangedHandler;
    private System.Windows.Forms.ContextMenu databasesContextMenu;
    private Crownwood.DotNetMagic.Controls.TitleBar titleBar;
    private System.Windows.Forms.ImageList numberImageList;
    /// <summary>
    /// Indexed by connection position, the same index used for the menu commands and the number
    /// images.
    /// </summary>
    public System.Windows.Forms.CheckBox[] DatabaseCheckBoxes;
    private System.Windows.Forms.PictureBox[] databasePictures;
    public System.Windows.Forms.Label[] DatabaseLabels;
    public System.Windows.Forms.CheckBox SingleDbModeCheckBox;
    private System.ComponentModel.IContainer components;
    private BrameRia.Connection.ServerConnection serverConnection;
    private Crownwood.DotNetMagic.Menus.MenuCommand databasesMenu;
    private System.Windows.Forms.Panel outerPanel;
    private System.Windows.Forms.Panel innerPanel;
    private System.Windows.Forms.Panel bottomPanel;
    private System.Windows.Forms.Panel scrollPanel;
    private System.Windows.Forms.VScrollBar verticalScrollBar;
    /// <summary>
    /// Pixel bottom of the last row that is shown. It sets the scroll panel's height, which
    /// OnOuterPanelResize compares with the visible area.
    /// </summary>
    private int contentHeight = 0;
    
    public DatabaseFilterPanel(
            string preText, 
            string text, 
            string postText, 
            Crownwood.DotNetMagic.Controls.ArrowButton arrow, 
            System.EventHandler arrowClick, 
            BrameRia.Connection.ServerConnection _ServerConn, 
            Crownwood.DotNetMagic.Menus.MenuCommand _mnuDatabases, 
            System.EventHandler _ChkBoxDB_CheckedChanged, 
            System.Windows.Forms.ContextMenu _comDatenbanken, 
            System.EventHandler _chkDBSingleMode_CheckedChanged, 
            string sLanguage, 
            System.Resources.ResourceManager RM) {
        // These are stored before InitializeComponent, which reads the connection count and menu
        // commands and binds both CheckedChanged handlers through Invoke.
        this.resourceManager = RM;
        this.databaseCheckedChangedHandler = _ChkBoxDB_CheckedChanged;
        this.serverConnection = _ServerConn;
        this.databasesMenu = _mnuDatabases;
        this.databasesContextMenu = _comDatenbanken;
        this.singleModeCheckedChangedHandler = _chkDBSingleMode_CheckedChanged;
        InitializeComponent();
        this.TopLevel = false;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        ((System.Windows.Forms.Control)(this.titleBar)).Text = preText;
        this.titleBar.ArrowButton = arrow;
        this.titleBar.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
        this.arrowClickHandler = arrowClick;
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Up)
            || (arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Down)
            || (arrow == Crownwood.DotNetMagic.Controls.ArrowButton.None)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
        }
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Right)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Right;
        }
        if ((arrow == Crownwood.DotNetMagic.Controls.ArrowButton.Left)) {
            this.titleBar.Dock = System.Windows.Forms.DockStyle.Left;
        }
    }
    
    protected override void Dispose(bool disposing) {
        if (((disposing) 
                    && (this.components != null))) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
    
    /// <summary>
    /// Sizes the control arrays from the connection count and loads the number images, then builds
    /// the rows before any panel is configured. The scroll panel takes its height from
    /// contentHeight. If BuildDatabaseControls returns early, that height stays 0. Panels nest as
    /// outer (fill) holding inner (fill: scroll bar docked right plus a free-floating scroll panel)
    /// and bottom (22 pixels, single-mode checkbox).
    /// </summary>
    private void InitializeComponent() {
        int p = serverConnection.CountServerConnections();
        int tmpTop = 0;
        AppState.Connection.GetSelectedIndex();
        this.titleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchForm));
        this.numberImageList = new System.Windows.Forms.ImageList(this.components);
        this.DatabaseCheckBoxes = new System.Windows.Forms.CheckBox[p];
        this.databasePictures = new System.Windows.Forms.PictureBox[serverConnection.CountServerConnections() + 2];
        this.DatabaseLabels = new System.Windows.Forms.Label[serverConnection.CountServerConnections() + 2];
        this.SingleDbModeCheckBox = new System.Windows.Forms.CheckBox();
        this.outerPanel = new System.Windows.Forms.Panel();
        this.innerPanel = new System.Windows.Forms.Panel();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.scrollPanel = new System.Windows.Forms.Panel();
        this.verticalScrollBar = new System.Windows.Forms.VScrollBar();
        base.SuspendLayout();
        // 
        // titleBar
        // 
        this.titleBar.ArrowButton = Crownwood.DotNetMagic.Controls.ArrowButton.Down;
        this.titleBar.Location = new System.Drawing.Point(0, 0);
        this.titleBar.MouseOverColor = System.Drawing.Color.Empty;
        this.titleBar.Name = "titleBar";
        this.titleBar.Size = new System.Drawing.Size(24, 24);
        this.titleBar.TabIndex = 0;
        this.titleBar.Text = "titleBar1";
        this.titleBar.ButtonClick += new System.EventHandler(this.OnTitleBarButtonClick);
        // 
        // imageList1
        // 
        this.numberImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        this.numberImageList.ImageSize = new System.Drawing.Size(16, 16);
        this.numberImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("NumberList.ImageStream")));
        this.numberImageList.TransparentColor = System.Drawing.Color.Transparent;
        this.contentHeight = 0;
        this.BuildDatabaseControls(true);
        this.scrollPanel.Height = this.contentHeight;
        // 
        // panDatabaseMainOuter
        // 
        this.outerPanel.ContextMenu = this.databasesContextMenu;
        // 
        // chkDBSingleMode
        // 
        this.SingleDbModeCheckBox.Checked = true;
        this.SingleDbModeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.SingleDbModeCheckBox.Location = new System.Drawing.Point(23, 0);
        this.SingleDbModeCheckBox.Name = "chkDBSingleMode";
        this.SingleDbModeCheckBox.Size = new System.Drawing.Size(112, 24);
        this.SingleDbModeCheckBox.TabIndex = 3;
        this.SingleDbModeCheckBox.Text = this.resourceManager.GetString("frmSearchDlgXP.DatabaseSingleDBMode");
        this.SingleDbModeCheckBox.CheckedChanged += new System.EventHandler(this.singleModeCheckedChangedHandler.Invoke);
        this.bottomPanel.Controls.Add(this.SingleDbModeCheckBox);
        // 
        // panDatabaseMainOuter
        // 
        this.outerPanel.Name = "panDatabaseMainOuter";
        this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.outerPanel.Top = tmpTop;
        this.outerPanel.Left = 0;
        this.outerPanel.BackColor = System.Drawing.Color.White;
        this.outerPanel.Resize += new System.EventHandler(this.OnOuterPanelResize);
        // 
        // panDatabaseMainInner
        // 
        this.innerPanel.Name = "panDatabaseMainInner";
        this.innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.innerPanel.Top = 0;
        this.innerPanel.Left = 0;
        this.innerPanel.BackColor = System.Drawing.Color.White;
        // 
        // panDatabaseBottomInner
        // 
        this.bottomPanel.Name = "panDatabaseBottomInner";
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Top = 0;
        this.bottomPanel.Left = 0;
        this.bottomPanel.Height = 22;
        this.bottomPanel.BackColor = System.Drawing.Color.White;
        // 
        // panDatabaseScroll
        // 
        this.scrollPanel.Name = "panDatabaseScroll";
        this.scrollPanel.Dock = System.Windows.Forms.DockStyle.None;
        this.scrollPanel.Top = 0;
        this.scrollPanel.Left = 0;
        this.scrollPanel.BackColor = System.Drawing.Color.White;
        // 
        // vScrollerDatabase
        // 
        this.verticalScrollBar.Name = "vScrollerDatabase";
        this.verticalScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
        this.verticalScrollBar.Value = 1;
        this.verticalScrollBar.Minimum = 1;
        this.verticalScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScroll);
        //
        // Add to Forms
        //
        this.innerPanel.Controls.Add(this.verticalScrollBar);
        this.innerPanel.Controls.Add(this.scrollPanel);
        this.outerPanel.Controls.Add(this.innerPanel);
        this.outerPanel.Controls.Add(this.bottomPanel);
        // 
        // DatabaseFilterDesign
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.outerPanel);
        this.Controls.Add(this.titleBar);
        this.Name = "todelete4";
        this.Text = "todelete4";
        base.ResumeLayout(false);
    }
    
    /// <summary>
    /// Decides whether a scroll bar is needed by comparing content height with visible height, and
    /// resets the scroll position to the top each time.
    /// </summary>
    private void OnOuterPanelResize(object sender, System.EventArgs e) {
        {
            int diff = 0;
            // Example: content 300 and visible 200 give diff 100, so the bar shows with Maximum
            // 108. Content 150 gives diff -50, which hides the bar and uses the full width.
            diff = this.scrollPanel.Height - this.innerPanel.Height;
            this.scrollPanel.Top = 0;
            if ((diff > 0)) {
                this.verticalScrollBar.Visible = true;
                this.verticalScrollBar.Maximum = (diff + 8);
                this.verticalScrollBar.Value = 1;
                this.scrollPanel.Left = 0;
                this.scrollPanel.Width = (this.innerPanel.Width - this.verticalScrollBar.Width - 1);
            }
            else {
                this.verticalScrollBar.Visible = false;
                this.scrollPanel.Top = 0;
                this.scrollPanel.Left = 0;
                this.scrollPanel.Width = this.innerPanel.Width;
            }
        }
    }

    private void OnScroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
        // Scrolling moves the whole content panel upward. A value of 50 puts its top at -50, so
        // rows start 50 pixels above the visible edge.
        this.scrollPanel.Top = -(e.NewValue);
    }
    
    //
    // Functions
    //
    public void ResetDatabaseCounts() {
        {
            // Expects the rows to exist; if BuildDatabaseControls returned early, the array slots
            // are still null.
            int p = 0;
            for (; (p < serverConnection.CountServerConnections());
            p = (p + 1)) {
                this.DatabaseCheckBoxes[p].Text = "0";
            }
        }
    }
    
    private void OnTitleBarButtonClick(object sender, System.EventArgs e) {
        if ((this.arrowClickHandler != null)) {
            this.arrowClickHandler(sender, e);
        }
    }
    
    public Crownwood.DotNetMagic.Controls.TitleBar TitleBarControl {
        get {
            return this.titleBar;
        }
    }
    
    public System.Drawing.Size TitleBarSize {
        get {
            return new System.Drawing.Size(23, 23);
        }
    }

    public void BuildDatabaseControls(bool e) 
        {
            // Nothing is built when AppState.StartIndex is below 3, which leaves contentHeight at
            // 0 and the arrays empty.
            if ((AppState.StartIndex < 3)) {
                return;
            }
            int P;
            // Passing false means this is a rebuild, so the previous row controls are taken off
            // the scroll panel before new ones replace them in the arrays.
            if ((e == false)) {
                for (P = 0; (P < serverConnection.CountServerConnections());
                P = (P + 1)) {
                    this.scrollPanel.Controls.Remove(this.DatabaseCheckBoxes[P]);
                    this.scrollPanel.Controls.Remove(this.databasePictures[P]);
                    this.scrollPanel.Controls.Remove(this.DatabaseLabels[P]);
                }
            }
            // NiW counts the rows actually shown, and each row is 44 pixels tall. Hidden
            // connections do not advance it, so they leave no gap.
            int NiW = 0;
            int y = 8;
            int h = 24;
            int c = serverConnection.CountServerConnections();
            for (int p = 0; (p < serverConnection.CountServerConnections()); p = (p + 1)) {
                this.DatabaseLabels[p] = new System.Windows.Forms.Label();
                // For shown row n, the label sits at 8+44n, the checkbox at 24+44n and the picture
                // at 29+44n. For example, row 1 puts its picture at 73.
                this.DatabaseLabels[p].Location = new System.Drawing.Point(10, (y + (NiW * 44)));
                this.DatabaseLabels[p].Name = "lblBoxDB";
                this.DatabaseLabels[p].Size = new System.Drawing.Size(105, 16);
                this.DatabaseLabels[p].TabIndex = 20;
                this.DatabaseLabels[p].FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.DatabaseLabels[p].Text = serverConnection.GetIndexName(p);
                this.DatabaseLabels[p].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.scrollPanel.Controls.Add(this.DatabaseLabels[p]);
                this.DatabaseCheckBoxes[p] = new System.Windows.Forms.CheckBox();
                this.DatabaseCheckBoxes[p].Text = "0";
                this.DatabaseCheckBoxes[p].FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.scrollPanel.Controls.Add(this.DatabaseCheckBoxes[p]);
                this.databasePictures[p] = new System.Windows.Forms.PictureBox();
                this.databasePictures[p].Image = this.numberImageList.Images[p];
                this.databasePictures[p].Location = new System.Drawing.Point(4, (h 
                                + ((NiW * 44) 
                                + 5)));
                this.databasePictures[p].Size = new System.Drawing.Size(20, 20);
                this.databasePictures[p].Tag = p;
                this.scrollPanel.Controls.Add(this.databasePictures[p]);
                this.DatabaseCheckBoxes[p].ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.DatabaseCheckBoxes[p].ImageIndex = p;
                this.DatabaseCheckBoxes[p].ImageList = this.numberImageList;
                this.DatabaseCheckBoxes[p].Location = new System.Drawing.Point(27, (h 
                                + (NiW * 44)));
                this.DatabaseCheckBoxes[p].Name = "ChkBoxDB";
                this.DatabaseCheckBoxes[p].Size = new System.Drawing.Size(167, 20);
                this.DatabaseCheckBoxes[p].TabIndex = 18;
                // Checked is set before the handler is attached below, so building the row does
                // not fire the caller's CheckedChanged.
                this.DatabaseCheckBoxes[p].Checked = true;
                this.DatabaseCheckBoxes[p].Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                this.DatabaseCheckBoxes[p].Text = "0";
                this.DatabaseCheckBoxes[p].TextAlign = System.Drawing.ContentAlignment.BottomRight;
                // The Tag keeps the matching menu command's checked state as it was when the row
                // was built.
                this.DatabaseCheckBoxes[p].Tag = this.databasesMenu.MenuCommands[p].Checked;
                this.DatabaseCheckBoxes[p].CheckedChanged += new System.EventHandler(this.databaseCheckedChangedHandler.Invoke);
                this.databasePictures[p].BringToFront();
                // A menu command that is enabled gives a shown row, which is greyed out when the
                // command is unchecked. A disabled command hides the whole row.
                if (this.databasesMenu.MenuCommands[p].Enabled) {
                    this.DatabaseCheckBoxes[p].Visible = true;
                    this.DatabaseCheckBoxes[p].Enabled = true;
                    this.DatabaseLabels[p].Visible = true;
                    this.DatabaseLabels[p].Enabled = true;
                    this.databasePictures[p].Visible = true;
                    this.databasePictures[p].Enabled = true;
                    // Tracks the bottom of the picture, the lowest control in the row. With two
                    // shown rows, the last picture's top is 73 and its height 20, so contentHeight
                    // is 93.
                    this.contentHeight = (this.databasePictures[p].Top + this.databasePictures[p].Height);
                    if ((this.databasesMenu.MenuCommands[p].Checked == false)) {
                        this.DatabaseCheckBoxes[p].Visible = true;
                        this.DatabaseCheckBoxes[p].Enabled = false;
                        this.DatabaseLabels[p].Visible = true;
                        this.DatabaseLabels[p].Enabled = false;
                        this.databasePictures[p].Visible = true;
                        this.databasePictures[p].Enabled = false;
                    }
                    NiW++;
                }
                else {
                    this.DatabaseCheckBoxes[p].Visible = false;
                    this.DatabaseCheckBoxes[p].Visible = false;
                    this.DatabaseLabels[p].Visible = false;
                    this.DatabaseLabels[p].Enabled = false;
                    this.databasePictures[p].Visible = false;
                    this.databasePictures[p].Enabled = false;
                }
            }
        }
}
}

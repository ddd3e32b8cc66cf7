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

		private const string BodyEndTag = "</TheText></Text></_g10_body></root>";

		private string pendingText;

		private ArrayList programList;

		private DisplayMode displayMode;

		private ArrayList hiddenItems;

		private string selectedPath;

		private System.Resources.ResourceManager resources;

		private int storedIndex;

		private int storedCount;

		private ArrayList categoryModes;

		private ArrayList linkedItemPaths;

		private ArrayList externalItemPaths;

		private string savedCategoryPaths;

		private int positionX;

		private int positionY;

		private double scaleX;

		private double scaleY;

		private bool isLoading;

		private ArrayList foundItems;

		private ArrayList searchResults;

		private ArrayList contents;

		private ArrayList extraContents;

		private ArrayList miscItems;

		private string lastDocument;

		private int lastMouseX;

		private int lastMouseY;

		private bool mouseHeld;

		private bool activatedExternally;

		private MenuCommand[] programCommands;

		private Node treeNode1;

		private Node treeNode2;

		private Node treeNode3;

		private Node treeNode4;

		private Node treeNode5;

		private Node treeNode6;

		private Node treeNode7;

		private Node treeNode8;

		private Node treeNode9;

		private Node treeNode10;

		private Node treeNode11;

		private string lastFileName;

		private TabGroupLeaf tabLeaf1;

		private TabGroupLeaf tabLeaf2;

		private TabGroupLeaf tabLeaf3;

		private TabGroupLeaf tabLeaf4;

		private TabGroupLeaf tabLeaf5;

		private ContextMenu contextMenu;

		private System.Windows.Forms.MenuItem[] contextMenuItems;

		private ArrayList tempFiles;

		private System.Windows.Forms.Form ownerForm;

		private Font titleFont;

		private Color titleColor;

		private Font textFont;

		private Color textColor;

		private Font noteFont;

		private Color noteColor;

		public bool KeepTempFiles;

		private System.Windows.Forms.MenuItem menuItem1;

		private System.Windows.Forms.MenuItem menuItem2;

		private SearchDlg.SearchSettings searchSettings;

		private int selectedIndex;

		private System.Windows.Forms.ImageList imageList1;

		private DockingManager dockingManager;

		private bool initialized;

		private bool updating;

		private int currentMode;

		public ContactFilterPanel ContactFilter;

		public FileTypeFilterPanel FileTypeFilter;

		private PriorityFilter priorityFilter;

		private DatabaseFilterPanel databaseFilter;

		private EmailFilterGroup emailFilter;

		private TimeFilterForm timeFilter;

		private WebSearchDialog webSearch;

		private Color highlightColor;

		private Point lastMousePosition;

		private PopupMenu popupMenu;

		private MenuCommand menuCommand1;

		private MenuCommand menuCommand2;

		private MenuCommand menuCommand3;

		private MenuCommand menuCommand4;

		private MenuCommand menuCommand5;

		private MenuCommand menuCommand6;

		private MenuCommand menuCommand7;

		private MenuCommand menuCommand8;

		private MenuCommand menuCommand9;

		private MenuCommand menuCommand10;

		private MenuCommand menuCommand11;

		private MenuCommand menuCommand12;

		private MenuCommand menuCommand13;

		private MenuCommand menuCommand14;

		private MenuCommand menuCommand15;

		private MenuCommand menuCommand16;

		private MenuCommand menuCommand17;

		private MenuCommand menuCommand18;

		private MenuCommand menuCommand19;

		private MenuCommand menuCommand20;

		private MenuCommand menuCommand21;

		private MenuCommand menuCommand22;

		private MenuCommand menuCommand23;

		private MenuCommand menuCommand24;

		private MenuCommand menuCommand25;

		private MenuCommand menuCommand26;

		private PopupMenu popupMenu2;

		private MenuCommand menuCommand27;

		private MenuCommand menuCommand28;

		private MenuCommand menuCommand29;

		private MenuCommand menuCommand30;

		private MenuCommand menuCommand31;

		private StatusBarControl statusBar;

		private System.Windows.Forms.Timer timer;

		private System.Windows.Forms.ImageList imageList2;

		private System.Windows.Forms.ImageList imageList3;

		private System.Windows.Forms.ImageList iconImages;

		private Panel mainPanel;

		private System.ComponentModel.IContainer components;

		private MenuControl menuControl;

		private Crownwood.DotNetMagic.Controls.TabPage tabPage;

		private TreeControl treeControl;

		private Crownwood.DotNetMagic.Controls.TabControl tabControl;

		private PictureBox pictureBox;

		private MenuCommand menuCommand32;

		private ButtonCommand buttonCommand1;

		private ButtonCommand buttonCommand2;

		private ButtonWithStyle styleButton1;

		private ButtonWithStyle styleButton2;

		private ButtonWithStyle styleButton3;

		private ButtonWithStyle styleButton4;

		private ButtonWithStyle styleButton5;

		private ButtonWithStyle styleButton6;

		private ButtonCommand buttonCommand3;

		private System.Windows.Forms.ImageList databaseIcons;

		private ButtonCommand buttonCommand4;

		private XPPanel.XPPanel xpPanel1;

		private Panel panel1;

		private ToolControl toolControl1;

		public ButtonCommand IndexUpdateButton;

		public ButtonCommand FileWatcherButton;

		private Panel panel2;

		private XPPanel.XPPanel xpPanel2;

		private ButtonWithStyle styleButton7;

		private ButtonWithStyle prioButton;

		private ButtonWithStyle styleButton8;

		private ButtonWithStyle headerButton;

		private ButtonWithStyle styleButton9;

		private ToolControl toolControl2;

		private XPPanel.XPPanel xpPanel3;

		private System.Windows.Forms.Label label1;

		private ButtonWithStyle styleButton10;

		private ButtonWithStyle styleButton11;

		private MenuCommand menuCommand33;

		private MenuCommand menuCommand34;

		private MenuCommand menuCommand35;

		private MenuCommand databaseMenuCommand;

		private MenuCommand menuCommand36;

		private MenuCommand menuCommand37;

		private MenuCommand menuCommand38;

		private MenuCommand menuCommand39;

		private MenuCommand menuCommand40;

		private MenuCommand menuCommand41;

		private MenuCommand menuCommand42;

		private System.Windows.Forms.Label label2;

		private ButtonWithStyle styleButton12;

		private ButtonWithStyle styleButton13;

		private System.Windows.Forms.ImageList imageList4;

		private System.Windows.Forms.ImageList imageList5;

		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Label label3;

		private XPPanel.XPPanel xpPanel4;

		private XPPanel.XPPanel xpPanel5;

		private Panel panel3;

		private Panel panel4;

		private SeparatorCommand separator1;

		private SeparatorCommand separator2;

		private StatusPanel statusPanel1;

		private ButtonCommand buttonCommand5;

		private MenuCommand menuCommand43;

		private MenuCommand menuCommand44;

		private MenuCommand menuCommand45;

		private MenuCommand menuCommand46;

		private MenuCommand menuCommand47;

		private MenuCommand menuCommand48;

		private MenuCommand menuCommand49;

		private ButtonCommand buttonCommand6;

		private ButtonCommand buttonCommand7;

		private StatusPanel statusPanel2;

		private StatusPanel statusPanel3;

		private System.Windows.Forms.ImageList imageList6;

		private MenuCommand menuCommand50;

		private MenuCommand menuCommand51;

		private MenuCommand menuCommand52;

		private MenuCommand menuCommand53;

		private MenuCommand menuCommand54;

		private MenuCommand menuCommand55;

		private MenuCommand menuCommand56;

		private System.Windows.Forms.ImageList imageList7;

		private MenuCommand menuCommand57;

		private MenuCommand menuCommand58;

		private MenuCommand menuCommand59;

		private MenuCommand menuCommand60;

		private FontDialog fontDialog;

		private ButtonWithStyle styleButton14;

		private StatusPanel statusPanel4;

		private StatusPanel statusPanel5;

		private StatusPanel statusPanel6;

		private StatusPanel statusPanel7;

		private StatusPanel statusPanel8;

		private System.Windows.Forms.ImageList imageList8;

		private MenuCommand menuCommand61;

		private MenuCommand menuCommand62;

		private System.Windows.Forms.ComboBox comboBox;

		private System.Windows.Forms.ToolTip toolTip;

		private System.Windows.Forms.ImageList imageList9;

		private TabbedGroups tabbedGroups;

		private Content content1;

		private Content content2;

		private Content content3;

		private WindowContent windowContent;

		private System.Windows.Forms.ProgressBar progressBar1;

		private System.Windows.Forms.ProgressBar progressBar2;

		bool rightClickPending;

		bool tabNavigating;

		public string ReportTitle;

		bool lastViewFlag;

		private bool mailOpen;

		/// <summary>
		/// Überschreibt Dispose(bool), um die Komponenten zu entsorgen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			ApplySettings2();
			searchSettings.Save();
			#region //loeschen der temporaeren Dateien

			if (KeepTempFiles == true)
			{
				if( disposing )
				{
					for (int i=0; i<tempFiles.Count; i++)
					{
						string theDir = (string)tempFiles[i];
						if (System.IO.File.Exists(theDir))
							System.IO.File.Delete(theDir);
					}
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
            #endregion
			else
			{
				this.Hide();
			}
		}



		#endregion
	}
}

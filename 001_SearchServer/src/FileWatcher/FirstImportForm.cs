/*
 * Backs a multi-step setup window for folder import jobs. The constructor chooses German or
 * English resource strings from the language setting and loads the shared ImportRegistry. It then
 * builds the controls, sets the title and icon from the product name, and fills the two job lists
 * from the registry's watch entries. Dispose writes the selected entry's settings back through
 * SaveEntrySettings, saves the registry, and closes the attached SelectPathForm. Between them the
 * two methods share the static registry and the selectedIndex position.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.ComponentModel;

using DalbeLia.SearchServer;
using BrameRia.Connection;

namespace BrameRia.FileWatcher
{
	/// <summary>
	/// Initial import form
	/// </summary>
	public partial class FirstImportForm : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager resourceManager;
		private System.Windows.Forms.Button btnRemoveImport;
		private System.Windows.Forms.RichTextBox logBox;
		private ImportRegistry.WatchEntry currentEntry;
		private System.Windows.Forms.Button btnPrepareImport;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar fileProgress;
		private System.Windows.Forms.Button btnBrowseFolder;
		private System.Windows.Forms.ProgressBar overallProgress;
		private System.Windows.Forms.Button btnAddImport;
		private System.Windows.Forms.Panel pnlStepOne;
		private System.Windows.Forms.Label lblStepOne;
		public System.Windows.Forms.Button btnConfirm;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button btnNextStep;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnResetImport;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label lblStatusOne;
		private System.Windows.Forms.Label lblStatusTwo;
		private System.Windows.Forms.Button btnCancel2;
		private System.Windows.Forms.CheckBox chkIncludeSubfolders;
		private System.Windows.Forms.CheckBox chkRecursive;
		private System.Windows.Forms.CheckBox chkFilterImages;
		private System.Windows.Forms.CheckBox chkFilterDocs;
		private System.Windows.Forms.CheckBox chkFilterMail;
		private System.Windows.Forms.CheckBox chkFilterArchives;
		private System.Windows.Forms.CheckBox chkDeleteAfterImport;
		private System.Windows.Forms.CheckBox chkLookForPdf;
		private System.Windows.Forms.CheckBox chkLookForPpt;
		private System.Windows.Forms.CheckBox chkLookForXls;
		private System.Windows.Forms.CheckBox chkLookForDoc;
		private System.Windows.Forms.CheckBox chkAutoStart;
		private System.Windows.Forms.CheckBox chkLogErrors;
		private System.Windows.Forms.CheckBox archiveCheckBox;
		private System.Windows.Forms.CheckBox chkEncrypt;
		private System.Windows.Forms.Label lblFileCount;
		private System.Windows.Forms.TextBox pathTextBox;
		private CheckedListBox lstImportJobs;
		private GroupBox grpOptions;
		private Button btnDeletePathEntry;
		private Label lblJobName;
		private Button btnDeleteJob;
		private ListBox lstJobNames;
		private GroupBox grpSchedule;
		private Panel pnlSchedule;
		private Panel pnlFilters;
		private Panel pnlLog;
		private Panel pnlProgress;
		private Panel pnlButtons;
		private Panel pnlFooter;
		public Label Label10;
		private GroupBox grpDestination;
		private Panel pnlDestination;
		private GroupBox grpNotify;
		private CheckBox chkNotifyEmail;
		private CheckBox chkNotifySound;
		private GroupBox grpAdvanced;
		private Label lblAdvanced;
		public Label Label13;
		public Label Label14;
		private TextBox statusTextBox;
		private Button btnHelp;
		private Label indexingLabel;
		public ServerConnection serverConnection;
		private Panel pnlServer;
		private Panel pnlTabsTop;
		private Panel pnlTabsBottom;
		private Panel pnlTabOne;
		private Panel pnlTabTwo;
		public Crownwood.DotNetMagic.Controls.TabControl tabControl;
		private Crownwood.DotNetMagic.Controls.TabPage step1Page;
		private Crownwood.DotNetMagic.Controls.TabPage step2Page;
		private Crownwood.DotNetMagic.Controls.TabPage step3Page;
		private Crownwood.DotNetMagic.Controls.TabPage step4Page;
		private Panel pnlTabContent;
		private Panel pnlTabFooter;
		private Panel pnlTabHeader;
		private Panel pnlTabSide;
		private Panel pnlTabSpare;
		private Crownwood.DotNetMagic.Controls.TabControl tabSecondary;
		private Crownwood.DotNetMagic.Controls.TabPage docTypesPage;
		private Crownwood.DotNetMagic.Controls.TabPage generalPage;
		private Crownwood.DotNetMagic.Controls.TabPage myEventsPage;
		private Panel pnlSecondaryOne;
		private Panel pnlSecondaryTwo;
		private Panel pnlSecondaryThree;
		private Panel pnlSecondaryFour;
		private Label headlineLabel;
		private Button btnSecondaryOk;
		private Button btnSecondaryCancel;
		private Label lblDetailOne;
		private Label lblDetailTwo;
		private Label lblDetailThree;
		private Label lblDetailFour;
		private Label lblDetailFive;
		private Label lblDetailSix;
		private Label lblDetailSeven;
		private Label lblDetailEight;
		private Label lblDetailNine;
		private Label lblDetailTen;
		private Label lblDetailEleven;
		public SelectPathForm watcherService;
		private AutoImporter searchContext;

		/// <summary>
		/// Replaces the connection given to the constructor. Both write the same public field, so
		/// the last call wins.
		/// </summary>
		public void SetServerConnection(ServerConnection connection)
		{
			serverConnection=connection;
		}

		private string stepOneText="";
		private string stepTwoText="";
		private string stepThreeText="";
		private string statusText="";
		private string importStatusOne="";
		private string importStatusTwo="";
		private string importStatusDetail="";
		private string languageCode="";
		/// <summary>
		/// The step counter starts at 1, not 0.
		/// </summary>
		private int currentStep=1;
		private ArrayList pendingFiles= new ArrayList();
		private int importedFileCount=0;
		private int logLineCount=0;
		/// <summary>
		/// -1 means no job entry is selected. Dispose skips saving entry settings while it stays at
		/// -1.
		/// </summary>
		private int selectedIndex=-1;
		private int currentIndex=-1;
		public ArrayList WorkingList= new ArrayList();
		public bool isImporting=false;
		/// <summary>
		/// In the code shown, this is true only while the constructor adds registry entries to the
		/// lists.
		/// </summary>
		private bool isLoading=false;
		private bool isDirty=false;
		private string currentFolderId="";

		public FirstImportForm(ServerConnection ServerConn)
		{
			
			serverConnection=ServerConn;
			// The comparison is case-insensitive, so "DE" also picks German. Any other value,
			// including an empty one, falls back to English. Both branches load the same resource
			// base name and differ only in the UI culture set on the current thread.
			if(Settings.LanguageCode.ToLower()=="de")
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture=new System.Globalization.CultureInfo("");
				resourceManager=new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(FirstImportForm).Assembly);
				languageCode="de";
			}
			else
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture=new System.Globalization.CultureInfo("en");
				resourceManager=new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(FirstImportForm).Assembly);	
				languageCode="en";
			}
			
			// The localized texts are read once, here. A later change to the thread culture does
			// not update these fields.
			stepOneText=resourceManager.GetString("FirstImport.StepOneText");
			stepTwoText=resourceManager.GetString("FirstImport.StepTwoText");
			stepThreeText=resourceManager.GetString("FirstImport.StepThreeText");
			statusText=resourceManager.GetString("FirstImport.StepFourText");
			importStatusOne=resourceManager.GetString("FirstImport.ImportStatus1");
			importStatusTwo=resourceManager.GetString("FirstImport.ImportStatus2");
			importStatusDetail=resourceManager.GetString("FirstImport.ImportStatus21");

			// The registry must be loaded before the button states and list filling below read
			// watchEntries.
			ImportRegistry.Load();

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This has to follow InitializeComponent, because the button does not exist before the
			// designer code creates it.
			btnPrepareImport.Text=resourceManager.GetString("FirstImport.PrepareForImport");
			// Only an exact case-insensitive match on the product name gets the first title and
			// icon. Every other product name gets the second pair. In both cases the icon file is
			// read from the application's startup folder.
			if(Application.ProductName.ToLower()=="searchserver")
			{
				System.Drawing.Icon icon=new System.Drawing.Icon(Application.StartupPath+"\\EVVAREL.ico");
				this.Text = "SearchServer - BrameRia";
                Icon = icon;
			}
			else
			{
				System.Drawing.Icon icon=new System.Drawing.Icon(Application.StartupPath+"\\RedDog.ico");
				this.Text = "RedDog - BrameRia";
                Icon = icon;
			}

		  
			// With no entries, both buttons are disabled. Otherwise only the prepare button is
			// turned on, and the remove button keeps whatever state the designer gave it.
			if(ImportRegistry.watchEntries.Count==0)
			{
				btnRemoveImport.Enabled=false;
				btnPrepareImport.Enabled=false;
			}
			else
			{
				btnPrepareImport.Enabled=true;
			}

			isLoading=true;
			ClearWatchLists();
			// Entries are read by position, so item i in both lists matches registry index i.
			// Dispose relies on this when it uses selectedIndex. The running total adds every
			// entry's imported-file count: entries holding 2, 0 and 5 files give importedFileCount
			// = 7.
			for(int index=0;index<ImportRegistry.watchEntries.Count;index++)
			{
				ImportRegistry.WatchEntry entry=(ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(index);
				// Each path is added with its Enabled flag as the initial check state.
				lstImportJobs.Items.Add(entry.PathToWatch,entry.Enabled);
				importedFileCount+=entry.ImportedFiles.Count;
				lstJobNames.Items.Add(entry.PathToWatch);
			}
			isLoading=false;
			// Runs after the lists are filled, so the localized texts apply to the finished
			// layout.
			ApplyLocalizedText();
        }


		protected override void Dispose( bool disposing )
		{
			// The count check below keeps GetByIndex from being called on an empty registry when
			// an index is still recorded.
			if(selectedIndex>-1)
			{
				if(ImportRegistry.watchEntries.Count > 0)
				{
					ImportRegistry.WatchEntry item=(ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(selectedIndex);
					item=SaveEntrySettings(selectedIndex,item);
				}
			}
			
			// The registry is saved on every Dispose call, whether or not disposing is true. This
			// happens after the selected entry's settings have been written back.
			ImportRegistry.Save();
			// The SelectPathForm, if one was set, is closed before it is disposed.
			if(watcherService!=null)
			{
				watcherService.Close();
				watcherService.Dispose();
			}
			
			// The designer components are released only on an explicit dispose, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}

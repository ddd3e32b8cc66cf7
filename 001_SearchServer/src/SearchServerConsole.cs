/*
 * Main window of a search server that runs mostly from the system tray. The constructor sets up
 * access control, applies a one-time deployment file, loads configuration, picks the UI language
 * and runs the licence check. It then hides menu items by level, loads the stoplists and starts
 * the UI timer. The Load handler builds the indexes, optionally starts the watcher server and the
 * FTP client thread, fills the status bar and starts the task scheduler. Timers poll Settings
 * flags and hand word data to a writer thread. Dispose either hides the window or shuts every
 * subsystem down, depending on exitRequested.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Text;
using System.IO;
using System.Globalization ; 
using System.Resources ;
using BrameRia.TaskList ;
using BrameRia.Lizenzen;

namespace DalbeLia.SearchServer
{
	public class MainConsoleForm : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager resManager ; 
		private System.Windows.Forms.Label lblVersionsInfo;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox chkNeuroSwap;
		private System.Windows.Forms.CheckBox chkWordSwapMode;
		public System.Windows.Forms.Timer SaveTimer;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mniOpen;
		private System.Windows.Forms.MenuItem mniSave;
		private System.Windows.Forms.MenuItem mniSeperator;
		private System.Windows.Forms.MenuItem mniImport;
		private System.Windows.Forms.MenuItem mnu_Seperator5;
		private System.Windows.Forms.MenuItem mnu_Select;
		private System.Windows.Forms.MenuItem mnu_optSemantik;
		private System.Windows.Forms.MenuItem mnu_SoundSearch;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.MenuItem mnu_Seperator6;
		private System.Windows.Forms.MenuItem mnu_Bridge;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.StatusBarPanel statusBarPanel3;
		private System.Windows.Forms.StatusBarPanel statusBarPanel4;
		private System.Windows.Forms.MenuItem mniView;
		public System.Windows.Forms.Timer UiTimer;
		private System.Windows.Forms.MenuItem mniClearMemory;
		public System.Windows.Forms.TabControl MainTabControl;
		private System.Windows.Forms.TabPage tbInfo;
		private System.Windows.Forms.TabPage tbStrukture;
		private System.Windows.Forms.TabPage tbNeuros;
		private System.Windows.Forms.TabPage tbWords;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.RichTextBox rtStruct;
		private System.Windows.Forms.RichTextBox rtNeuros;
		private System.Windows.Forms.RichTextBox rtWords;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdStruktur;
		private System.Windows.Forms.TextBox txtStruktur;
		private System.Windows.Forms.CheckBox chkOnNodeName;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox chkWithProperties;
		private System.Windows.Forms.CheckBox chkNeuroRelations;
		private System.Windows.Forms.TextBox txtNeuronum;
		private System.Windows.Forms.Button cmdNeuro;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox chkShowHandle;
		private System.Windows.Forms.TextBox txtWords;
		private System.Windows.Forms.Button cmdWords;
		private System.Windows.Forms.TabPage tbTesting;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.RichTextBox rtTesting;
		private System.Windows.Forms.CheckBox chkScreen;
		private System.Windows.Forms.TextBox txtTesten;
		private System.Windows.Forms.Button cmdTesten;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.StatusBarPanel statusBarPanel6;
		private System.Windows.Forms.TabPage pnStartScreen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel5;
		private System.Windows.Forms.MenuItem mnu_ShowUsedMemory;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.MenuItem mnu_optForceIndexSave;
		private System.Windows.Forms.MenuItem mnu_optFTPAdmin;
		/// <summary>
		/// Loading dialog shown modally by SearchConsole_Load and mniOpen_Click; the constructor
		/// disposes it at once when Settings.IsIconEnabled is set, so later code checks IsDisposed
		/// before showing it.
		/// </summary>
		public LoadDatabaseForm StartupForm;
		public ConsoleForm FtpServerWindow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.MenuItem mnu_ShowStoplist;
		private System.Windows.Forms.MenuItem mnuShowStoplistSortBy;
		private System.Windows.Forms.MenuItem mnu_optFileWatcherImport;
		/// <summary>
		/// Enabled only when Settings.IsUpdateAvailable; each tick starts a new auto-importer
		/// thread.
		/// </summary>
		private System.Windows.Forms.Timer ImporterTimer;
		private System.Windows.Forms.MenuItem mnu_Reorganise;
		private System.Windows.Forms.MenuItem mnu_Seperator4;
		/// <summary>
		/// Ticks every 500 ms while enabled and calls StartWatcher again; StartWatcher turns it off
		/// on entry and back on only after a failed start.
		/// </summary>
		private System.Windows.Forms.Timer WatcherRetryTimer;
		private System.Windows.Forms.MenuItem mnu_FileWatcher;
		private System.Windows.Forms.MenuItem mnu_WebWatcherStart;
		private System.Windows.Forms.MenuItem mnu_Seperator2;
		private System.Windows.Forms.MenuItem mnuIndexState;
		private System.Windows.Forms.MenuItem mnu_RefreshFWIndex;
		public System.Windows.Forms.NotifyIcon TrayIcon;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mniSeperator2;
		private System.Windows.Forms.MenuItem mniSeperator4;
		private System.Windows.Forms.MenuItem mniSeperator5;
		private System.Windows.Forms.MenuItem mniSeperator8;
		private System.Windows.Forms.MenuItem mniOpenConsol;
		private System.Windows.Forms.MenuItem mniCloseServer;
		private System.Windows.Forms.MenuItem mniFileWatcher;
		private System.Windows.Forms.MenuItem mniRefreshFWIndex;
		private System.Windows.Forms.MenuItem mniWebWatcher;
		private System.Windows.Forms.MenuItem mniShowWebServer;
		private System.Windows.Forms.MenuItem mniShowFTPServer;
		private System.Windows.Forms.MenuItem mniAbout;
		private System.Windows.Forms.MenuItem mniSeperator6;
		private System.Windows.Forms.MenuItem mniSeperator7;
		private System.Windows.Forms.MenuItem mniExit;
		private System.Windows.Forms.MenuItem mnu_TaskList;
		private System.Windows.Forms.MenuItem mnu_RefreshWWIndex;
		private System.Windows.Forms.MenuItem mniTaskList;
		private System.Windows.Forms.MenuItem mniSeperator3;
		private System.Windows.Forms.MenuItem mnu_Seperator1;
		private System.Windows.Forms.MenuItem mniRefreshWWIndex;
		private System.Windows.Forms.MenuItem mniAdmin;
		private System.Windows.Forms.MenuItem mniShowUser;
		private System.Windows.Forms.MenuItem mniTestScreen;
		/// <summary>
		/// Set in Main to the form passed to Application.Run, before the message loop starts.
		/// </summary>
		public static object Instance;
		/// <summary>
		/// Watcher server created by StartWatcher or mniOpen_Click; null means none is running, and
		/// the bridge menu handlers do nothing while it is null.
		/// </summary>
		private XmlEscaper watcherServer;
		public System.Threading.Thread ServerThread;
		public System.Threading.Thread thWatcher;

		/// <summary>
		/// Set to "de" or "en" by the constructor and then passed to the licence check, the key
		/// dialog and InitTaskScheduler.
		/// </summary>
		private string myLanguage = "";

		public static FtpServerHost FtpServerHost = new FtpServerHost();
		public static Thread FTPClientThread = null;
		/// <summary>
		/// Cleared during shutdown in Dispose before the FTP client thread is stopped.
		/// </summary>
		public static Hashtable ftpSessions = new Hashtable();
		public static string EmptyText = ""; 
		/// <summary>
		/// Failed watcher starts in a row; StartWatcher resets it to 0 after a successful start.
		/// </summary>
		public static int watcherRestartCount = 0;
		public static DalbeLia.Importer.ImportConsoleForm ImportConsole = null;
		/// <summary>
		/// Decides what Dispose does: false makes the next Dispose hide the window to the tray and
		/// set this back to true, so the following Dispose really shuts down. mniOpenConsol_Click
		/// sets it to false; the Exit and Close Server items set it to true.
		/// </summary>
		public static bool exitRequested = true;

		/// <summary>
		/// ShowIcon false hides the tray icon. Construction order matters: the deployment file is
		/// merged before LoadConfiguration, and the licence check fills Settings.LogLevel,
		/// ReconnectDelaySeconds and StatusMessage, which the menu hiding further down reads.
		/// </summary>
		public MainConsoleForm(bool ShowIcon)
		{
			///
			/// Required for Windows Form Designer support
			///
			InitializeComponent();
			// Access control objects are created before anything else so later forms, such as the
			// user and access check forms from the Admin menu, find them in Settings.
			Settings.AccessControl = new ACEStructControl.AccessControlEntries();
			Settings.glbUserACLClass = new ACEStructControl.AccessControlManager(Environment.UserDomainName);
				
			if(ShowIcon == false)this.TrayIcon.Visible = false;
			// Deployment, language selection and the licence check run only when the product name
			// is exactly "SearchServer"; for any other product name they are all skipped.
			if(Application.ProductName =="SearchServer")
			{
				SearchSingleton_Deployment();
			}

			Settings.LoadConfiguration();
			
			if(Application.ProductName =="SearchServer")
			{
				// Any language code other than "de" (compared case-insensitively) falls back to
				// English.
				if(Settings.LanguageCode.ToLower() == "de")
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
					this.resManager = new ResourceManager("BrameRia.SearchServer.strings",typeof(MainConsoleForm).Assembly) ; 
					this.myLanguage = "de";
				}
				else
				{
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
					this.resManager = new ResourceManager("BrameRia.SearchServer.strings",typeof(MainConsoleForm).Assembly) ; 
					this.myLanguage = "en";
				}
                Lizenzen.sLanguage = myLanguage;
                // The out parameters overwrite Settings.LogLevel, Settings.ReconnectDelaySeconds
                // and Settings.StatusMessage, so their values come from the licence check.
                bool bLic = Lizenzen.ChkLizenz(Settings.MaxLineWidth, out Settings.LogLevel, out Settings.ReconnectDelaySeconds, out Settings.StatusMessage, Settings.ServiceName, myLanguage);
				// On failure the key dialog gets one chance to enter a key, then the check runs
				// again; a second failure ends the process with exit code 0.
				if(bLic == false)
				{
                    using (frmKeyQuestion nFrm = new frmKeyQuestion(myLanguage))
                        nFrm.ShowDialog();
                    bLic = Lizenzen.ChkLizenz(Settings.MaxLineWidth, out Settings.LogLevel, out Settings.ReconnectDelaySeconds, out Settings.StatusMessage, Settings.ServiceName, myLanguage);
                    if (bLic == false)
                    { 
                        GC.SuppressFinalize(this);
                        Environment.Exit(0);
						return;
                    }	
				}
			}
	
            // Below level 4 all WebWatcher entries and their separators are hidden in both the
            // main menu and the tray menu; InitTaskScheduler and Scheduler_TimerElapsed use the
            // same threshold (greater than 3).
            if(Settings.LogLevel<4)
            {
                this.mniWebWatcher.Visible = false;
                this.mnu_RefreshWWIndex.Visible = false;
                this.mniRefreshWWIndex.Visible = false;
                this.mniSeperator5.Visible = false;
                this.mnu_WebWatcherStart.Visible = false;
                this.mnu_Seperator4.Visible = false;
            }

            // Below level 9 the import, index maintenance and file open/save items are hidden.
            if (Settings.LogLevel < 9)
            {
                this.mniImport.Visible = false;
                this.mnu_optFileWatcherImport.Visible = false;
                this.mnu_optSemantik.Visible = false;
                this.mnu_SoundSearch.Visible = false;
                this.mnu_optForceIndexSave.Visible = false;
                this.mniClearMemory.Visible = false;
                this.mnuIndexState.Visible = false;
                this.mniOpen.Visible = false;
                this.mniSave.Visible = false;
                this.mniSeperator.Visible = false;
            }

			Settings.DefaultNamespace = Settings.ProductCode;
			ServerUtilities.SetDriveRoot();
			if(Settings.IsUpdateAvailable)
			{
				// The setting is multiplied as minutes: a value of 5 gives 5 * 1000 * 60 = 300000
				// ms between importer runs.
				ImporterTimer.Interval = Settings.TimeoutSeconds * 1000 * 60;
				ImporterTimer.Enabled = true;
			}

			// Both the German and the English stoplist are loaded, whatever UI language was
			// chosen.
			Settings.WordlistStore.LoadStoplist(Settings.ProductCode, "DEStoplist", ".txt", true);
			Settings.WordlistStore.LoadStoplist(Settings.ProductCode, "ENStoplist", ".txt", true);
			ServerUtilities.CreateDataFolders();

			statusBarPanel1.Text = Settings.SavePath;
			lblVersionsInfo.Text = "Search Server ";
			this.chkWordSwapMode.Checked = Settings.WordlistStore.glb_WordSwap;
			chkNeuroSwap.Checked = Settings.NeuronsPersisted;
			rtBox.Text = Settings.TargetPath;
			// SaveTimer stays off after construction; the swap handlers stop and restart it around
			// each hand-off to the writer thread.
			SaveTimer.Enabled=false;
			UiTimer.Start();
			ServerState.LastUpdate = DateTime.Now;
			// Selects the last tab, the start screen, so it is what the window first shows.
			MainTabControl.SelectedIndex = MainTabControl.TabPages.Count - 1;

			this.StartupForm = new LoadDatabaseForm();
			// With /auto the startup dialog is disposed immediately, so SearchConsole_Load skips
			// it and mniOpen_Click will not show it either.
			if(Settings.IsIconEnabled)
				this.StartupForm.Dispose();
		}

		/// <summary>
		/// While exitRequested is false the window is only hidden, so closing the console keeps the
		/// server running. Otherwise a closing form is shown, then the watcher threads are aborted,
		/// data is saved, storage and word lists are closed and the FTP server is stopped, before
		/// the designer components are disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (exitRequested == false)
			{
				exitRequested = true;
				this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				this.ShowInTaskbar = false;
				this.Hide();
				return;
			}

			// Show plus Refresh paints the closing form before the blocking shutdown work below
			// starts.
			ClosingForm closingForm = new ClosingForm();
			closingForm.Show();
			closingForm.Refresh();

			if (watcherServer != null)
			{
				// IsIndexed is cleared first, and each thread abort is preceded by a one-second
				// wait; an exception from either abort is only logged and the reference is dropped
				// anyway.
				Settings.IsIndexed = false;
				HighResolutionTimer timer = new HighResolutionTimer();
				timer.WaitSeconds(1);
				try
				{
					if (watcherServer.th != null)
					{
						watcherServer.th.Abort();
					}
					timer.WaitSeconds(1);
					if (watcherServer.thWatcher != null)
					{
						watcherServer.thWatcher.Abort();
					}
				}
				catch(Exception ex)
				{
					Console.WriteLine(" Error beim runterfahren des Servers" + ex.Message.ToString());
				}
				watcherServer = null;
			}

			// Data is saved before the neuron storage, indexes and word list streams are closed,
			// because closing them first would leave nothing to save from.
			Settings.SaveAll(true);
			Neuronen.CloseStorage();
			IndexBuilder.ResetIndexes();
			Settings.WordlistStore.ClearAll();
			Settings.WordlistStore.CloseContent();
			if (Wordlist.myFileStreamMemorySaver != null)
			{
				Wordlist.myFileStreamMemorySaver.Close();
			}
			// Uses the same flag that made SearchConsole_Load start FTPClientThread. The thread is
			// asked to stop, aborted and joined for up to 2 seconds, then the users are saved and
			// the host is shut down; exceptions from saving or shutdown are swallowed.
			if (Settings.IsMailEnabled)
			{
				FtpServerHost.StopRequested = true;
				MainConsoleForm.ftpSessions.Clear();
				FTPClientThread.Abort();
				FTPClientThread.Join(2000);
				bool ti = FTPClientThread.IsAlive;
				Console.WriteLine(" Thread alive: " + ti.ToString());
				try
				{
					FtpInvoker saveUsers = new FtpInvoker(FtpServerHost.SaveUsers);
					saveUsers.Invoke();
					FtpServerHost.Shutdown();
				}
				catch
				{
				}
			}
			closingForm.Close();

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainConsoleForm));
            this.lblVersionsInfo = new System.Windows.Forms.Label();
            this.chkNeuroSwap = new System.Windows.Forms.CheckBox();
            this.chkWordSwapMode = new System.Windows.Forms.CheckBox();
            this.SaveTimer = new System.Windows.Forms.Timer(this.components);
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mniOpen = new System.Windows.Forms.MenuItem();
            this.mniSave = new System.Windows.Forms.MenuItem();
            this.mniSeperator = new System.Windows.Forms.MenuItem();
            this.mniExit = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mniImport = new System.Windows.Forms.MenuItem();
            this.mnu_optFileWatcherImport = new System.Windows.Forms.MenuItem();
            this.mnu_FileWatcher = new System.Windows.Forms.MenuItem();
            this.mnu_RefreshFWIndex = new System.Windows.Forms.MenuItem();
            this.mnu_Seperator1 = new System.Windows.Forms.MenuItem();
            this.mnu_TaskList = new System.Windows.Forms.MenuItem();
            this.mnu_Seperator2 = new System.Windows.Forms.MenuItem();
            this.mnu_WebWatcherStart = new System.Windows.Forms.MenuItem();
            this.mnu_RefreshWWIndex = new System.Windows.Forms.MenuItem();
            this.mnu_Seperator4 = new System.Windows.Forms.MenuItem();
            this.mnu_Reorganise = new System.Windows.Forms.MenuItem();
            this.mnu_Seperator5 = new System.Windows.Forms.MenuItem();
            this.mnu_Select = new System.Windows.Forms.MenuItem();
            this.mnu_optSemantik = new System.Windows.Forms.MenuItem();
            this.mnu_SoundSearch = new System.Windows.Forms.MenuItem();
            this.mnu_Seperator6 = new System.Windows.Forms.MenuItem();
            this.mnu_Bridge = new System.Windows.Forms.MenuItem();
            this.mnu_optFTPAdmin = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mniView = new System.Windows.Forms.MenuItem();
            this.mniClearMemory = new System.Windows.Forms.MenuItem();
            this.mnu_ShowUsedMemory = new System.Windows.Forms.MenuItem();
            this.mnu_optForceIndexSave = new System.Windows.Forms.MenuItem();
            this.mniSeperator7 = new System.Windows.Forms.MenuItem();
            this.mnu_ShowStoplist = new System.Windows.Forms.MenuItem();
            this.mnuShowStoplistSortBy = new System.Windows.Forms.MenuItem();
            this.mnuIndexState = new System.Windows.Forms.MenuItem();
            this.mniSeperator6 = new System.Windows.Forms.MenuItem();
            this.mniAbout = new System.Windows.Forms.MenuItem();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel4 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel5 = new System.Windows.Forms.StatusBarPanel();
            this.statusBarPanel6 = new System.Windows.Forms.StatusBarPanel();
            this.UiTimer = new System.Windows.Forms.Timer(this.components);
            this.MainTabControl = new System.Windows.Forms.TabControl();
            this.tbStrukture = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkOnNodeName = new System.Windows.Forms.CheckBox();
            this.txtStruktur = new System.Windows.Forms.TextBox();
            this.cmdStruktur = new System.Windows.Forms.Button();
            this.rtStruct = new System.Windows.Forms.RichTextBox();
            this.tbTesting = new System.Windows.Forms.TabPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkScreen = new System.Windows.Forms.CheckBox();
            this.txtTesten = new System.Windows.Forms.TextBox();
            this.cmdTesten = new System.Windows.Forms.Button();
            this.rtTesting = new System.Windows.Forms.RichTextBox();
            this.tbNeuros = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkWithProperties = new System.Windows.Forms.CheckBox();
            this.chkNeuroRelations = new System.Windows.Forms.CheckBox();
            this.txtNeuronum = new System.Windows.Forms.TextBox();
            this.cmdNeuro = new System.Windows.Forms.Button();
            this.rtNeuros = new System.Windows.Forms.RichTextBox();
            this.tbWords = new System.Windows.Forms.TabPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkShowHandle = new System.Windows.Forms.CheckBox();
            this.txtWords = new System.Windows.Forms.TextBox();
            this.cmdWords = new System.Windows.Forms.Button();
            this.rtWords = new System.Windows.Forms.RichTextBox();
            this.tbInfo = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.rtBox = new System.Windows.Forms.RichTextBox();
            this.pnStartScreen = new System.Windows.Forms.TabPage();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ImporterTimer = new System.Windows.Forms.Timer(this.components);
            this.WatcherRetryTimer = new System.Windows.Forms.Timer(this.components);
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mniOpenConsol = new System.Windows.Forms.MenuItem();
            this.mniSeperator3 = new System.Windows.Forms.MenuItem();
            this.mniTaskList = new System.Windows.Forms.MenuItem();
            this.mniSeperator2 = new System.Windows.Forms.MenuItem();
            this.mniFileWatcher = new System.Windows.Forms.MenuItem();
            this.mniRefreshFWIndex = new System.Windows.Forms.MenuItem();
            this.mniSeperator4 = new System.Windows.Forms.MenuItem();
            this.mniWebWatcher = new System.Windows.Forms.MenuItem();
            this.mniRefreshWWIndex = new System.Windows.Forms.MenuItem();
            this.mniSeperator5 = new System.Windows.Forms.MenuItem();
            this.mniShowWebServer = new System.Windows.Forms.MenuItem();
            this.mniShowFTPServer = new System.Windows.Forms.MenuItem();
            this.mniSeperator8 = new System.Windows.Forms.MenuItem();
            this.mniCloseServer = new System.Windows.Forms.MenuItem();
            this.mniAdmin = new System.Windows.Forms.MenuItem();
            this.mniTestScreen = new System.Windows.Forms.MenuItem();
            this.mniShowUser = new System.Windows.Forms.MenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel6)).BeginInit();
            this.MainTabControl.SuspendLayout();
            this.tbStrukture.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tbTesting.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tbNeuros.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tbWords.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tbInfo.SuspendLayout();
            this.pnStartScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVersionsInfo
            // 
            this.lblVersionsInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblVersionsInfo.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersionsInfo.Location = new System.Drawing.Point(600, 3);
            this.lblVersionsInfo.Name = "lblVersionsInfo";
            this.lblVersionsInfo.Size = new System.Drawing.Size(160, 24);
            this.lblVersionsInfo.TabIndex = 20;
            this.lblVersionsInfo.Text = "Search Server";
            this.lblVersionsInfo.Click += new System.EventHandler(this.lblVersionsInfo_Click);
            // 
            // chkNeuroSwap
            // 
            this.chkNeuroSwap.Checked = true;
            this.chkNeuroSwap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNeuroSwap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNeuroSwap.Location = new System.Drawing.Point(32, 456);
            this.chkNeuroSwap.Name = "chkNeuroSwap";
            this.chkNeuroSwap.Size = new System.Drawing.Size(104, 16);
            this.chkNeuroSwap.TabIndex = 24;
            this.chkNeuroSwap.Text = "N-Swap-Mode";
            this.chkNeuroSwap.Visible = false;
            this.chkNeuroSwap.CheckedChanged += new System.EventHandler(this.chkNeuroSwap_CheckedChanged);
            // 
            // chkWordSwapMode
            // 
            this.chkWordSwapMode.Checked = true;
            this.chkWordSwapMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWordSwapMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWordSwapMode.Location = new System.Drawing.Point(176, 456);
            this.chkWordSwapMode.Name = "chkWordSwapMode";
            this.chkWordSwapMode.Size = new System.Drawing.Size(104, 16);
            this.chkWordSwapMode.TabIndex = 26;
            this.chkWordSwapMode.Text = "W-Swap-Mode";
            this.chkWordSwapMode.Visible = false;
            this.chkWordSwapMode.CheckedChanged += new System.EventHandler(this.chkWordSwapMode_CheckedChanged);
            // 
            // SaveTimer
            // 
            this.SaveTimer.Interval = 180000;
            this.SaveTimer.Tick += new System.EventHandler(this.SaveTimer_Tick);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem2,
            this.menuItem3,
            this.mniAdmin});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniOpen,
            this.mniSave,
            this.mniSeperator,
            this.mniExit});
            this.menuItem1.Text = "File";
            // 
            // mniOpen
            // 
            this.mniOpen.Index = 0;
            this.mniOpen.Text = "Open";
            this.mniOpen.Click += new System.EventHandler(this.mniOpen_Click);
            // 
            // mniSave
            // 
            this.mniSave.Index = 1;
            this.mniSave.Text = "Save";
            this.mniSave.Click += new System.EventHandler(this.mniSave_Click);
            // 
            // mniSeperator
            // 
            this.mniSeperator.Index = 2;
            this.mniSeperator.Text = "-";
            // 
            // mniExit
            // 
            this.mniExit.Index = 3;
            this.mniExit.Text = "Exit";
            this.mniExit.Click += new System.EventHandler(this.mniExit_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniImport,
            this.mnu_optFileWatcherImport,
            this.mnu_FileWatcher,
            this.mnu_RefreshFWIndex,
            this.mnu_Seperator1,
            this.mnu_TaskList,
            this.mnu_Seperator2,
            this.mnu_WebWatcherStart,
            this.mnu_RefreshWWIndex,
            this.mnu_Seperator4,
            this.mnu_Reorganise,
            this.mnu_Seperator5,
            this.mnu_Select,
            this.mnu_optSemantik,
            this.mnu_SoundSearch,
            this.mnu_Seperator6,
            this.mnu_Bridge,
            this.mnu_optFTPAdmin});
            this.menuItem2.Text = "Screen";
            // 
            // mniImport
            // 
            this.mniImport.Index = 0;
            this.mniImport.Text = "Import";
            this.mniImport.Click += new System.EventHandler(this.mniImport_Click);
            // 
            // mnu_optFileWatcherImport
            // 
            this.mnu_optFileWatcherImport.Index = 1;
            this.mnu_optFileWatcherImport.Text = "Auto - Importer";
            this.mnu_optFileWatcherImport.Click += new System.EventHandler(this.mnu_optFileWatcherImport_Click);
            // 
            // mnu_FileWatcher
            // 
            this.mnu_FileWatcher.Index = 2;
            this.mnu_FileWatcher.Text = "FileWatcher";
            this.mnu_FileWatcher.Click += new System.EventHandler(this.mnu_FileWatcher_Click);
            // 
            // mnu_RefreshFWIndex
            // 
            this.mnu_RefreshFWIndex.Index = 3;
            this.mnu_RefreshFWIndex.Text = "Refresh FileWatcher Index";
            this.mnu_RefreshFWIndex.Click += new System.EventHandler(this.mnu_RefreshFWIndex_Click);
            // 
            // mnu_Seperator1
            // 
            this.mnu_Seperator1.Index = 4;
            this.mnu_Seperator1.Text = "-";
            // 
            // mnu_TaskList
            // 
            this.mnu_TaskList.Index = 5;
            this.mnu_TaskList.Text = "Task Scheduler";
            this.mnu_TaskList.Click += new System.EventHandler(this.mnu_TaskList_Click);
            // 
            // mnu_Seperator2
            // 
            this.mnu_Seperator2.Index = 6;
            this.mnu_Seperator2.Text = "-";
            // 
            // mnu_WebWatcherStart
            // 
            this.mnu_WebWatcherStart.Index = 7;
            this.mnu_WebWatcherStart.Text = "WebWatcher";
            this.mnu_WebWatcherStart.Click += new System.EventHandler(this.mnu_WebWatcherStart_Click);
            // 
            // mnu_RefreshWWIndex
            // 
            this.mnu_RefreshWWIndex.Index = 8;
            this.mnu_RefreshWWIndex.Text = "Refresh WebWatcher Index";
            this.mnu_RefreshWWIndex.Click += new System.EventHandler(this.mnu_RefreshWWIndex_Click);
            // 
            // mnu_Seperator4
            // 
            this.mnu_Seperator4.Index = 9;
            this.mnu_Seperator4.Text = "-";
            // 
            // mnu_Reorganise
            // 
            this.mnu_Reorganise.Index = 10;
            this.mnu_Reorganise.Text = "Reorganise the database";
            this.mnu_Reorganise.Click += new System.EventHandler(this.mnu_Reorganise_Click);
            // 
            // mnu_Seperator5
            // 
            this.mnu_Seperator5.Index = 11;
            this.mnu_Seperator5.Text = "-";
            // 
            // mnu_Select
            // 
            this.mnu_Select.Index = 12;
            this.mnu_Select.Text = "Select";
            this.mnu_Select.Click += new System.EventHandler(this.mnu_Select_Click);
            // 
            // mnu_optSemantik
            // 
            this.mnu_optSemantik.Index = 13;
            this.mnu_optSemantik.Text = "Semantik";
            this.mnu_optSemantik.Click += new System.EventHandler(this.mnu_optSemantik_Click);
            // 
            // mnu_SoundSearch
            // 
            this.mnu_SoundSearch.Index = 14;
            this.mnu_SoundSearch.Text = "Sound";
            this.mnu_SoundSearch.Click += new System.EventHandler(this.mnu_SoundSearch_Click);
            // 
            // mnu_Seperator6
            // 
            this.mnu_Seperator6.Index = 15;
            this.mnu_Seperator6.Text = "-";
            // 
            // mnu_Bridge
            // 
            this.mnu_Bridge.Index = 16;
            this.mnu_Bridge.Text = "Bridge";
            this.mnu_Bridge.Click += new System.EventHandler(this.mnu_Bridge_Click);
            // 
            // mnu_optFTPAdmin
            // 
            this.mnu_optFTPAdmin.Index = 17;
            this.mnu_optFTPAdmin.Text = "FTP Server Console";
            this.mnu_optFTPAdmin.Click += new System.EventHandler(this.mnu_optFTPAdmin_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniView,
            this.mniClearMemory,
            this.mnu_ShowUsedMemory,
            this.mnu_optForceIndexSave,
            this.mniSeperator7,
            this.mnu_ShowStoplist,
            this.mnuShowStoplistSortBy,
            this.mnuIndexState,
            this.mniSeperator6,
            this.mniAbout});
            this.menuItem3.Text = "Options";
            // 
            // mniView
            // 
            this.mniView.Index = 0;
            this.mniView.Text = "State To Screen";
            this.mniView.Click += new System.EventHandler(this.mniView_Click);
            // 
            // mniClearMemory
            // 
            this.mniClearMemory.Index = 1;
            this.mniClearMemory.Text = "Clear Memory";
            this.mniClearMemory.Click += new System.EventHandler(this.mniClearMemory_Click);
            // 
            // mnu_ShowUsedMemory
            // 
            this.mnu_ShowUsedMemory.Index = 2;
            this.mnu_ShowUsedMemory.Text = "Show Used Memory";
            this.mnu_ShowUsedMemory.Click += new System.EventHandler(this.mni_ShowUsedMemory_Click);
            // 
            // mnu_optForceIndexSave
            // 
            this.mnu_optForceIndexSave.Index = 3;
            this.mnu_optForceIndexSave.Text = "Now Swap Wordlist to DB";
            this.mnu_optForceIndexSave.Click += new System.EventHandler(this.mnu_optForceIndexSave_Click);
            // 
            // mniSeperator7
            // 
            this.mniSeperator7.Index = 4;
            this.mniSeperator7.Text = "-";
            // 
            // mnu_ShowStoplist
            // 
            this.mnu_ShowStoplist.Index = 5;
            this.mnu_ShowStoplist.Text = "Show Stoplist";
            this.mnu_ShowStoplist.Click += new System.EventHandler(this.mnu_ShowStoplist_Click);
            // 
            // mnuShowStoplistSortBy
            // 
            this.mnuShowStoplistSortBy.Index = 6;
            this.mnuShowStoplistSortBy.Text = "ShowStoplist sort by counter";
            this.mnuShowStoplistSortBy.Click += new System.EventHandler(this.mnuShowStoplistSortBy_Click);
            // 
            // mnuIndexState
            // 
            this.mnuIndexState.Index = 7;
            this.mnuIndexState.Text = "Index Status to Screen";
            this.mnuIndexState.Click += new System.EventHandler(this.mnuIndexState_Click);
            // 
            // mniSeperator6
            // 
            this.mniSeperator6.Index = 8;
            this.mniSeperator6.Text = "-";
            // 
            // mniAbout
            // 
            this.mniAbout.Index = 9;
            this.mniAbout.Text = "Register Product";
            this.mniAbout.Click += new System.EventHandler(this.mniAbout_Click);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 481);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanel1,
            this.statusBarPanel2,
            this.statusBarPanel3,
            this.statusBarPanel4,
            this.statusBarPanel5,
            this.statusBarPanel6});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(808, 16);
            this.statusBar1.TabIndex = 34;
            this.statusBar1.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.statusBar1_PanelClick);
            // 
            // statusBarPanel1
            // 
            this.statusBarPanel1.Text = "No Database loaded!";
            this.statusBarPanel1.Width = 130;
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Text = "IP:";
            this.statusBarPanel2.Width = 130;
            // 
            // statusBarPanel3
            // 
            this.statusBarPanel3.Text = "Used Memory:";
            this.statusBarPanel3.Width = 120;
            // 
            // statusBarPanel4
            // 
            this.statusBarPanel4.Width = 120;
            // 
            // statusBarPanel5
            // 
            this.statusBarPanel5.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.statusBarPanel5.Text = "RPS / Sec";
            this.statusBarPanel5.Width = 150;
            // 
            // statusBarPanel6
            // 
            this.statusBarPanel6.Text = "(c) 2003 by Contoso Systems";
            this.statusBarPanel6.Width = 145;
            // 
            // UiTimer
            // 
            this.UiTimer.Enabled = true;
            this.UiTimer.Interval = 2000;
            this.UiTimer.Tick += new System.EventHandler(this.UiTimer_Tick);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Controls.Add(this.tbStrukture);
            this.MainTabControl.Controls.Add(this.tbTesting);
            this.MainTabControl.Controls.Add(this.tbNeuros);
            this.MainTabControl.Controls.Add(this.tbWords);
            this.MainTabControl.Controls.Add(this.tbInfo);
            this.MainTabControl.Controls.Add(this.pnStartScreen);
            this.MainTabControl.Location = new System.Drawing.Point(24, 8);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.SelectedIndex = 0;
            this.MainTabControl.Size = new System.Drawing.Size(736, 440);
            this.MainTabControl.TabIndex = 35;
            // 
            // tbStrukture
            // 
            this.tbStrukture.Controls.Add(this.panel1);
            this.tbStrukture.Controls.Add(this.rtStruct);
            this.tbStrukture.Location = new System.Drawing.Point(4, 22);
            this.tbStrukture.Name = "tbStrukture";
            this.tbStrukture.Size = new System.Drawing.Size(728, 414);
            this.tbStrukture.TabIndex = 1;
            this.tbStrukture.Text = "Strukture";
            this.tbStrukture.Click += new System.EventHandler(this.tbStrukture_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkOnNodeName);
            this.panel1.Controls.Add(this.txtStruktur);
            this.panel1.Controls.Add(this.cmdStruktur);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 32);
            this.panel1.TabIndex = 3;
            // 
            // chkOnNodeName
            // 
            this.chkOnNodeName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOnNodeName.Location = new System.Drawing.Point(208, 14);
            this.chkOnNodeName.Name = "chkOnNodeName";
            this.chkOnNodeName.Size = new System.Drawing.Size(104, 16);
            this.chkOnNodeName.TabIndex = 33;
            this.chkOnNodeName.Text = "On NodeName";
            // 
            // txtStruktur
            // 
            this.txtStruktur.Location = new System.Drawing.Point(112, 11);
            this.txtStruktur.Name = "txtStruktur";
            this.txtStruktur.Size = new System.Drawing.Size(88, 20);
            this.txtStruktur.TabIndex = 3;
            this.txtStruktur.Text = "Base";
            // 
            // cmdStruktur
            // 
            this.cmdStruktur.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdStruktur.Location = new System.Drawing.Point(8, 8);
            this.cmdStruktur.Name = "cmdStruktur";
            this.cmdStruktur.Size = new System.Drawing.Size(96, 24);
            this.cmdStruktur.TabIndex = 2;
            this.cmdStruktur.Text = "Struktur";
            this.cmdStruktur.Click += new System.EventHandler(this.cmdStruktur_Click);
            // 
            // rtStruct
            // 
            this.rtStruct.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtStruct.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtStruct.Location = new System.Drawing.Point(0, 38);
            this.rtStruct.Name = "rtStruct";
            this.rtStruct.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtStruct.Size = new System.Drawing.Size(728, 376);
            this.rtStruct.TabIndex = 2;
            this.rtStruct.Text = "";
            // 
            // tbTesting
            // 
            this.tbTesting.Controls.Add(this.panel5);
            this.tbTesting.Controls.Add(this.rtTesting);
            this.tbTesting.Location = new System.Drawing.Point(4, 22);
            this.tbTesting.Name = "tbTesting";
            this.tbTesting.Size = new System.Drawing.Size(728, 414);
            this.tbTesting.TabIndex = 4;
            this.tbTesting.Text = "Testing";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblInfo);
            this.panel5.Controls.Add(this.chkScreen);
            this.panel5.Controls.Add(this.txtTesten);
            this.panel5.Controls.Add(this.cmdTesten);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(728, 32);
            this.panel5.TabIndex = 5;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(352, 13);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(96, 16);
            this.lblInfo.TabIndex = 21;
            // 
            // chkScreen
            // 
            this.chkScreen.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkScreen.Location = new System.Drawing.Point(216, 13);
            this.chkScreen.Name = "chkScreen";
            this.chkScreen.Size = new System.Drawing.Size(96, 16);
            this.chkScreen.TabIndex = 20;
            this.chkScreen.Text = "With Screen";
            // 
            // txtTesten
            // 
            this.txtTesten.Location = new System.Drawing.Point(112, 10);
            this.txtTesten.Name = "txtTesten";
            this.txtTesten.Size = new System.Drawing.Size(88, 20);
            this.txtTesten.TabIndex = 19;
            this.txtTesten.Text = "200";
            // 
            // cmdTesten
            // 
            this.cmdTesten.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdTesten.Location = new System.Drawing.Point(7, 8);
            this.cmdTesten.Name = "cmdTesten";
            this.cmdTesten.Size = new System.Drawing.Size(96, 24);
            this.cmdTesten.TabIndex = 18;
            this.cmdTesten.Text = "Testen";
            this.cmdTesten.Click += new System.EventHandler(this.cmdTesten_Click);
            // 
            // rtTesting
            // 
            this.rtTesting.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtTesting.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtTesting.Location = new System.Drawing.Point(0, 38);
            this.rtTesting.Name = "rtTesting";
            this.rtTesting.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtTesting.Size = new System.Drawing.Size(728, 376);
            this.rtTesting.TabIndex = 4;
            this.rtTesting.Text = "";
            // 
            // tbNeuros
            // 
            this.tbNeuros.Controls.Add(this.panel3);
            this.tbNeuros.Controls.Add(this.rtNeuros);
            this.tbNeuros.Location = new System.Drawing.Point(4, 22);
            this.tbNeuros.Name = "tbNeuros";
            this.tbNeuros.Size = new System.Drawing.Size(728, 414);
            this.tbNeuros.TabIndex = 2;
            this.tbNeuros.Text = "Neuros";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkWithProperties);
            this.panel3.Controls.Add(this.chkNeuroRelations);
            this.panel3.Controls.Add(this.txtNeuronum);
            this.panel3.Controls.Add(this.cmdNeuro);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(728, 32);
            this.panel3.TabIndex = 4;
            // 
            // chkWithProperties
            // 
            this.chkWithProperties.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkWithProperties.Location = new System.Drawing.Point(320, 13);
            this.chkWithProperties.Name = "chkWithProperties";
            this.chkWithProperties.Size = new System.Drawing.Size(104, 16);
            this.chkWithProperties.TabIndex = 35;
            this.chkWithProperties.Text = "With Properties";
            // 
            // chkNeuroRelations
            // 
            this.chkNeuroRelations.Checked = true;
            this.chkNeuroRelations.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNeuroRelations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkNeuroRelations.Location = new System.Drawing.Point(208, 12);
            this.chkNeuroRelations.Name = "chkNeuroRelations";
            this.chkNeuroRelations.Size = new System.Drawing.Size(104, 16);
            this.chkNeuroRelations.TabIndex = 34;
            this.chkNeuroRelations.Text = "With Relations";
            // 
            // txtNeuronum
            // 
            this.txtNeuronum.Location = new System.Drawing.Point(112, 10);
            this.txtNeuronum.Name = "txtNeuronum";
            this.txtNeuronum.Size = new System.Drawing.Size(88, 20);
            this.txtNeuronum.TabIndex = 33;
            this.txtNeuronum.Text = "0";
            // 
            // cmdNeuro
            // 
            this.cmdNeuro.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdNeuro.Location = new System.Drawing.Point(8, 8);
            this.cmdNeuro.Name = "cmdNeuro";
            this.cmdNeuro.Size = new System.Drawing.Size(96, 24);
            this.cmdNeuro.TabIndex = 32;
            this.cmdNeuro.Text = "Neuro";
            this.cmdNeuro.Click += new System.EventHandler(this.cmdNeuro_Click);
            // 
            // rtNeuros
            // 
            this.rtNeuros.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtNeuros.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtNeuros.Location = new System.Drawing.Point(0, 38);
            this.rtNeuros.Name = "rtNeuros";
            this.rtNeuros.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtNeuros.Size = new System.Drawing.Size(728, 376);
            this.rtNeuros.TabIndex = 3;
            this.rtNeuros.Text = "";
            // 
            // tbWords
            // 
            this.tbWords.Controls.Add(this.panel4);
            this.tbWords.Controls.Add(this.rtWords);
            this.tbWords.Location = new System.Drawing.Point(4, 22);
            this.tbWords.Name = "tbWords";
            this.tbWords.Size = new System.Drawing.Size(728, 414);
            this.tbWords.TabIndex = 3;
            this.tbWords.Text = "Words";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkShowHandle);
            this.panel4.Controls.Add(this.txtWords);
            this.panel4.Controls.Add(this.cmdWords);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(728, 32);
            this.panel4.TabIndex = 5;
            // 
            // chkShowHandle
            // 
            this.chkShowHandle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkShowHandle.Location = new System.Drawing.Point(208, 14);
            this.chkShowHandle.Name = "chkShowHandle";
            this.chkShowHandle.Size = new System.Drawing.Size(104, 16);
            this.chkShowHandle.TabIndex = 15;
            this.chkShowHandle.Text = "Show Handle";
            // 
            // txtWords
            // 
            this.txtWords.Location = new System.Drawing.Point(112, 10);
            this.txtWords.Name = "txtWords";
            this.txtWords.Size = new System.Drawing.Size(88, 20);
            this.txtWords.TabIndex = 14;
            this.txtWords.Text = "";
            // 
            // cmdWords
            // 
            this.cmdWords.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdWords.Location = new System.Drawing.Point(8, 8);
            this.cmdWords.Name = "cmdWords";
            this.cmdWords.Size = new System.Drawing.Size(96, 24);
            this.cmdWords.TabIndex = 13;
            this.cmdWords.Text = "Words";
            this.cmdWords.Click += new System.EventHandler(this.cmdWords_Click);
            // 
            // rtWords
            // 
            this.rtWords.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtWords.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtWords.Location = new System.Drawing.Point(0, 38);
            this.rtWords.Name = "rtWords";
            this.rtWords.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtWords.Size = new System.Drawing.Size(728, 376);
            this.rtWords.TabIndex = 4;
            this.rtWords.Text = "";
            // 
            // tbInfo
            // 
            this.tbInfo.Controls.Add(this.panel2);
            this.tbInfo.Controls.Add(this.splitter1);
            this.tbInfo.Controls.Add(this.rtBox);
            this.tbInfo.Location = new System.Drawing.Point(4, 22);
            this.tbInfo.Name = "tbInfo";
            this.tbInfo.Size = new System.Drawing.Size(728, 414);
            this.tbInfo.TabIndex = 0;
            this.tbInfo.Text = "Info";
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(728, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(0, 40);
            this.panel2.TabIndex = 3;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(0, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(728, 38);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // rtBox
            // 
            this.rtBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtBox.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtBox.Location = new System.Drawing.Point(0, 38);
            this.rtBox.Name = "rtBox";
            this.rtBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtBox.Size = new System.Drawing.Size(728, 376);
            this.rtBox.TabIndex = 1;
            this.rtBox.Text = "";
            // 
            // pnStartScreen
            // 
            this.pnStartScreen.BackColor = System.Drawing.Color.White;
            this.pnStartScreen.Controls.Add(this.linkLabel1);
            this.pnStartScreen.Controls.Add(this.label4);
            this.pnStartScreen.Controls.Add(this.label3);
            this.pnStartScreen.Controls.Add(this.pictureBox1);
            this.pnStartScreen.Controls.Add(this.label1);
            this.pnStartScreen.Location = new System.Drawing.Point(4, 22);
            this.pnStartScreen.Name = "pnStartScreen";
            this.pnStartScreen.Size = new System.Drawing.Size(728, 414);
            this.pnStartScreen.TabIndex = 5;
            this.pnStartScreen.Text = "(c) Copyright";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(589, 392);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(136, 16);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.contoso-systems.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(26, 371);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(208, 16);
            this.label4.TabIndex = 5;
            this.label4.Text = "Example Street 1";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(26, 390);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(208, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "0000 Sampletown";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(32, 32);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(616, 312);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 344);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "Contoso Systems ";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(760, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(42, 39);
            this.pictureBox2.TabIndex = 40;
            this.pictureBox2.TabStop = false;
            // 
            // ImporterTimer
            // 
            this.ImporterTimer.Interval = 1000000;
            this.ImporterTimer.Tick += new System.EventHandler(this.ImporterTimer_Tick);
            // 
            // WatcherRetryTimer
            // 
            this.WatcherRetryTimer.Interval = 500;
            this.WatcherRetryTimer.Tick += new System.EventHandler(this.WatcherRetryTimer_Tick);
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenu = this.contextMenu1;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.TrayIcon.Text = "Contoso-Server-Menü -> click Icon with the right mousebutton";
            this.TrayIcon.Visible = true;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniOpenConsol,
            this.mniSeperator3,
            this.mniTaskList,
            this.mniSeperator2,
            this.mniFileWatcher,
            this.mniRefreshFWIndex,
            this.mniSeperator4,
            this.mniWebWatcher,
            this.mniRefreshWWIndex,
            this.mniSeperator5,
            this.mniShowWebServer,
            this.mniShowFTPServer,
            this.mniSeperator8,
            this.mniCloseServer});
            // 
            // mniOpenConsol
            // 
            this.mniOpenConsol.Index = 0;
            this.mniOpenConsol.Text = "Open Console";
            this.mniOpenConsol.Click += new System.EventHandler(this.mniOpenConsol_Click);
            // 
            // mniSeperator3
            // 
            this.mniSeperator3.Index = 1;
            this.mniSeperator3.Text = "-";
            // 
            // mniTaskList
            // 
            this.mniTaskList.Index = 2;
            this.mniTaskList.Text = "Task Scheduler";
            this.mniTaskList.Click += new System.EventHandler(this.mniTaskList_Click);
            // 
            // mniSeperator2
            // 
            this.mniSeperator2.Index = 3;
            this.mniSeperator2.Text = "-";
            // 
            // mniFileWatcher
            // 
            this.mniFileWatcher.Index = 4;
            this.mniFileWatcher.Text = "FileWatcher";
            this.mniFileWatcher.Click += new System.EventHandler(this.mniFileWatcher_Click);
            // 
            // mniRefreshFWIndex
            // 
            this.mniRefreshFWIndex.Index = 5;
            this.mniRefreshFWIndex.Text = "Refresh FileWatcher Index";
            this.mniRefreshFWIndex.Click += new System.EventHandler(this.mniRefreshFWIndex_Click);
            // 
            // mniSeperator4
            // 
            this.mniSeperator4.Index = 6;
            this.mniSeperator4.Text = "-";
            // 
            // mniWebWatcher
            // 
            this.mniWebWatcher.Index = 7;
            this.mniWebWatcher.Text = "WebWatcher";
            this.mniWebWatcher.Click += new System.EventHandler(this.mniWebWatcher_Click);
            // 
            // mniRefreshWWIndex
            // 
            this.mniRefreshWWIndex.Index = 8;
            this.mniRefreshWWIndex.Text = "Refresh WebWatcher Index";
            this.mniRefreshWWIndex.Click += new System.EventHandler(this.mniRefreshWWIndex_Click);
            // 
            // mniSeperator5
            // 
            this.mniSeperator5.Index = 9;
            this.mniSeperator5.Text = "-";
            // 
            // mniShowWebServer
            // 
            this.mniShowWebServer.Index = 10;
            this.mniShowWebServer.Text = "Show Webserver";
            this.mniShowWebServer.Click += new System.EventHandler(this.mniShowWebServer_Click);
            // 
            // mniShowFTPServer
            // 
            this.mniShowFTPServer.Index = 11;
            this.mniShowFTPServer.Text = "Show FTP-Server";
            this.mniShowFTPServer.Click += new System.EventHandler(this.mniShowFTPServer_Click);
            // 
            // mniSeperator8
            // 
            this.mniSeperator8.Index = 12;
            this.mniSeperator8.Text = "-";
            // 
            // mniCloseServer
            // 
            this.mniCloseServer.Index = 13;
            this.mniCloseServer.Text = "Close Server";
            this.mniCloseServer.Click += new System.EventHandler(this.mniCloseServer_Click);
            // 
            // mniAdmin
            // 
            this.mniAdmin.Index = 3;
            this.mniAdmin.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mniTestScreen,
            this.mniShowUser});
            this.mniAdmin.Text = "Admin";
            // 
            // mniTestScreen
            // 
            this.mniTestScreen.Index = 0;
            this.mniTestScreen.Text = "Show Testscreen";
            this.mniTestScreen.Click += new System.EventHandler(this.mniTestScreen_Click);
            // 
            // mniShowUser
            // 
            this.mniShowUser.Index = 1;
            this.mniShowUser.Text = "Show User";
            this.mniShowUser.Click += new System.EventHandler(this.mniShowUser_Click);
            // 
            // MainConsoleForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(808, 497);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.chkWordSwapMode);
            this.Controls.Add(this.chkNeuroSwap);
            this.Controls.Add(this.lblVersionsInfo);
            this.Controls.Add(this.MainTabControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "SearchServerConsole";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Search Server - Console";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.SearchConsole_Load);
            this.Activated += new System.EventHandler(this.SearchServerConsole_Activated);
            this.Deactivate += new System.EventHandler(this.SearchServerConsole_Deactivate);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel6)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            this.tbStrukture.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tbTesting.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tbNeuros.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tbWords.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.tbInfo.ResumeLayout(false);
            this.pnStartScreen.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region  Starter

		/// <summary>
		/// The message loop runs on a single-threaded apartment thread, as Windows Forms requires.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            // Arguments are matched case-insensitively. /auto sets IsIconEnabled before the form
            // is built, so the constructor disposes the startup dialog; /database is accepted but
            // does nothing. Every argument is echoed to the console.
            for(int i=0;i<args.Length;i++)
            {
                switch(args[i].ToLower())
                {
                    case "/auto": 
                        Settings.IsIconEnabled = true;
                        Console.WriteLine("/Auto detected");
                        break;
                    case "/database":
                        break;
                    default:
                        Console.WriteLine("Nichts bekanntes");
                        break;
                }
                Console.WriteLine("Argument " + i + ":" + args[i]);
            }
            Form myFrm = new MainConsoleForm(true);
            Instance = myFrm;
            Application.Run(myFrm);
		}
		#endregion


		/// <summary>
		/// The check box chooses between exporting nodes by name and exporting aliases, starting
		/// from the name in the text box ("Base" by default).
		/// </summary>
		private void cmdStruktur_Click(object sender, System.EventArgs e)
		{
			if(chkOnNodeName.Checked==true)
                rtStruct.Text = StructNodes.ExportNodes(txtStruktur.Text, 0, "");
			else
                rtStruct.Text = StructNodes.ExportAliases(txtStruktur.Text, 0, "");
		}

		/// <summary>
		/// int.Parse throws on text that is not a number. Only indices below NeuroCounter are
		/// exported: with NeuroCounter 10, input 9 is exported and input 10 shows "Number &gt;
		/// Max".
		/// </summary>
		private void cmdNeuro_Click(object sender, System.EventArgs e)
		{
			int i = int.Parse(txtNeuronum.Text);
			if(Neuronen.NeuroCounter > i)
			{
				// IsPdfMode is switched on only for the export when properties are requested, and
				// the previous value is restored right after.
				bool myFlg = Settings.IsPdfMode;
				if(chkWithProperties.Checked==true)
				{
					Settings.IsPdfMode=true;
				}
				string ss = Neuronen.ExportNode(i,0,"",chkNeuroRelations.Checked);
				Settings.IsPdfMode=myFlg;
				rtNeuros.Text = ss;
			}
			else
			{
				rtNeuros.Text = "Number > Max";
			}
		}

		private void SearchConsole_Load(object sender, System.EventArgs e)
		{
			this.Load -= new System.EventHandler(this.SearchConsole_Load);	// once, as on Windows (Mono raises Load again when ShowInTaskbar makes a new window)
			// Without /auto the loading dialog is shown modally here, so index building below
			// waits until it closes.
			if(Settings.IsIconEnabled == false)
			{
				this.StartupForm.ShowDialog();
			}

			// When IsLanguageDetect is off, the console goes straight to the tray and only the
			// tray menu reaches it.
			if(Settings.IsLanguageDetect == false)
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				this.ShowInTaskbar = false;
				this.Hide();
			}

			IndexBuilder.BuildIndexes(false, Settings.DataFolder + Settings.SavePath);
			if(Settings.IsSpellCheckEnabled)
			{
				StartWatcher();
			}
			// FTPClientThread is set only here; Dispose stops it under the same IsMailEnabled
			// flag.
			if(Settings.IsMailEnabled)
			{
				FTPClientThread = FtpServerHost.StartClientThread();
				FtpServerHost.HomeFolder = Settings.DataFolder + "Import";
			}

            this.statusBarPanel1.Text = "Database: " + Settings.SavePath;
            this.statusBarPanel3.Text = "Mem: " + ServerUtilities.GetMemoryUsage(2) + " KB";
            this.statusBarPanel2.Text = "IP: " + Settings.LastError + ":" + Settings.PrimaryPort;
            this.statusBarPanel4.Text = "Ver: " + System.Windows.Forms.Application.ProductVersion;
            // The scheduler is started last, after the indexes and servers are up.
            InitTaskScheduler();
		}

		/// <summary>
		/// Runs only when no watcher exists or its thread was not created. The first start attempts
		/// pass false, and once more than 5 failures have piled up true is passed: counts 0 to 5
		/// use false, count 6 uses true. A start that creates a thread resets the count; a failed
		/// one increments it and re-enables WatcherRetryTimer to try again in 500 ms.
		/// </summary>
		public void StartWatcher()
		{
			if(watcherServer == null || watcherServer.thWatcher == null)
			{
				WatcherRetryTimer.Enabled = false;
				if(watcherRestartCount > 5)
				{
					watcherServer = new XmlEscaper(true);
				}
				else
				{
					watcherServer = new XmlEscaper(false);
				}
				if(watcherServer.thWatcher != null)
				{
					watcherServer.Start();
					Settings.IsIndexed = true;
					watcherRestartCount = 0;
					return;
				}
				watcherRestartCount++;
				WatcherRetryTimer.Enabled = true;
			}
		}

		/// <summary>
		/// An empty search word puts its message into the Info tab's box, not the Words tab.
		/// Otherwise each match from Lookup is described, one per line.
		/// </summary>
		private void cmdWords_Click(object sender, System.EventArgs e)
		{
			if(txtWords.Text.Length<1)
			{
				rtBox.Text = "Please select a word!";
				return ; 
			}

			string outString="";

			ArrayList myList ; 

			myList = Settings.WordlistStore.Lookup(txtWords.Text,"");
			for(int i=0;i<myList.Count;i++)
			{
				string s;
				s= myList[i].ToString();
				outString = outString + Settings.WordlistStore.DescribeWord(s,0,chkShowHandle.Checked);
				outString = outString +  "\n";
			}

			rtWords.Text = outString;
		}

		/// <summary>
		/// Exports as many random neurons as the text box says (200 by default) and times the run.
		/// Next(NeuroCounter - 1) picks indices 0 to NeuroCounter - 2. Every 50th pass writes the
		/// pass number into the box as progress, and the original text is put back afterwards.
		/// </summary>
		private void cmdTesten_Click(object sender, System.EventArgs e)
		{
			string myString;
			int i;
			int j;
			int k;
			myString = txtTesten.Text;
			i = Convert.ToInt32(myString);
			TimeSpan vor = DateTime.Now.TimeOfDay;
			Random ran = new System.Random();
			for(j=0;j<i;j++)
			{
				k = ran.Next(Neuronen.NeuroCounter-1);
				string sx = Neuronen.ExportNode(k,0,"",chkNeuroRelations.Checked);
				
				if(j%50==0)
				{
					txtTesten.Text = j.ToString();
					txtTesten.Refresh();
				}
				if(chkScreen.Checked==true)
				{
					rtTesting.Text = sx;
					this.Refresh();
				}
			}
			txtTesten.Text = myString;
			TimeSpan danach = DateTime.Now.TimeOfDay;
			// Elapsed time comes from the difference of the two times of day in milliseconds,
			// shown with two decimals.
			double di = danach.TotalMilliseconds - vor.TotalMilliseconds;
			string ss;
			ss = String.Format("{0:F} ms",di);
			lblInfo.Text=ss;
		}

		private void lblVersionsInfo_Click(object sender, System.EventArgs e)
		{
		}

		private void chkNeuroSwap_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.NeuronsPersisted = chkNeuroSwap.Checked;
		}

		private void chkWordSwapMode_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.WordlistStore.glb_WordSwap=chkWordSwapMode.Checked;
		}

		/// <summary>
		/// Fires every 180000 ms (3 minutes). TimeSpan.Minutes is the minutes component (0 to 59),
		/// so 4 min 10 s since the last update gives 4 and passes the check, while 3 min 50 s gives
		/// 3 and does not.
		/// </summary>
		private void SaveTimer_Tick(object sender, System.EventArgs e)
		{
			TimeSpan ts = DateTime.Now.Subtract(ServerState.LastUpdate);
			if(ServerState.Sessions.Count>0 && ts.Minutes > 3) 
			{
				// The timer is stopped during the hand-off. The current Sessions list becomes
				// SortedItems for the DB-Writer thread and is replaced by a fresh list, so the
				// writer thread keeps the old list and new data goes into the new one. ByteCount
				// restarts at 0.
				SaveTimer.Stop();
				ServerState.SortedItems = ServerState.Sessions;
				Console.WriteLine("Starte Thread zum schreiben. Anzahl:" + ServerState.ByteCount.ToString() + " Verteilt auf: " + ServerState.Sessions.Count.ToString() + " Wörter");
				ServerState.DbTmpWriter = new Thread(new ThreadStart(ServerState.Initialize));
				ServerState.DbTmpWriter.Name="DB-Writer";
				ServerState.DbTmpWriter.Start();
				ServerState.Sessions = new SortedList();
				ServerState.ByteCount=0;
				GC.Collect();
				SaveTimer.Start();
			}
		}

		private void mniImport_Click(object sender, System.EventArgs e)
		{
			DalbeLia.Importer.ImportConsoleForm importForm = new DalbeLia.Importer.ImportConsoleForm();
			importForm.Show();
		}

		private void mnu_optSemantik_Click(object sender, System.EventArgs e)
		{
			BrameRia.RedDog.ViewContent.SearchResultsForm resultsForm = new BrameRia.RedDog.ViewContent.SearchResultsForm();
			resultsForm.Show();
		}

		private void mnu_Select_Click(object sender, System.EventArgs e)
		{
			SearchForm searchForm = new SearchForm();
			searchForm.Show();
		}

		private void mnu_SoundSearch_Click(object sender, System.EventArgs e)
		{
			SoundExForm soundForm = new SoundExForm();
			soundForm.Show();
		}

		private void mnu_Bridge_Click(object sender, System.EventArgs e)
		{
			if(watcherServer == null)
				return;
			// The menu check mark holds the bridge state: a checked item stops the bridge, an
			// unchecked one starts it. mniShowWebServer_Click toggles the same check mark.
			if(mnu_Bridge.Checked)
			{
				watcherServer.StopBridge();
				mnu_Bridge.Checked = false;
				return;
			}
			watcherServer.StartBridge();
			mnu_Bridge.Checked = true;
		}

		private void statusBar1_PanelClick(object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
		{
		}

		private void mniOpen_Click(object sender, System.EventArgs e)
		{
			if(this.StartupForm.IsDisposed == false)
				this.StartupForm.ShowDialog();
			// Creates and starts a watcher only if none exists, without the retry counting of
			// StartWatcher.
			if(watcherServer == null)
			{
				watcherServer = new XmlEscaper(false);
				watcherServer.Start();
				Settings.IsIndexed = true;
			}
		}

		private void mniSave_Click(object sender, System.EventArgs e)
		{
			Settings.SaveAll(false);
		}

		/// <summary>
		/// Builds a status line for each store from the dirty flags. Dirty neurons still count as
		/// ok when NeuronsPersisted is set. Tab 4 is the Info tab.
		/// </summary>
		private void mniView_Click(object sender, System.EventArgs e)
		{
			string tout="";
			if(Settings.IsNeuronsDirty==false)
			{
				tout = tout + " Neuros are ok\n";
			}
			else
			{
				if(Settings.NeuronsPersisted==false)
				{
					tout = tout + " Neuros has to be saved!\n";
				}
				else
				{
					tout = tout + " Neuros are ok\n";
				}
			}

			if(Settings.IsStructureDirty==false)
			{
				tout = tout + " Structure is ok\n";
			}
			else
			{
				tout = tout + " Structure has to be saved!\n";
			}
			
			if(Settings.WordlistStore.glb_WordlistHasToBeSaved==false)
			{
				tout = tout + " Wordlist is ok\n";
			}
			else
			{
				tout = tout + " Wordlist has to be saved!\n";
			}
			if(Settings.IsCacheDirty==false)
			{
				tout = tout + " Stoplist is ok\n";
			}
			else
			{
				tout = tout + " Stoplist has to be calculated!\n";
			}

			if(Settings.IsSearchDirty==false)
			{
				tout = tout + " Stoplist is ok on disk\n";
			}
			else
			{
				tout = tout + " Stoplist has to be saved!\n";
			}
			rtBox.Text = Settings.TargetPath + "\n\n" + tout;
			MainTabControl.SelectedIndex = 4;
		}

		/// <summary>
		/// Ticks every 2000 ms (30000 ms while the auto-importer runs). Besides refreshing the
		/// status bar, it acts on one-shot Settings flags: each flag is reset after it is handled,
		/// so every request is served once.
		/// </summary>
		private void UiTimer_Tick(object sender, System.EventArgs e)
		{
			this.statusBarPanel3.Text = "Mem: " + ServerUtilities.GetMemoryUsage(2) + " KB";
			this.statusBarPanel2.Text = "IP: " + Settings.LastError + ":" + Settings.PrimaryPort;
			if(XmlEscaper.Current != null) this.statusBarPanel5.Text = XmlEscaper.Current.BatchesPerSecond + " / " + XmlEscaper.Current.BatchesPerSecondMax;

			// IsIndexBuilding makes the timer dispose the form, which shuts the server down unless
			// exitRequested is false.
			if(Settings.IsIndexBuilding==true)
			{
				Settings.IsIndexBuilding=false;
				this.Dispose();
			}

            if (Settings.IsImportRunning == true)
            {
                ImportConsole = new DalbeLia.Importer.ImportConsoleForm();
                ImportConsole.Show();
                Settings.IsImportRunning = false;
            }
            // IsServiceMode disposes the import console opened by the IsImportRunning branch, if
            // there is one.
            if (Settings.IsServiceMode == true)
            {
                if (ImportConsole != null)
                {
                    ImportConsole.Dispose();
                }
                Settings.IsServiceMode = false;
            }

            if (Settings.IsConfigLoaded == true)
            {
                AutoImportForm autoImport = new AutoImportForm();
                autoImport.Show();
                Settings.IsConfigLoaded = false;
            }
		}

		private void mniClearMemory_Click(object sender, System.EventArgs e)
		{
			GC.Collect();
		}

		private void tbStrukture_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Estimates memory by adding Marshal.SizeOf of each neuron and word entry, plus string
		/// lengths times Marshal.SizeOf of a char, for words, sounds and stoplist entries. Entries
		/// that make SizeOf or a cast throw are skipped, so they are not counted. The per-store
		/// sums are added into the overall total.
		/// </summary>
		private void mni_ShowUsedMemory_Click(object sender, System.EventArgs e)
		{
			string out1="";
			long s = 0;
			long w = 0 ; 
			string ss="";

			out1 = out1 + "Neuro Counter : " + Neuronen.NeuroCounter + "\n";
			out1 = out1 + "Neuros in Memory : " + Neuronen.arrNeuro.Count + "\n";
			for(int n=0;n<Neuronen.arrNeuro.Count;n++)
			{
				try
				{
					Neuronen ns;
					ns =(Neuronen)Neuronen.arrNeuro[n] ; 
					s = s + Marshal.SizeOf(ns);
				}
				catch
				{
				}
			}

			out1 = out1 + "Bytes for Neuros : " + s.ToString() + "\n";
			w = w + s ; 
			s = 0;
			int wordCount = Settings.WordlistStore.GetTotalCount();
			out1 = out1 + "Word Counter : " + wordCount + "\n";
			// The word store has 256 buckets; null buckets are skipped.
			for(int i=0;i<256;i++)
			{
				if(Settings.WordlistStore.arrWords[i]!=null)
				{
					for(int ii=0;ii<Settings.WordlistStore.arrWords[i].Count;ii++)
					{
						try
						{
							ss = (string)Settings.WordlistStore.arrWords[i].GetKey(ii);
							s = s + ss.Length * Marshal.SizeOf('l');
							
							Wordlist.EinWort tm = (Wordlist.EinWort)Settings.WordlistStore.arrWords[i].GetByIndex(ii);
							s = s + Marshal.SizeOf(tm);
						}
						catch(Exception)
						{
						}
					}
				}
			}
			out1 = out1 + "Bytes for Words : " + s.ToString() + "\n";
			w = w + s ; 
			s = 0;

			out1 = out1 + "Sound Counter : " + Settings.WordlistStore.Sound.arrSoundList.Count.ToString() + "\n";
			string sound = "";
			for(int ii=0;ii<Settings.WordlistStore.Sound.arrSoundList.Count;ii++)
			{
				sound = Settings.WordlistStore.Sound.arrSoundList.GetKey(ii).ToString();
				s = s + sound.Length * Marshal.SizeOf('l');
				sound = Settings.WordlistStore.Sound.arrSoundList.GetByIndex(ii).ToString();
				s = s + sound.Length * Marshal.SizeOf('l');
			}
			out1 = out1 + "Bytes for Sounds : " + s.ToString() + "\n";
			w = w + s ; 
			s = 0;

			out1 = out1 + "Stoplist Counter : " + Settings.WordlistStore.Stoplist.Count.ToString() + "\n";
			for(int ii=0;ii<Settings.WordlistStore.Stoplist.Count;ii++)
			{
				sound = Settings.WordlistStore.Stoplist.GetKey(ii).ToString();
				s = s + sound.Length * Marshal.SizeOf('l');
				try
				{
					sound = Settings.WordlistStore.Stoplist.GetByIndex(ii).ToString();
					s = s + sound.Length * Marshal.SizeOf('l');
				}
				catch
				{
				}
			}
			out1 = out1 + "Bytes for Stoplist : " + s.ToString() + "\n";
			w = w + s ; 
			s = 0;
			out1 = out1 + "Bytes overall : " + w.ToString() + "\n";

			rtBox.Text = Settings.TargetPath + "\n\n" + out1;
			MainTabControl.SelectedIndex = 4;
		}

		/// <summary>
		/// Same hand-off to the DB-Writer thread as SaveTimer_Tick, but without the elapsed-time
		/// check; it does nothing only when Sessions is empty.
		/// </summary>
		private void mnu_optForceIndexSave_Click(object sender, System.EventArgs e)
		{
			if(ServerState.Sessions.Count > 0)
			{
				SaveTimer.Stop();
				ServerState.SortedItems = ServerState.Sessions;
				Console.WriteLine("Starte Thread zum schreiben. Anzahl:" + ServerState.ByteCount.ToString() + " Verteilt auf: " + ServerState.Sessions.Count.ToString() + " Wörter");
				ServerState.DbTmpWriter = new Thread(new ThreadStart(ServerState.Initialize));
				ServerState.DbTmpWriter.Name="DB-Writer";
				ServerState.DbTmpWriter.Start();
				ServerState.Sessions = new SortedList();
				ServerState.ByteCount=0;
				GC.Collect();
				SaveTimer.Start();
			}
		}

		private void mnu_optFTPAdmin_Click(object sender, System.EventArgs e)
		{
			FtpServerWindow = new ConsoleForm();
			FtpServerWindow.Show();
		}

		private void mnu_ShowStoplist_Click(object sender, System.EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(Settings.WordlistStore.Stoplist.Count.ToString() + " Words in the stoplist\n\n");
			for(int i=0;i<Settings.WordlistStore.Stoplist.Count;i++)
			{
				string word = (string)Settings.WordlistStore.Stoplist.GetKey(i);
				int counter = (int)Settings.WordlistStore.Stoplist.GetByIndex(i);
				sb.Append(word + "     // " + counter.ToString() + "\n");
			}
			rtBox.Text = sb.ToString();
			MainTabControl.SelectedIndex = 4;
		}

		/// <summary>
		/// Re-keys the stoplist by counter so it comes out sorted by count. Equal counts are pushed
		/// apart by adding 0.001 until the key is free: two words with count 5 get keys 5.0 and
		/// 5.001. Casting the key back to int recovers 5 for display.
		/// </summary>
		private void mnuShowStoplistSortBy_Click(object sender, System.EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			SortedList sortedByCounter = new SortedList();
			for(int i=0;i<Settings.WordlistStore.Stoplist.Count;i++)
			{
				string word = (string)Settings.WordlistStore.Stoplist.GetKey(i);
				int counter = (int)Settings.WordlistStore.Stoplist.GetByIndex(i);
				double key = counter;
				int pos = sortedByCounter.IndexOfKey(key);
				while(pos > -1)
				{
					key += 0.001;
					pos = sortedByCounter.IndexOfKey(key);
				}
				sortedByCounter.Add(key, word);
			}
			sb.Append(sortedByCounter.Count.ToString() + " Words in the stoplist\n\n");
			for(int i=0;i<sortedByCounter.Count;i++)
			{
				double key = (double)sortedByCounter.GetKey(i);
				string word = (string)sortedByCounter.GetByIndex(i);
				int counter = (int)key;
				sb.Append(word + "     // " + counter.ToString() + "\n");
			}
			rtBox.Text = sb.ToString();
			MainTabControl.SelectedIndex = 4;
		}

		private void SearchServerConsole_Activated(object sender, System.EventArgs e)
		{
		}

		private void SearchServerConsole_Deactivate(object sender, System.EventArgs e)
		{
		}

		#region DocumentImporter

		/// <summary>
		/// Runs RunAutoImporter on a new thread named "Auto - Importer"; each click starts another
		/// one, and the reference kept in thWatcher is overwritten.
		/// </summary>
		private void mnu_optFileWatcherImport_Click(object sender, System.EventArgs e)
		{
			try
			{
				Console.WriteLine("Importer is running");
				thWatcher = new Thread(new System.Threading.ThreadStart(RunAutoImporter));
				thWatcher.Name="Auto - Importer";
				thWatcher.Start();
			}
			catch(Exception ex)
			{
				Console.WriteLine("An Exception while starting the Auto-Importer :" + ex.ToString());
			}
		}

		private void ShowAutoImportForm()
		{
			AutoImportForm ImportFrm = new AutoImportForm() ; 
			ImportFrm.ShowDialog();
		}

		/// <summary>
		/// Runs on the importer thread. It slows the UI timer to 30 seconds, shows the auto-import
		/// form modally on a further thread and waits for it to close with Join, then sets the
		/// timer back to 2 seconds. The finally block aborts that thread in every exit path.
		/// </summary>
		public void RunAutoImporter()
		{
			try
			{
				Console.WriteLine("AutoImporter Running... ");
				this.UiTimer.Interval = 30000;
				ServerThread = new Thread(new System.Threading.ThreadStart(ShowAutoImportForm));
				ServerThread.Name="Contoso-WebServer";
				ServerThread.Start();
				ServerThread.Join();
				ServerThread.Abort();
				Console.WriteLine("Auto Importer normal end ");
				this.UiTimer.Interval = 2000;
			}
			catch(Exception ex)
			{
				Console.WriteLine("AutoImporter Down ... killed.");
				Console.WriteLine("Exception:" + ex.Message + "\n" + ex.Source);
			}
			finally
			{
				if(ServerThread!= null)
				{
					ServerThread.Abort();
				}
				Console.WriteLine("AutoImporter down... finally killed.");
			}
		}

		/// <summary>
		/// The timer is disabled while the thread is started and re-enabled in finally, so ticking
		/// goes on at the same interval even if starting fails.
		/// </summary>
		private void ImporterTimer_Tick(object sender, System.EventArgs e)
		{
			this.ImporterTimer.Enabled=false;
			try
			{
				Console.WriteLine("Importer is running");
				thWatcher = new Thread(new System.Threading.ThreadStart(RunAutoImporter));
				thWatcher.Name="Auto - Importer";
				thWatcher.Start();
			}
			catch(Exception ex)
			{
				Console.WriteLine("An Exception while starting the Auto-Importer :" + ex.ToString());
			}
			finally
			{
				this.ImporterTimer.Enabled=true;
			}
		}

		#endregion

		/// <summary>
		/// UiTimer is paused around the synchronous write of the word list to a ".wdl" file;
		/// overwrite is always true here.
		/// </summary>
		private void mnu_Reorganise_Click(object sender, System.EventArgs e)
		{
			UiTimer.Enabled = false;
			WordlistWriter writer = new WordlistWriter();
			bool bOverwrite = true;
			writer.WriteWordlist(Settings.DataFolder, Settings.SavePath, ".wdl", Settings.WordlistStore, bOverwrite);
			UiTimer.Enabled = true;
		}

		private void WatcherRetryTimer_Tick(object sender, System.EventArgs e)
		{
			StartWatcher();
		}

		private void mnu_FileWatcher_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("FileWatcher aufgerufen");
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(Settings.ServerLink);
			BrameRia.FileWatcher.AppSettings.currentIndex = Settings.LogLevel;
			fwForm.SetServerConnection(Settings.ServerLink);
			fwForm.Show();
		}

		private void mnu_WebWatcherStart_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("WebWatcher aufgerufen");
			BrameRia.WebWatcher.SiteIndexForm wwForm = new BrameRia.WebWatcher.SiteIndexForm();
			wwForm.SetServerConnection(Settings.ServerLink);
			wwForm.Show();
		}

		/// <summary>
		/// A value in a word bucket is either an EinWort held in memory or a long file position of
		/// a swapped-out word. A failed cast to EinWort leads to the second case: the code seeks
		/// the swap stream to that position and deserializes the word to check it can be read back,
		/// reporting a read error at that position if it fails.
		/// </summary>
		private void mnuIndexState_Click(object sender, System.EventArgs e)
		{
			string out1 = "";
			for(int i=0;i<256;i++)
			{
				if(Settings.WordlistStore.arrWords[i]!=null)
				{
					for(int ii=0;ii<Settings.WordlistStore.arrWords[i].Count;ii++)
					{
						string word = (string)Settings.WordlistStore.arrWords[i].GetKey(ii);
						try
						{
							Wordlist.EinWort inMemory = (Wordlist.EinWort)Settings.WordlistStore.arrWords[i].GetByIndex(ii);
							out1 = out1 + word + " im Speicher\n";
						}
						catch
						{
							long position = (long)Settings.WordlistStore.arrWords[i].GetByIndex(ii);
							Wordlist.myFileStreamMemorySaver.Position = position;
							try
							{
								Wordlist.EinWort onDisk = (Wordlist.EinWort)Wordlist.deserializerMemorySaver.Deserialize(Wordlist.myFileStreamMemorySaver);
								out1 = out1 + word + " auf Platte Position --> " + position.ToString() + "\n";
							}
							catch
							{
								out1 = out1 + word + " Fehler beim Einlesen eines Wortes aufgetreten! Plattenposition:" + position.ToString() + "\n";
							}
						}
					}
				}
			}
			rtBox.Text = out1;
			MainTabControl.SelectedIndex = 4;
		}

		/// <summary>
		/// Also called by Scheduler_TimerElapsed. It opens the import form on its last step (tab
		/// 3), with Tag 3 on the confirm button and status texts filled in. Refresh and DoEvents
		/// paint the form before RunImport runs synchronously, then the texts are cleared and the
		/// form closed.
		/// </summary>
		private void mnu_RefreshFWIndex_Click(object sender, System.EventArgs e)
		{
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(Settings.ServerLink);
			fwForm.SetServerConnection(Settings.ServerLink);
			fwForm.Show();
			fwForm.btnConfirm.Tag = 3;
			fwForm.Label10.Text = "Hier erfolgt die Aktualisierung des Indexes.";
			fwForm.Label13.Text = "Der SearchServer wird jetzt den Index für die Suche in Ihren Daten aktualisieren. Dieser Vorgang kann je nach Anzahl und Umfang der zu aktualisierenden Dateien einige Zeit dauern.";
			fwForm.Label14.Text = "Nach Aktualisierung des Indexes suchen Sie mit RedDog wieder auf dem neuesten Stand der Daten, die Sie in die Suche mit dem SearchServer einbezogen haben. Wir empfehlen Ihnen, die Aktualisierung des Indexes regelmässig durchzuführen, damit Ihre Suche jeweils auf dem aktuellen Datenbestand erfolgt.";
			fwForm.tabControl.SelectedIndex = 3;
			fwForm.Refresh();
			Application.DoEvents();
			fwForm.RunImport(null, null);
			fwForm.Label10.Text = "";
			fwForm.Label13.Text = "";
			fwForm.Label14.Text = "";
			fwForm.Close();
		}

		/// <summary>
		/// Shows the console and sets exitRequested to false, so closing the window hides it back
		/// to the tray instead of ending the server.
		/// </summary>
		private void mniOpenConsol_Click(object sender, System.EventArgs e)
		{
			this.Show();
			exitRequested = false;
			this.ShowInTaskbar = true;
			this.WindowState = System.Windows.Forms.FormWindowState.Normal;
		}

		/// <summary>
		/// exitRequested true makes the Dispose that Close leads to run the full shutdown.
		/// </summary>
		private void mniCloseServer_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine(" wird geschlossen");
			exitRequested=true;
			this.Close();
		}

		private void mniFileWatcher_Click(object sender, System.EventArgs e)
		{
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(Settings.ServerLink);
			BrameRia.FileWatcher.AppSettings.currentIndex = Settings.LogLevel;
			fwForm.SetServerConnection(Settings.ServerLink);
			fwForm.Show();
		}

		private void mniRefreshFWIndex_Click(object sender, System.EventArgs e)
		{
			BrameRia.FileWatcher.FirstImportForm fwForm = new BrameRia.FileWatcher.FirstImportForm(Settings.ServerLink);
			BrameRia.FileWatcher.AppSettings.currentIndex = Settings.LogLevel;
			fwForm.SetServerConnection(Settings.ServerLink);
			fwForm.Show();
			fwForm.btnConfirm.Tag = 3;
			fwForm.Label10.Text = "Hier erfolgt die Aktualisierung des Indexes.";
			fwForm.Label13.Text = "Der SearchServer wird jetzt den Index für die Suche in Ihren Daten aktualisieren. Dieser Vorgang kann je nach Anzahl und Umfang der zu aktualisierenden Dateien einige Zeit dauern.";
			fwForm.Label14.Text = "Nach Aktualisierung des Indexes suchen Sie mit RedDog wieder auf dem neuesten Stand der Daten, die Sie in die Suche mit dem SearchServer einbezogen haben. Wir empfehlen Ihnen, die Aktualisierung des Indexes regelmässig durchzuführen, damit Ihre Suche jeweils auf dem aktuellen Datenbestand erfolgt.";
			fwForm.tabControl.SelectedIndex = 3;
			fwForm.tabControl.TabPages[3].BringToFront();
			fwForm.Refresh();
			Application.DoEvents();
			fwForm.RunImport(null, null);
			fwForm.Label10.Text = "";
			fwForm.Label13.Text = "";
			fwForm.Label14.Text = "";
			fwForm.Close();
		}

		private void mniWebWatcher_Click(object sender, System.EventArgs e)
		{
			BrameRia.WebWatcher.SiteIndexForm siteForm = new BrameRia.WebWatcher.SiteIndexForm();
			siteForm.SetServerConnection(Settings.ServerLink);
			siteForm.Show();
		}

		private void mniShowWebServer_Click(object sender, System.EventArgs e)
		{
			if(watcherServer == null)
				return;
			if(mnu_Bridge.Checked)
			{
				watcherServer.StopBridge();
				mnu_Bridge.Checked = false;
				return;
			}
			watcherServer.StartBridge();
			mnu_Bridge.Checked = true;
		}

		private void mniShowFTPServer_Click(object sender, System.EventArgs e)
		{
			FtpServerWindow = new ConsoleForm();
			FtpServerWindow.Show();
		}

		/// <summary>
		/// Applies a one-time setup file from the startup folder. Its first line is the language
		/// and its second the data directory. The file is deleted after reading, so it takes effect
		/// once. The values replace the Language and SystemDataDir nodes in SearchServer.xml if
		/// that file exists, and this runs before LoadConfiguration.
		/// </summary>
		private void SearchSingleton_Deployment()
		{
			string sSetupFile = Application.StartupPath + "\\SearchServer.txt";
			if(System.IO.File.Exists(sSetupFile))
			{
				StreamReader reader = new StreamReader(sSetupFile);
				string sLanguage = "";
				string sSystemDataDir = "";
				sLanguage = reader.ReadLine();
				sSystemDataDir = reader.ReadLine();
				// Collapses doubled backslashes: colon plus two backslashes becomes colon plus
				// one, and three backslashes become two, so "C:\\Data\\\Idx" turns into
				// "C:\Data\\Idx". A file with fewer than two lines leaves the string null and
				// Replace throws.
				sSystemDataDir = sSystemDataDir.Replace(":\\\\", ":\\");
				sSystemDataDir = sSystemDataDir.Replace("\\\\\\", "\\\\");
				reader.Close();
				System.IO.File.Delete(sSetupFile);

				XmlDocument doc = new XmlDocument();
				// A null XmlResolver stops the document from fetching external resources while
				// loading.
				doc.XmlResolver = null;
				string sConfigFile = Application.StartupPath + "\\SearchServer.xml";
				if(System.IO.File.Exists(sConfigFile))
				{
					doc.Load(sConfigFile);
					XmlElement languageNode = doc.CreateElement("Language");
					languageNode.InnerText = sLanguage;
					XmlNode oldLanguage = doc.DocumentElement.SelectSingleNode("/ApplicationSettings/AutostartSettings/Language");
					XmlNode autostartSettings = doc.SelectSingleNode("/ApplicationSettings/AutostartSettings");
					autostartSettings.ReplaceChild(languageNode, oldLanguage);

					XmlElement dataDirNode = doc.CreateElement("SystemDataDir");
					dataDirNode.InnerText = sSystemDataDir;
					XmlNode oldDataDir = doc.DocumentElement.SelectSingleNode("/ApplicationSettings/System/SystemDataDir");
					XmlNode systemSettings = doc.SelectSingleNode("/ApplicationSettings/System");
					systemSettings.ReplaceChild(dataDirNode, oldDataDir);
					doc.Save(sConfigFile);
				}
			}
		}

		private void mniAbout_Click(object sender, System.EventArgs e)
		{
			frmKeyQuestion frm = new frmKeyQuestion(myLanguage);
			frm.ShowDialog();
		}

		private void mniExit_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine(" wird geschlossen");
			exitRequested = true;
			this.Close();
		}

		/// <summary>
		/// Creates the scheduler in the UI language, with matching assignment names. The WebWatcher
		/// task is added only above level 3, the same threshold that shows the WebWatcher menus.
		/// The elapsed handler is attached after Start.
		/// </summary>
		private void InitTaskScheduler()
		{
			string sDataFolder = Settings.DataFolder;
			if(myLanguage.ToLower() == "de")
			{
				Settings.Scheduler = new TaskListScheduler(TaskListScheduler.LANGUAGE_TYPE.GERMAN, TaskListScheduler.CLASS_USER.ADMINISTRATOR, 1, TaskListScheduler.RUN_AS_PART_OF.APPLICATION, sDataFolder);
				Settings.Scheduler.Assignments.Add("FileWatcher Index aktualisieren", true);
				if(Settings.LogLevel > 3)
				{
					Settings.Scheduler.Assignments.Add("WebWatcher Index aktualisieren", true);
				}
			}
			else
			{
				Settings.Scheduler = new TaskListScheduler(TaskListScheduler.LANGUAGE_TYPE.ENGLISH, TaskListScheduler.CLASS_USER.ADMINISTRATOR, 1, TaskListScheduler.RUN_AS_PART_OF.APPLICATION, sDataFolder);
				Settings.Scheduler.Assignments.Add("FileWatcher Index update", true);
				if(Settings.LogLevel > 3)
				{
					Settings.Scheduler.Assignments.Add("WebWatcher Index update", true);
				}
			}
			Settings.Scheduler.Start();
			Settings.Scheduler.TimerElapsed += new TaskListScheduler.TimerElapsedHandler(Scheduler_TimerElapsed);
		}

		/// <summary>
		/// Assignments are matched by a lower-cased substring, so both the German and the English
		/// task names contain "filewatcher" or "webwatcher". The WebWatcher refresh is also guarded
		/// by the level above 3.
		/// </summary>
		private void Scheduler_TimerElapsed(object sender, TaskListScheduler.TimerElapsedEventArgs e)
		{
			Console.WriteLine(" Timer angesprungen, hier sollten wir was tun");
			if(e.Task.Assignment.ToLower().IndexOf("filewatcher") > -1)
			{
				mnu_RefreshFWIndex_Click(sender, e);
			}
			if(Settings.LogLevel > 3 && e.Task.Assignment.ToLower().IndexOf("webwatcher") > -1)
			{
				mnu_RefreshWWIndex_Click(sender, e);
			}
		}

        private void mnu_TaskList_Click(object sender, EventArgs e)
        {
            Settings.Scheduler.ApplicationStart();
        }

		/// <summary>
		/// Opens the site index form on step 3, runs indexing synchronously and closes the form;
		/// the tray item mniRefreshWWIndex and the scheduler both lead here.
		/// </summary>
		private void mnu_RefreshWWIndex_Click(object sender, System.EventArgs e)
		{
			Console.WriteLine("WebWatcher Refresh aufgerufen");
			BrameRia.WebWatcher.SiteIndexForm siteForm = new BrameRia.WebWatcher.SiteIndexForm();
			siteForm.SetServerConnection(Settings.ServerLink);
			siteForm.Show();
			siteForm.tabConSteps.SelectedIndex = 3;
			siteForm.OnStartIndexing(null, null);
			siteForm.Close();
		}

        private void mniTaskList_Click(object sender, EventArgs e)
        {
            Settings.Scheduler.ApplicationStart();
        }

		private void mniRefreshWWIndex_Click(object sender, System.EventArgs e)
		{
			mnu_RefreshWWIndex_Click(sender, e);
		}

		private void mniShowUser_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form userForm = new ACEStructControl.UserGroupsForm(Settings.glbUserACLClass);
			userForm.Show();
		}

		private void mniTestScreen_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form checkForm = new ACEStructControl.AccessCheckForm();
			checkForm.ShowDialog();
		}
	}
}

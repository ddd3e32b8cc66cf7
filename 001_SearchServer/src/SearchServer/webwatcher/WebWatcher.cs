/*
 * Sets up the site-index window. The constructor picks a UI culture from the configured language
 * code and creates a ResourceManager for the four step texts. It then chooses the title and icon
 * from the application's product name. Finally it loads SiteStore and fills two lists with every
 * site's URL, in store order. A server connection can be handed in afterwards through
 * SetServerConnection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using BrameRia.Connection;

namespace BrameRia.WebWatcher
{
	public partial class SiteIndexForm : Form
	{
		private Panel headerPanel;
		private PictureBox searchServerLogo;
		private PictureBox redDogLogo;
		private Label titleLabel;
		private Label subtitleLabel;
		private Panel navigationPanel;
		private Button previousButton;
		private Button nextButton;
		public Button btnConfirm;
		private Button cancelButton;
		private Button helpButton;
		private Panel buttonPanel;
		public TabControl tabConSteps;
		private TabPage stepOneTab;
		private Label stepOneLabel;
		private Label stepOneDescriptionLabel;
		private GroupBox stepOneGroupBox;
		private Panel stepOnePanel;
		private Label stepOneHeaderLabel;
		private GroupBox stepTwoGroupBox;
		private Label stepTwoLabel;
		private Label stepTwoHintLabel;
		private Label stepTwoStatusLabel;
		private TabPage stepTwoTab;
		private Panel stepTwoPanel;
		private ListBox pageListBox;
		private Panel stepThreePanel;
		private Label stepThreeLabel;
		private Label stepThreeHintLabel;
		private GroupBox stepThreeGroupBox;
		private Label stepThreeUrlLabel;
		private TextBox urlTextBox;
		private Panel urlPanel;
		private Button browseButton;
		private TabPage stepThreeTab;
		private Panel stepFourPanel;
		private CheckedListBox siteCheckedListBox;
		private Panel checkListPanel;
		private TabControl optionsTabControl;
		private Panel optionsPanel;
		private Label optionsLabel;
		private Label optionsHintLabel;
		private GroupBox optionsGroupBox;
		private TabPage optionsTab;
		private Panel optionsListPanel;
		private RichTextBox descriptionTextBox;
		private Panel progressPanel;
		public Label statusLabel;
		public Label progressLabel;
		public Label elapsedLabel;
		private GroupBox progressGroupBox;
		private Button stopButton;
		private Panel progressBarPanel;
		private Label progressTitleLabel;
		private Button pauseButton;
		private ProgressBar taskProgressBar;
		private ProgressBar overallProgressBar;
		private Label fileCountLabel;
		private Label sizeLabel;
		private TextBox hostTextBox;
		private TextBox portTextBox;
		private CheckBox followLinksCheckBox;
		private CheckBox searchImagesCheckBox;
		private CheckBox searchPdfCheckBox;
		private CheckBox ignoreRobotsCheckBox;
		private CheckBox useProxyCheckBox;
		private CheckBox recursiveCheckBox;
		private CheckBox sameDomainCheckBox;
		private CheckBox saveHtmlCheckBox;
		private CheckBox saveTextCheckBox;
		private CheckBox compressCheckBox;
		private CheckBox notifyCheckBox;
		private CheckBox logCheckBox;
		private CheckBox verboseCheckBox;
		private TabPage summaryTab;
		private TabPage logTab;
		private TabPage scheduleTab;
		private TabPage advancedTab;
		private Label advancedLabel;
		private TextBox advancedTextBox;
		private CheckBox advancedCheckBox;
		private Button saveButton;
		private Button loadButton;
		private Button resetButton;
		private TextBox userNameTextBox;
		/// <summary>
		/// Assigned by SetServerConnection; because the field is public, callers can also set it
		/// directly.
		/// </summary>
		public ServerConnection serverConnection = null;
		ResourceManager resourceManager;
		private TextBox passwordTextBox;
		private Label userNameLabel;
		private Label passwordLabel;
		public Button btnEnde;
		private Label serverLabel;
		private TextBox serverTextBox;
		private TextBox proxyTextBox;
		private Label proxyLabel;
		private TextBox[] inputTextBoxes;
		private Label[] valueLabels;
		private Label[] captionLabels;
		private BrameRia.ShowBusy.BusyBar[] busyIndicators;
		/// <summary>
		/// True only while the constructor fills the site lists.
		/// </summary>
		private bool isLoading = false;
		private int currentStep = 1;
		private string stepOneText = "";
		private string stepTwoText = "";
		private string stepThreeText = "";
		private string stepFourText = "";
		private int selectedIndex = -1;

		public SiteIndexForm()
		{
			// A code of "de" (any case) selects the invariant culture (empty name) and every other
			// code selects "en". Both branches use the same resource base name, so the
			// ResourceManager looks for resources matching CurrentUICulture and falls back to the
			// neutral ones.
			if (DalbeLia.SearchServer.Settings.LanguageCode.ToLower() == "de")
			{
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
                resourceManager = new ResourceManager("DalbeLia.SearchServer.WebWatcher.strings", typeof(SiteIndexForm).Assembly);

			}
			else
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                resourceManager = new ResourceManager("DalbeLia.SearchServer.WebWatcher.strings", typeof(SiteIndexForm).Assembly);
			}
			// Called before any control field is touched below.
			InitializeComponent();
			// GetString returns null for a missing key, so these fields may end up null rather
			// than keep their empty initial value.
			stepOneText = resourceManager.GetString("WebWatcher.StepOneText");
			stepTwoText = resourceManager.GetString("WebWatcher.StepTwoText");
			stepThreeText = resourceManager.GetString("WebWatcher.StepThreeText");
			stepFourText = resourceManager.GetString("WebWatcher.StepFourText");

			// The product name is compared case-insensitively. The matching branch also hides
			// searchServerLogo. Each icon is loaded from StartupPath, so a missing .ico file makes
			// the Icon constructor throw and the form is not built.
			if (Application.ProductName.ToLower() == "searchserver")
			{
                Icon Symbol = new Icon(Application.StartupPath + "\\EVVAREL.ico");
				this.Text = "SearchServer - BrameRia";
				searchServerLogo.Visible = false;
				this.Icon = Symbol;
			}
			else
			{
                Icon Symbol = new Icon(Application.StartupPath + "\\RedDog.ico");
				this.Text = "RedDog - BrameRia";
				this.Icon = Symbol;
			}

			isLoading = true;
			// The store is loaded before the fill, and both lists are emptied first, so each
			// loaded site appears exactly once in each list.
			SiteStore.Load();
			ClearSiteLists();
			for (int index = 0; index < SiteStore.Sites.Count; index++)
			{
				SiteStore.SiteSettings site = (SiteStore.SiteSettings)SiteStore.Sites.GetByIndex(index);
				// The checked list gets each URL with its active state; pageListBox gets only the
				// URL. In both lists, positions match store positions.
				siteCheckedListBox.Items.Add(site.Url, site.IsActive);
				pageListBox.Items.Add(site.Url);
			}
			isLoading = false;
		}

		private void ClearSiteLists()
		{
			siteCheckedListBox.Items.Clear();
			pageListBox.Items.Clear();
		}

		public void SetServerConnection(ServerConnection connection)
		{
			serverConnection = connection;
		}

		/// <summary>
		/// Only forwards to the base class; unlike the options form, nothing is saved here.
		/// </summary>
		protected override void Dispose(bool dispose)
		{
			base.Dispose(dispose);
		}
	}
}

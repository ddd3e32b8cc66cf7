/*
 * Declares the fields and construction of a Windows Forms settings dialog that ties a
 * SearchSettings object to a large set of panels, radio buttons, check boxes, numeric spinners,
 * tab controls and preview labels. Each constructor works in the same order. It stores the
 * ResourceManager, settles which settings object the form uses (a freshly loaded one or the
 * caller's), and only then calls InitializeComponent. The designer-generated members and the
 * hand-written state live in separate regions of this partial class. Dispose releases the
 * components container before passing disposal on to the base Form.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Management;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Microsoft.Win32;
using XPPanel;


namespace BrameRia.RedDog.SearchDlg
{
    public partial class SearchSettingsForm : System.Windows.Forms.Form
    {
        #region Member Variables

        /// <summary>
        /// The type is written with its full namespace even though Crownwood.DotNetMagic.Common is
        /// imported. The long names throughout this region mean the same as the short ones, except
        /// where two imported namespaces share a type name.
        /// </summary>
        private Crownwood.DotNetMagic.Common.ThemeColorHelper themeHelper;
        /// <summary>
        /// Resource lookup supplied by the caller. Both constructors assign it before
        /// InitializeComponent, so code running during control setup can already read it. The
        /// argument is not null-checked, so a null is stored as it is.
        /// </summary>
        private System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Starts as false, the default for an unassigned bool field.
        /// </summary>
        private bool isUpdating;
        private bool autoSaveChecked;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button cancelButton2;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.Panel treePanel;
        private Crownwood.DotNetMagic.Controls.TreeControl folderTree;
        private System.Windows.Forms.Panel nameSearchPanel;
        private System.Windows.Forms.Panel nameRowPanel;
        private System.Windows.Forms.Panel fieldPanel;
        private System.Windows.Forms.Panel matchPanel;
        private System.Windows.Forms.Panel datePanel;
        private System.Windows.Forms.Panel browseRowPanel;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Panel sizePanel;
        private System.Windows.Forms.Panel sizeRowPanel;
        private System.Windows.Forms.Label sizeMinLabel;
        private System.Windows.Forms.Label sizeMaxLabel;
        private System.Windows.Forms.RadioButton anyDateRadio;
        private System.Windows.Forms.RadioButton autoSaveRadio;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.RadioButton maximizedRadio;
        private System.Windows.Forms.RadioButton monthRadio;
        private System.Windows.Forms.Panel fontPanel;
        private System.Windows.Forms.Label fontLabel;
        private System.Windows.Forms.Label fontSampleLabel;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.Label styleLabel;
        /// <summary>
        /// Written namespace-qualified because the imported namespace XPPanel also contains a type
        /// named XPPanel, so the namespace prefix is needed to name the class.
        /// </summary>
        private XPPanel.XPPanel captionPanel;
        private System.Windows.Forms.Label sampleLabel;
        private System.Windows.Forms.Panel advancedPanel;
        private System.Windows.Forms.Panel filterPanel;
        private System.Windows.Forms.Panel scopePanel;
        private System.Windows.Forms.Panel typePanel;
        private System.Windows.Forms.Panel attributePanel;
        private System.Windows.Forms.Panel ownerPanel;
        private System.Windows.Forms.Panel tagPanel;
        private System.Windows.Forms.FontDialog fontDialog;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.Label choiceTwoLabel;
        private System.Windows.Forms.Label choiceOneLabel;
        private System.Windows.Forms.Label generalChoiceLabel;
        private System.Windows.Forms.Label descriptionFontColorLabel;
        private System.Windows.Forms.Panel iconPanel;
        private System.Windows.Forms.PictureBox folderIcon;
        private System.Windows.Forms.PictureBox fileIcon;
        private System.Windows.Forms.Label fontHeadlinePreviewLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.PictureBox searchIcon;
        private System.Windows.Forms.Label moreDetailsFontPreviewLabel;
        private System.Windows.Forms.Button choiceButton2;
        private System.Windows.Forms.Button choiceButton3;
        private System.Windows.Forms.Button previewDefaultButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel toolbarPanel;
        private System.Windows.Forms.Panel statusPanel;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel resultPanel;
        private System.Windows.Forms.RadioButton exactMatchRadio;
        private System.Windows.Forms.RadioButton prefixMatchRadio;
        private System.Windows.Forms.RadioButton regexMatchRadio;
        private System.Windows.Forms.Panel caseOptionPanel;
        private System.Windows.Forms.Panel wordOptionPanel;
        private System.Windows.Forms.RadioButton ascendingRadio;
        private System.Windows.Forms.RadioButton descendingRadio;
        private System.Windows.Forms.Panel sortPanel;
        private System.Windows.Forms.Panel viewPanel;
        /// <summary>
        /// These are DotNetMagic tab pages, not System.Windows.Forms.TabPage. Both namespaces are
        /// imported and both define TabPage and TabControl, so an unqualified name would be
        /// ambiguous and fail to compile.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TabPage generalTab;
        private Crownwood.DotNetMagic.Controls.TabPage advancedTab;
        private System.Windows.Forms.PictureBox logoBox;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Label hitOneHeadlineLabel;
        private System.Windows.Forms.Label hintLabel;
        private System.Windows.Forms.Label errorLabel;
        private System.Windows.Forms.PictureBox warningIcon;
        private System.Windows.Forms.Label hitThreeHeadlineLabel;
        private System.Windows.Forms.PictureBox infoIcon;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Panel locationPanel;
        private System.Windows.Forms.Panel recursivePanel;
        private System.Windows.Forms.Label locationLabel;
        private System.Windows.Forms.RadioButton allLocationsRadio;
        private System.Windows.Forms.RadioButton currentLocationRadio;
        private System.Windows.Forms.RadioButton customLocationRadio;
        private System.Windows.Forms.Panel customPanel;
        private Crownwood.DotNetMagic.Controls.TabControl mainTabs;
        private System.Windows.Forms.Label customPathLabel;
        private System.Windows.Forms.Label customHintLabel;
        private System.Windows.Forms.Label customNoteLabel;
        private System.Windows.Forms.Button customBrowseButton;
        private System.Windows.Forms.RadioButton hitsHeadlineDescriptionRadio;
        private System.Windows.Forms.RadioButton hitsHeadlineOnlyRadio;
        private System.Windows.Forms.RadioButton hits500Radio;
        private System.Windows.Forms.RadioButton hits200Radio;
        private System.Windows.Forms.RadioButton hits100Radio;
        private System.Windows.Forms.RadioButton hits50Radio;
        private System.Windows.Forms.RadioButton hits25Radio;
        private System.Windows.Forms.RadioButton hits10Radio;
        private System.Windows.Forms.Panel hiddenPanel;
        private System.Windows.Forms.CheckBox hiddenCheck;
        private System.Windows.Forms.Panel readOnlyPanel;
        private System.Windows.Forms.RadioButton fileTypesRadio;
        private System.Windows.Forms.RadioButton databasesRadio;
        private System.Windows.Forms.RadioButton archiveYesRadio;
        private System.Windows.Forms.RadioButton archiveNoRadio;
        private System.Windows.Forms.RadioButton systemYesRadio;
        private System.Windows.Forms.Panel attributeTabPanel;
        private Crownwood.DotNetMagic.Controls.TabControl optionTabs;
        private Crownwood.DotNetMagic.Controls.TabPage attributesTab;
        private Crownwood.DotNetMagic.Controls.TabPage dateTab;
        private System.Windows.Forms.CheckBox caseCheck;
        private System.Windows.Forms.CheckBox wholeWordCheck;
        private System.Windows.Forms.CheckBox subfoldersCheck;
        private System.Windows.Forms.CheckBox includeHiddenCheck;
        private System.Windows.Forms.CheckBox includeSystemCheck;
        private System.Windows.Forms.CheckBox includeFilesCheck;
        private System.Windows.Forms.CheckBox includeFoldersCheck;
        private System.Windows.Forms.CheckBox followLinksCheck;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.CheckBox ignoreAccentsCheck;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button filtersDefaultButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Panel criteriaPanel;
        private System.Windows.Forms.Panel criteriaListPanel;
        private System.Windows.Forms.NumericUpDown maxResultsUpDown;
        private System.Windows.Forms.Button deleteSearchEntryButton;
        private System.Windows.Forms.ListBox criteriaList;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.RadioButton andRadio;
        private System.Windows.Forms.RadioButton orRadio;
        private System.Windows.Forms.CheckBox matchAllCheck;
        private System.Windows.Forms.CheckBox negateCheck;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Panel spinPanel;
        private System.Windows.Forms.NumericUpDown minSizeUpDown;
        private System.Windows.Forms.NumericUpDown maxSizeUpDown;
        private System.Windows.Forms.Button setAllDefaultButton;
        private System.Windows.Forms.NumericUpDown minYearUpDown;
        private System.Windows.Forms.NumericUpDown maxYearUpDown;
        private System.Windows.Forms.Label generalHeadlineLabel;
        private System.Windows.Forms.Label dialogHeightLabel;
        private System.Windows.Forms.Label dialogAlignmentLeftLabel;
        private System.Windows.Forms.Label dialogWidthLabel;
        private System.Windows.Forms.Label dialogAlignmentTopLabel;
        private System.Windows.Forms.Label previewLabel;
        private System.Windows.Forms.Label andLabel;
        private System.Windows.Forms.Label searchResultCountLabel;
        private System.Windows.Forms.Label dayLabel;
        private System.Windows.Forms.Label desktopSearchNoResultsLabel;
        private System.Windows.Forms.Label desktopSearchShowPathLabel;
        private System.Windows.Forms.Label desktopSearchInfoLabel;
        private System.Windows.Forms.Label countLabel;
        private System.Windows.Forms.Label countHintLabel;
        private System.Windows.Forms.Label keywordLabel;
        private System.Windows.Forms.Label patternLabel;
        private System.Windows.Forms.Label filterLabel;
        private System.Windows.Forms.Label extLabel;
        private System.Windows.Forms.Label extHintLabel;
        private System.Windows.Forms.Label moreDetailsFontColorLabel;
        private System.Windows.Forms.Label groupLabel;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.Label filtersTextLabel;
        private System.Windows.Forms.Panel keywordPanel;
        private System.Windows.Forms.Panel patternPanel;
        private System.Windows.Forms.Panel extPanel;
        private System.Windows.Forms.Panel yearPanel;
        private System.Windows.Forms.Panel rangePanel;
        private System.Windows.Forms.Panel ownerRowPanel;
        private System.Windows.Forms.Panel groupPanel;
        private System.Windows.Forms.Panel commentPanel;
        private System.Windows.Forms.Panel versionPanel;
        private System.Windows.Forms.Panel datesPanel;
        private System.Windows.Forms.Panel tabContentPanel;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.CheckBox includeDotsCheck;
        private System.Windows.Forms.CheckBox autoResizeCheckBox;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.Label lbDesktopSearchMethod;
        /// <summary>
        /// Container that Dispose releases. It stays null unless something assigns it, and Dispose
        /// checks for that null so disposal still reaches the base class.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Member Variables

        /// <summary>
        /// The initializer runs before either constructor body, so every form starts with a new
        /// SearchSettings. The first constructor then loads into that object, while the second
        /// replaces it with the caller's object.
        /// </summary>
        private SearchSettings searchEngine = new SearchSettings();
        /// <summary>
        /// Set to false explicitly. The values match the bool default, so removing the initializers
        /// would not change behavior.
        /// </summary>
        private bool isLoading = false;
        private bool isClosing = false;
        private bool autoSaveRequested = false;

        #endregion

        #region MyRegion

        /// <summary>
        /// Standalone variant: fills the field-initialized SearchSettings through its Load method
        /// instead of receiving settings from the caller.
        /// </summary>
        public SearchSettingsForm(ResourceManager RM)
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            resourceManager = RM;
            // Load runs before InitializeComponent, so the settings already hold their loaded
            // values when control setup starts. If Load throws, the exception leaves the
            // constructor and no form is created.
            searchEngine.Load();
            // Creates and lays out the controls declared above. It comes last in both
            // constructors, after resourceManager and searchEngine are in place, so setup code
            // sees both fields already assigned.
            InitializeComponent();
        }

        /// <summary>
        /// Dialog über den Einstellungen des Hauptfensters: OK speichert genau diese, Abbrechen lässt sie unberührt
        /// </summary>
        public SearchSettingsForm(ResourceManager RM, SearchSettings settings)
        {
            // Assigned first, in the same order as the other constructor, so both paths reach
            // InitializeComponent in the same state.
            resourceManager = RM;
            // There is no Load call on this path. The form uses the passed object's current state
            // as given, and a null argument would be stored without a check.
            searchEngine = settings;
            // Runs after the settings object is chosen, so controls built here see the caller's
            // settings rather than the discarded default instance.
            InitializeComponent();
        }

        #endregion

        #region Form Designer

        /// <summary>
        /// Standard disposal pattern. disposing is true for an explicit Dispose call and false when
        /// the finalizer runs, and on the finalizer path other managed objects must not be touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, because from the
            // finalizer they may already have been collected.
            if (disposing)
            {
                // Guards against a form whose components container was never created, which would
                // otherwise throw a NullReferenceException during disposal.
                if (components != null)
                {
                    ((IDisposable)(components)).Dispose();
                }
            }
            // Reached whatever the branches above did, so the base Form releases its window handle
            // and child controls on both the explicit and the finalizer path.
            base.Dispose(disposing);
        }

        #endregion
    }
}

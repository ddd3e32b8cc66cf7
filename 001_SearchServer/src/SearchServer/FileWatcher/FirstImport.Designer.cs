namespace BrameRia.FileWatcher
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Threading;
    using System.Reflection;
    
    public partial class FirstImportForm : Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// The texts come from the string table (ApplyLocalizedText).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlTabsTop = new System.Windows.Forms.Panel();
            this.headlineLabel = new System.Windows.Forms.Label();
            this.lblStepOne = new System.Windows.Forms.Label();
            this.btnSecondaryOk = new System.Windows.Forms.Button();
            this.btnSecondaryCancel = new System.Windows.Forms.Button();
            this.pnlTabsBottom = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.btnNextStep = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.tabControl = new Crownwood.DotNetMagic.Controls.TabControl();
            this.step1Page = new Crownwood.DotNetMagic.Controls.TabPage();
            this.step2Page = new Crownwood.DotNetMagic.Controls.TabPage();
            this.step3Page = new Crownwood.DotNetMagic.Controls.TabPage();
            this.step4Page = new Crownwood.DotNetMagic.Controls.TabPage();
            this.pnlStepOne = new System.Windows.Forms.Panel();
            this.lblDetailOne = new System.Windows.Forms.Label();
            this.lblDetailTwo = new System.Windows.Forms.Label();
            this.lblDetailThree = new System.Windows.Forms.Label();
            this.lblDetailFour = new System.Windows.Forms.Label();
            this.lblDetailFive = new System.Windows.Forms.Label();
            this.lblDetailSix = new System.Windows.Forms.Label();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.lblAdvanced = new System.Windows.Forms.Label();
            this.pnlTabSpare = new System.Windows.Forms.Panel();
            this.pnlSchedule = new System.Windows.Forms.Panel();
            this.grpSchedule = new System.Windows.Forms.GroupBox();
            this.pnlTabOne = new System.Windows.Forms.Panel();
            this.lblDetailSeven = new System.Windows.Forms.Label();
            this.lblDetailEight = new System.Windows.Forms.Label();
            this.pnlDestination = new System.Windows.Forms.Panel();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnAddImport = new System.Windows.Forms.Button();
            this.lstJobNames = new System.Windows.Forms.ListBox();
            this.btnDeletePathEntry = new System.Windows.Forms.Button();
            this.pnlTabTwo = new System.Windows.Forms.Panel();
            this.lblDetailNine = new System.Windows.Forms.Label();
            this.lblDetailTen = new System.Windows.Forms.Label();
            this.lstImportJobs = new System.Windows.Forms.CheckedListBox();
            this.pnlTabSide = new System.Windows.Forms.Panel();
            this.lblJobName = new System.Windows.Forms.Label();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.tabSecondary = new Crownwood.DotNetMagic.Controls.TabControl();
            this.docTypesPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.generalPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.myEventsPage = new Crownwood.DotNetMagic.Controls.TabPage();
            this.pnlSecondaryOne = new System.Windows.Forms.Panel();
            this.pnlFilters = new System.Windows.Forms.Panel();
            this.chkLookForDoc = new System.Windows.Forms.CheckBox();
            this.chkLookForXls = new System.Windows.Forms.CheckBox();
            this.chkLookForPdf = new System.Windows.Forms.CheckBox();
            this.chkLookForPpt = new System.Windows.Forms.CheckBox();
            this.chkFilterDocs = new System.Windows.Forms.CheckBox();
            this.chkFilterArchives = new System.Windows.Forms.CheckBox();
            this.chkFilterMail = new System.Windows.Forms.CheckBox();
            this.chkFilterImages = new System.Windows.Forms.CheckBox();
            this.pnlSecondaryTwo = new System.Windows.Forms.Panel();
            this.chkRecursive = new System.Windows.Forms.CheckBox();
            this.chkIncludeSubfolders = new System.Windows.Forms.CheckBox();
            this.chkDeleteAfterImport = new System.Windows.Forms.CheckBox();
            this.pnlSecondaryFour = new System.Windows.Forms.Panel();
            this.grpNotify = new System.Windows.Forms.GroupBox();
            this.chkNotifyEmail = new System.Windows.Forms.CheckBox();
            this.chkNotifySound = new System.Windows.Forms.CheckBox();
            this.pnlSecondaryThree = new System.Windows.Forms.Panel();
            this.lblDetailEleven = new System.Windows.Forms.Label();
            this.chkEncrypt = new System.Windows.Forms.CheckBox();
            this.archiveCheckBox = new System.Windows.Forms.CheckBox();
            this.chkLogErrors = new System.Windows.Forms.CheckBox();
            this.chkAutoStart = new System.Windows.Forms.CheckBox();
            this.pnlServer = new System.Windows.Forms.Panel();
            this.lblStatusTwo = new System.Windows.Forms.Label();
            this.lblStatusOne = new System.Windows.Forms.Label();
            this.btnCancel2 = new System.Windows.Forms.Button();
            this.btnRemoveImport = new System.Windows.Forms.Button();
            this.btnDeleteJob = new System.Windows.Forms.Button();
            this.pnlTabContent = new System.Windows.Forms.Panel();
            this.pnlTabHeader = new System.Windows.Forms.Panel();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.overallProgress = new System.Windows.Forms.ProgressBar();
            this.fileProgress = new System.Windows.Forms.ProgressBar();
            this.indexingLabel = new System.Windows.Forms.Label();
            this.lblFileCount = new System.Windows.Forms.Label();
            this.pnlTabFooter = new System.Windows.Forms.Panel();
            this.btnPrepareImport = new System.Windows.Forms.Button();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.btnResetImport = new System.Windows.Forms.Button();
            this.statusTextBox = new System.Windows.Forms.TextBox();
            this.pnlLog = new System.Windows.Forms.Panel();
            this.logBox = new System.Windows.Forms.RichTextBox();
            this.pnlTabsTop.SuspendLayout();
            this.pnlTabsBottom.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.pnlStepOne.SuspendLayout();
            this.pnlTabOne.SuspendLayout();
            this.pnlTabTwo.SuspendLayout();
            this.tabSecondary.SuspendLayout();
            this.pnlTabContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTabsTop: headline, step text and the language buttons
            // 
            this.pnlTabsTop.BackColor = System.Drawing.SystemColors.Window;
            this.pnlTabsTop.Controls.Add(this.headlineLabel);
            this.pnlTabsTop.Controls.Add(this.lblStepOne);
            this.pnlTabsTop.Controls.Add(this.btnSecondaryOk);
            this.pnlTabsTop.Controls.Add(this.btnSecondaryCancel);
            this.pnlTabsTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabsTop.Name = "pnlTabsTop";
            this.pnlTabsTop.Size = new System.Drawing.Size(680, 64);
            // 
            // headlineLabel
            // 
            this.headlineLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.headlineLabel.Location = new System.Drawing.Point(12, 8);
            this.headlineLabel.Name = "headlineLabel";
            this.headlineLabel.Size = new System.Drawing.Size(560, 22);
            // 
            // lblStepOne
            // 
            this.lblStepOne.Location = new System.Drawing.Point(12, 34);
            this.lblStepOne.Name = "lblStepOne";
            this.lblStepOne.Size = new System.Drawing.Size(560, 26);
            // 
            // btnSecondaryOk (German texts)
            // 
            this.btnSecondaryOk.Location = new System.Drawing.Point(592, 8);
            this.btnSecondaryOk.Name = "btnSecondaryOk";
            this.btnSecondaryOk.Size = new System.Drawing.Size(76, 22);
            this.btnSecondaryOk.Text = "Deutsch";
            this.btnSecondaryOk.Click += new System.EventHandler(this.LoadDefaultCulture);
            // 
            // btnSecondaryCancel (English texts)
            // 
            this.btnSecondaryCancel.Location = new System.Drawing.Point(592, 34);
            this.btnSecondaryCancel.Name = "btnSecondaryCancel";
            this.btnSecondaryCancel.Size = new System.Drawing.Size(76, 22);
            this.btnSecondaryCancel.Text = "English";
            this.btnSecondaryCancel.Click += new System.EventHandler(this.LoadEnglishCulture);
            // 
            // pnlTabsBottom: the wizard's buttons
            // 
            this.pnlTabsBottom.Controls.Add(this.pnlButtons);
            this.pnlTabsBottom.Controls.Add(this.pnlFooter);
            this.pnlTabsBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabsBottom.Name = "pnlTabsBottom";
            this.pnlTabsBottom.Size = new System.Drawing.Size(680, 46);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(680, 2);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnHelp);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.backButton);
            this.pnlButtons.Controls.Add(this.btnNextStep);
            this.pnlButtons.Controls.Add(this.btnConfirm);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(12, 10);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(88, 24);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // btnCancel: stops a running import
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(108, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new System.EventHandler(this.CancelImport);
            // 
            // backButton
            // 
            this.backButton.Enabled = false;
            this.backButton.Location = new System.Drawing.Point(388, 10);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(88, 24);
            this.backButton.TabIndex = 1;
            this.backButton.Click += new System.EventHandler(this.GoToPreviousStep);
            // 
            // btnNextStep
            // 
            this.btnNextStep.Location = new System.Drawing.Point(480, 10);
            this.btnNextStep.Name = "btnNextStep";
            this.btnNextStep.Size = new System.Drawing.Size(88, 24);
            this.btnNextStep.TabIndex = 0;
            this.btnNextStep.Click += new System.EventHandler(this.GoToNextStep);
            // 
            // btnConfirm: Tag 1 start the import, 2 close, 3 unattended index update
            // 
            this.btnConfirm.Enabled = false;
            this.btnConfirm.Location = new System.Drawing.Point(580, 10);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(88, 24);
            this.btnConfirm.Tag = 1;
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Click += new System.EventHandler(this.RunImport);
            // 
            // tabControl: the four steps
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] { this.step1Page, this.step2Page, this.step3Page, this.step4Page });
            this.tabControl.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.OnTabSelectionChanged);
            this.tabControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTabMouseClick);
            this.tabControl.Click += new System.EventHandler(this.RefreshAfterTabChange);
            this.step1Page.Controls.Add(this.pnlStepOne);
            this.step1Page.Controls.Add(this.pnlTabSpare);
            this.step1Page.Name = "step1Page";
            this.step2Page.Controls.Add(this.pnlTabOne);
            this.step2Page.Name = "step2Page";
            this.step3Page.Controls.Add(this.pnlTabTwo);
            this.step3Page.Name = "step3Page";
            this.step4Page.Controls.Add(this.pnlTabContent);
            this.step4Page.Name = "step4Page";
            // 
            // Step 1: introduction and the state of the watch list
            // 
            this.pnlStepOne.Controls.Add(this.lblDetailOne);
            this.pnlStepOne.Controls.Add(this.lblDetailTwo);
            this.pnlStepOne.Controls.Add(this.lblDetailThree);
            this.pnlStepOne.Controls.Add(this.lblDetailFour);
            this.pnlStepOne.Controls.Add(this.lblDetailFive);
            this.pnlStepOne.Controls.Add(this.lblDetailSix);
            this.pnlStepOne.Controls.Add(this.grpAdvanced);
            this.pnlStepOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlStepOne.Name = "pnlStepOne";
            this.lblDetailOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDetailOne.Location = new System.Drawing.Point(16, 16);
            this.lblDetailOne.Name = "lblDetailOne";
            this.lblDetailOne.Size = new System.Drawing.Size(640, 22);
            this.lblDetailTwo.Location = new System.Drawing.Point(16, 46);
            this.lblDetailTwo.Name = "lblDetailTwo";
            this.lblDetailTwo.Size = new System.Drawing.Size(640, 32);
            this.lblDetailThree.Location = new System.Drawing.Point(16, 82);
            this.lblDetailThree.Name = "lblDetailThree";
            this.lblDetailThree.Size = new System.Drawing.Size(640, 32);
            this.lblDetailFour.Location = new System.Drawing.Point(16, 118);
            this.lblDetailFour.Name = "lblDetailFour";
            this.lblDetailFour.Size = new System.Drawing.Size(640, 32);
            this.lblDetailFive.Location = new System.Drawing.Point(16, 154);
            this.lblDetailFive.Name = "lblDetailFive";
            this.lblDetailFive.Size = new System.Drawing.Size(640, 32);
            this.lblDetailSix.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDetailSix.Location = new System.Drawing.Point(16, 196);
            this.lblDetailSix.Name = "lblDetailSix";
            this.lblDetailSix.Size = new System.Drawing.Size(640, 20);
            this.grpAdvanced.Controls.Add(this.lblAdvanced);
            this.grpAdvanced.Location = new System.Drawing.Point(16, 220);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(640, 100);
            this.lblAdvanced.Location = new System.Drawing.Point(8, 18);
            this.lblAdvanced.Name = "lblAdvanced";
            this.lblAdvanced.Size = new System.Drawing.Size(624, 74);
            // 
            // pnlTabSpare, pnlSchedule, grpSchedule: no content
            // 
            this.pnlTabSpare.Controls.Add(this.pnlSchedule);
            this.pnlTabSpare.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabSpare.Name = "pnlTabSpare";
            this.pnlTabSpare.Size = new System.Drawing.Size(680, 8);
            this.pnlSchedule.Controls.Add(this.grpSchedule);
            this.pnlSchedule.Name = "pnlSchedule";
            this.pnlSchedule.Visible = false;
            this.grpSchedule.Name = "grpSchedule";
            // 
            // Step 2: folders and Outlook folders to watch
            // 
            this.pnlTabOne.Controls.Add(this.lblDetailSeven);
            this.pnlTabOne.Controls.Add(this.lblDetailEight);
            this.pnlTabOne.Controls.Add(this.pnlDestination);
            this.pnlTabOne.Controls.Add(this.lstJobNames);
            this.pnlTabOne.Controls.Add(this.btnDeletePathEntry);
            this.pnlTabOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabOne.Name = "pnlTabOne";
            this.lblDetailSeven.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDetailSeven.Location = new System.Drawing.Point(16, 16);
            this.lblDetailSeven.Name = "lblDetailSeven";
            this.lblDetailSeven.Size = new System.Drawing.Size(640, 22);
            this.lblDetailEight.Location = new System.Drawing.Point(16, 42);
            this.lblDetailEight.Name = "lblDetailEight";
            this.lblDetailEight.Size = new System.Drawing.Size(640, 32);
            this.pnlDestination.Controls.Add(this.grpDestination);
            this.pnlDestination.Location = new System.Drawing.Point(16, 78);
            this.pnlDestination.Name = "pnlDestination";
            this.pnlDestination.Size = new System.Drawing.Size(640, 56);
            this.grpDestination.Controls.Add(this.pathTextBox);
            this.grpDestination.Controls.Add(this.btnBrowse);
            this.grpDestination.Controls.Add(this.btnAddImport);
            this.grpDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDestination.Name = "grpDestination";
            // pathTextBox: a path written into it (also by SelectPathForm) joins the watch list
            this.pathTextBox.Location = new System.Drawing.Point(8, 20);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.ReadOnly = true;
            this.pathTextBox.Size = new System.Drawing.Size(432, 20);
            this.pathTextBox.TextChanged += new System.EventHandler(this.AddPath);
            this.btnBrowse.Location = new System.Drawing.Point(448, 18);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(88, 24);
            this.btnBrowse.Click += new System.EventHandler(this.ShowPreviewDialog);
            this.btnAddImport.Location = new System.Drawing.Point(544, 18);
            this.btnAddImport.Name = "btnAddImport";
            this.btnAddImport.Size = new System.Drawing.Size(88, 24);
            this.btnAddImport.Text = "+";
            this.btnAddImport.Click += new System.EventHandler(this.OnAddPathClick);
            this.lstJobNames.Location = new System.Drawing.Point(16, 142);
            this.lstJobNames.Name = "lstJobNames";
            this.lstJobNames.Size = new System.Drawing.Size(544, 212);
            this.lstJobNames.SelectedIndexChanged += new System.EventHandler(this.OnPathListSelectedIndexChanged);
            this.lstJobNames.SelectedIndexChanged += new System.EventHandler(this.UpdateButtonStates);
            this.btnDeletePathEntry.Location = new System.Drawing.Point(568, 142);
            this.btnDeletePathEntry.Name = "btnDeletePathEntry";
            this.btnDeletePathEntry.Size = new System.Drawing.Size(88, 24);
            this.btnDeletePathEntry.Click += new System.EventHandler(this.DeleteSelectedWatch);
            // 
            // Step 3: the options of each entry
            // 
            this.pnlTabTwo.Controls.Add(this.lblDetailNine);
            this.pnlTabTwo.Controls.Add(this.lblDetailTen);
            this.pnlTabTwo.Controls.Add(this.lstImportJobs);
            this.pnlTabTwo.Controls.Add(this.pnlTabSide);
            this.pnlTabTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabTwo.Name = "pnlTabTwo";
            this.lblDetailNine.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblDetailNine.Location = new System.Drawing.Point(16, 16);
            this.lblDetailNine.Name = "lblDetailNine";
            this.lblDetailNine.Size = new System.Drawing.Size(640, 22);
            this.lblDetailTen.Location = new System.Drawing.Point(16, 42);
            this.lblDetailTen.Name = "lblDetailTen";
            this.lblDetailTen.Size = new System.Drawing.Size(640, 32);
            // lstImportJobs: the entries, checked = watched
            this.lstImportJobs.CheckOnClick = true;
            this.lstImportJobs.HorizontalScrollbar = true;
            this.lstImportJobs.Location = new System.Drawing.Point(16, 80);
            this.lstImportJobs.Name = "lstImportJobs";
            this.lstImportJobs.Size = new System.Drawing.Size(232, 274);
            this.lstImportJobs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnPathItemChecked);
            this.lstImportJobs.SelectedIndexChanged += new System.EventHandler(this.OnWatchSelectionChanged);
            this.lstImportJobs.Click += new System.EventHandler(this.RefreshAfterSelection);
            this.pnlTabSide.Controls.Add(this.lblJobName);
            this.pnlTabSide.Controls.Add(this.grpOptions);
            this.pnlTabSide.Controls.Add(this.pnlServer);
            this.pnlTabSide.Location = new System.Drawing.Point(256, 80);
            this.pnlTabSide.Name = "pnlTabSide";
            this.pnlTabSide.Size = new System.Drawing.Size(404, 278);
            this.lblJobName.Location = new System.Drawing.Point(0, 0);
            this.lblJobName.Name = "lblJobName";
            this.lblJobName.Size = new System.Drawing.Size(404, 16);
            this.grpOptions.Controls.Add(this.tabSecondary);
            this.grpOptions.Location = new System.Drawing.Point(0, 16);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(404, 196);
            // tabSecondary: document types, general options, what to look for
            this.tabSecondary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSecondary.Name = "tabSecondary";
            this.tabSecondary.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] { this.docTypesPage, this.generalPage, this.myEventsPage });
            this.tabSecondary.Click += new System.EventHandler(this.RefreshAfterPageChange);
            this.docTypesPage.Controls.Add(this.pnlSecondaryOne);
            this.docTypesPage.Name = "docTypesPage";
            this.generalPage.Controls.Add(this.pnlSecondaryTwo);
            this.generalPage.Name = "generalPage";
            this.myEventsPage.Controls.Add(this.pnlSecondaryThree);
            this.myEventsPage.Name = "myEventsPage";
            this.pnlSecondaryOne.Controls.Add(this.pnlFilters);
            this.pnlSecondaryOne.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondaryOne.Name = "pnlSecondaryOne";
            this.pnlFilters.Controls.Add(this.chkLookForDoc);
            this.pnlFilters.Controls.Add(this.chkLookForXls);
            this.pnlFilters.Controls.Add(this.chkLookForPdf);
            this.pnlFilters.Controls.Add(this.chkLookForPpt);
            this.pnlFilters.Controls.Add(this.chkFilterDocs);
            this.pnlFilters.Controls.Add(this.chkFilterArchives);
            this.pnlFilters.Controls.Add(this.chkFilterMail);
            this.pnlFilters.Controls.Add(this.chkFilterImages);
            this.pnlFilters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFilters.Name = "pnlFilters";
            this.chkLookForDoc.Location = new System.Drawing.Point(8, 32);
            this.chkLookForDoc.Name = "chkLookForDoc";
            this.chkLookForDoc.Size = new System.Drawing.Size(180, 24);
            this.chkLookForXls.Location = new System.Drawing.Point(8, 60);
            this.chkLookForXls.Name = "chkLookForXls";
            this.chkLookForXls.Size = new System.Drawing.Size(180, 24);
            this.chkLookForPdf.Location = new System.Drawing.Point(8, 88);
            this.chkLookForPdf.Name = "chkLookForPdf";
            this.chkLookForPdf.Size = new System.Drawing.Size(180, 24);
            this.chkLookForPpt.Location = new System.Drawing.Point(8, 116);
            this.chkLookForPpt.Name = "chkLookForPpt";
            this.chkLookForPpt.Size = new System.Drawing.Size(180, 24);
            this.chkFilterDocs.Location = new System.Drawing.Point(200, 32);
            this.chkFilterDocs.Name = "chkFilterDocs";
            this.chkFilterDocs.Size = new System.Drawing.Size(180, 24);
            this.chkFilterArchives.Location = new System.Drawing.Point(200, 60);
            this.chkFilterArchives.Name = "chkFilterArchives";
            this.chkFilterArchives.Size = new System.Drawing.Size(180, 24);
            this.chkFilterMail.Location = new System.Drawing.Point(200, 88);
            this.chkFilterMail.Name = "chkFilterMail";
            this.chkFilterMail.Size = new System.Drawing.Size(180, 24);
            this.chkFilterMail.Visible = false;
            this.chkFilterImages.Location = new System.Drawing.Point(200, 116);
            this.chkFilterImages.Name = "chkFilterImages";
            this.chkFilterImages.Size = new System.Drawing.Size(180, 24);
            this.pnlSecondaryTwo.Controls.Add(this.chkRecursive);
            this.pnlSecondaryTwo.Controls.Add(this.chkIncludeSubfolders);
            this.pnlSecondaryTwo.Controls.Add(this.chkDeleteAfterImport);
            this.pnlSecondaryTwo.Controls.Add(this.pnlSecondaryFour);
            this.pnlSecondaryTwo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondaryTwo.Name = "pnlSecondaryTwo";
            this.chkRecursive.Location = new System.Drawing.Point(8, 32);
            this.chkRecursive.Name = "chkRecursive";
            this.chkRecursive.Size = new System.Drawing.Size(372, 24);
            this.chkIncludeSubfolders.Location = new System.Drawing.Point(8, 32);
            this.chkIncludeSubfolders.Name = "chkIncludeSubfolders";
            this.chkIncludeSubfolders.Size = new System.Drawing.Size(372, 24);
            this.chkIncludeSubfolders.Visible = false;
            this.chkDeleteAfterImport.Location = new System.Drawing.Point(8, 60);
            this.chkDeleteAfterImport.Name = "chkDeleteAfterImport";
            this.chkDeleteAfterImport.Size = new System.Drawing.Size(372, 24);
            this.pnlSecondaryFour.Controls.Add(this.grpNotify);
            this.pnlSecondaryFour.Location = new System.Drawing.Point(8, 88);
            this.pnlSecondaryFour.Name = "pnlSecondaryFour";
            this.pnlSecondaryFour.Size = new System.Drawing.Size(372, 76);
            this.grpNotify.Controls.Add(this.chkNotifyEmail);
            this.grpNotify.Controls.Add(this.chkNotifySound);
            this.grpNotify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNotify.Name = "grpNotify";
            // chkNotifyEmail: the originals go into the archive (with versions and changed files)
            this.chkNotifyEmail.Location = new System.Drawing.Point(8, 16);
            this.chkNotifyEmail.Name = "chkNotifyEmail";
            this.chkNotifyEmail.Size = new System.Drawing.Size(356, 24);
            this.chkNotifyEmail.CheckedChanged += new System.EventHandler(this.OnSubfoldersCheckChanged);
            // chkNotifySound: older versions are kept
            this.chkNotifySound.Location = new System.Drawing.Point(8, 44);
            this.chkNotifySound.Name = "chkNotifySound";
            this.chkNotifySound.Size = new System.Drawing.Size(356, 24);
            this.pnlSecondaryThree.Controls.Add(this.lblDetailEleven);
            this.pnlSecondaryThree.Controls.Add(this.chkEncrypt);
            this.pnlSecondaryThree.Controls.Add(this.archiveCheckBox);
            this.pnlSecondaryThree.Controls.Add(this.chkLogErrors);
            this.pnlSecondaryThree.Controls.Add(this.chkAutoStart);
            this.pnlSecondaryThree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSecondaryThree.Name = "pnlSecondaryThree";
            this.lblDetailEleven.Location = new System.Drawing.Point(8, 32);
            this.lblDetailEleven.Name = "lblDetailEleven";
            this.lblDetailEleven.Size = new System.Drawing.Size(372, 20);
            this.chkEncrypt.Location = new System.Drawing.Point(8, 56);
            this.chkEncrypt.Name = "chkEncrypt";
            this.chkEncrypt.Size = new System.Drawing.Size(372, 24);
            this.archiveCheckBox.Location = new System.Drawing.Point(8, 80);
            this.archiveCheckBox.Name = "archiveCheckBox";
            this.archiveCheckBox.Size = new System.Drawing.Size(372, 24);
            this.chkLogErrors.Location = new System.Drawing.Point(8, 104);
            this.chkLogErrors.Name = "chkLogErrors";
            this.chkLogErrors.Size = new System.Drawing.Size(372, 24);
            this.chkAutoStart.Location = new System.Drawing.Point(8, 128);
            this.chkAutoStart.Name = "chkAutoStart";
            this.chkAutoStart.Size = new System.Drawing.Size(372, 24);
            // 
            // pnlServer: last import of the entry, removing it (btnCancel2, btnDeleteJob: no function)
            // 
            this.pnlServer.Controls.Add(this.lblStatusTwo);
            this.pnlServer.Controls.Add(this.lblStatusOne);
            this.pnlServer.Controls.Add(this.btnCancel2);
            this.pnlServer.Controls.Add(this.btnRemoveImport);
            this.pnlServer.Controls.Add(this.btnDeleteJob);
            this.pnlServer.Location = new System.Drawing.Point(0, 216);
            this.pnlServer.Name = "pnlServer";
            this.pnlServer.Size = new System.Drawing.Size(404, 60);
            this.lblStatusTwo.Location = new System.Drawing.Point(0, 4);
            this.lblStatusTwo.Name = "lblStatusTwo";
            this.lblStatusTwo.Size = new System.Drawing.Size(120, 20);
            this.lblStatusOne.Location = new System.Drawing.Point(124, 4);
            this.lblStatusOne.Name = "lblStatusOne";
            this.lblStatusOne.Size = new System.Drawing.Size(280, 20);
            this.btnCancel2.Location = new System.Drawing.Point(316, 30);
            this.btnCancel2.Name = "btnCancel2";
            this.btnCancel2.Size = new System.Drawing.Size(88, 24);
            this.btnCancel2.Visible = false;
            this.btnRemoveImport.Location = new System.Drawing.Point(316, 30);
            this.btnRemoveImport.Name = "btnRemoveImport";
            this.btnRemoveImport.Size = new System.Drawing.Size(88, 24);
            this.btnRemoveImport.Text = "Entfernen";
            this.btnRemoveImport.Click += new System.EventHandler(this.DeleteSelectedWatch);
            this.btnDeleteJob.Location = new System.Drawing.Point(316, 30);
            this.btnDeleteJob.Name = "btnDeleteJob";
            this.btnDeleteJob.Size = new System.Drawing.Size(88, 24);
            this.btnDeleteJob.Visible = false;
            // 
            // Step 4: the import and its log
            // 
            this.pnlTabContent.Controls.Add(this.pnlLog);
            this.pnlTabContent.Controls.Add(this.pnlTabFooter);
            this.pnlTabContent.Controls.Add(this.pnlProgress);
            this.pnlTabContent.Controls.Add(this.pnlTabHeader);
            this.pnlTabContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTabContent.Name = "pnlTabContent";
            this.pnlTabHeader.Controls.Add(this.Label10);
            this.pnlTabHeader.Controls.Add(this.Label13);
            this.pnlTabHeader.Controls.Add(this.Label14);
            this.pnlTabHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTabHeader.Name = "pnlTabHeader";
            this.pnlTabHeader.Size = new System.Drawing.Size(680, 112);
            this.Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.Label10.Location = new System.Drawing.Point(16, 12);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(640, 22);
            this.Label13.Location = new System.Drawing.Point(16, 38);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(640, 34);
            this.Label14.Location = new System.Drawing.Point(16, 74);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(640, 34);
            this.pnlProgress.Controls.Add(this.overallProgress);
            this.pnlProgress.Controls.Add(this.fileProgress);
            this.pnlProgress.Controls.Add(this.indexingLabel);
            this.pnlProgress.Controls.Add(this.lblFileCount);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(680, 56);
            this.pnlProgress.Resize += new System.EventHandler(this.RefreshOnPaint);
            this.overallProgress.Location = new System.Drawing.Point(16, 4);
            this.overallProgress.Name = "overallProgress";
            this.overallProgress.Size = new System.Drawing.Size(640, 16);
            this.overallProgress.Visible = false;
            this.overallProgress.VisibleChanged += new System.EventHandler(this.OnRefreshTick);
            this.fileProgress.Location = new System.Drawing.Point(16, 24);
            this.fileProgress.Name = "fileProgress";
            this.fileProgress.Size = new System.Drawing.Size(640, 16);
            this.fileProgress.Visible = false;
            this.indexingLabel.Location = new System.Drawing.Point(16, 40);
            this.indexingLabel.Name = "indexingLabel";
            this.indexingLabel.Size = new System.Drawing.Size(320, 16);
            this.lblFileCount.Location = new System.Drawing.Point(336, 40);
            this.lblFileCount.Name = "lblFileCount";
            this.lblFileCount.Size = new System.Drawing.Size(320, 16);
            this.lblFileCount.Click += new System.EventHandler(this.OnNoOp);
            this.pnlTabFooter.Controls.Add(this.btnPrepareImport);
            this.pnlTabFooter.Controls.Add(this.btnBrowseFolder);
            this.pnlTabFooter.Controls.Add(this.btnResetImport);
            this.pnlTabFooter.Controls.Add(this.statusTextBox);
            this.pnlTabFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTabFooter.Name = "pnlTabFooter";
            this.pnlTabFooter.Size = new System.Drawing.Size(680, 34);
            // btnPrepareImport: lists the files the import would take (StartFirstImport)
            this.btnPrepareImport.Location = new System.Drawing.Point(16, 4);
            this.btnPrepareImport.Name = "btnPrepareImport";
            this.btnPrepareImport.Size = new System.Drawing.Size(160, 24);
            this.btnPrepareImport.Click += new System.EventHandler(this.StartFirstImport);
            this.btnPrepareImport.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SetWaitCursor);
            this.btnPrepareImport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ResetCursor);
            this.btnBrowseFolder.Location = new System.Drawing.Point(184, 4);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(120, 24);
            this.btnBrowseFolder.Text = "Ordner ...";
            this.btnBrowseFolder.Click += new System.EventHandler(this.ShowPreviewDialog);
            this.btnResetImport.Location = new System.Drawing.Point(312, 4);
            this.btnResetImport.Name = "btnResetImport";
            this.btnResetImport.Size = new System.Drawing.Size(120, 24);
            this.btnResetImport.Text = "<< 1";
            this.btnResetImport.Click += new System.EventHandler(this.ResetToFirstStep);
            // statusTextBox: each text set here goes on top of the log
            this.statusTextBox.Location = new System.Drawing.Point(440, 6);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.Size = new System.Drawing.Size(216, 20);
            this.statusTextBox.Visible = false;
            this.statusTextBox.TextChanged += new System.EventHandler(this.AppendStatusLine);
            this.pnlLog.Controls.Add(this.logBox);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.logBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logBox.Name = "logBox";
            this.logBox.ReadOnly = true;
            this.logBox.Text = "";
            this.logBox.VScroll += new System.EventHandler(this.RefreshAfterScroll);
            // 
            // FirstImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(680, 540);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.pnlTabsBottom);
            this.Controls.Add(this.pnlTabsTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FirstImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ResetToFirstStep);
            this.Activated += new System.EventHandler(this.RefreshOnActivated);
            this.Resize += new System.EventHandler(this.RefreshOnResize);
            this.Move += new System.EventHandler(this.RefreshAndPumpMessages);
            this.VisibleChanged += new System.EventHandler(this.RefreshOnly);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.RefreshOnFormClosing);
            this.pnlTabsTop.ResumeLayout(false);
            this.pnlTabsBottom.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.pnlStepOne.ResumeLayout(false);
            this.pnlTabOne.ResumeLayout(false);
            this.pnlTabTwo.ResumeLayout(false);
            this.tabSecondary.ResumeLayout(false);
            this.pnlTabContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void ApplyLocalizedText()
        {
			// 
			// FirstImportForm
			// 
            this.Text = resourceManager.GetString("FirstImport.WinTitle");
			
			// 
			// headlineLabel
			// 
			((Control)headlineLabel).Text = resourceManager.GetString("FirstImport.lbheadline");
			// 
			// step1Page
			// 
			step1Page.Title = resourceManager.GetString("FirstImport.Step1");
			// 
			// step2Page
			// 
			step2Page.Title = resourceManager.GetString("FirstImport.Step2");
			// 
			// step3Page
			// 
			step3Page.Title = resourceManager.GetString("FirstImport.Step3");
			// 
			// step4Page
			// 
			step4Page.Title = resourceManager.GetString("FirstImport.Step4");
			// 
			// lblDetailOne
			// 
			((Control)lblDetailOne).Text = resourceManager.GetString("FirstImport.lbStep1Headline");
			// 
			// lblDetailTwo
			// 
			((Control)lblDetailTwo).Text = resourceManager.GetString("FirstImport.lbStep1Hint1");
			// 
			// lblDetailThree
			// 
			((Control)lblDetailThree).Text = resourceManager.GetString("FirstImport.lbStep1Hint2");
			// 
			// lblDetailFour
			// 
			((Control)lblDetailFour).Text = resourceManager.GetString("FirstImport.lbStep1Hint3");
			// 
			// lblDetailFive
			// 
			((Control)lblDetailFive).Text = resourceManager.GetString("FirstImport.lbStep1Hint4");
			// 
			// lblDetailSix
			// 
			((Control)lblDetailSix).Text = resourceManager.GetString("FirstImport.lbStep1Status");
			// 
			// lblDetailSeven
			// 
			((Control)lblDetailSeven).Text = resourceManager.GetString("FirstImport.lbStep2Headline");
			// 
			// lblDetailEight
			// 
			((Control)lblDetailEight).Text = resourceManager.GetString("FirstImport.lbStep2Hint1");
			// 
			// btnBrowse
			// 
			((Control)btnBrowse).Text = resourceManager.GetString("FirstImport.btnBrowse");
			toolTip.SetToolTip(btnBrowse, resourceManager.GetString("FirstImport.btnBrowseTooltip"));
			// 
			// btnDeletePathEntry
			// 
			((Control)btnDeletePathEntry).Text = resourceManager.GetString("FirstImport.btnDeletePathEntry");
			toolTip.SetToolTip(btnDeletePathEntry, resourceManager.GetString("FirstImport.btnDeletePathEntryTooltip"));
			// 
			// lblDetailNine
			// 
			((Control)lblDetailNine).Text = resourceManager.GetString("FirstImport.lbStep3Headline");
			// 
			// lblDetailTen
			// 
			((Control)lblDetailTen).Text = resourceManager.GetString("FirstImport.lbStep3Hint1");
			// 
			// docTypesPage
			// 
			docTypesPage.Title = resourceManager.GetString("FirstImport.DocTypes1");
			docTypesPage.ToolTip = resourceManager.GetString("FirstImport.DocTypes1");
			
			// 
			// generalPage
			// 
			generalPage.Title = resourceManager.GetString("FirstImport.Allgemein1");
			generalPage.ToolTip = resourceManager.GetString("FirstImport.Allgemein1");
			
			// 
			// myEventsPage
			// 
			myEventsPage.Title = resourceManager.GetString("FirstImport.MyEvents1");
			myEventsPage.ToolTip = resourceManager.GetString("FirstImport.MyEvents1");
			
			// 
			// chkLookForDoc
			// 
			((Control)chkLookForDoc).Text = resourceManager.GetString("FirstImport.chkLookForDOC");
			// 
			// chkLookForXls
			// 
			((Control)chkLookForXls).Text = resourceManager.GetString("FirstImport.chkLookForXLS");
			// 
			// chkLookForPdf
			// 
			((Control)chkLookForPdf).Text = resourceManager.GetString("FirstImport.chkLookForPDF");
			// 
			// chkFilterArchives
			// 
			((Control)chkFilterArchives).Text = resourceManager.GetString("FirstImport.chkLookForHtm");
			// 
			// chkFilterDocs
			// 
			((Control)chkFilterDocs).Text = resourceManager.GetString("FirstImport.chkLookForTXT");
			// 
			// chkLookForPpt
			// 
			((Control)chkLookForPpt).Text = resourceManager.GetString("FirstImport.chkLookForPPT");
			// 
			// chkFilterMail
			// 
			((Control)chkFilterMail).Text = resourceManager.GetString("FirstImport.chkLookForXML");
			// 
			// chkDeleteAfterImport
			// 
			((Control)chkDeleteAfterImport).Text = resourceManager.GetString("FirstImport.ChkTemporary");
			// 
			// chkFilterImages
			// 
			((Control)chkFilterImages).Text = resourceManager.GetString("FirstImport.chkLookForXTXT");
			// 
			// chkRecursive
			// 
			((Control)chkRecursive).Text = resourceManager.GetString("FirstImport.chkSubFolder");
			// 
			// chkNotifyEmail
			// 
			((Control)chkNotifyEmail).Text = resourceManager.GetString("FirstImport.chkToArchiv");
			// 
			// chkNotifySound
			// 
			((Control)chkNotifySound).Text = resourceManager.GetString("FirstImport.chkVersionControll");
			// 
			// lblDetailEleven
			// 
			((Control)lblDetailEleven).Text = resourceManager.GetString("FirstImport.lbStep3updateHeadline");
			
			// 
			// chkEncrypt
			// 
			((Control)chkEncrypt).Text = resourceManager.GetString("FirstImport.chkLookCreated");
			// 
			// archiveCheckBox
			// 
			((Control)archiveCheckBox).Text = resourceManager.GetString("FirstImport.chkLookChanged");
			// 
			// chkLogErrors
			// 
			((Control)chkLogErrors).Text = resourceManager.GetString("FirstImport.chkLookDeleted");
			// 
			// chkAutoStart
			// 
			((Control)chkAutoStart).Text = resourceManager.GetString("FirstImport.chkLookRenamed");
			// 
			// Label10
			// 
			((Control)Label10).Text = resourceManager.GetString("FirstImport.label10");
			// 
			// Label13
			// 
			((Control)Label13).Text = resourceManager.GetString("FirstImport.label13");
			// 
			// Label14
			// 
			((Control)Label14).Text = resourceManager.GetString("FirstImport.label14");
			// 
			// btnCancel
			// 
			((Control)btnCancel).Text = resourceManager.GetString("FirstImport.btnCancel");
			// 
			// btnHelp
			// 
			((Control)btnHelp).Text = resourceManager.GetString("FirstImport.btnHelp");
			// 
			// backButton
			// 
			((Control)backButton).Text = resourceManager.GetString("FirstImport.btnPriviousStep");
			// 
			// btnNextStep
			// 
			((Control)btnNextStep).Text = resourceManager.GetString("FirstImport.btnNextStep");
			// 
			// btnConfirm
			// 
			((Control)btnConfirm).Text = resourceManager.GetString("FirstImport.btnConfirm");
        }
		private void LoadDefaultCulture(object sender, EventArgs e)
		{
System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
			resourceManager = new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(FirstImportForm).Assembly);
            ApplyLocalizedText();
		}

		private void LoadEnglishCulture(object sender, EventArgs e)
		{
System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
			resourceManager = new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(FirstImportForm).Assembly);
            ApplyLocalizedText();
		}
        #endregion

        public static ArrayList tmpToDeleteList = new ArrayList();
        public static bool IsImportInProgress = false;
    }
}

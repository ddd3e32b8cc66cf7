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

/*
 * Imports the Excel workbooks the user picks into the search server. Each workbook is opened
 * through one shared Excel automation instance, turned into XML and posted with ServerClient.
 * cmdImport2_Click resets the counters and the stop flag, then hands the file list in
 * ImportConfig.Attributes to one of three paths. ImportWithLink saves the workbook as HTML and
 * converts each sheet page, ImportToLine sends the whole workbook as rows and cells, and
 * ImportToDataSet finds a header row and sends one request per data row. Progress, failures and
 * the final summary go to the counter boxes, htErrorMessage and ImportConfig.ImportMsg, which is
 * shown when the run ends.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Runtime.InteropServices;


namespace DalbeLia.Importer
{
  public class ExcelImportForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.OpenFileDialog DialogFile;
    private System.Windows.Forms.TextBox txtSleep;
    private System.Windows.Forms.OpenFileDialog DlgExportFile;
    private System.Windows.Forms.TextBox txtPaketsize;
    private System.Windows.Forms.CheckBox chkExport;
    private System.Windows.Forms.Button cmdFiledia;
    private System.Windows.Forms.TextBox txtCounterSend;
    private System.Windows.Forms.CheckBox chkData;
    private System.Windows.Forms.CheckBox chkLinkLIst;
    private System.Windows.Forms.TextBox txtInfoTab;
    private System.Windows.Forms.RichTextBox rtBox;
    private System.Windows.Forms.Button cmdImport2;
    private System.Windows.Forms.Button cmdBreak;
    private System.Windows.Forms.TextBox txtDBName;
    private System.Windows.Forms.Button cmdExportFile;
    private System.Windows.Forms.TextBox txtExportFile;
    private System.Windows.Forms.TextBox txtErrorCounter;
    private System.Windows.Forms.CheckBox chkTableToLine;
    /// <summary>
    /// Failure log for the current run, keyed by message text. A SortedList enumerates in key
    /// order, not in arrival order. Add throws when the same key text comes twice. The list is
    /// cleared only at the start of cmdImport2_Click, so it grows across all files of one run.
    /// </summary>
    private SortedList htErrorMessage=new SortedList();
    /// <summary>
    /// One Excel instance is created with the form and reused for every workbook of every run. Each
    /// import path closes its workbooks, and Dispose quits the instance.
    /// </summary>
    private Excel.ApplicationClass xlsApp=new Excel.ApplicationClass();
    private System.Windows.Forms.RadioButton rdButtonHTML;
    private System.Windows.Forms.RadioButton rdButtonDirect;
    /// <summary>
    /// Parsed from txtSleep at each run start with the invariant culture, so the default "0.08"
    /// reads the same under any regional setting.
    /// </summary>
    public static double SleepSeconds=0.0;
    public static System.Text.StringBuilder ImportMsg=new System.Text.StringBuilder();
    /// <summary>
    /// Reset to zero by cmdImport2_Click. RecordCount counts requests handled (sent, logged or
    /// rejected by the XML check). FailedCount counts failed XML checks plus server errors.
    /// </summary>
    public static int RecordCount=0,FailedCount=0;
    private System.Windows.Forms.CheckBox chkLineToDataSet;
    private System.Windows.Forms.CheckBox chkMakeHeader;
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Element names for ImportToDataSet, one per column from firstColumn to lastColumn, in column
    /// order. Record building pairs them with cells by position.
    /// </summary>
    public static ArrayList FieldList=new ArrayList();
    /// <summary>
    /// Copied from chkTableToLine before ImportToLine or ImportToDataSet runs. In ImportToLine,
    /// true writes each row as a &lt;Line&gt; of tab-separated values and false writes a &lt;tr&gt;
    /// of &lt;td&gt; cells.
    /// </summary>
    public static bool useLineMode=false;
    /// <summary>
    /// firstColumn, lastColumn and headerRow are indices into the current sheet's value array, so
    /// they follow its lower bound of 1. A value of -1 means no header cell has been found for the
    /// sheet yet.
    /// </summary>
    public static int lastColumn=-1;
    public static int firstColumn=-1;
    public static int headerRow=-1;
    /// <summary>
    /// Element name used for every record of the current sheet. It is read after
    /// ExcelDatasetSettingsForm closes, and the value "ABORT" ends ImportToDataSet.
    /// </summary>
    public static string recordTag="";
    /// <summary>
    /// Sheet name with spaces replaced by underscores. It is set for each sheet in ImportToDataSet
    /// before the settings dialog is shown.
    /// </summary>
    public static string normalizedSheetName="";

    public ExcelImportForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
  // Quits the Excel instance the form created before the form's own resources are released. The
  // console form, shown from ExcelImport_VisibleChanged, is hidden here.
  if (xlsApp!=null) xlsApp.Quit();
      ImportConsoleForm.CProp.Hide();
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    // The values of a used range; a range of one cell gives a single value, which becomes a 1x1 array here.
    private static object[,] ValueArray(object value)
    {
      object[,] valueArray=value as object[,];
      // A null Value2, as an empty sheet gives, stays null, and both callers skip such a sheet.
      if (valueArray==null && value!=null)
      {
        // Lower bounds of 1 match the 1-based arrays Excel returns for ranges of several cells.
        // Loops from GetLowerBound and the fixed headerRow=1 in ImportToDataSet therefore treat
        // both cases alike; for example, a sheet holding only "x" gives an array whose [1,1] is
        // "x".
        valueArray=(object[,])Array.CreateInstance(typeof(object),new int[]{1,1},new int[]{1,1});
        valueArray[1,1]=value;
      }
      return valueArray;
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExcelImportForm));
      this.DialogFile = new System.Windows.Forms.OpenFileDialog();
      this.txtSleep = new System.Windows.Forms.TextBox();
      this.DlgExportFile = new System.Windows.Forms.OpenFileDialog();
      this.txtPaketsize = new System.Windows.Forms.TextBox();
      this.chkExport = new System.Windows.Forms.CheckBox();
      this.cmdFiledia = new System.Windows.Forms.Button();
      this.txtCounterSend = new System.Windows.Forms.TextBox();
      this.chkData = new System.Windows.Forms.CheckBox();
      this.chkLinkLIst = new System.Windows.Forms.CheckBox();
      this.txtInfoTab = new System.Windows.Forms.TextBox();
      this.rtBox = new System.Windows.Forms.RichTextBox();
      this.cmdImport2 = new System.Windows.Forms.Button();
      this.cmdBreak = new System.Windows.Forms.Button();
      this.txtDBName = new System.Windows.Forms.TextBox();
      this.cmdExportFile = new System.Windows.Forms.Button();
      this.txtExportFile = new System.Windows.Forms.TextBox();
      this.txtErrorCounter = new System.Windows.Forms.TextBox();
      this.chkTableToLine = new System.Windows.Forms.CheckBox();
      this.rdButtonHTML = new System.Windows.Forms.RadioButton();
      this.rdButtonDirect = new System.Windows.Forms.RadioButton();
      this.chkLineToDataSet = new System.Windows.Forms.CheckBox();
      this.chkMakeHeader = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // txtSleep
      // 
      this.txtSleep.Enabled = false;
      this.txtSleep.Location = new System.Drawing.Point(512, 80);
      this.txtSleep.Name = "txtSleep";
      this.txtSleep.Size = new System.Drawing.Size(72, 20);
      this.txtSleep.TabIndex = 79;
      this.txtSleep.Text = "0.08";
      this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // txtPaketsize
      // 
      this.txtPaketsize.Location = new System.Drawing.Point(536, 48);
      this.txtPaketsize.Name = "txtPaketsize";
      this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.txtPaketsize.Size = new System.Drawing.Size(72, 20);
      this.txtPaketsize.TabIndex = 88;
      this.txtPaketsize.Text = "8192";
      this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtPaketsize.Visible = false;
      // 
      // chkExport
      // 
      this.chkExport.Location = new System.Drawing.Point(456, 344);
      this.chkExport.Name = "chkExport";
      this.chkExport.Size = new System.Drawing.Size(160, 16);
      this.chkExport.TabIndex = 85;
      this.chkExport.Text = "Export to Xml-Batch-File";
      // 
      // cmdFiledia
      // 
      this.cmdFiledia.Location = new System.Drawing.Point(512, 16);
      this.cmdFiledia.Name = "cmdFiledia";
      this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
      this.cmdFiledia.TabIndex = 84;
      this.cmdFiledia.Text = "....Browse";
      this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
      // 
      // txtCounterSend
      // 
      this.txtCounterSend.Enabled = false;
      this.txtCounterSend.Location = new System.Drawing.Point(432, 104);
      this.txtCounterSend.Name = "txtCounterAll";
      this.txtCounterSend.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.txtCounterSend.Size = new System.Drawing.Size(72, 20);
      this.txtCounterSend.TabIndex = 83;
      this.txtCounterSend.Text = "0";
      this.txtCounterSend.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // chkData
      // 
      this.chkData.Checked = true;
      this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkData.Location = new System.Drawing.Point(360, 48);
      this.chkData.Name = "chkData";
      this.chkData.Size = new System.Drawing.Size(64, 16);
      this.chkData.TabIndex = 81;
      this.chkData.Text = "Data";
      this.chkData.Visible = false;
      // 
      // chkLinkLIst
      // 
      this.chkLinkLIst.Location = new System.Drawing.Point(240, 48);
      this.chkLinkLIst.Name = "chkLinkLIst";
      this.chkLinkLIst.Size = new System.Drawing.Size(96, 16);
      this.chkLinkLIst.TabIndex = 80;
      this.chkLinkLIst.Text = "Add Link List";
      this.chkLinkLIst.Visible = false;
      // 
      // txtInfoTab
      // 
      this.txtInfoTab.Location = new System.Drawing.Point(16, 104);
      this.txtInfoTab.Name = "txtInfoTab";
      this.txtInfoTab.Size = new System.Drawing.Size(392, 20);
      this.txtInfoTab.TabIndex = 78;
      this.txtInfoTab.Text = "";
      // 
      // rtBox
      // 
      this.rtBox.Location = new System.Drawing.Point(16, 136);
      this.rtBox.Name = "rtBox";
      this.rtBox.Size = new System.Drawing.Size(568, 192);
      this.rtBox.TabIndex = 77;
      this.rtBox.Text = "";
      // 
      // cmdImport2
      // 
      this.cmdImport2.Location = new System.Drawing.Point(16, 16);
      this.cmdImport2.Name = "cmdImport2";
      this.cmdImport2.Size = new System.Drawing.Size(96, 24);
      this.cmdImport2.TabIndex = 76;
      this.cmdImport2.Text = "Start Import";
      this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
      // 
      // cmdBreak
      // 
      this.cmdBreak.Location = new System.Drawing.Point(16, 48);
      this.cmdBreak.Name = "cmdBreak";
      this.cmdBreak.Size = new System.Drawing.Size(96, 24);
      this.cmdBreak.TabIndex = 89;
      this.cmdBreak.Text = "Stop Import";
      this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
      // 
      // txtDBName
      // 
      this.txtDBName.Location = new System.Drawing.Point(136, 16);
      this.txtDBName.Name = "txtDBName";
      this.txtDBName.Size = new System.Drawing.Size(360, 20);
      this.txtDBName.TabIndex = 75;
      this.txtDBName.Text = "";
      // 
      // cmdExportFile
      // 
      this.cmdExportFile.Location = new System.Drawing.Point(368, 344);
      this.cmdExportFile.Name = "cmdExportFile";
      this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
      this.cmdExportFile.TabIndex = 87;
      this.cmdExportFile.Text = "....Browse";
      this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
      // 
      // txtExportFile
      // 
      this.txtExportFile.Location = new System.Drawing.Point(16, 344);
      this.txtExportFile.Name = "txtExportFile";
      this.txtExportFile.Size = new System.Drawing.Size(344, 20);
      this.txtExportFile.TabIndex = 86;
      this.txtExportFile.Text = "";
      // 
      // txtErrorCounter
      // 
      this.txtErrorCounter.Enabled = false;
      this.txtErrorCounter.Font = new System.Drawing.Font("Tahoma", 8F);
      this.txtErrorCounter.ForeColor = System.Drawing.Color.Red;
      this.txtErrorCounter.Location = new System.Drawing.Point(512, 104);
      this.txtErrorCounter.Name = "txtError";
      this.txtErrorCounter.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.txtErrorCounter.Size = new System.Drawing.Size(72, 20);
      this.txtErrorCounter.TabIndex = 82;
      this.txtErrorCounter.Text = "0";
      this.txtErrorCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // chkTableToLine
      // 
      this.chkTableToLine.Checked = true;
      this.chkTableToLine.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkTableToLine.Enabled = false;
      this.chkTableToLine.Location = new System.Drawing.Point(136, 48);
      this.chkTableToLine.Name = "chkTableToLine";
      this.chkTableToLine.Size = new System.Drawing.Size(96, 16);
      this.chkTableToLine.TabIndex = 90;
      this.chkTableToLine.Text = "Table To Line";
      this.chkTableToLine.Visible = false;
      // 
      // rdButtonHTML
      // 
      this.rdButtonHTML.Location = new System.Drawing.Point(232, 77);
      this.rdButtonHTML.Name = "rdButtonHTML";
      this.rdButtonHTML.Size = new System.Drawing.Size(88, 16);
      this.rdButtonHTML.TabIndex = 92;
      this.rdButtonHTML.Text = "Over HTML";
      this.rdButtonHTML.Visible = false;
      this.rdButtonHTML.CheckedChanged += new System.EventHandler(this.rdButtonHTML_CheckedChanged);
      // 
      // rdButtonDirect
      // 
      this.rdButtonDirect.Checked = true;
      this.rdButtonDirect.Enabled = false;
      this.rdButtonDirect.Location = new System.Drawing.Point(136, 77);
      this.rdButtonDirect.Name = "rdButtonDirect";
      this.rdButtonDirect.Size = new System.Drawing.Size(88, 16);
      this.rdButtonDirect.TabIndex = 91;
      this.rdButtonDirect.TabStop = true;
      this.rdButtonDirect.Text = "Direct";
      this.rdButtonDirect.Visible = false;
      this.rdButtonDirect.CheckedChanged += new System.EventHandler(this.rdButtonDirect_CheckedChanged);
      // 
      // chkLineToDataSet
      // 
      this.chkLineToDataSet.Location = new System.Drawing.Point(440, 48);
      this.chkLineToDataSet.Name = "chkLineToDateset";
      this.chkLineToDataSet.Size = new System.Drawing.Size(104, 16);
      this.chkLineToDataSet.TabIndex = 93;
      this.chkLineToDataSet.Text = "Line To Dataset";
      this.chkLineToDataSet.CheckedChanged += new System.EventHandler(this.chkLineToDataSet_CheckedChanged);
      // 
      // chkMakeHeader
      // 
      this.chkMakeHeader.Enabled = false;
      this.chkMakeHeader.Location = new System.Drawing.Point(361, 80);
      this.chkMakeHeader.Name = "chkMakeHeader";
      this.chkMakeHeader.Size = new System.Drawing.Size(135, 16);
      this.chkMakeHeader.TabIndex = 94;
      this.chkMakeHeader.Text = "Make unique header";
      this.chkMakeHeader.Visible = false;
      // 
      // ExcelImport
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(616, 373);
      this.Controls.Add(this.chkMakeHeader);
      this.Controls.Add(this.chkLineToDataSet);
      this.Controls.Add(this.rdButtonHTML);
      this.Controls.Add(this.rdButtonDirect);
      this.Controls.Add(this.chkTableToLine);
      this.Controls.Add(this.chkExport);
      this.Controls.Add(this.cmdFiledia);
      this.Controls.Add(this.txtCounterSend);
      this.Controls.Add(this.chkData);
      this.Controls.Add(this.chkLinkLIst);
      this.Controls.Add(this.txtInfoTab);
      this.Controls.Add(this.rtBox);
      this.Controls.Add(this.cmdImport2);
      this.Controls.Add(this.cmdBreak);
      this.Controls.Add(this.txtDBName);
      this.Controls.Add(this.cmdExportFile);
      this.Controls.Add(this.txtExportFile);
      this.Controls.Add(this.txtErrorCounter);
      this.Controls.Add(this.txtSleep);
      this.Controls.Add(this.txtPaketsize);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ExcelImport";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Excel Import";
      this.VisibleChanged += new System.EventHandler(this.ExcelImport_VisibleChanged);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Replaces the import file list with the files chosen in the dialog. ImportConfig.Attributes
    /// holds the paths keyed 0..n-1, so GetByIndex(m) in the import loops walks them in selection
    /// order.
    /// </summary>
    private void cmdFiledia_Click(object sender, System.EventArgs e) 
    {
      string Filter="Excel-File (*.xls)|*.xls";
      ImportConfig.Attributes.Clear();
      DialogFile.Filter=Filter;
      // Plain concatenation, so ImportConfig.WorkingDirectory must already end with a path
      // separator.
      DialogFile.InitialDirectory=ImportConfig.WorkingDirectory+"xls";
      DialogFile.Multiselect=true;
      DialogFile.ShowDialog();
      string[] sFarr=DialogFile.FileNames;
      for(int i=0;i<sFarr.Length;i++)
      {
        ImportConfig.Attributes.Add(i,sFarr[i]);
      }
      // A single file shows its full path. Any other count shows a placeholder text instead.
      if(ImportConfig.Attributes.Count==1)
      {
        txtDBName.Text=DialogFile.FileName;
      }
      else
      {
        txtDBName.Text="Multiselect !! ";
      }
    }

    /// <summary>
    /// Lets the user name the XML batch file. CheckFileExists is false so a new file name is
    /// accepted. The path is copied into ImportConfig.ConfigText when the next import starts.
    /// </summary>
    private void cmdExportFile_Click(object sender, System.EventArgs e) 
    {
      string Filter="XML-File (*.xml)|*.xml";
      DlgExportFile.Filter=Filter;

      DlgExportFile.InitialDirectory=ImportConfig.WorkingDirectory+"XMLBatch";
      DlgExportFile.DefaultExt="xml";
      DlgExportFile.CheckFileExists=false;
      DlgExportFile.ShowDialog();
      txtExportFile.Text=DlgExportFile.FileName;
    }

    /// <summary>
    /// Only raises the stop flag. The import loops see it after Application.DoEvents, so the
    /// current request finishes first and the next one is not started.
    /// </summary>
    private void cmdBreak_Click(object sender, System.EventArgs e) 
    {
      ImportConfig.IsImportStopped=true;
    }

    /// <summary>
    /// HTML path. Each workbook is saved as a .htm page plus a companion folder. Every sheet page
    /// found there is converted with HtmlConverter.ConvertHtml and wrapped in an element named
    /// after the page. The whole workbook then goes to the server as one request inside
    /// &lt;excel&gt;, and the saved HTML output is deleted again.
    /// </summary>
    private void ImportWithLink() 
    {
 
        ArrayList alFileList=new ArrayList();
      PerformanceTimer timer=new PerformanceTimer();

      int iSendCounterOut=0;
      ServerClient.GetMethodCount=0;
      timer.Start();
      string FileNameIn="",NameCore="";
      ServerClient.ClearError();
      for(int m=0;m<ImportConfig.Attributes.Count;m++)
      {
        FileNameIn=ImportConfig.Attributes.GetByIndex(m).ToString();
        this.txtInfoTab.Text=FileNameIn;
        txtInfoTab.Refresh();
        alFileList.Clear();
        string sxml="";
        // Links is cleared once per file, not per sheet page, so the link list added to a later
        // page also holds the links of earlier pages of the same workbook.
        HtmlConverter.Links.Clear();
        string sBigstring="";
        ImportConfig.ImportMsg.Append("\n**************\nImport for Excel-File: "+ImportConfig.Attributes.GetByIndex(m).ToString()+" started.");
        try 
        {
          Object m_objUnknown = false;
          Object m_objMissing = System.Reflection.Missing.Value;
          Object m_objFalse = false;
          xlsApp.Visible=false;
    
          Excel.Workbook m_objWorkbook=xlsApp.Workbooks.Open(FileNameIn,m_objMissing,m_objUnknown,m_objMissing,
            m_objMissing,m_objMissing,m_objMissing,
            m_objMissing,m_objMissing,m_objFalse,
            m_objMissing,m_objMissing,m_objMissing  );

          m_objWorkbook.Activate(); 

          // Extracts the bare file name. For "C:\in\sales.xls", iFn=5 and iPoint=11, so
          // Substring(6,5) gives "sales". A path without a dot gives a negative length, and the
          // outer catch then skips the file.
          int iFn=FileNameIn.LastIndexOf("\\");
          int iPoint=FileNameIn.LastIndexOf(".");
          NameCore=FileNameIn.Substring(iFn+1,iPoint-iFn-1);

          // The single page and its companion folder share the name core, so both can be found and
          // deleted after the conversion.
          string sHTMFileOut=ImportConfig.OutputDirectory+ImportConfig.BackupMarker+NameCore+".htm";
          string sFolderName=ImportConfig.OutputDirectory+ImportConfig.BackupMarker+NameCore+ImportConfig.FilesSuffix;
          object  SaveAsFilePath=ImportConfig.OutputDirectory+ImportConfig.BackupMarker+NameCore+".htm";
          object  m_Format=Convert.ToInt16(44);
          Excel.XlSaveAsAccessMode m_Acccess=Excel.XlSaveAsAccessMode.xlExclusive;
          object m_Missing="";
    
          try
          {
          // The finally block closes the workbook without saving even when SaveAs throws. The
          // exception then reaches the outer catch and this file is skipped.
          m_objWorkbook.SaveAs(SaveAsFilePath,m_Format,m_objFalse,m_Missing,m_objFalse,m_objFalse,m_Acccess,
            m_objMissing,m_objMissing,m_objMissing,m_objMissing);
          }
          finally
          {
          m_objWorkbook.Close(m_objFalse,m_objMissing,m_objMissing);
          }
          
          string sFileListXML=sFolderName+@"\filelist.xml";
          FileInfo fi=new FileInfo(sFileListXML);
          // When filelist.xml exists, each o:File entry whose HRef contains ".htm" but not
          // "tabstrip" is taken as a sheet page. When it doesn't exist, the single saved .htm file
          // is the only page.
          if (fi.Exists==true)
          {
            XmlDocument xmlDoc=new XmlDocument();
            xmlDoc.Load(sFileListXML);
            XmlElement rootElem = xmlDoc.DocumentElement;
            XmlNodeList xmlNodes = rootElem.GetElementsByTagName("o:File");
            foreach(XmlNode xmlNode in xmlNodes)
            {
              foreach(XmlAttribute att in xmlNode.Attributes)
              {
                if (att.Name=="HRef" && att.Value.ToLower().IndexOf(".htm")>-1 && att.Value.ToLower().IndexOf("tabstrip")<0)
                  alFileList.Add(sFolderName+@"\"+att.Value);
                Console.WriteLine(" Att: {0} = {1}",att.Name,att.Value);
              }
            }
          }
          else
          {
            alFileList.Add(sHTMFileOut);
          }
          sBigstring=@"<excel>";
          for(int j=0;j<alFileList.Count;j++)
          {
            // Turns the page path into an element name. For "...\sales_files\sheet001.htm" this
            // gives "sheet001". If the name holds a "~" anywhere, only its first character is
            // dropped.
            sFileListXML=alFileList[j].ToString();
            string strFile=ImportHelpers.ReadFileText(sFileListXML);
            iPoint=sFileListXML.ToLower().LastIndexOf(".");
            int iSlash=sFileListXML.ToLower().LastIndexOf("\\");
            sFileListXML=sFileListXML.Substring(iSlash+1,iPoint-iSlash-1);
            iPoint=sFileListXML.IndexOf("~");
            if (iPoint>-1)
            sFileListXML=sFileListXML.Substring(1);

            // Removes everything up to and including the first "?>". A match at index 0 is left
            // alone.
            iPoint=strFile.IndexOf("?>");
            if(iPoint>0)
              strFile=strFile.Substring(iPoint+2);
            
            // chkData is checked and hidden by the designer, so pages are included unless its
            // state is changed in code.
            if (chkData.Checked==true)
            {
              strFile=HtmlConverter.ConvertHtml(strFile,2);
              ImportConfig.ImportMsg.Append("\nSheet "+sFileListXML+" added ");
              strFile=strFile.Replace("<html>","");
              strFile=strFile.Replace("</html>","");
              if (chkLinkLIst.Checked==true)
              {
                // The link list is placed just before </body>. A page without "</body>" makes
                // Substring throw, and the outer catch skips the rest of this file.
                int iBody=strFile.IndexOf("</body>");
                strFile=strFile.Substring(0,iBody);
                strFile+="<linklist>";
                for(int iLink=0;iLink<HtmlConverter.Links.Count;iLink++)
                {
                  strFile+="<link>";
                  strFile+="<ref>"+HtmlConverter.Links.GetKey(iLink).ToString()+"</ref>";
                  strFile+="<text>"+HtmlConverter.Links.GetByIndex(iLink).ToString()+"</text>";
                  strFile+="</link>\n";
                }
                strFile+="</linklist>";
                strFile+="</body>";
                ImportConfig.ImportMsg.Append("\n    LinkList added: "+HtmlConverter.Links.Count.ToString()+" Links");
              }
      
              sBigstring+="<"+sFileListXML+">";
              sBigstring+=strFile;
              sBigstring+="</"+sFileListXML+">";
            }
          }

          // The request body is ImportConfig.InsertDataStart + <excel>…</excel> +
          // ImportConfig.InsertDataEnd. The XML header and footer are added only for the check and
          // the post.
          sBigstring=ImportConfig.InsertDataStart+sBigstring+"</excel>"+ImportConfig.InsertDataEnd;
          // The companion folder is deleted only when the .htm file existed, and both are removed
          // after their text has been read into sBigstring.
          FileInfo myFile = new FileInfo(sHTMFileOut);
          if (myFile.Exists==true)
          {
            myFile.Delete();
            DirectoryInfo di = new DirectoryInfo(sFolderName);
            if (di.Exists==true)
            {
              di.Delete(true);
            }
          }

          // A failed check counts the file as failed and suppresses the post, but RecordCount
          // below still rises. For example, one invalid workbook gives Failed 1 and Records 1.
          bool bXmlOk=HtmlConverter.IsValidXml(ImportConfig.XmlHeader+sBigstring+ImportConfig.XmlFooter);
          if(bXmlOk==true)
          {
            ImportConfig.ImportMsg.Append("\nXML-Check: OK");
          }
          else
          {
            ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
            FailedCount+=1;
            this.txtErrorCounter.Text=FailedCount.ToString();
            this.txtErrorCounter.Refresh();
          }
          iSendCounterOut+=1;
          ServerClient.ClearQuestionParameters();	
          ServerClient.AddQuestionParameter("xml",ImportConfig.XmlHeader+sBigstring+ImportConfig.XmlFooter); 
          ServerClient.AddQuestionParameter("cmd",ImportConfig.InsertDataName);
          // HTTP-POST METHOD
          string sErrorMessage="";
          try
          {
            // When ImportConfig.IsCancelled and the export option are both set, the body without
            // header and footer is written to the batch file instead of being posted.
            if (ImportConfig.IsCancelled &&  ImportConfig.IsSilent)
            {
              ImportConfig.LogWriter.WriteLine(sBigstring);
            }	
            else
            {
              if (bXmlOk==true)
                ServerClient.SendQuestion(ServerClient.ServerUrl);
            }	
          }
          catch(Exception pbe) 
          {
            Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}",iSendCounterOut.ToString(),RecordCount.ToString(), pbe.Message,sBigstring);
            // Add throws on a key already present. Such an exception is not caught here and ends
            // this file in the outer catch.
            htErrorMessage.Add("\n\n Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sBigstring);
          }
          if(ServerClient.HasError()) 
          {
            // Only the first 150 characters of the request are kept in the stored message.
            htErrorMessage.Add("Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText()+" :\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sBigstring.Substring(0,150)+"...\n");
            FailedCount+=1;
            this.txtErrorCounter.Text=FailedCount.ToString();
            this.txtErrorCounter.Refresh();
          }
          // Lets queued clicks, such as Stop Import, run before the next file. A stop breaks out
          // before this file is counted.
          Application.DoEvents();
          if (ImportConfig.IsImportStopped)break;
          RecordCount+=1;
          this.txtCounterSend.Text=RecordCount.ToString();
          this.txtCounterSend.Refresh();
          timer.Stop();
          this.rtBox.Text=sxml;
          // Entries are not removed after copying, so with several files the earlier entries are
          // appended to the log again.
          for(int i=0;i<htErrorMessage.Count;i++)
          {
            ImportConfig.ImportMsg.Append(htErrorMessage.GetKey(i).ToString()+"\n"+htErrorMessage.GetByIndex(i).ToString()+"\n");
          }
        } 
        catch(Exception ex) 
        {
          // Any failure while handling one file is logged, and the loop goes on with the next
          // file.
          Console.WriteLine("Oooops. Caught an exception:\n{0}",ex.Message);
          ImportConfig.ImportMsg.Append(String.Format("Oooops. Caught an exception:\n{0}",ex.Message));
        }
      }
      // Summary of the whole run; the counters cover every file in the list.
      ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
      ImportConfig.ImportMsg.Append("Records added:"+RecordCount+"\n");
      ImportConfig.ImportMsg.Append("Failed Records:"+FailedCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method:"+ServerClient.PostMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method TryAgain:"+ServerClient.PostRetryCount+"\n");

      ImportConfig.ImportMsg.Append("Get Method:"+ServerClient.GetMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Get Method TryAgain:"+ServerClient.GetRetryCount+"\n");
      ImportConfig.ImportMsg.Append("Needed time:"+String.Format("{0:F4}",timer.ElapsedSeconds.ToString())+" seconds\n");
    }

    /// <summary>
    /// Runs an import for one file without the file dialog. It sets the four first
    /// ImportConfig.Props flags and calls the Start Import handler directly; null sender and args
    /// are fine because the handler does not read them. It returns the collected error entries, so
    /// an empty string means no error was recorded.
    /// </summary>
    public string ImportSingleFile(string fileName)
    {
      string HTMLOut="";
      ImportConfig.Attributes.Clear();
      ImportConfig.Attributes.Add(0,fileName);
      ImportConfig.Props[0].IsChecked=true; 
      ImportConfig.Props[1].IsChecked=true; 
      ImportConfig.Props[2].IsChecked=true; 
      ImportConfig.Props[3].IsChecked=true; 
      cmdImport2_Click(null, null);
      for(int i=0;i<htErrorMessage.Count;i++)
      {
        HTMLOut+=htErrorMessage.GetKey(i).ToString()+"\n"+htErrorMessage.GetByIndex(i).ToString()+"\n";
      }
      return HTMLOut;
    }

    /// <summary>
    /// Starts a run. It resets counters, the stop flag and the message buffer, reads the form's
    /// settings, then dispatches to one import path. The form is restored afterwards. Because
    /// Direct is checked and both radio buttons are hidden by the designer, the dispatch normally
    /// reaches ImportToLine, or ImportToDataSet when Line To Dataset is checked.
    /// </summary>
    private void cmdImport2_Click(object sender, System.EventArgs e) 
    {

      new PerformanceTimer();
      htErrorMessage.Clear();
      FailedCount=0;RecordCount=0;
      this.Cursor=Cursors.WaitCursor;
      this.chkExport.Enabled=false;
      this.cmdExportFile.Enabled=false;
      ServerClient.GetMethodCount=0;
      ImportConfig.IsImportStopped=false;
      ServerClient.PostMethodCount=0;
      ImportConfig.ImportMsg=null;ImportConfig.ImportMsg=new System.Text.StringBuilder();
      // Invariant culture so "0.08" parses on systems that use a comma as decimal separator.
      SleepSeconds=double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
      this.rtBox.Text="";this.txtCounterSend.Text="0";this.txtErrorCounter.Text="0";
      Refresh();
      // int.Parse throws for non-numeric text, and in that case the run is not started.
      ServerClient.PacketSize=int.Parse(this.txtPaketsize.Text);
      ImportConfig.ConfigText=this.txtExportFile.Text;
      ImportConfig.IsSilent=this.chkExport.Checked;
      // The batch file is opened only when an export path was chosen and the export box is
      // checked.
      if (ImportConfig.ConfigText.Length>0 && ImportConfig.IsSilent==true)
        ImportHelpers.BeginExport();


     if (this.rdButtonHTML.Checked)
     {
         ImportWithLink();
     }
      else
     {
        if (chkLineToDataSet.Checked==false)
        {
          useLineMode=chkTableToLine.Checked;
          ImportToLine();
        }
        else
        {
          useLineMode=chkTableToLine.Checked;
          ImportToDataSet();
        }
      }

      // Export is closed on ImportConfig.IsCancelled, the same flag the import paths test together
      // with IsSilent to write to the batch file instead of posting.
      if (ImportConfig.IsCancelled)
        ImportHelpers.EndExport();
      // Export is switched off after every run, so the next run posts unless it is checked again.
      chkExport.Checked=false;
      ImportConfig.IsSilent=false;

      rtBox.Text=ImportConfig.ImportMsg.ToString();
      this.txtDBName.Text="";
      // The file list is emptied, so each run needs a new selection or a new ImportSingleFile
      // call.
      ImportConfig.Attributes.Clear();

      this.txtExportFile.Text="";
      this.chkExport.Enabled=true;
      this.cmdExportFile.Enabled=true;
      this.Cursor=Cursors.Default;
    }

     /// <summary>
     /// Dataset path. On each sheet it finds a header block of at least five adjacent filled cells
     /// and lets the user set the record tag. Each later non-empty row is then posted as its own
     /// request, with one element per header column. It returns the last server reply, or "" when
     /// nothing was sent.
     /// </summary>
     private string ImportToDataSet() 
    {
      string retValue="";
      PerformanceTimer timer=new PerformanceTimer();
      int iSendCounterOut=0;
      ArrayList alFileList=new ArrayList();
      string HTMLout="";
      ServerClient.GetMethodCount=0;
      ServerClient.PostMethodCount=0;
      timer.Start();
      string sBigstring="";
      ServerClient.ClearError();
      ImportMsg=null;
      ImportMsg=new System.Text.StringBuilder();
      for(int m=0;m<ImportConfig.Attributes.Count;m++)
      {
        FieldList.Clear();
        string FileNameIn=ImportConfig.Attributes.GetByIndex(m).ToString();
        // Per-file header XML that is placed in front of every record request of this file.
        string Newxls=ImportConfig.BuildInsertXml(FileNameIn,2,"","");
        this.txtInfoTab.Text=FileNameIn;
        txtInfoTab.Refresh();
        alFileList.Clear();
        HtmlConverter.Links.Clear();
        ImportConfig.ImportMsg.Append("\n**************\nImport for Excel-File: "+ImportConfig.Attributes.GetByIndex(m).ToString()+" started.");
        Object m_objUnknown = false;
        Object m_objMissing = System.Reflection.Missing.Value;
        Object m_objFalse = false;
        xlsApp.Visible=false;
    
        // There is no catch in this method, so if Open or later sheet handling throws, the
        // exception leaves the whole run. The finally below still closes an opened workbook.
        Excel.Workbook m_objWorkbook=xlsApp.Workbooks.Open(FileNameIn,m_objMissing,m_objUnknown,m_objMissing,
          m_objMissing,m_objMissing,m_objMissing,
          m_objMissing,m_objMissing,m_objFalse,
          m_objMissing,m_objMissing,m_objMissing  );

        m_objWorkbook.Activate(); 
        try
        {
        Excel.Sheets m_sheets = m_objWorkbook.Worksheets;
        for (int i = 1; i <= m_sheets.Count; i++)
        {
          if (ImportConfig.IsImportStopped)break;
          Excel._Worksheet m_sheet =(Excel.Worksheet)(m_sheets[i]);
          if (m_sheet==null)
          {
            Console.WriteLine("ERROR: worksheet == null");
          }
          string sTableName=HtmlConverter.EscapeHtml(m_sheet.Name);
          Console.WriteLine("Sheet: "+sTableName);

          normalizedSheetName=sTableName.Replace(" ","_");
          Excel.Range m_usedRange = m_sheet.UsedRange;
          object[,] m_valueArray=ValueArray(m_usedRange.Value2);
          if (m_valueArray!=null)
          {
            string sTempString="";
            // A sheet whose top-left cell starts with "$$st:noimport" in any letter case is
            // skipped. Checking Length>12 first keeps Substring(0,13) in range; for example,
            // "$$ST:NoImport old" is skipped.
            if (m_valueArray[m_valueArray.GetLowerBound(0),m_valueArray.GetLowerBound(1)]!=null)
            {
              sTempString=m_valueArray[m_valueArray.GetLowerBound(0),m_valueArray.GetLowerBound(1)].ToString();
            }
            else
            {
              sTempString="";
            }
            if (sTempString.Length>12
              && sTempString.ToLower().Substring(0,13)=="$$st:noimport")
            {
            }
            else
            {
              string FieldCol="";
              firstColumn=-1;
              lastColumn=-1;
              headerRow=-1;
              recordTag="";
              bool bFindField=true;
              // The sheet is scanned row by row, left to right. At each filled cell the block is
              // extended right until an empty cell or the last column. A block spanning fewer than
              // five columns (lastColumn-firstColumn<4) is discarded and the scan continues with
              // the next cell. For example, with a title only in A1 and A3..F3 filled, A1 is
              // rejected and row 3 becomes the header with columns 1..6.
              if (chkMakeHeader.Checked==false)
              {
                for (int iRow = m_valueArray.GetLowerBound(0); iRow <= m_valueArray.GetUpperBound(0); iRow++)
                {
                  for(int jCol = m_valueArray.GetLowerBound(1); jCol <=m_valueArray.GetUpperBound(1); jCol++)
                  {
                    if (m_valueArray[iRow,jCol]!=null)
                    {
                      if (bFindField)
                      {
                        int jJCol=jCol+1;
                        firstColumn=jCol;
                        headerRow=iRow;
                        while(bFindField)
                        {

                          // The block also ends at the last column: jJCol==GetUpperBound(1) sets
                          // lastColumn to that column itself. Otherwise lastColumn is the cell
                          // before the first empty one.
                          if (jJCol>m_valueArray.GetUpperBound(1) || m_valueArray[iRow,jJCol]==null || jJCol==m_valueArray.GetUpperBound(1))
                          {
                            bFindField=false;
                            if (jJCol==m_valueArray.GetUpperBound(1))
                            {
                              lastColumn=jJCol;
                            }
                            else
                            {
                              lastColumn=jJCol-1;
                            }

                          }
                          jJCol+=1;
                        }
                        // If no block of five is found on the sheet, the last shorter candidate
                        // remains in firstColumn, lastColumn and headerRow.
                        if(lastColumn-firstColumn<4)
                        {
                          bFindField=true;
                        }
                      }
                    }
                    if (!bFindField)break;
                  }
                  if (!bFindField)break;
                }
              }
              else
              {
                // Generated headers use every column, and headerRow=1 makes the first row of the
                // array a header row, so data starts at row 2.
                firstColumn=m_valueArray.GetLowerBound(1);
                lastColumn=m_valueArray.GetUpperBound(1);
                headerRow=1;
              }
              FieldList.Clear();
              for (int jCol = firstColumn; jCol <= lastColumn; jCol++)
              {
                if(chkMakeHeader.Checked==true)
                {
                  // Names follow the array column index, for example Col_1, Col_2.
                  FieldCol="Col_"+jCol.ToString();
                  FieldList.Add(FieldCol);
                  Console.WriteLine("Field: "+FieldCol);
                }
                else
                {
                  // Header text is used as the element name after escaping, so it must be a valid
                  // XML name or each record built from it will not be well formed.
                  FieldCol=HtmlConverter.EscapeHtml(m_valueArray[headerRow,jCol].ToString());
                  FieldList.Add(FieldCol);
                  Console.WriteLine("Field: "+FieldCol);
                }
              }
              // Shown once per sheet, modally. The dialog's result is read through the static
              // fields. On "ABORT" the method returns at once without the summary lines, and the
              // finally below still closes the workbook.
              ExcelDatasetSettingsForm f=new ExcelDatasetSettingsForm();
              f.ShowDialog();
              if (recordTag=="ABORT")
              {
                ImportConfig.ImportMsg.Append("\nUser Abort\n");
                return retValue;
              }

              bool bIndicator=false;
              int ErrCounter=0;
              // Each data row becomes a complete request: XML header, InsertDataStart, the file
              // header, the record element with one child per column, then InsertDataEnd and the
              // footer.
              for (int iRow = headerRow+1; iRow <= m_valueArray.GetUpperBound(0); iRow++)
              {
                sBigstring=ImportConfig.XmlHeader+ImportConfig.InsertDataStart+Newxls;
                sBigstring+="<"+recordTag+" type=\"2\">\n";
                int iField=0;
                bIndicator=false;
                for(int jCol = firstColumn; jCol <=lastColumn; jCol++)
                {
                  FieldCol="";
                  if (m_valueArray[iRow,jCol]!=null)
                  {
                    FieldCol=HtmlConverter.EscapeHtml(m_valueArray[iRow,jCol].ToString());
                    bIndicator=true;
                  }
                  else
                  {
                    FieldCol="";
                  }
                  sBigstring+="<"+FieldList[iField].ToString()+">"
                                +FieldCol
                                +"</"+FieldList[iField].ToString()+">\n";
                  iField+=1;
                }
                sBigstring+="</"+recordTag+">\n";
                sBigstring+=ImportConfig.InsertDataEnd+ImportConfig.XmlFooter;
                // Rows without any filled cell are not sent. ErrCounter counts consecutive empty
                // rows, and a filled row resets it to 0.
                if (bIndicator==true)
                {
                  ErrCounter=0;
                  iSendCounterOut+=1;
                  // An invalid record counts as failed and is not posted, but it is still counted
                  // in RecordCount.
                  bool bXmlOk=HtmlConverter.IsValidXml(sBigstring);
                  if(bXmlOk==false)
                  {
                    ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
                    FailedCount+=1;
                    this.txtErrorCounter.Text=FailedCount.ToString();
                    this.txtErrorCounter.Refresh();
                  }
                  ServerClient.ClearQuestionParameters();	
                  ServerClient.AddQuestionParameter("xml",sBigstring); 
                  ServerClient.AddQuestionParameter("cmd",ImportConfig.InsertDataName);
                  // HTTP-POST METHOD
                  string sErrorMessage="";
                  try
                  {
                    if (ImportConfig.IsCancelled &&  ImportConfig.IsSilent)
                    {
                      ImportConfig.LogWriter.WriteLine(sBigstring);
                    }	
                    else
                    {
                      if (bXmlOk==true)
                        retValue=ServerClient.SendQuestion(ServerClient.ServerUrl);
                    }	
                  }
                  catch(Exception pbe) 
                  {
                    Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}",iSendCounterOut.ToString(),RecordCount.ToString(), pbe.Message,sBigstring);
                    htErrorMessage.Add("\n\n Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sBigstring);
                  }
                  if(ServerClient.HasError()) 
                  {
                    string sShortRequest=sBigstring;
                    // Requests longer than 152 characters are cut to 150 for the message; for
                    // example, 152 characters stay whole and 153 become 150.
                    if (sBigstring.Length>152)
                      sShortRequest=sBigstring.Substring(0,150);
                    htErrorMessage.Add("Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sShortRequest+"...\n");
                    FailedCount+=1;
                    this.txtErrorCounter.Text=FailedCount.ToString();
                    this.txtErrorCounter.Refresh();
                  }
                  Application.DoEvents();
                  // A stop ends this sheet's rows. The sheet loop and the file loop check the flag
                  // again to end the run.
                  if (ImportConfig.IsImportStopped)break;
                  RecordCount+=1;
                  this.txtCounterSend.Text=RecordCount.ToString();
                  this.txtCounterSend.Refresh();
                  timer.Stop();
                  this.rtBox.Text=HTMLout;
                  for(int k=0;k<htErrorMessage.Count;k++)
                  {
                    ImportConfig.ImportMsg.Append(htErrorMessage.GetKey(k).ToString()+"\n"+htErrorMessage.GetByIndex(k).ToString()+"\n");
                  }
                }
                else
                {
                  ErrCounter+=1;
                  // Two empty rows in a row end the sheet. A single empty row between data rows is
                  // just skipped.
                  if (ErrCounter==2)
                  {
                    break;
                  }
                }
              }
            }
          }
        }
        }
        finally
        {
          // Always closes the workbook without saving, including on ABORT and on exceptions.
          m_objWorkbook.Close(m_objFalse,m_objMissing,m_objMissing);
        }
        if (ImportConfig.IsImportStopped)break;
      }
      ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
      ImportConfig.ImportMsg.Append("Records added:"+RecordCount+"\n");
      ImportConfig.ImportMsg.Append("Failed Records:"+FailedCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method:"+ServerClient.PostMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method TryAgain:"+ServerClient.PostRetryCount+"\n");

      ImportConfig.ImportMsg.Append("Get Method:"+ServerClient.GetMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Get Method TryAgain:"+ServerClient.GetRetryCount+"\n");
      ImportConfig.ImportMsg.Append("Needed time:"+String.Format("{0:F4}",timer.ElapsedSeconds.ToString())+" seconds\n");
      return retValue;
    }


    /// <summary>
    /// Line path. The whole workbook becomes one request: an &lt;Excel&gt; element holding one
    /// &lt;Sheet&gt; per non-empty sheet, each with its &lt;Name&gt; and a &lt;dtable&gt; of every
    /// cell in the used range. It returns the last server reply, or "" when nothing was sent.
    /// </summary>
    private string ImportToLine() 
    {
      PerformanceTimer timer=new PerformanceTimer();
      int iSendCounterOut=0;
      string retValue="";
      ArrayList alFileList=new ArrayList();
      string newFileName="";
      ServerClient.GetMethodCount=0;
      ServerClient.PostMethodCount=0;
      timer.Start();
      string HTMLout="";
      ServerClient.ClearError();
      ImportMsg=null;
      ImportMsg=new System.Text.StringBuilder();
      for(int m=0;m<ImportConfig.Attributes.Count;m++)
      {
        string FileNameIn=ImportConfig.Attributes.GetByIndex(m).ToString();
        // Per-file header XML placed in front of the workbook content in the request.
        newFileName=ImportConfig.BuildInsertXml(FileNameIn,4,"","");
        this.txtInfoTab.Text=FileNameIn;
        txtInfoTab.Refresh();
        alFileList.Clear();
        string sxml="";
        HtmlConverter.Links.Clear();
        string sBigstring="";
        ImportConfig.ImportMsg.Append("\n**************\nImport for Excel-File: "+ImportConfig.Attributes.GetByIndex(m).ToString()+" started.");
        try 
        {
          Object m_objUnknown = false;
          Object m_objMissing = System.Reflection.Missing.Value;
          Object m_objFalse = false;
          xlsApp.Visible=false;
    
          Excel.Workbook m_objWorkbook=xlsApp.Workbooks.Open(FileNameIn,m_objMissing,m_objUnknown,m_objMissing,
            m_objMissing,m_objMissing,m_objMissing,
            m_objMissing,m_objMissing,m_objFalse,
            m_objMissing,m_objMissing,m_objMissing  );

          m_objWorkbook.Activate(); 
          try
          {
          Excel.Sheets m_sheets = m_objWorkbook.Worksheets;
          // HTMLout is rebuilt for each file. Sheets whose used range has no value are left out
          // entirely.
          HTMLout="<Excel type=\"4\">\n";
          for (int i = 1; i <= m_sheets.Count; i++)
          {
            Excel._Worksheet m_sheet =(Excel.Worksheet)(m_sheets[i]);
            if (m_sheet==null)
            {
              Console.WriteLine("ERROR: worksheet == null");
            }
            string sTableName=HtmlConverter.EscapeHtml(m_sheet.Name);
            Console.WriteLine("Sheet: "+sTableName);
            Excel.Range m_usedRange = m_sheet.UsedRange;
            object[,] m_valueArray=ValueArray(m_usedRange.Value2);
            if (m_valueArray!=null)
            {
              HTMLout+="<Sheet type=\"4\">";
              HTMLout+="<Name>"+sTableName+"</Name>\n<dtable type=\"4\">\n";
              for (int iRow = m_valueArray.GetLowerBound(0); iRow <= m_valueArray.GetUpperBound(0); iRow++)
              {
                if(useLineMode==true)
                {
                  HTMLout+="<Line>";
                }
                else
                {
                  HTMLout+="<tr>";
                }
                for(int jCol = m_valueArray.GetLowerBound(1); jCol <=m_valueArray.GetUpperBound(1); jCol++)
                {
                  string strTableValue="";
                  if (m_valueArray[iRow,jCol]!=null)
                  {
                    // Filled cells are escaped, and empty cells become "." so columns keep their
                    // positions. For the cells "a", empty, "b", line mode writes
                    // "<Line>a\t.\tb\t</Line>" and table mode writes
                    // "<tr><td>a</td><td>.</td><td>b</td></tr>".
                    strTableValue=HtmlConverter.EscapeHtml(m_valueArray[iRow,jCol].ToString());
                  }
                  else
                  {
                    strTableValue=".";
                  }
                  if(useLineMode==true)
                  {
                    HTMLout+=strTableValue+"\t";
                  }
                  else
                  {
                    HTMLout+="<td>"+strTableValue+"</td>";
                  }
                }
                if(useLineMode==true)
                {
                  HTMLout+="</Line>\n";
                }
                else
                {
                  HTMLout+="</tr>\n";
                }
              }
              HTMLout+="</dtable></Sheet>";
              ImportConfig.ImportMsg.Append("\nSheet "+sTableName+" added ");
            }
          }
          HTMLout+="</Excel>";
          }
          finally
          {
          // Closes the workbook without saving, even if reading a sheet throws. The outer catch
          // then records the file.
          m_objWorkbook.Close(m_objFalse,m_objMissing,m_objMissing);
          }

          if (chkData.Checked==true)
            sBigstring+=HTMLout;
          
          // The request body is InsertDataStart + file header + workbook XML + InsertDataEnd. The
          // XML header and footer are added for the check and the post.
          sBigstring=ImportConfig.InsertDataStart+newFileName+sBigstring+ImportConfig.InsertDataEnd;
          bool bXmlOk=HtmlConverter.IsValidXml(ImportConfig.XmlHeader+sBigstring+ImportConfig.XmlFooter);
          if(bXmlOk==true)
          {
            ImportConfig.ImportMsg.Append("\nXML-Check: OK");
          }
          else
          {
            ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
            FailedCount+=1;
            this.txtErrorCounter.Text=FailedCount.ToString();
            this.txtErrorCounter.Refresh();
          }
          iSendCounterOut+=1;
          ServerClient.ClearQuestionParameters();	
          ServerClient.AddQuestionParameter("xml",ImportConfig.XmlHeader+sBigstring+ImportConfig.XmlFooter); 
          ServerClient.AddQuestionParameter("cmd",ImportConfig.InsertDataName);
          // HTTP-POST METHOD
          string sErrorMessage="";
          try
          {
            // With ImportConfig.IsCancelled and export both set, the body is written to the batch
            // file instead of being posted.
            if (ImportConfig.IsCancelled &&  ImportConfig.IsSilent)
            {
              ImportConfig.LogWriter.WriteLine(sBigstring);
            }	
            else
            {
              if (bXmlOk==true)
                retValue=ServerClient.SendQuestion(ServerClient.ServerUrl);
            }	
          }
          catch(Exception pbe) 
          {
            Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}",iSendCounterOut.ToString(),RecordCount.ToString(), pbe.Message,sBigstring);
            htErrorMessage.Add("\n\n Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sBigstring);
          }
          if(ServerClient.HasError()) 
          {
            htErrorMessage.Add("Record:"+iSendCounterOut.ToString()+"\n"+ServerClient.GetErrorText()+" :\n"+ServerClient.GetErrorText(),"\nImport Request:\n"+sErrorMessage+sBigstring.Substring(0,150)+"...\n");
            FailedCount+=1;
            this.txtErrorCounter.Text=FailedCount.ToString();
            this.txtErrorCounter.Refresh();
          }
          Application.DoEvents();
          if (ImportConfig.IsImportStopped)break;
          RecordCount+=1;
          this.txtCounterSend.Text=RecordCount.ToString();
          this.txtCounterSend.Refresh();
          timer.Stop();
          this.rtBox.Text=sxml;
          for(int i=0;i<htErrorMessage.Count;i++)
          {
            ImportConfig.ImportMsg.Append(htErrorMessage.GetKey(i).ToString()+"\n"+htErrorMessage.GetByIndex(i).ToString()+"\n");
          }
        } 
        catch(Exception ex) 
        {
          Console.WriteLine("Oooops. Caught an exception:\n{0}",ex.Message);
          ImportConfig.ImportMsg.Append(String.Format("Oooops. Caught an exception:\n{0}",ex.Message));
          // The indexer is used here, so a repeated file-and-message key replaces the earlier
          // entry instead of throwing.
          htErrorMessage["File:"+FileNameIn+"\n"+ex.Message]="";
        }
      }
      ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
      ImportConfig.ImportMsg.Append("Records added:"+RecordCount+"\n");
      ImportConfig.ImportMsg.Append("Failed Records:"+FailedCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method:"+ServerClient.PostMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Post Method TryAgain:"+ServerClient.PostRetryCount+"\n");

      ImportConfig.ImportMsg.Append("Get Method:"+ServerClient.GetMethodCount+"\n");
      ImportConfig.ImportMsg.Append("Get Method TryAgain:"+ServerClient.GetRetryCount+"\n");
      ImportConfig.ImportMsg.Append("Needed time:"+String.Format("{0:F4}",timer.ElapsedSeconds.ToString())+" seconds\n");
      return retValue;
    }

    /// <summary>
    /// Both radio handlers apply the same rule and key it on rdButtonDirect. Direct enables Table
    /// To Line and disables the link list, and the HTML mode does the reverse.
    /// </summary>
    private void rdButtonHTML_CheckedChanged(object sender, System.EventArgs e)
    {
      if(this.rdButtonDirect.Checked==true)
      {
        this.chkTableToLine.Enabled=true;
        this.chkLinkLIst.Enabled=false;
      }
      else 
      {
        this.chkTableToLine.Enabled=false;
        this.chkLinkLIst.Enabled=true;
      }
    }

    private void rdButtonDirect_CheckedChanged(object sender, System.EventArgs e)
    {
      if(this.rdButtonDirect.Checked==true)
      {
        this.chkTableToLine.Enabled=true;
        this.chkLinkLIst.Enabled=false;
      }
      else 
      {
        this.chkTableToLine.Enabled=false;
        this.chkLinkLIst.Enabled=true;
      }
    }

    /// <summary>
    /// Generated headers apply only to the dataset path, so the option is enabled only while Line
    /// To Dataset is checked.
    /// </summary>
    private void chkLineToDataSet_CheckedChanged(object sender, System.EventArgs e)
    {
      if (chkLineToDataSet.Checked==true)
      {
        this.chkMakeHeader.Enabled=true;
      }
      else
      {
        this.chkMakeHeader.Enabled=false;
      }
    }

    /// <summary>
    /// Runs on every visibility change, hiding included, and shows the console form each time.
    /// Dispose hides it again.
    /// </summary>
    private void ExcelImport_VisibleChanged(object sender, System.EventArgs e)
    {
      ImportConsoleForm.CProp.Show();
    }
  }
}

/*
 * Reads one or more PowerPoint files through a single PowerPoint automation instance, builds an
 * XML insert request from their content, checks that it parses, and then sends it through
 * ServerClient or writes it to an export log. The user picks the files, which are stored in
 * ImportConfig.Attributes, and may pick an XML batch file. Start Import then runs
 * cmdImport2_Click, which resets the counters and calls either ImportOverText, which walks slides
 * and shapes, or ImportOverHtml, which saves each deck as HTML and reassembles the slide pages.
 * Both paths share the static counters, ImportConfig.ImportMsg and the failed-record lists, and
 * the Stop button sets a flag that is polled after each file. ImportSingleFile drives the same
 * path from code and returns the collected failure text.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Excel = Microsoft.Office.Interop.Excel;
namespace DalbeLia.Importer
{
	public class PowerPointImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkLinkList;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.TextBox txtCounterAll;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.Button cmdImport2;
		private System.Windows.Forms.Button cmdExportFile;
        
        private System.Windows.Forms.TextBox txtSleep;
        private System.Windows.Forms.TextBox txtPaketsize;

		/// <summary>
		/// Parsed from txtSleep at the start of every run; nothing in this form reads it after
		/// that, so any delay it controls happens outside this class.
		/// </summary>
		public static double SleepSeconds=0;
        public static System.Text.StringBuilder ImportMsg = new System.Text.StringBuilder();
        /// <summary>
        /// Static counters, so they are shared by every instance of the form; cmdImport2_Click
        /// zeroes both before each run, and the import loops raise them per file.
        /// </summary>
        public static int FailedRecordCount = 0;
		public static int RecordCount = 0;
		/// <summary>
		/// Chosen from chkTableToLine just before ImportOverText runs. When true, group tables
		/// become tab-separated Line elements; when false, they become tr/td rows.
		/// </summary>
		public static bool TableToLineMode = true;
        /// <summary>
        /// One PowerPoint instance is started when the form is constructed and is reused for every
        /// file in every run; Dispose quits it.
        /// </summary>
        PowerPoint.ApplicationClass pp = new PowerPoint.ApplicationClass();

        private System.Windows.Forms.OpenFileDialog exportFileDialog;
		private System.Windows.Forms.CheckBox chkExport;
		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.CheckBox chkData;
        private System.Windows.Forms.TextBox txtInfoTab;
        private System.Windows.Forms.Button cmdBreak;
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.TextBox txtExportFile;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.CheckBox chkTableToLine;
        private System.Windows.Forms.RadioButton rdButtonHTML;
        private System.Windows.Forms.RadioButton rdButtonTXT;

		/// <summary>
		/// Failures for the file being imported, keyed by a record text. After each file they are
		/// copied into reportedFailedRecords and cleared, so the second list collects the whole run
		/// for ImportSingleFile.
		/// </summary>
		private System.Collections.SortedList failedRecords=new SortedList();
		private System.Collections.SortedList reportedFailedRecords=new SortedList();

		public PowerPointImportForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
            // Quits the shared PowerPoint instance and hides the console form that
            // PowerPointImportForm_VisibleChanged shows, before the designer components are
            // released.
            if (pp != null)
            {
                pp.Quit();
            }
            ImportConsoleForm.CProp.Hide();

            if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        
        #region Windows Form Designer generated code
		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PowerPointImportForm));
			this.chkLinkList = new System.Windows.Forms.CheckBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.txtCounterAll = new System.Windows.Forms.TextBox();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.cmdImport2 = new System.Windows.Forms.Button();
			this.cmdExportFile = new System.Windows.Forms.Button();
			this.txtSleep = new System.Windows.Forms.TextBox();
			this.txtPaketsize = new System.Windows.Forms.TextBox();
			this.exportFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.chkExport = new System.Windows.Forms.CheckBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.chkData = new System.Windows.Forms.CheckBox();
			this.txtInfoTab = new System.Windows.Forms.TextBox();
			this.cmdBreak = new System.Windows.Forms.Button();
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.txtError = new System.Windows.Forms.TextBox();
			this.chkTableToLine = new System.Windows.Forms.CheckBox();
			this.rdButtonHTML = new System.Windows.Forms.RadioButton();
			this.rdButtonTXT = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// chkLinkLIst
			// 
			this.chkLinkList.Checked = true;
			this.chkLinkList.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLinkList.Enabled = false;
			this.chkLinkList.Location = new System.Drawing.Point(240, 48);
			this.chkLinkList.Name = "chkLinkLIst";
			this.chkLinkList.Size = new System.Drawing.Size(96, 16);
			this.chkLinkList.TabIndex = 95;
			this.chkLinkList.Text = "Add Link List";
			this.chkLinkList.Visible = false;
			// 
			// txtCounterAll
			// 
			this.txtCounterAll.Enabled = false;
			this.txtCounterAll.Location = new System.Drawing.Point(440, 96);
			this.txtCounterAll.Name = "txtCounterAll";
			this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
			this.txtCounterAll.TabIndex = 98;
			this.txtCounterAll.Text = "0";
			this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// rtBox
			// 
			this.rtBox.Location = new System.Drawing.Point(24, 128);
			this.rtBox.Name = "rtBox";
			this.rtBox.Size = new System.Drawing.Size(568, 200);
			this.rtBox.TabIndex = 92;
			this.rtBox.Text = "";
			// 
			// cmdImport2
			// 
			this.cmdImport2.Location = new System.Drawing.Point(24, 16);
			this.cmdImport2.Name = "cmdImport2";
			this.cmdImport2.Size = new System.Drawing.Size(96, 24);
			this.cmdImport2.TabIndex = 91;
			this.cmdImport2.Text = "Start Import";
			this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
			// 
			// cmdExportFile
			// 
			this.cmdExportFile.Location = new System.Drawing.Point(376, 344);
			this.cmdExportFile.Name = "cmdExportFile";
			this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
			this.cmdExportFile.TabIndex = 102;
			this.cmdExportFile.Text = "....Browse";
			this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
			// 
			// txtSleep
			// 
			this.txtSleep.Enabled = false;
			this.txtSleep.Location = new System.Drawing.Point(520, 72);
			this.txtSleep.Name = "txtSleep";
			this.txtSleep.Size = new System.Drawing.Size(72, 20);
			this.txtSleep.TabIndex = 94;
			this.txtSleep.Text = "0.08";
			this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtPaketsize
			// 
			this.txtPaketsize.Location = new System.Drawing.Point(440, 72);
			this.txtPaketsize.Name = "txtPaketsize";
			this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtPaketsize.Size = new System.Drawing.Size(72, 20);
			this.txtPaketsize.TabIndex = 103;
			this.txtPaketsize.Text = "8192";
			this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.txtPaketsize.Visible = false;
			// 
			// chkExport
			// 
			this.chkExport.Location = new System.Drawing.Point(464, 344);
			this.chkExport.Name = "chkExport";
			this.chkExport.Size = new System.Drawing.Size(160, 16);
			this.chkExport.TabIndex = 100;
			this.chkExport.Text = "Export to Xml-Batch-File";
			// 
			// cmdFiledia
			// 
			this.cmdFiledia.Location = new System.Drawing.Point(520, 16);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
			this.cmdFiledia.TabIndex = 99;
			this.cmdFiledia.Text = "....Browse";
			this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
			// 
			// chkData
			// 
			this.chkData.Checked = true;
			this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkData.Location = new System.Drawing.Point(368, 48);
			this.chkData.Name = "chkData";
			this.chkData.Size = new System.Drawing.Size(64, 16);
			this.chkData.TabIndex = 96;
			this.chkData.Text = "Data";
			this.chkData.Visible = false;
			// 
			// txtInfoTab
			// 
			this.txtInfoTab.Location = new System.Drawing.Point(24, 96);
			this.txtInfoTab.Name = "txtInfoTab";
			this.txtInfoTab.Size = new System.Drawing.Size(392, 20);
			this.txtInfoTab.TabIndex = 93;
			this.txtInfoTab.Text = "";
			// 
			// cmdBreak
			// 
			this.cmdBreak.Location = new System.Drawing.Point(24, 48);
			this.cmdBreak.Name = "cmdBreak";
			this.cmdBreak.Size = new System.Drawing.Size(96, 24);
			this.cmdBreak.TabIndex = 104;
			this.cmdBreak.Text = "Stop Import";
			this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
			// 
			// txtDBName
			// 
			this.txtDBName.Location = new System.Drawing.Point(144, 16);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new System.Drawing.Size(360, 20);
			this.txtDBName.TabIndex = 90;
			this.txtDBName.Text = "";
			// 
			// txtExportFile
			// 
			this.txtExportFile.Location = new System.Drawing.Point(24, 344);
			this.txtExportFile.Name = "txtExportFile";
			this.txtExportFile.Size = new System.Drawing.Size(344, 20);
			this.txtExportFile.TabIndex = 101;
			this.txtExportFile.Text = "";
			// 
			// txtError
			// 
			this.txtError.Enabled = false;
			this.txtError.Font = new System.Drawing.Font("Tahoma", 8F);
			this.txtError.ForeColor = System.Drawing.Color.Red;
			this.txtError.Location = new System.Drawing.Point(520, 96);
			this.txtError.Name = "txtError";
			this.txtError.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtError.Size = new System.Drawing.Size(72, 20);
			this.txtError.TabIndex = 97;
			this.txtError.Text = "0";
			this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// chkTableToLine
			// 
			this.chkTableToLine.Checked = true;
			this.chkTableToLine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTableToLine.Enabled = false;
			this.chkTableToLine.Location = new System.Drawing.Point(144, 48);
			this.chkTableToLine.Name = "chkTableToLine";
			this.chkTableToLine.Size = new System.Drawing.Size(96, 16);
			this.chkTableToLine.TabIndex = 107;
			this.chkTableToLine.Text = "Table To Line";
			this.chkTableToLine.Visible = false;
			// 
			// rdButtonHTML
			// 
			this.rdButtonHTML.Location = new System.Drawing.Point(240, 72);
			this.rdButtonHTML.Name = "rdButtonHTML";
			this.rdButtonHTML.Size = new System.Drawing.Size(88, 16);
			this.rdButtonHTML.TabIndex = 106;
			this.rdButtonHTML.Text = "Over HTML";
			this.rdButtonHTML.Visible = false;
			this.rdButtonHTML.CheckedChanged += new System.EventHandler(this.rdButtonHTML_CheckedChanged);
			// 
			// rdButtonTXT
			// 
			this.rdButtonTXT.Checked = true;
			this.rdButtonTXT.Enabled = false;
			this.rdButtonTXT.Location = new System.Drawing.Point(144, 72);
			this.rdButtonTXT.Name = "rdButtonTXT";
			this.rdButtonTXT.Size = new System.Drawing.Size(88, 16);
			this.rdButtonTXT.TabIndex = 105;
			this.rdButtonTXT.TabStop = true;
			this.rdButtonTXT.Text = "Over TXT";
			this.rdButtonTXT.Visible = false;
			this.rdButtonTXT.CheckedChanged += new System.EventHandler(this.rdButtonTXT_CheckedChanged);
			// 
			// PPTImport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 373);
			this.Controls.Add(this.chkTableToLine);
			this.Controls.Add(this.rdButtonHTML);
			this.Controls.Add(this.rdButtonTXT);
			this.Controls.Add(this.rtBox);
			this.Controls.Add(this.cmdImport2);
			this.Controls.Add(this.cmdExportFile);
			this.Controls.Add(this.txtSleep);
			this.Controls.Add(this.txtPaketsize);
			this.Controls.Add(this.chkExport);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.chkData);
			this.Controls.Add(this.txtInfoTab);
			this.Controls.Add(this.cmdBreak);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.txtExportFile);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.chkLinkList);
			this.Controls.Add(this.txtCounterAll);
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.Name = "PPTImport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PowerPoint Import";
			this.VisibleChanged += new System.EventHandler(this.PowerPointImportForm_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdExportFile_Click(object sender,EventArgs e)
		{
			string filter=("XML-File (*.xml)|*.xml");
			exportFileDialog.Filter=filter;
            // The dialog opens in the XMLBatch subfolder of the working directory, and
            // CheckFileExists is false so that a new batch file name can be typed. The chosen path
            // only takes effect when chkExport is also checked at import time.
            exportFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "XMLBatch";
			exportFileDialog.DefaultExt="xml";
			exportFileDialog.CheckFileExists=false;

			exportFileDialog.ShowDialog();

			txtExportFile.Text=exportFileDialog.FileName;

		}
		
		private void cmdFiledia_Click(object sender,EventArgs e)
		{
            string filter = ("PowerPoint-File (*.ppt)|*.ppt");
            // The previous selection is dropped first. Files are then stored under keys 0..n-1,
            // and because SortedList orders by key, GetByIndex in the import loops returns them in
            // dialog order.
            ImportConfig.Attributes.Clear();
			openFileDialog.Filter=filter;
            openFileDialog.InitialDirectory = ImportConfig.WorkingDirectory +@"ppt";
			openFileDialog.Multiselect=true;
			openFileDialog.ShowDialog();
			string[] fileNames=openFileDialog.FileNames;
			for(int i=0;i<fileNames.Length;i++)
			{
				ImportConfig.Attributes.Add(i,fileNames[i]);
			}
			// With one file the path is shown. Any other count, including zero when the dialog is
			// cancelled, shows the multiselect marker instead.
			if (ImportConfig.Attributes.Count==1)
			{
				txtDBName.Text=openFileDialog.FileName;
			}
			else
			{
				txtDBName.Text="Multiselect !! ";
			}
		}

		private void cmdBreak_Click(object sender,EventArgs e)
		{
			// Only raises the flag. The import loops see it after the current file has been sent,
			// because Application.DoEvents there lets this click be handled during the run.
			ImportConfig.IsImportStopped=true;
		}

        /// <summary>
        /// Text-mode import. For each selected file it walks every slide and shape in order, emits
        /// Line, dtable, OLELink and Picture elements into one XML string, validates it, and sends
        /// it. The XML shape is InsertDataStart, header, PowerPoint, Slides, /PowerPoint,
        /// InsertDataEnd, wrapped in XmlHeader/XmlFooter for checking and sending.
        /// </summary>
        private void ImportOverText()
        {
            #region variable definition            
            ArrayList dirlist = new ArrayList();
            PerformanceTimer timer = new PerformanceTimer();
            string insertHeader = "";
            int recordIndex = 0;

            // The timer runs from here, is stopped after each completed file, and the final
            // elapsed time is written into the results block.
            timer.Start();
            ServerClient.ClearError();

            ImportMsg = null;
            ImportMsg = new System.Text.StringBuilder();

            TimeSpan starttime = DateTime.Now.TimeOfDay;
            #endregion

            ImportConfig.ConfigText = txtExportFile.Text;
            ImportConfig.IsSilent = chkExport.Checked;

            // Export mode needs both a batch path and the checkbox; BeginExport is paired with the
            // EndExport call in cmdImport2_Click.
            if (ImportConfig.ConfigText.Length > 0 && ImportConfig.IsSilent)
            {
                ImportHelpers.BeginExport();
            }

            #region base process
            for (int al = 0; al < ImportConfig.Attributes.Count; al++)
            {
                string fileName = ImportConfig.Attributes.GetByIndex(al).ToString();
                #region prepare record
                // The insert header is built per file from its path; xml, the link table and the
                // directory list are also reset per file so nothing leaks from the previous deck.
                insertHeader = ImportConfig.BuildInsertXml(fileName, 5, "", "");
                txtInfoTab.Text = fileName;
                txtInfoTab.Refresh();
                string data = "";

                HtmlConverter.Links.Clear();
                String xml = "";
                dirlist.Clear();
                ImportConfig.ImportMsg.Append("\n**************\nImport for PowerPoint-File: " + ImportConfig.Attributes.GetByIndex(al).ToString() + " started.");
                #endregion
                // Any exception while one file is processed is caught by the outer catch below,
                // which logs it and continues with the next file.
                try
                {
                    #region open PowerPoint for analyzing
                    Office.MsoTriState fileopen = Office.MsoTriState.msoFalse;
                    var falseValue = System.Reflection.Missing.Value;
                    Office.MsoTriState readonlystatus = Office.MsoTriState.msoFalse;
                    Office.MsoTriState opensilent = Office.MsoTriState.msoTrue;


                    // The window is made visible but then minimized; Open is passed msoFalse for
                    // read-only and the untitled flag, and msoTrue for opening without a window.
                    pp.Visible = Office.MsoTriState.msoTrue;
                    pp.WindowState = PowerPoint.PpWindowState.ppWindowMinimized;
                    PowerPoint.Presentation presentation = pp.Presentations.Open(fileName, fileopen, readonlystatus, opensilent);

                    xml += ImportConfig.InsertDataStart + insertHeader + "<PowerPoint>\n";
                    // PowerPoint collections are 1-based, so both slide and shape loops run from 1
                    // to Count inclusive.
                    for (int slideNum = 1; slideNum <= presentation.Slides.Count; slideNum++)
                    {
                        PowerPoint.Slide s = presentation.Slides.Item(slideNum);
                        string slideName = s.Name.ToString();
                        xml += "<Slide type=\"5\">\n";
                        ImportConfig.ImportMsg.Append("\nSlide: " + slideName);
                        int shapesCount = s.Shapes.Count;
                        string temptext = "";

                        for (int shapeIndex = 1; shapeIndex <= shapesCount; shapeIndex++)
                        {
                            PowerPoint.Shape shape = s.Shapes.Item(shapeIndex);
                            string shapeName = shape.Name.ToString();
                            // The shape type is taken from the default shape name by cutting off
                            // the trailing number, for example "Text Box 12" becomes "text box". A
                            // name with no space gives -1 here, Substring throws, and the outer
                            // catch skips the rest of that file.
                            int spacePos = shapeName.LastIndexOf(" ");

                            string shapeType = shapeName.Substring(0, spacePos).ToLower();
                            switch (shapeType)
                            {

                                #region all Shapes
                                case "rectangle":
                                    temptext = shape.TextFrame.TextRange.Text;
                                    // Each line except the last loses its final character, the
                                    // carriage return that comes before the '\n'. For example
                                    // "Title\r\nSub" splits into "Title\r" and "Sub", and these
                                    // become Title and Sub.
                                    string[] rectangleLines = temptext.Split('\n');
                                    for (int g = 0; g < rectangleLines.Length; g++)
                                    {
                                        if (g < rectangleLines.Length - 1)
                                        {
                                            rectangleLines[g] = rectangleLines[g].Substring(0, rectangleLines[g].Length - 1);
                                        }
                                        xml += "<Line>" + HtmlConverter.EscapeHtml(rectangleLines[g]) + "</Line>\n";
                                    }

                                    break;

                                // A group is read as a table. Group items are visited from last to
                                // first, and only rectangles count as cells. A cell whose Top is
                                // greater than the previous cell's Top starts a new row.
                                case "group":
                                    int cnt1 = shape.GroupItems.Count;
                                    int cnt2 = 0;
                                    xml += "<dtable type=\"5\">\n";
                                    // Row tracking starts at top 0. For cells with tops 10, 10 and
                                    // 40 the first opens a row (10 > 0), the second joins it, and
                                    // the third opens a new row. A top equal to or smaller than
                                    // the previous one stays in the current row.
                                    double lastcell = 0;
                                    bool boollastcell = false;
                                    for (cnt2 = cnt1; cnt2 >= 1; cnt2--)
                                    {
                                        PowerPoint.Shape groupItem = shape.GroupItems.Item(cnt2);


                                        // Unlike the outer shape name, this uses the first space,
                                        // so only the first word of the item name is compared with
                                        // "rectangle".
                                        int indx = groupItem.Name.IndexOf(" ");
                                        string cs = groupItem.Name.Substring(0, indx);


                                        if (cs.ToLower() == "rectangle")
                                        {
                                            double top = groupItem.Top;
                                            if (top > lastcell)
                                            {
                                                if (TableToLineMode)
                                                {
                                                    // The close tag for the previous row is written only
                                                    // once a row has been opened. The final row is
                                                    // closed after the loop.
                                                    if (boollastcell)
                                                    {
                                                        xml += "</Line>\n";
                                                    }
                                                    xml += "<Line>";

                                                }
                                                else
                                                {
                                                    if (boollastcell)
                                                    {
                                                        xml += "</tr>\n";
                                                    }
                                                    xml += "<tr>";
                                                }
                                                boollastcell = true;
                                            }

                                            temptext = shape.GroupItems.Item(cnt2).TextFrame.TextRange.Text;
                                            string[] groupLines = temptext.Split('\n');
                                            if (!TableToLineMode)
                                            {
                                                xml += "<td>";
                                            }
                                            // Multi-line cell text keeps internal line breaks as
                                            // "\n" but drops each line's trailing carriage return,
                                            // just as for single shapes. In line mode each cell is
                                            // followed by a tab.
                                            for (int g = 0; g < groupLines.Length; g++)
                                            {
                                                if (g < groupLines.Length - 1)
                                                {
                                                    groupLines[g] = groupLines[g].Substring(0, groupLines[g].Length - 1);
                                                }
                                                if (g > 0)
                                                {
                                                    xml += "\n";
                                                }
                                                xml += HtmlConverter.EscapeHtml(groupLines[g]);
                                            }
                                            if (TableToLineMode)
                                            {
                                                xml += "\t";
                                            }
                                            else
                                            {
                                                xml += "</td>";
                                            }
                                            lastcell = top;
                                        }
                                    }
                                    if (TableToLineMode)
                                    {
                                        xml += "</Line>\n";
                                    }
                                    else
                                    {
                                        xml += "</tr>\n";
                                    }
                                    xml += "</dtable>\n";
                                    break;
                                case "wordart":
                                    // WordArt text comes from TextEffect rather than TextFrame,
                                    // but it is split into Line elements the same way.
                                    temptext = shape.TextEffect.Text;
                                    string[] wordArtLines = temptext.Split('\n');
                                    for (int g = 0; g < wordArtLines.Length; g++)
                                    {
                                        if (g < wordArtLines.Length - 1)
                                        {
                                            wordArtLines[g] = wordArtLines[g].Substring(0, wordArtLines[g].Length - 1);
                                        }

                                        xml += "<Line>" + HtmlConverter.EscapeHtml(wordArtLines[g]) + "</Line>\n";
                                    }

                                    break;

                                // For embedded objects only the OLE ProgID is recorded, not their
                                // content.
                                case "object":
                                    Console.Write(shape.Name);
                                    string progId = shape.OLEFormat.ProgID.ToString();

                                    xml += "<OLELink>" + HtmlConverter.EscapeHtml(progId) + "</OLELink>\n";

                                    break;

                                case "picture":
                                    // Pictures contribute an empty marker element so that their
                                    // position in the slide is kept.
                                    xml += "<Picture type=\"5\"></Picture>\n";
                                    break;

                                case "text box":
                                    temptext = shape.TextFrame.TextRange.Text;
                                    string[] textBoxLines = temptext.Split('\n');
                                    for (int g = 0; g < textBoxLines.Length; g++)
                                    {
                                        if (g < textBoxLines.Length - 1)
                                        {
                                            textBoxLines[g] = textBoxLines[g].Substring(0, textBoxLines[g].Length - 1);
                                        }
                                        xml += "<Line>" + HtmlConverter.EscapeHtml(textBoxLines[g]) + "</Line>\n";
                                    }

                                    break;

                                #endregion

                                default:
                                    // Unrecognised shape types are logged and skipped, so the
                                    // slide still imports.
                                    ImportConfig.ImportMsg.Append("\nUnbekannter Datentyp: " + shapeType);
                                    break;

                            }


                        }
                        xml += "</Slide>\n";
                    }
                    xml += "</PowerPoint>\n" + ImportConfig.InsertDataEnd;
                    // The presentation is closed before validation and sending, so a failed send
                    // does not leave it open.
                    presentation.Close();
                    #endregion
                    #region check XML and write in file to import
                    // Validation uses the same wrapped string that is sent. An invalid document
                    // counts as failed and is not sent, yet it still reaches the Stop check and
                    // RecordCount below.
                    bool valid = HtmlConverter.IsValidXml(ImportConfig.XmlHeader + xml + ImportConfig.XmlFooter);
                    if (valid)
                    {
                        ImportConfig.ImportMsg.Append("\nXML-Check: OK");
                    }
                    else
                    {
                        ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
                        FailedRecordCount++;
                        txtError.Text = FailedRecordCount.ToString();
                        txtError.Refresh();
                    }
                    // Parameters and errors are cleared before each request, so HasError below
                    // reflects only this file's send.
                    ServerClient.ClearQuestionParameters();
                    ServerClient.ClearError();
                    ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + xml + ImportConfig.XmlFooter);
                    ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
                    #endregion
                    #region write to DB or file - depends on settings

                    string xmlinsert = "";
                    try
                    {
                        
                        // In export mode the bare XML (without header and footer) goes to
                        // ImportConfig.LogWriter instead of the server, and validity is not
                        // checked on this branch.
                        if (ImportConfig.IsCancelled && ImportConfig.IsSilent)
                        {
                            ImportConfig.LogWriter.WriteLine(xml);
                        }
                        else
                        {
                            if (valid) //valid = false -> invalid XML Structure!
                            {
                                // The server reply is kept in ImportConfig.LastError; failure
                                // detection below relies on ServerClient.HasError, not on this
                                // value.
                                ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
                            }
                        }


                       
                    }
                    catch (Exception e)
                    {
                        String args = "Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}";
                        string recordText =recordIndex .ToString() ;
                        Console.WriteLine(args, recordText, RecordCount.ToString(), e.Message, xml);
                        // An exception thrown by the send or the log write is recorded with the
                        // full request text, but unlike the HasError branch it does not raise
                        // FailedRecordCount.
                        failedRecords.Add("\n\n Record:" + recordIndex .ToString () + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + xmlinsert + xml);
                    }

                    #region if port-fail --> readout to failedRecords --> messagebox with value
                    if (ServerClient.HasError())
                    {
                        failedRecords.Add("Record:" + recordIndex .ToString () + "\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + xmlinsert + xml .Substring(0,150)+ "...\n");
                        FailedRecordCount++;
                        txtError.Text = FailedRecordCount.ToString();
                        txtError.Refresh();
                    }
                    #endregion
                    #endregion

                    // Processes pending UI messages, including a Stop click, before the stop flag
                    // is read.
                    System.Windows.Forms.Application.DoEvents();

                    #region after analyzing --> next file??
                    if (ImportConfig.IsImportStopped)
                    {
                        // Stopping leaves the loop before RecordCount is raised, so the file just
                        // sent is not counted as added.
                        break;
                    }
                    RecordCount++;

                    txtCounterAll.Text = RecordCount.ToString();
                    txtCounterAll.Refresh();

                    timer.Stop();

                    // Shows intermediate text; the wrap-up in cmdImport2_Click replaces it with
                    // the full message log.
                    rtBox.Text = data;


                    // This file's failures are appended to the log, then merged into the run-wide
                    // list (the indexer overwrites an equal key instead of throwing) and cleared.
                    for (int errorIndex = 0; errorIndex < failedRecords.Count; errorIndex++)
                    {

                        ImportConfig.ImportMsg.Append(failedRecords.GetKey(errorIndex).ToString() + "\n" + failedRecords.GetByIndex(errorIndex).ToString() + "\n");
                    }
                    foreach (DictionaryEntry entry in failedRecords) reportedFailedRecords[entry.Key] = entry.Value;
                    failedRecords.Clear();
                    #endregion
                }
                #region failed at running importer --> fail writeout
                catch (System.Exception sysex)
                {
                    Console.WriteLine("Oooops. Caught an exception:\n{0}", sysex.Message);
                    ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", sysex.Message));

                }
                #endregion
            }
            #endregion
            #region after import - final output            
            // Summary block appended once after all files; the server method and retry counts come
            // from ServerClient's static counters.
            ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");

            ImportConfig.ImportMsg.Append("Records added:" + RecordCount + "\n");
            ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecordCount + "\n");
            ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount.ToString() + "\n");

            ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Needed time:" + string.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");
            #endregion
        }

        #region save in html
        /// <summary>
        /// HTML-mode import. Each deck is saved as HTML, the generated filelist.xml is read to find
        /// slide pages, and each page is converted and wrapped in an element named after its file.
        /// The combined document is then validated and sent like the text mode, and the generated
        /// HTML output is deleted.
        /// </summary>
        private void ImportOverHtml()
		{
			#region variable definition			
			System.Collections.ArrayList dirlist=new ArrayList();
			PerformanceTimer timer= new PerformanceTimer();
			
			int recordIndex=0;

			timer.Start();
			ServerClient.ClearError();


			ImportMsg=null;			
			ImportMsg=new System.Text.StringBuilder();

			TimeSpan starttime=DateTime.Now.TimeOfDay;
            #endregion

			ImportConfig.ConfigText=txtExportFile.Text;
			ImportConfig.IsSilent=chkExport.Checked;

			if(ImportConfig.ConfigText.Length>0 && ImportConfig.IsSilent)
			{
				ImportHelpers.BeginExport();			
			}
			#region base process
			for(int al=0;al<ImportConfig.Attributes.Count;al++)
			{
				string fileName=ImportConfig.Attributes.GetByIndex(al).ToString();
				#region prepare record
				txtInfoTab.Text=fileName;
				txtInfoTab.Refresh();
				string data="";

				HtmlConverter.Links.Clear();
				String xml="";
				dirlist.Clear();
				ImportConfig.ImportMsg.Append("\n**************\nImport for PowerPoint-File: " + ImportConfig.Attributes.GetByIndex(al).ToString() + " started.");
				#endregion
				try
				{
					#region open PowerPoint for analyzing
					Office.MsoTriState fileopen=Office.MsoTriState.msoFalse;
					var falseValue = System.Reflection.Missing.Value;
					Office.MsoTriState readonlystatus=Office.MsoTriState.msoFalse;
                    Office.MsoTriState opensilent = Office.MsoTriState.msoTrue;


                    pp.Visible = Office.MsoTriState.msoTrue;
					PowerPoint.Presentation pre=pp.Presentations.Open(fileName, fileopen, readonlystatus, opensilent);

					// Reduces the path to the bare file name, for example "C:\in\deck.ppt" gives
					// i=5 and dotPos=10, so the Substring yields "deck". From here on fileName
					// holds only this short name.
					int i=fileName.LastIndexOf(@"\");
					int dotPos=fileName.LastIndexOf(".");
					

					fileName=fileName.Substring(i+1,dotPos-i-1);
					// htmlpath and savepath are the same file. folderpath is the companion folder
					// that holds the slide pages and filelist.xml, so FilesSuffix must match the
					// folder name that the HTML save creates.
					string htmlpath=ImportConfig.OutputDirectory +ImportConfig.BackupMarker + fileName + ".htm"; 
					string folderpath=ImportConfig.OutputDirectory +ImportConfig.BackupMarker + fileName + ImportConfig.FilesSuffix; 
					string savepath=ImportConfig.OutputDirectory +ImportConfig.BackupMarker + fileName +".htm"; 

					PowerPoint.PpSaveAsFileType saveFormat= PowerPoint.PpSaveAsFileType.ppSaveAsHTML;


                    pre.SaveAs(savepath, saveFormat, fileopen);

					pre.Close();
					#endregion

					string datafilelist=folderpath +@"\filelist.xml";
					XmlDocument xdoc=new XmlDocument();
					// With no resolver, loading the file list does not fetch external resources
					// such as DTDs.
					xdoc.XmlResolver=null;
					xdoc.Load(datafilelist);
					XmlElement root =xdoc.DocumentElement;
					// Keeps only HRef values that name .htm pages and contain none of the words
					// tabstrip, master, error, frame, fullscreen or outline. The surviving pages
					// are taken as slide pages, in file-list order.
					XmlNodeList filesnl=root.GetElementsByTagName("o:File");
					for(int nodeIndex=0;nodeIndex<filesnl.Count;nodeIndex++)
					{
						XmlNode fileelem =filesnl.Item(nodeIndex);
						foreach(XmlAttribute attribute in fileelem.Attributes)
						{
							if(attribute.Name=="HRef" 
								&& attribute.Value.ToLower() .IndexOf(".htm") >-1
								&& attribute.Value .ToLower() .IndexOf("tabstrip") < 0
								&& attribute.Value .ToLower() .IndexOf ("master", 0) < 0
								&& attribute.Value .ToLower() .IndexOf ("error", 0) < 0
								&& attribute.Value .ToLower() .IndexOf ("frame", 0) < 0
								&& attribute.Value .ToLower() .IndexOf ("fullscreen", 0) < 0
								&& attribute.Value .ToLower() .IndexOf ("outline", 0) < 0
								)
							{
								dirlist.Add(attribute.Value);
							}
						}
					}
					data="<powerpoint>";					
					for(int fileIndex=0;fileIndex<dirlist.Count;fileIndex++)
					{
						string slidePath=folderpath +@"\"+dirlist[fileIndex].ToString();
                        string slideText = ImportHelpers.ReadFileText(slidePath);
						// The slide element name is the page name without folder or extension, for
						// example "...\slide0001.htm" gives "slide0001". It must be a valid XML
						// name, or the validity check below fails.
						int dotIndex=slidePath.ToLower().LastIndexOf(".");
						int slashIndex=slidePath.ToLower().LastIndexOf (@"\");
						slidePath=slidePath.Substring(slashIndex+1,dotIndex-slashIndex-1);
						// Drops everything up to and including the first "?>" when it occurs past
						// position 0; a page without it is kept whole.
						int startpos=slideText.IndexOf("?>") ;
						if(startpos >0)
						{
							slideText=slideText.Substring(startpos + 2);
						}
						// chkData is checked and hidden by default. When it is unchecked, slides
						// are read but nothing is added to data.
						if(chkData.Checked)
						{
							slideText=HtmlConverter.ConvertHtml(slideText, 2);							

							ImportConfig.ImportMsg.Append("\nSlide " + slidePath + " added ");
							slideText=slideText.Replace("<html>","");
							slideText=slideText.Replace("</html>","");

							// The link list is spliced in before the closing body tag.
							// HtmlConverter.Links is cleared here only once per file, so each
							// slide's list holds whatever the collection contains at that point.
							if(chkLinkList.Checked)
							{
								int endpos=slideText.IndexOf("</body>");
								if(endpos>-1)
								{
									slideText=slideText.Substring(0,endpos);									
								}
								slideText +="<linklist>";
								for(int linkIndex=0;linkIndex<HtmlConverter.Links.Count;linkIndex++)
								{
									slideText += "<link>";
									slideText = slideText + "<ref>" + HtmlConverter.Links.GetKey(linkIndex).ToString() + "</ref>";
									slideText = slideText + "<text>" + HtmlConverter.Links.GetByIndex(linkIndex).ToString() + "</text>";
									slideText += "</link>\n";
								}
								slideText+="</linklist>";


								

								slideText+="</body>";
                                ImportConfig.ImportMsg.Append("\n    LinkList added: " + HtmlConverter.Links.Count.ToString() + " Links");
							}
							data+="<" + slidePath + ">";
							data+=slideText;
							data+="</" + slidePath+ ">";
						}

					}
					data=ImportConfig.InsertDataStart + data + "</powerpoint>" + ImportConfig.InsertDataEnd;

					// The generated HTML file and its folder are removed after reading. The folder
					// is deleted only when the .htm file exists.
					System.IO.FileInfo fi=new System.IO.FileInfo(htmlpath);
					if(fi.Exists)
					{
						fi.Delete();
						System.IO.DirectoryInfo di=new  System.IO.DirectoryInfo(folderpath);
						if(di.Exists)
						{
							di.Delete(true);
						}
					}


					// From here on the validation, send, failure recording and stop handling
					// follow the same steps as ImportOverText, with data in place of xml.
					bool valid = HtmlConverter.IsValidXml(ImportConfig.XmlHeader + data + ImportConfig.XmlFooter);
					if(valid)
					{
						ImportConfig.ImportMsg.Append("\nXML-Check: OK");
					}
					else
					{
						ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
						FailedRecordCount++;
						txtError.Text = FailedRecordCount.ToString();
						txtError.Refresh();
					}
					ServerClient.ClearQuestionParameters();
					ServerClient.ClearError();

                    ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + data + ImportConfig.XmlFooter);
					ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);

                    string xmlinsert="";

                    try
					{
						// In export mode the bare data string is written to the log instead of
						// being sent; otherwise it is sent only if it passed the XML check.
						if(ImportConfig.IsCancelled && ImportConfig.IsSilent)
						{
							ImportConfig.LogWriter.WriteLine(data);
						}
						else
						{
							if(valid)
							{
								ServerClient.SendQuestion(ServerClient.ServerUrl);
							}
						}
					       
					}catch(Exception e)
					{
						String args = "Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}";
						Console.WriteLine(args, 
							recordIndex.ToString(), RecordCount.ToString(), e.Message,data);

						failedRecords.Add("\n\n Record:"+recordIndex.ToString () +"\n" + ServerClient.GetErrorText(),"\nImport Request:\n" + xmlinsert + data);
					}


					if(ServerClient.HasError())
					{
						failedRecords.Add("Record:"+recordIndex.ToString() +"\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(),"\nImport Request:\n" + xmlinsert + data .Substring(0,150)+ "...\n");
						FailedRecordCount++;
						txtError.Text = FailedRecordCount.ToString();
						txtError.Refresh();
					}
	
					System.Windows.Forms.Application.DoEvents();
					
					if(ImportConfig.IsImportStopped)
					{
						break;
					}
					RecordCount++;

					txtCounterAll.Text=RecordCount.ToString();
					txtCounterAll.Refresh();

					timer.Stop();

					// In this mode xml stays empty, so this clears the box until the wrap-up
					// writes the log into it.
					rtBox.Text=xml;


					for(int errorIndex=0;errorIndex<failedRecords.Count;errorIndex ++)
					{

						ImportConfig.ImportMsg.Append(failedRecords.GetKey(errorIndex).ToString() + "\n" + failedRecords.GetByIndex (errorIndex).ToString() + "\n");

					}					
					foreach(DictionaryEntry entry in failedRecords) reportedFailedRecords[entry.Key]=entry.Value;
					failedRecords.Clear();
				}
				catch(System.Exception sysex)
				{
					Console.WriteLine("Oooops. Caught an exception:\n{0}", sysex.Message);
					ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", sysex.Message));

				}
			}
			#endregion
			#region after import - final output			
			ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");

			ImportConfig.ImportMsg.Append("Records added:" + RecordCount + "\n");
			ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecordCount + "\n");
			ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount.ToString() +"\n");
			ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount.ToString() + "\n");

			ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Needed time:" + string.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");
			#endregion
		}
		#endregion
		/// <summary>
		/// The TXT and HTML radio buttons form one group, so both handlers read rdButtonTXT.
		/// Table-to-line applies only to text mode and the link list only to HTML mode, so each
		/// checkbox is enabled only in its own mode.
		/// </summary>
		private void rdButtonTXT_CheckedChanged(object sender,EventArgs e)
		{
			if(rdButtonTXT.Checked)
			{
				chkTableToLine.Enabled=true;
				chkLinkList.Enabled=false;

			}
			else
			{
				chkTableToLine.Enabled=false;
				chkLinkList.Enabled=true;
			}
		}

		private void rdButtonHTML_CheckedChanged(object sender,EventArgs e)
		{
			if(rdButtonTXT.Checked)
			{
				chkTableToLine.Enabled=true;
				chkLinkList.Enabled=false;

			}
			else
			{
				chkTableToLine.Enabled=false;
				chkLinkList.Enabled=true;
			}
		}
        #region start Import file by file
        /// <summary>
        /// Runs a full import of one file from code. It replaces the selection, sets the first four
        /// ImportConfig.Props entries to checked, and runs the Start Import handler with null
        /// arguments, which the handler does not read. It returns every failure key and text from
        /// the run, or an empty string if none were recorded.
        /// </summary>
        public string ImportSingleFile(string fileName)
        {
            string result = "";
            ImportConfig.Attributes.Clear();
            ImportConfig.Attributes.Add(0, fileName);

            ImportConfig.Props[0].IsChecked = true;
            ImportConfig.Props[1].IsChecked = true;
            ImportConfig.Props[2].IsChecked = true;
            ImportConfig.Props[3].IsChecked = true;
            cmdImport2_Click(null, null);
            for (int i = 0; i < reportedFailedRecords.Count; i++)
            {
                result += reportedFailedRecords.GetKey(i).ToString() + "\n" + reportedFailedRecords.GetByIndex(i).ToString() + "\n";

            }
            return result;
        }
        #endregion
        /// <summary>
        /// Resets the per-run state, runs the import mode chosen by the radio buttons, and then
        /// clears the selection and export inputs so each run needs a fresh choice.
        /// </summary>
        private void cmdImport2_Click(object sender,EventArgs e)
		{
			#region run importer
			PerformanceTimer timer= new PerformanceTimer();
			
			#region clean up
			failedRecords.Clear();
			reportedFailedRecords.Clear();
			FailedRecordCount=0;
			RecordCount=0;
			this.Cursor=Cursors.WaitCursor;
			// Only the Get and Post method counts are zeroed here; the retry counts shown in the
			// summary are not reset by this form.
			ServerClient.GetMethodCount=0;
			ImportConfig.IsImportStopped=false;
			ServerClient.PostMethodCount=0;
			ImportConfig.ImportMsg=null;
			ImportConfig.ImportMsg=new System.Text.StringBuilder();
			// InvariantCulture makes "0.08" parse with a dot whatever the system locale is;
			// non-numeric text throws FormatException before any file is touched.
			SleepSeconds=double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
			
			rtBox.Text="";
			txtCounterAll.Text="0";
			txtError.Text="0";
			this.Refresh();
			// Taken from a hidden box that defaults to 8192, and parsed with the current culture.
			ServerClient.PacketSize=int.Parse (txtPaketsize.Text);
			#endregion

			if (rdButtonHTML.Checked)
			{
				ImportOverHtml();
			}
			else
			{
				TableToLineMode=chkTableToLine.Checked;
				ImportOverText();
			}
			#region wrap up
			// Closes the export started by BeginExport when ImportConfig.IsCancelled is set, then
			// turns export mode off for the next run.
			if(ImportConfig.IsCancelled)
			{
				ImportHelpers.EndExport();
			}
			chkExport.Checked=false;
			ImportConfig.IsSilent=false;

			// Shows the accumulated log, including per-file messages, failures and the results
			// summary, once the run has finished.
			rtBox.Text=ImportConfig.ImportMsg.ToString();
			txtDBName.Text="";
			ImportConfig.Attributes.Clear();
			txtExportFile.Text="";
			
			this.Cursor=Cursors.Default;
			#endregion
			#endregion
		}

		/// <summary>
		/// Runs on every visibility change, both show and hide, and always shows the console form;
		/// Dispose is what hides it.
		/// </summary>
		private void PowerPointImportForm_VisibleChanged(object sender,EventArgs e)
		{						
			ImportConsoleForm.CProp.Show();
		}
    }
}

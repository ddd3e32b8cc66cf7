/*
 * Imports HTML files as XML records. The user picks one or more HTML files; each is read,
 * converted by HtmlConverter, optionally given a list of its links, and wrapped in an insert
 * request. The request is then sent to the server through ServerClient, or written to an export
 * log. State shared through ImportConfig ties the handlers together: cmdFiledia_Click fills
 * Attributes with the chosen paths, cmdImport2_Click reads them, and cmdBreak_Click sets
 * IsImportStopped, which the loop checks after each file. ImportHtmlText runs the same loop for a
 * single file and returns the collected error entries, while a run started from the form shows its
 * report in rtBox.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Web;
using System.Xml;
using System.Windows.Forms;
using System.Text;

namespace DalbeLia.Importer
{
	public class HtmlImportForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button cmdExportFile;
		private System.Windows.Forms.TextBox txtPaketsize;
        private System.Windows.Forms.TextBox txtExportFile;
        private System.Windows.Forms.TextBox txtSleep;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.TextBox txtCounterAll;
        private System.Windows.Forms.CheckBox chkExport;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.CheckBox chkData;
		private System.Windows.Forms.CheckBox chkLinkList;
		private System.Windows.Forms.TextBox txtInfoTab;
		private System.Windows.Forms.OpenFileDialog fdlHTML;
		private System.Windows.Forms.OpenFileDialog fdlExportFile;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.Button cmdImport2;
		private System.Windows.Forms.Button cmdBreak;

		#region Designer code
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtDBName;
		/// <summary>
		/// Parsed from txtSleep at the start of every import with the invariant culture, so "0.08"
		/// parses the same under any locale.
		/// </summary>
		public static double SleepSeconds=0;
		public static System.Text.StringBuilder ImportMsg = new System.Text.StringBuilder();
		/// <summary>
		/// Both counters are static and are reset to zero at the start of each cmdImport2_Click.
		/// </summary>
		public static int FailedRecords = 0;
		public static int AddedRecords = 0;

		/// <summary>
		/// Sorted by key, so errors read out in key order. Add throws ArgumentException on a
		/// duplicate key, while the indexer used in the outer catch overwrites the entry instead.
		/// </summary>
		private System.Collections.SortedList ErrorSprungList=new System.Collections.SortedList();

		public HtmlImportForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
    

		/// <summary>
		/// Hides ImportConsoleForm.CProp before disposing, so closing this form also hides the
		/// console shown by HTMLImport_VisibleChanged.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			ImportConsoleForm.CProp.Hide(); 
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HtmlImportForm));
			this.cmdImport2 = new System.Windows.Forms.Button();
			this.cmdExportFile = new System.Windows.Forms.Button();
			this.txtPaketsize = new System.Windows.Forms.TextBox();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.txtSleep = new System.Windows.Forms.TextBox();
			this.txtError = new System.Windows.Forms.TextBox();
			this.txtCounterAll = new System.Windows.Forms.TextBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.chkData = new System.Windows.Forms.CheckBox();
			this.chkExport = new System.Windows.Forms.CheckBox();
			this.chkLinkList = new System.Windows.Forms.CheckBox();
			this.txtInfoTab = new System.Windows.Forms.TextBox();
			this.fdlHTML = new System.Windows.Forms.OpenFileDialog();
			this.fdlExportFile = new System.Windows.Forms.OpenFileDialog();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.cmdBreak = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// cmdImport2
			// 
			this.cmdImport2.Location = new System.Drawing.Point(24, 16);
			this.cmdImport2.Name = "cmdImport2";
			this.cmdImport2.Size = new System.Drawing.Size(96, 24);
			this.cmdImport2.TabIndex = 44;
			this.cmdImport2.Text = "Start Import";
			this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
			// 
			// cmdExportFile
			// 
			this.cmdExportFile.Location = new System.Drawing.Point(376, 320);
			this.cmdExportFile.Name = "cmdExportFile";
			this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
			this.cmdExportFile.TabIndex = 57;
			this.cmdExportFile.Text = "....Browse";
			this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
			// 
			// txtPaketsize
			// 
			this.txtPaketsize.Location = new System.Drawing.Point(440, 56);
			this.txtPaketsize.Name = "txtPaketsize";
			this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtPaketsize.Size = new System.Drawing.Size(72, 20);
			this.txtPaketsize.TabIndex = 58;
			this.txtPaketsize.Text = "8192";
			this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPaketsize.Visible = false;
			// 
			// txtExportFile
			// 
			this.txtExportFile.Location = new System.Drawing.Point(24, 320);
			this.txtExportFile.Name = "txtExportFile";
			this.txtExportFile.Size = new System.Drawing.Size(344, 20);
			this.txtExportFile.TabIndex = 56;
			this.txtExportFile.Text = "";
			// 
			// txtSleep
			// 
			this.txtSleep.Enabled = false;
			this.txtSleep.Location = new System.Drawing.Point(520, 56);
			this.txtSleep.Name = "txtSleep";
			this.txtSleep.Size = new System.Drawing.Size(72, 20);
			this.txtSleep.TabIndex = 48;
			this.txtSleep.Text = "0.08";
			this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtError
			// 
			this.txtError.Enabled = false;
			this.txtError.Font = new System.Drawing.Font("Tahoma", 8F);
			this.txtError.ForeColor = System.Drawing.Color.Red;
			this.txtError.Location = new System.Drawing.Point(520, 80);
			this.txtError.Name = "txtError";
			this.txtError.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtError.Size = new System.Drawing.Size(72, 20);
			this.txtError.TabIndex = 52;
			this.txtError.Text = "0";
			this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtCounterAll
			// 
			this.txtCounterAll.Enabled = false;
			this.txtCounterAll.Location = new System.Drawing.Point(440, 80);
			this.txtCounterAll.Name = "txtCounterAll";
			this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
			this.txtCounterAll.TabIndex = 53;
			this.txtCounterAll.Text = "0";
			this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cmdFiledia
			// 
			this.cmdFiledia.Location = new System.Drawing.Point(520, 16);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
			this.cmdFiledia.TabIndex = 54;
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
			this.chkData.TabIndex = 51;
			this.chkData.Text = "Data";
			// 
			// chkExport
			// 
			this.chkExport.Location = new System.Drawing.Point(464, 320);
			this.chkExport.Name = "chkExport";
			this.chkExport.Size = new System.Drawing.Size(160, 16);
			this.chkExport.TabIndex = 55;
			this.chkExport.Text = "Export to Xml-Batch-File";
			this.chkExport.CheckedChanged += new System.EventHandler(this.chkExport_CheckedChanged);
			// 
			// chkLinkList
			// 
            this.chkLinkList.Checked = true;
			this.chkLinkList.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLinkList.Location = new System.Drawing.Point(240, 48);
			this.chkLinkList.Name = "chkLinkLIst";
			this.chkLinkList.Size = new System.Drawing.Size(96, 16);
			this.chkLinkList.TabIndex = 50;
			this.chkLinkList.Text = "Add Link List";
			// 
			// txtInfoTab
			// 
			this.txtInfoTab.Location = new System.Drawing.Point(24, 80);
			this.txtInfoTab.Name = "txtInfoTab";
			this.txtInfoTab.Size = new System.Drawing.Size(392, 20);
			this.txtInfoTab.TabIndex = 46;
			this.txtInfoTab.Text = "";
			// 
			// rtBox
			// 
			this.rtBox.Location = new System.Drawing.Point(24, 112);
			this.rtBox.Name = "rtBox";
			this.rtBox.Size = new System.Drawing.Size(568, 200);
			this.rtBox.TabIndex = 45;
			this.rtBox.Text = "";
			// 
			// txtDBName
			// 
			this.txtDBName.Location = new System.Drawing.Point(144, 16);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new System.Drawing.Size(360, 20);
			this.txtDBName.TabIndex = 43;
			this.txtDBName.Text = "";
			// 
			// cmdBreak
			// 
			this.cmdBreak.Location = new System.Drawing.Point(24, 48);
			this.cmdBreak.Name = "cmdBreak";
			this.cmdBreak.Size = new System.Drawing.Size(96, 24);
			this.cmdBreak.TabIndex = 59;
			this.cmdBreak.Text = "Stop Import";
			this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
			// 
			// HTMLImport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 357);
			this.Controls.Add(this.txtExportFile);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.txtSleep);
			this.Controls.Add(this.txtPaketsize);
			this.Controls.Add(this.chkExport);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.txtCounterAll);
			this.Controls.Add(this.chkData);
			this.Controls.Add(this.chkLinkList);
			this.Controls.Add(this.txtInfoTab);
			this.Controls.Add(this.rtBox);
			this.Controls.Add(this.cmdImport2);
			this.Controls.Add(this.cmdBreak);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdExportFile);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HTMLImport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HTML Import";
			this.VisibleChanged += new System.EventHandler(this.HTMLImport_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#region Button WAL
        /// <summary>
        /// CheckFileExists is false so that a new export file name can be typed; the chosen path
        /// goes to txtExportFile, which cmdImport2_Click copies into ImportConfig.ConfigText.
        /// </summary>
        private void cmdExportFile_Click(object sender, System.EventArgs e)
        {
            string filter = "XML-File (*.xml)|*.xml";
            this.fdlExportFile.Filter = filter;
            this.fdlExportFile.InitialDirectory = ImportConfig.WorkingDirectory + "xmlBatch";
            this.fdlExportFile.DefaultExt = "xml";
            this.fdlExportFile.CheckFileExists = false;
            this.fdlExportFile.ShowDialog();
            this.txtExportFile.Text = this.fdlExportFile.FileName;
        }

		#endregion

		#region Import
 		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{
            string filter = "HTML-File (*.htm;html)|*.htm;*.html";

            // The selection is rebuilt from scratch, with keys 0..n-1, so the SortedList keeps the
            // order of the dialog's FileNames.
            ImportConfig.Attributes.Clear();
			this.fdlHTML.Filter=filter;
            this.fdlHTML.InitialDirectory = ImportConfig.WorkingDirectory + "html";
			this.fdlHTML.Multiselect=true;
			this.fdlHTML.ShowDialog();

			string[] files=fdlHTML.FileNames;
            for (int i = 0; i < files.Length; i++)
            {
                ImportConfig.Attributes.Add(i, files[i]);
            }
			// Any count other than one, including zero, shows the multiselect marker instead of a
			// path.
			if (ImportConfig.Attributes.Count==1)
			{
				this.txtDBName.Text=fdlHTML.FileName;
			}
			else
			{
				this.txtDBName.Text="Multiselect !! ";
			}
		}


		private void cmdBreak_Click(object sender, System.EventArgs e)
 		{
            // Only raises the flag. The import loop sees it after Application.DoEvents handles
            // this click, so the current file still finishes and is not counted as added.
            ImportConfig.IsImportStopped = true;
		}

        /// <summary>
        /// Replaces the selection with one file, marks the first four Props as checked, and runs
        /// the button handler directly; the handler never reads sender or e. The Data and Link List
        /// checkboxes still come from the form. The result joins each error key and value with
        /// newlines, and is empty if there were no errors.
        /// </summary>
        public string ImportHtmlText(string htmlFile)
        {
            string result = "";
            ImportConfig.Attributes.Clear();
            ImportConfig.Attributes.Add(0, htmlFile);
            ImportConfig.Props[0].IsChecked = true;
            ImportConfig.Props[1].IsChecked = true;
            ImportConfig.Props[2].IsChecked = true;
            ImportConfig.Props[3].IsChecked = true;
            this.cmdImport2_Click(null, null);

            for (int i = 0; i < ErrorSprungList.Count; i++)
            {
                result += ErrorSprungList.GetKey(i).ToString() + "\n" + ErrorSprungList.GetByIndex(i).ToString() + "\n";
            }
            return result;

        }

        /// <summary>
        /// Runs the whole import: resets counters, the timer and ServerClient state, opens an
        /// export if requested, processes each file in Attributes, then writes a summary to rtBox
        /// and clears the selection.
        /// </summary>
        private void cmdImport2_Click(object sender, System.EventArgs e)
		{
            PerformanceTimer cps = new PerformanceTimer();
			ErrorSprungList.Clear();
			FailedRecords=0;
            AddedRecords=0;

			int iLauf=0;
			this.Cursor = Cursors.WaitCursor;

			string HTMLFilem = "";

            ServerClient.GetMethodCount = 0;
			ImportConfig.IsImportStopped=false;
			ServerClient.PostMethodCount=0;
            ImportConfig.ImportMsg=null;
            ImportConfig.ImportMsg = new System.Text.StringBuilder();
            SleepSeconds = Double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
			this.rtBox.Text="";
            this.txtCounterAll.Text = "0";
			
            this.Refresh();

            // The hidden txtPaketsize defaults to 8192; text that is not an integer throws here,
            // before any file is processed.
            ServerClient.PacketSize = Int32.Parse(txtPaketsize.Text);
            cps.Start();

            ServerClient.ClearError();

            ImportMsg= new System.Text.StringBuilder();

            ImportConfig.ConfigText = this.txtExportFile.Text;
            ImportConfig.IsSilent = this.chkExport.Checked;
            // Export starts only when an export path is set and the export checkbox is checked.
            if ((ImportConfig.ConfigText.Length>0)&&(ImportConfig.IsSilent))
            {
                ImportHelpers.BeginExport();
            }

			for (int i =0;i<ImportConfig.Attributes.Count;i++)
  			{
                string HTMLFile = ImportConfig.Attributes.GetByIndex(i).ToString();
                // Computed once per file and placed in front of the converted document inside
                // reqPost.
                HTMLFilem = ImportConfig.BuildInsertXml(HTMLFile, 7, "", "");
                this.txtInfoTab.Text = HTMLFile;
                this.txtInfoTab.Refresh();
                // Links and errors are cleared for each file, so the link list and the error
                // entries belong to the current file only.
                HtmlConverter.Links.Clear();
                ErrorSprungList.Clear();

                string reqPost = "";

                ImportConfig.ImportMsg.Append("\n**************\nImport for HTML-File: " + ImportConfig.Attributes.GetByIndex(i).ToString() + " started.");

                 try
                {
                    string myOuter = ImportHelpers.ReadFileText(HTMLFile);
                    // Drops everything up to the first "?>". Example: "<?xml
                    // version='1.0'?><html>" gives IndexOf 19, and Substring(21) leaves "<html>".
                    // A match at position 0 is not stripped.
                    int iPosHead = myOuter.IndexOf("?>");
                    if (iPosHead > 0)
                    {
                        myOuter = myOuter.Substring(iPosHead + 2);
                    }
                 // With Data unchecked this block is skipped: nothing is sent, the file is not
                 // counted and the stop flag is not checked.
                 if (chkData.Checked)
                 {
                     myOuter = HtmlConverter.ConvertHtml(myOuter, 1);
                     HtmlConverter.RemoveEmptyElements(ref myOuter);
                     reqPost = ImportConfig.InsertDataStart + HTMLFilem;
                     if (chkLinkList.Checked)
                     {
                         // If the converted text has no "</html>", IndexOf returns -1 and
                         // Substring throws; the outer catch then records the file with the
                         // exception message.
                         int posStop = myOuter.IndexOf("</html>");
                         myOuter = myOuter.Substring(0, posStop);
                         myOuter += "<linklist>";
                         for (int con = 0; con < HtmlConverter.Links.Count; con++)
                         {
                             myOuter += "<link>";
                             // Only the link target is escaped; the link text is appended
                             // unchanged.
                             myOuter += "<ref>" + ServerClient.EscapeXml(HtmlConverter.Links.GetKey(con).ToString()) + "</ref>";
                             myOuter += "<text>" + HtmlConverter.Links.GetByIndex(con).ToString() + "</text>";
                             myOuter += "</link>\n";
                         }
                         myOuter += "</linklist>";
                         myOuter += "</html>";
                         ImportConfig.ImportMsg.Append("\nLinkList added: " + HtmlConverter.Links.Count.ToString() + " Links");
                     }
                     reqPost += myOuter;
                     reqPost += ImportConfig.InsertDataEnd;

                     // The check runs on the full document, header and footer included. A failed
                     // check counts the record as failed, and the request is then not sent.
                     bool lbresult2 = HtmlConverter.IsValidXml(ImportConfig.XmlHeader + reqPost + ImportConfig.XmlFooter);
                     if (lbresult2) 
                     {
                         ImportConfig.ImportMsg.Append("\nXML-Check: OK\n");
                     }
                     else
                     {
                         ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
                         FailedRecords++;
                         this.txtError.Text = FailedRecords.ToString();
                         this.txtError.Refresh();
                     }

                     ServerClient.ClearQuestionParameters();
                     ServerClient.ClearError();
                     ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + reqPost + ImportConfig.XmlFooter);
                     ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
                     
                     string sBpostx = "";
                     try 
                    {
                        // With both IsCancelled and IsSilent set, the request body goes to the log
                        // writer instead of the server.
                        if ((ImportConfig.IsCancelled) && ImportConfig.IsSilent)
                        {
                            ImportConfig.LogWriter.WriteLine(reqPost);
                        }
                        else if (lbresult2)
                        {
                            ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}",
                            iLauf, AddedRecords,
                            ex.Message,
                            reqPost);
                        ErrorSprungList.Add("\n\n Record:" + iLauf.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + sBpostx + reqPost);
                    }

					// A server error adds an entry showing at most the first 150 characters of the
					// request, e.g. a 1000-character request shows characters 0-149 followed by
					// "...".
					if (ServerClient.HasError())
					{
						ErrorSprungList.Add("Record:" + iLauf.ToString()  + "\n" + ServerClient.GetErrorText() + " :\n",
							"Import Request:\n" + sBpostx  + 
							reqPost.Substring(0, Math.Min(150, reqPost.Length))+"...\n");
						FailedRecords++;
                        this.txtError.Text = FailedRecords.ToString();
                        this.txtError.Refresh();
					}

                    // Lets pending UI events run, including a Stop Import click, before the stop
                    // flag is read.
                    Application.DoEvents();

                    if (ImportConfig.IsImportStopped) 
                    {
                        break;
                    }
                    // Counts every file that reaches this point, including those already counted
                    // as failed.
                    AddedRecords++;
                    this.txtCounterAll.Text = AddedRecords.ToString();
                    this.txtCounterAll.Refresh();

                    // Copies the current file's errors into the report before the next file clears
                    // the list.
                    for (int con = 0; con < ErrorSprungList.Count; con++)
                    {
                        ImportConfig.ImportMsg.Append(ErrorSprungList.GetKey(con).ToString() + "\n" + ErrorSprungList.GetByIndex(con).ToString() + "\n");
                    }
                 }
				}
                catch (Exception ex)
				{
					// Any failure for one file is reported here and the loop goes on with the next
					// file.
					Console.WriteLine("\nOooops. Caught an exception:\n{0}", ex.Message);
					ImportConfig.ImportMsg.Append(String.Format("\nOooops. Caught an exception:\n{0}\nStepPos:{1}\nStepText:{2}\n", ex.Message, ImportConfig.DocumentType, ImportConfig.ImportTargetName));
					ErrorSprungList["File:" + HTMLFile + "\n" + ex.Message] = "";
				}
            }

            cps.Stop();
            ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
            ImportConfig.ImportMsg.Append("Records added:" + AddedRecords + "\n");
            ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecords + "\n");
            ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Needed time:" + String.Format("{0:F4}", cps.ElapsedSeconds.ToString()) + " seconds"+ "\n");
            if (ImportConfig.IsCancelled)
            {
                ImportHelpers.EndExport();
            }

            // Export mode and the selection are reset, so each run needs a fresh selection and
            // export choice.
            chkExport.Checked = false;
            ImportConfig.IsSilent = false;

            this.rtBox.Text = ImportConfig.ImportMsg.ToString();
            this.txtDBName.Text = "";
            ImportConfig.Attributes.Clear();
            this.txtExportFile.Text = "";
            this.Cursor = Cursors.Default;
        }

		#endregion

		#region Export
		private void chkExport_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

		private void HTMLImport_VisibleChanged(object sender, System.EventArgs e)
		{
			// Runs on every visibility change, both showing and hiding, and always shows the
			// console.
			ImportConsoleForm.CProp.Show();
		}

		#endregion
    }
}

/*
 * Imports a single web page into the search server. The Start button downloads the address,
 * converts the HTML, optionally appends the page's links, checks the result as XML, and then
 * either posts it as an insert command or writes it to an export log. Progress and failure counts
 * appear in the disabled text boxes, and at the end the rich text box is replaced by a run summary
 * built in ImportConfig.ImportMsg. Most state lives in static members of ImportConfig,
 * ServerClient and HtmlConverter. Each run therefore starts by resetting counters, flags and
 * lists, and ends by resetting the export settings and attributes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DotNetMagic.Controls;
using System.Timers;

namespace DalbeLia.Importer
{
	public class HtmlWwwImportForm: System.Windows.Forms.Form
    {
		/// <summary>
		/// These counters and the message buffer are static, so every instance of the form shares
		/// them; cmdImport_Click resets them at the start of each run.
		/// </summary>
		public static double SleepSeconds = 0;
		public static System.Text.StringBuilder ImportMsg = new System.Text.StringBuilder();
		public static int FailedRecordCount = 0;
		public static int ImportedRecordCount = 0;
        private System.Windows.Forms.TextBox txtExportFile;
		private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.TextBox txtSleep;
		private System.Windows.Forms.TextBox txtPaketsize;
		private System.Windows.Forms.CheckBox chkExport;
        private System.Windows.Forms.Button cmdFiledia;
        private System.Windows.Forms.TextBox txtCounterAll;
        private System.Windows.Forms.CheckBox chkData;
        private System.Windows.Forms.CheckBox chkLinkList;
        private System.Windows.Forms.TextBox txtInfoTab;
        private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.OpenFileDialog exportFileDialog;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdBreak;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Button cmdExportFile;
		private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Holds per-record errors keyed by record number and error text. SortedList returns them
        /// in key order rather than the order they occurred, and Add throws on a duplicate key.
        /// </summary>
        private System.Collections.SortedList errorList=new System.Collections.SortedList();
        
        /// <summary>
        /// Shows the shared console form for as long as this dialog exists; Dispose hides it again,
        /// so the two calls belong together.
        /// </summary>
        public HtmlWwwImportForm()
		{
			InitializeComponent();
			ImportConsoleForm.CProp.Show();
		}



		protected override void Dispose( bool disposing )
		{
            ImportConsoleForm.CProp.Hide();

			if( disposing )
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        private void InitializeComponent() 
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HtmlWwwImportForm));
            this.txtExportFile = new System.Windows.Forms.TextBox();
            this.txtError = new System.Windows.Forms.TextBox();
            this.txtSleep = new System.Windows.Forms.TextBox();
            this.txtPaketsize = new System.Windows.Forms.TextBox();
            this.chkExport = new System.Windows.Forms.CheckBox();
            this.cmdFiledia = new System.Windows.Forms.Button();
            this.txtCounterAll = new System.Windows.Forms.TextBox();
            this.chkData = new System.Windows.Forms.CheckBox();
            this.chkLinkList = new System.Windows.Forms.CheckBox();
            this.txtInfoTab = new System.Windows.Forms.TextBox();
            this.rtBox = new System.Windows.Forms.RichTextBox();
            this.exportFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmdImport = new System.Windows.Forms.Button();
            this.cmdBreak = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.cmdExportFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtExportFile
            // 
            this.txtExportFile.Location = new System.Drawing.Point(24, 320);
            this.txtExportFile.Name = "txtExportFile";
            this.txtExportFile.Size = new System.Drawing.Size(344, 20);
            this.txtExportFile.TabIndex = 71;
            this.txtExportFile.Text = "";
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
            this.txtError.TabIndex = 67;
            this.txtError.Text = "0";
            this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSleep
            // 
            this.txtSleep.Enabled = false;
            this.txtSleep.Location = new System.Drawing.Point(520, 56);
            this.txtSleep.Name = "txtSleep";
            this.txtSleep.Size = new System.Drawing.Size(72, 20);
            this.txtSleep.TabIndex = 64;
            this.txtSleep.Text = "0.08";
            this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPaketsize
            // 
            this.txtPaketsize.Location = new System.Drawing.Point(440, 56);
            this.txtPaketsize.Name = "txtPaketsize";
            this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPaketsize.Size = new System.Drawing.Size(72, 20);
            this.txtPaketsize.TabIndex = 73;
            this.txtPaketsize.Text = "8192";
            this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaketsize.Visible = false;
            //
            // chkExport
            //
            this.chkExport.Location = new System.Drawing.Point(464, 320);
            this.chkExport.Name = "chkExport";
            this.chkExport.Size = new System.Drawing.Size(160, 16);
            this.chkExport.TabIndex = 70;
            this.chkExport.Text = "Export to Xml-Batch-File";
            // 
            // cmdFiledia
            // 
            this.cmdFiledia.Location = new System.Drawing.Point(144, 48);
            this.cmdFiledia.Name = "cmdFiledia";
            this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
            this.cmdFiledia.TabIndex = 69;
            this.cmdFiledia.Text = "....Browse";
            this.cmdFiledia.Visible = false;
            // 
            // txtCounterAll
            // 
            this.txtCounterAll.Enabled = false;
            this.txtCounterAll.Location = new System.Drawing.Point(440, 80);
            this.txtCounterAll.Name = "txtCounterAll";
            this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
            this.txtCounterAll.TabIndex = 68;
            this.txtCounterAll.Text = "0";
            this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkData
            // 
            this.chkData.Checked = true;
            this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkData.Location = new System.Drawing.Point(368, 48);
            this.chkData.Name = "chkData";
            this.chkData.Size = new System.Drawing.Size(64, 16);
            this.chkData.TabIndex = 66;
            this.chkData.Text = "Data";
            // 
            // chkLinkList
            // 
            this.chkLinkList.Checked = true;
            this.chkLinkList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLinkList.Location = new System.Drawing.Point(240, 48);
            this.chkLinkList.Name = "chkLinkLIst";
            this.chkLinkList.Size = new System.Drawing.Size(96, 16);
            this.chkLinkList.TabIndex = 65;
            this.chkLinkList.Text = "Add Link List";
            // 
            // txtInfoTab
            // 
            this.txtInfoTab.Location = new System.Drawing.Point(24, 80);
            this.txtInfoTab.Name = "txtInfoTab";
            this.txtInfoTab.Size = new System.Drawing.Size(392, 20);
            this.txtInfoTab.TabIndex = 63;
            this.txtInfoTab.Text = "";
            // 
            // rtBox
            // 
            this.rtBox.Location = new System.Drawing.Point(24, 112);
            this.rtBox.Name = "rtBox";
            this.rtBox.Size = new System.Drawing.Size(568, 200);
            this.rtBox.TabIndex = 62;
            this.rtBox.Text = "";
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(24, 16);
            this.cmdImport.Name = "cmdImport2";
            this.cmdImport.Size = new System.Drawing.Size(96, 24);
            this.cmdImport.TabIndex = 61;
            this.cmdImport.Text = "Start Import";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // cmdBreak
            // 
            this.cmdBreak.Location = new System.Drawing.Point(24, 48);
            this.cmdBreak.Name = "cmdBreak";
            this.cmdBreak.Size = new System.Drawing.Size(96, 24);
            this.cmdBreak.TabIndex = 74;
            this.cmdBreak.Text = "Stop Import";
            this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(216, 16);
            this.txtAddress.Name = "txtDBName";
            this.txtAddress.Size = new System.Drawing.Size(376, 20);
            this.txtAddress.TabIndex = 60;
            this.txtAddress.Text = "";
            // 
            // cmdExportFile
            // 
            this.cmdExportFile.Location = new System.Drawing.Point(376, 320);
            this.cmdExportFile.Name = "cmdExportFile";
            this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
            this.cmdExportFile.TabIndex = 72;
            this.cmdExportFile.Text = "....Browse";
            this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(152, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 75;
            this.label1.Text = "Adresse:";
            // 
            // HTMLWWWImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 357);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSleep);
            this.Controls.Add(this.txtPaketsize);
            this.Controls.Add(this.chkExport);
            this.Controls.Add(this.cmdFiledia);
            this.Controls.Add(this.txtCounterAll);
            this.Controls.Add(this.chkData);
            this.Controls.Add(this.chkLinkList);
            this.Controls.Add(this.txtInfoTab);
            this.Controls.Add(this.rtBox);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.cmdBreak);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.cmdExportFile);
            this.Controls.Add(this.txtExportFile);
            this.Controls.Add(this.txtError);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "HTMLWWWImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "HTML - WWW - Import";
            this.ResumeLayout(false);

		}

		private void cmdExportFile_Click(object sender, System.EventArgs e)
		{
			string filter = "XML-File (*.xml)|*.xml";
			this.exportFileDialog.Filter = filter;
			this.exportFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "XMLBatch" ;
			this.exportFileDialog.DefaultExt = "xml";
			// CheckFileExists is off so the user can type the name of a new export file. The
			// chosen path goes into txtExportFile, which cmdImport_Click reads as the export
			// target.
			this.exportFileDialog.CheckFileExists = false;
			this.exportFileDialog.ShowDialog();
			this.txtExportFile.Text = this.exportFileDialog.FileName;

		}



		/// <summary>
		/// Only raises ImportConfig.IsImportStopped, which cmdImport_Click clears at the start of
		/// every run. During a run this click can be handled only when Application.DoEvents is
		/// called.
		/// </summary>
		private void cmdBreak_Click(object sender, System.EventArgs e)
		{
			ImportConfig.IsImportStopped = true;
		}


		/// <summary>
		/// Runs one import synchronously on the UI thread: reset state, read settings, download and
		/// convert, validate, send or log, then append a summary and reset the form.
		/// </summary>
		private void cmdImport_Click(object sender, System.EventArgs e)
		{
            PerformanceTimer timer = new PerformanceTimer();

			//Hashlist wird für jeden Import neu gestartet
            errorList.Clear();

			//counter für fehler
			FailedRecordCount = 0;
			//counter für alle
			ImportedRecordCount = 0;

			int recordIndex = 0;
  
			//Maus-Courser auf wait umstellen
			this.Cursor = Cursors.WaitCursor;

			string insertName = "";

			//Get method counter
			ServerClient.GetMethodCount = 0;
			ImportConfig.IsImportStopped = false;
			//Post method counter
			ServerClient.PostMethodCount = 0;
			//message for mailer
			ImportConfig.ImportMsg = null;
			ImportConfig.ImportMsg = new System.Text.StringBuilder();	
		
			// Parsed with the invariant culture, so the default "0.08" reads as eight hundredths
			// even on systems that use a decimal comma.
			HtmlWwwImportForm.SleepSeconds = double.Parse(this.txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
			this.rtBox.Text = "";
			this.txtCounterAll.Text = "0";
			this.Refresh();

			//Größe der eingelesenen Daten
			ServerClient.PacketSize = Int32.Parse(this.txtPaketsize.Text);

			// The timer starts after the form reset, so the reported time covers download,
			// conversion and sending, not the UI setup.
			timer.Start();
            //ab hier start des Imports, des Mailers bzw des Servers

            ServerClient.ClearError();
		
			HtmlWwwImportForm.ImportMsg = null;
			HtmlWwwImportForm.ImportMsg = new System.Text.StringBuilder();

			ImportConfig.ConfigText=this.txtExportFile.Text;
			ImportConfig.IsSilent=this.chkExport.Checked;
			// Export begins only when a file path is given and the export box is checked; either
			// one alone leaves export off.
			if (ImportConfig.ConfigText.Length>0 && ImportConfig.IsSilent)
			{
				ImportHelpers.BeginExport();
			}

			string address= this.txtAddress.Text;
			if (!address.ToLower().StartsWith("http://") && !address.ToLower().StartsWith("https://"))
			{
                address = "http://" + address;
			}
			this.txtInfoTab.Text= address;
			this.txtInfoTab.Refresh();

			string html="";

			// Cleared before conversion so that the link list appended below holds only entries
			// gathered during this run.
			HtmlConverter.Links.Clear();

			string request="";
            ImportConfig.ImportMsg.Append("\n**************\nImport for WWW-Adress: "+ address + " started.");

			try
			{
                insertName = ImportConfig.BuildInsertXml(address, 7, "", "");
				string record = ServerClient.DownloadText(address,"");
                //Data must be exported
                if (chkData.Checked){
				  record=HtmlConverter.ConvertHtml(record,1);
				  HtmlConverter.RemoveEmptyElements(ref record);
				  request= ImportConfig.InsertDataStart+insertName;
                        if (chkLinkList.Checked)
                        {
						  //schliessenden Tag html entfernen
						  int htmlEnd = record.IndexOf("</html>");
						  // The record is cut at the first closing html tag so the link list lands
						  // inside the html element. If no closing tag is found nothing is cut,
						  // but a closing tag is still appended after the list.
						  if (htmlEnd >-1)
						  {
							  record = record.Substring(0,htmlEnd);
						  }
						  //add LinkList für Adds/Search
						  record+="<linklist>";
						  // Each link becomes a link element with a ref holding the escaped key
						  // and a text holding the value. For example, three collected links
						  // produce three link elements and the message "LinkList added: 3 Links".
						  for (int linkIndex= 0; linkIndex<HtmlConverter.Links.Count;linkIndex++)
						  {
								  record+="<link>";
							    record=record+"<ref>"+ServerClient.EscapeXml(HtmlConverter.Links.GetKey(linkIndex).ToString())+"</ref>";
  							  record=record+"<text>"+HtmlConverter.Links.GetByIndex(linkIndex).ToString()+"</text>";
  								  record+="</link>\n";
						  }
						  record+="</linklist>";
						  record+="</html>";
						  ImportConfig.ImportMsg.Append("\nLinkList added: " + HtmlConverter.Links.Count.ToString() + " Links");
						}
					  request+=record;
					  request+=ImportConfig.InsertDataEnd;
					  // Validation wraps the request in the same header and footer that are sent.
					  // A failed check counts the record as failed but still builds the
					  // parameters; only the POST below is skipped.
					  bool result= HtmlConverter.IsValidXml(ImportConfig.XmlHeader+request+ImportConfig.XmlFooter);
					  if (result)
					  {
							ImportConfig.ImportMsg.Append("\nXML-Check: OK");
					  }
					  else
					  {
							ImportConfig.ImportMsg.Append("\nXML-Check: FAILED\n");
							FailedRecordCount++;
							this.txtError.Text=FailedRecordCount.ToString();
							this.txtError.Refresh();
					  }

					  ServerClient.ClearQuestionParameters();
					  //Add header and footer for xml and cmd string
					  ServerClient.AddQuestionParameter("xml",ImportConfig.XmlHeader+request+ImportConfig.XmlFooter);
					  ServerClient.AddQuestionParameter("cmd",ImportConfig.InsertDataName);

                      string requestPrefix = "";
						try
						{
							  // When both the cancelled flag and silent mode are set, the request
							  // body goes to the log writer instead of the server, without header
							  // or footer.
							  if ((ImportConfig.IsCancelled)&&(ImportConfig.IsSilent))
							  {
								 ImportConfig.LogWriter.WriteLine(request);
							  }
							  else
							  {
								  if (result)
								  {
									    //POST
  										ServerClient.SendQuestion(ServerClient.ServerUrl);
								  }
							  }
						}
						catch(Exception ex)
						{
							// Let the user know what went wrong.
							Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}",recordIndex,ImportedRecordCount,
								ex.Message, request); 

							//Add Error-Message to Hashlist
							errorList.Add("\n\n Record:"+recordIndex.ToString()+"\n"+ServerClient.GetErrorText(), 
								"\nImport Request:\n"+ requestPrefix+ request);
						}
						// This check runs after the try block, so an error recorded by
						// ServerClient without an exception is still counted. The Substring call
						// needs a request of at least 150 characters; a shorter one throws into
						// the outer catch.
						if (ServerClient.HasError())
						{
							  //Add exception string to hashlist
							  errorList.Add("Record:"+recordIndex.ToString()+"\n"+ServerClient.GetErrorText()+" :\n"+ServerClient.GetErrorText(), 
								  "\nImport Request:\n"+ requestPrefix+ request.Substring(0,150)+"...\n");

							  FailedRecordCount++;
							  this.txtError.Text=FailedRecordCount.ToString();
							  this.txtError.Refresh();
						}
						// Lets pending UI messages, such as a Stop click, run before the counters
						// are updated.
						Application.DoEvents();
                        ImportedRecordCount++;
                        this.txtCounterAll.Text = ImportedRecordCount.ToString();
                        this.txtCounterAll.Refresh();
                    }//end if  chkData.Checked
						
			    timer.Stop();
				// html is never filled, so this line clears the box; the summary written at the
				// end of the handler replaces it.
				this.rtBox.Text=html;

				//Fehlerhashlist ausgeben
				for (int errorIndex= 0; errorIndex<errorList.Count;errorIndex++)
				{
					ImportConfig.ImportMsg.Append(errorList.GetKey(errorIndex).ToString()+"\n"+errorList.GetByIndex(errorIndex).ToString()+"\n");
				}
			}
			catch ( Exception ex )
			{
                    // Any exception from download, conversion, a duplicate error key or a short
                    // request ends the run here. The summary and resets below still run.
                    Console.WriteLine("Oooops. Caught an exception:\n{0}", ex.Message);
					ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}",ex.Message));
			}

			ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
			ImportConfig.ImportMsg.Append("Records added:"+ImportedRecordCount+"\n");
			ImportConfig.ImportMsg.Append("Failed Records:"+FailedRecordCount+"\n");
			ImportConfig.ImportMsg.Append("Post Method:"+ ServerClient.PostMethodCount.ToString()+"\n");
			ImportConfig.ImportMsg.Append("Post Method TryAgain:"+ ServerClient.PostRetryCount.ToString()+"\n");
			ImportConfig.ImportMsg.Append("Get Method:"+ ServerClient.GetMethodCount.ToString()+"\n");
            ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount.ToString() + "\n");
            ImportConfig.ImportMsg.Append("Needed time:" + string.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");

			// EndExport depends on IsCancelled, the same flag that routes requests to the log
			// writer above.
			if (ImportConfig.IsCancelled)
			{
				ImportHelpers.EndExport();
			}

			//reset Export status
			this.chkExport.Checked=false;
			ImportConfig.IsSilent=false;
			this.rtBox.Text=ImportConfig.ImportMsg.ToString();
			this.txtAddress.Text="";
			//Reset für aktuellen Import, sonst Probleme bei wiederholtem Import
            ImportConfig.Attributes.Clear();
			this.txtExportFile.Text="";
			this.Cursor=Cursors.Default;
		}



	}
}

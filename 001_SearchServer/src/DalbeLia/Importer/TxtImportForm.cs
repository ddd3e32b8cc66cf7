/*
 * Lets a user pick one or more ANSI text files, wraps each file's content in an XML insert request
 * and sends it to the server through ServerClient. When ImportConfig.IsCancelled and IsSilent are
 * both set, the request is written to ImportConfig.LogWriter instead. The browse handler, or
 * ImportTextAndGetResult for a single file, fills the shared ImportConfig.Attributes list.
 * cmdImport2_Click then walks that list, collecting per-record errors in errorList and a run
 * summary in ImportConfig.ImportMsg. Static counters here and on ServerClient are reset at the
 * start of each run and reported at its end.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Zusammenfassung für Import.
	/// </summary>
	public class TxtImportForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdBreak;
		private System.Windows.Forms.Button cmdExportFile;
		private System.Windows.Forms.TextBox txtExportFile;
		private System.Windows.Forms.TextBox txtError;
		private System.Windows.Forms.CheckBox chkStructure;
		private System.Windows.Forms.TextBox txtSleep;
		private System.Windows.Forms.OpenFileDialog importFileDialog;
		private System.Windows.Forms.TextBox txtPacketSize;
		private System.Windows.Forms.CheckBox chkExport;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.TextBox txtCounterAll;
		private System.Windows.Forms.CheckBox chkData;
		private System.Windows.Forms.CheckBox chkStructRelation;
		private System.Windows.Forms.TextBox txtCounter;
		private System.Windows.Forms.TextBox txtInfoTab;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.Button cmdImport2;
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.OpenFileDialog exportFileDialog;
		/// <summary>
		/// Set from txtSleep at the start of each run. It is parsed with the invariant culture, so
		/// the default "0.08" reads the same in any locale.
		/// </summary>
		public static double			 SleepSeconds = 0;
		public static System.Text.StringBuilder ImportMsg=new System.Text.StringBuilder();
		/// <summary>
		/// Public static, so one pair of counters is shared by every instance. Both are reset to
		/// zero at the start of each run.
		/// </summary>
		public static int	 FailedRecords = 0;
		public static int	 AddedRecords = 0;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Keyed by error text, so entries come out in string order, not record order: "Record:10"
		/// sorts before "Record:2". SortedList.Add throws ArgumentException on a duplicate key.
		/// </summary>
		private System.Collections.SortedList	  errorList = new System.Collections.SortedList();
		public TxtImportForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Hides the console form that TxtImportForm_VisibleChanged shows.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DalbeLia.Importer.TxtImportForm));
			this.cmdBreak = new System.Windows.Forms.Button();
			this.cmdExportFile = new System.Windows.Forms.Button();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.txtError = new System.Windows.Forms.TextBox();
			this.chkStructure = new System.Windows.Forms.CheckBox();
			this.txtSleep = new System.Windows.Forms.TextBox();
			this.importFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.txtPacketSize = new System.Windows.Forms.TextBox();
			this.chkExport = new System.Windows.Forms.CheckBox();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.txtCounterAll = new System.Windows.Forms.TextBox();
			this.chkData = new System.Windows.Forms.CheckBox();
			this.chkStructRelation = new System.Windows.Forms.CheckBox();
			this.txtCounter = new System.Windows.Forms.TextBox();
			this.txtInfoTab = new System.Windows.Forms.TextBox();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.cmdImport2 = new System.Windows.Forms.Button();
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.exportFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// cmdBreak
			// 
			this.cmdBreak.Location = new System.Drawing.Point(24, 40);
			this.cmdBreak.Name = "cmdBreak";
			this.cmdBreak.Size = new System.Drawing.Size(96, 24);
			this.cmdBreak.TabIndex = 42;
			this.cmdBreak.Text = "Stop Import";
			this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
			// 
			// cmdExportFile
			// 
			this.cmdExportFile.Location = new System.Drawing.Point(376, 312);
			this.cmdExportFile.Name = "cmdExportFile";
			this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
			this.cmdExportFile.TabIndex = 40;
			this.cmdExportFile.Text = "....Browse";
			this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
			// 
			// txtExportFile
			// 
			this.txtExportFile.Location = new System.Drawing.Point(24, 312);
			this.txtExportFile.Name = "txtExportFile";
			this.txtExportFile.Size = new System.Drawing.Size(344, 20);
			this.txtExportFile.TabIndex = 39;
			this.txtExportFile.Text = "";
			// 
			// txtError
			// 
			this.txtError.Enabled = false;
			this.txtError.Font = new System.Drawing.Font("Tahoma", 8F);
			this.txtError.ForeColor = System.Drawing.Color.Red;
			this.txtError.Location = new System.Drawing.Point(520, 72);
			this.txtError.Name = "txtError";
			this.txtError.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtError.Size = new System.Drawing.Size(72, 20);
			this.txtError.TabIndex = 35;
			this.txtError.Text = "0";
			this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkStructure
			// 
			this.chkStructure.Checked = true;
			this.chkStructure.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStructure.Location = new System.Drawing.Point(144, 40);
			this.chkStructure.Name = "chkStructure";
			this.chkStructure.Size = new System.Drawing.Size(80, 16);
			this.chkStructure.TabIndex = 32;
			this.chkStructure.Text = "Structure";
			this.chkStructure.Visible = false;
			// 
			// txtSleep
			// 
			this.txtSleep.Enabled = false;
			this.txtSleep.Location = new System.Drawing.Point(520, 48);
			this.txtSleep.Name = "txtSleep";
			this.txtSleep.Size = new System.Drawing.Size(72, 20);
			this.txtSleep.TabIndex = 31;
			this.txtSleep.Text = "0.08";
			this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtPacketSize
			// 
			this.txtPacketSize.Location = new System.Drawing.Point(288, 72);
			this.txtPacketSize.Name = "txtPaketsize";
			this.txtPacketSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtPacketSize.Size = new System.Drawing.Size(56, 20);
			this.txtPacketSize.TabIndex = 41;
			this.txtPacketSize.Text = "8192";
			this.txtPacketSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkExport
			// 
			this.chkExport.Location = new System.Drawing.Point(464, 312);
			this.chkExport.Name = "chkExport";
			this.chkExport.Size = new System.Drawing.Size(152, 16);
			this.chkExport.TabIndex = 38;
			this.chkExport.Text = "Export to Xml-Batch-File";
			this.chkExport.CheckedChanged += new System.EventHandler(this.chkExport_CheckedChanged);
			// 
			// cmdFiledia
			// 
			this.cmdFiledia.Location = new System.Drawing.Point(520, 8);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
			this.cmdFiledia.TabIndex = 37;
			this.cmdFiledia.Text = "....Browse";
			this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
			// 
			// txtCounterAll
			// 
			this.txtCounterAll.Enabled = false;
			this.txtCounterAll.Location = new System.Drawing.Point(440, 72);
			this.txtCounterAll.Name = "txtCounterAll";
			this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
			this.txtCounterAll.TabIndex = 36;
			this.txtCounterAll.Text = "0";
			this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// chkData
			// 
			this.chkData.Checked = true;
			this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkData.Location = new System.Drawing.Point(368, 40);
			this.chkData.Name = "chkData";
			this.chkData.Size = new System.Drawing.Size(64, 16);
			this.chkData.TabIndex = 34;
			this.chkData.Text = "Data";
			// 
			// chkStructRelation
			// 
			this.chkStructRelation.Checked = true;
			this.chkStructRelation.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkStructRelation.Location = new System.Drawing.Point(240, 40);
			this.chkStructRelation.Name = "chkStructRelation";
			this.chkStructRelation.Size = new System.Drawing.Size(96, 16);
			this.chkStructRelation.TabIndex = 33;
			this.chkStructRelation.Text = "StructRelation";
			this.chkStructRelation.Visible = false;
			// 
			// txtCounter
			// 
			this.txtCounter.Enabled = false;
			this.txtCounter.Location = new System.Drawing.Point(360, 72);
			this.txtCounter.Name = "txtCounter";
			this.txtCounter.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtCounter.Size = new System.Drawing.Size(72, 20);
			this.txtCounter.TabIndex = 30;
			this.txtCounter.Text = "0";
			this.txtCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtInfoTab
			// 
			this.txtInfoTab.Location = new System.Drawing.Point(24, 72);
			this.txtInfoTab.Name = "txtInfoTab";
			this.txtInfoTab.Size = new System.Drawing.Size(256, 20);
			this.txtInfoTab.TabIndex = 29;
			this.txtInfoTab.Text = "";
			// 
			// rtBox
			// 
			this.rtBox.Location = new System.Drawing.Point(24, 104);
			this.rtBox.Name = "rtBox";
			this.rtBox.Size = new System.Drawing.Size(568, 200);
			this.rtBox.TabIndex = 28;
			this.rtBox.Text = "";
			// 
			// cmdImport2
			// 
			this.cmdImport2.Location = new System.Drawing.Point(24, 8);
			this.cmdImport2.Name = "cmdImport2";
			this.cmdImport2.Size = new System.Drawing.Size(96, 24);
			this.cmdImport2.TabIndex = 27;
			this.cmdImport2.Text = "Start Import";
			this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
			// 
			// txtDBName
			// 
			this.txtDBName.Location = new System.Drawing.Point(144, 8);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new System.Drawing.Size(360, 20);
			this.txtDBName.TabIndex = 26;
			this.txtDBName.Text = "";
			// 
			// TXTImport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 349);
			this.Controls.Add(this.cmdExportFile);
			this.Controls.Add(this.txtExportFile);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.chkStructure);
			this.Controls.Add(this.txtSleep);
			this.Controls.Add(this.txtPacketSize);
			this.Controls.Add(this.chkExport);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.txtCounterAll);
			this.Controls.Add(this.chkData);
			this.Controls.Add(this.chkStructRelation);
			this.Controls.Add(this.txtCounter);
			this.Controls.Add(this.txtInfoTab);
			this.Controls.Add(this.rtBox);
			this.Controls.Add(this.cmdImport2);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdBreak);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TXTImport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Text Import";
			this.VisibleChanged += new System.EventHandler(this.TxtImportForm_VisibleChanged);
			this.ResumeLayout(false);
		}
		#endregion

		private void cmdFiledia_Click(object sender, System.EventArgs e)
		{	
			string filter="Ansi-Textfile (*.txt)|*.txt";

			// Cleared first, so a new selection replaces the previous one rather than extending
			// it.
			ImportConfig.Attributes.Clear();
	
			importFileDialog.Filter=filter;
			importFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + @"TXT\";
			importFileDialog.Multiselect=true;
			importFileDialog.ShowDialog();

			string[] selectedFiles=importFileDialog.FileNames;
			for(int i=0;i < selectedFiles.Length; i++)
			{
				// Keys 0..n-1 keep the files in the order the dialog returned them.
				ImportConfig.Attributes.Add(i,selectedFiles[i]);
			}

			// Zero selected files also takes the else branch and shows the multiselect text.
			if(ImportConfig.Attributes.Count==1)
			{
				txtDBName.Text=importFileDialog.FileName;
			}
			else
			{
				txtDBName.Text="Multiselect !! ";
			}
		}


		private void cmdExportFile_Click(object sender, System.EventArgs e)
		{
			string filter="XML-File (*.xml)|*.xml";

			exportFileDialog.Filter=filter;
			exportFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + @"XMLBatch\";
			exportFileDialog.DefaultExt="xml";
			// Lets the user type the name of an XML file that does not exist yet.
			exportFileDialog.CheckFileExists=false;
			exportFileDialog.ShowDialog();
			txtExportFile.Text=exportFileDialog.FileName;

		}

		private void cmdBreak_Click(object sender, System.EventArgs e)
		{
			// Only sets the flag; the import loop sees it after Application.DoEvents has let this
			// click run.
			ImportConfig.IsImportStopped=true;
		}

		/// <summary>
		/// Imports one file without the browse dialog and returns each errorList entry as key,
		/// newline, value, newline. The result is an empty string when no errors were recorded. The
		/// handler ignores sender and args, so passing nulls is fine.
		/// </summary>
		public string ImportTextAndGetResult(string fileName)
		{
			string	  result="";

			ImportConfig.Attributes.Clear();
			ImportConfig.Attributes.Add(0,fileName);

			ImportConfig.Props[0].IsChecked=true;
			ImportConfig.Props[1].IsChecked=true;
			ImportConfig.Props[2].IsChecked=true;
			ImportConfig.Props[3].IsChecked=true;

			cmdImport2_Click(null, null);
			for(int i=0;i< errorList.Count; i++)
			{
				result=result + errorList.GetKey(i).ToString() + "\n" + errorList.GetByIndex(i).ToString() + "\n";
			}

			return result;
		}

		private void cmdImport2_Click(object sender, System.EventArgs e)
		{
			PerformanceTimer timer=new PerformanceTimer();

			errorList.Clear();
			Cursor=System.Windows.Forms.Cursors.WaitCursor;
			FailedRecords=0;
			AddedRecords =0;
			int recordNumber=0;

			ServerClient.GetMethodCount=0;

			ImportConfig.IsImportStopped=false;
			ServerClient.PostMethodCount=0;

			ImportConfig.ImportMsg=null;
			ImportConfig.ImportMsg=new System.Text.StringBuilder();

			// A non-numeric value throws FormatException here, before any file is read.
			SleepSeconds=double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
			rtBox.Text="";
			// Unlike the sleep value, this parses with the current culture.
			ServerClient.PacketSize=int.Parse(txtPacketSize.Text);
			timer.Start();
			ServerClient.ClearError();
			ImportMsg=null;
			ImportMsg=new System.Text.StringBuilder();
	
			ImportConfig.ConfigText=txtExportFile.Text;
			ImportConfig.IsSilent=chkExport.Checked;
			if(ImportConfig.ConfigText.Length>0  &&  ImportConfig.IsSilent)
			{
				ImportHelpers.BeginExport();
			}

			for(int i=0;i < ImportConfig.Attributes.Count; i++)
			{
				string ScanFileName= ImportConfig.Attributes.GetByIndex(i).ToString();
				// Example: "C:\Data\TXT\a.txt" gives "C:\Data\TXT", and the next line gives
				// "C:\Data\Attachment\". Without a separator, LastIndexOf returns -1 and Math.Max
				// turns it into an empty prefix.
				string PathName=ScanFileName.Substring(0,Math.Max(0,ScanFileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)));
				PathName=PathName.Substring(0,Math.Max(0,PathName.LastIndexOf(System.IO.Path.DirectorySeparatorChar)))+ @"\Attachment\";
				string	  FName="";
				string	  requestXml="";
				ImportConfig.FileNames.Clear();

				ImportConfig.ImportMsg.Append("\n**************\nImport for TXT-File: " + ImportConfig.Attributes.GetByIndex(i).ToString() + " started.\n\n");

				try
				{
					string SingleScan=ImportHelpers.ReadFileText(ScanFileName);

					//Strip off any leading PHP code
					int PHPpos = SingleScan.IndexOf("?>");
					// Only strips when "?>" appears after position 0. Example: "<?php x ?>hello"
					// becomes "hello".
					if(PHPpos > 0)
						SingleScan = SingleScan.Substring(PHPpos+2);
					
					if(chkData.Checked)
					{
						recordNumber++;
						// The file text is HTML-escaped so markup characters in it cannot break
						// the surrounding XML.
						SingleScan="<Text type=\"9\">" +
							"<TheText>"+ HtmlConverter.EscapeHtml(SingleScan) +"</TheText>" +
							"</Text>";
						string insertXml="";
						insertXml=ImportConfig.BuildInsertXml(ScanFileName,9,"","");
						requestXml=ImportConfig.InsertDataStart + insertXml;
						requestXml=requestXml + SingleScan;
						requestXml=requestXml + ImportConfig.InsertDataEnd;

						ServerClient.ClearQuestionParameters();
						ServerClient.AddQuestionParameter("xml",ImportConfig.XmlHeader + requestXml + ImportConfig.XmlFooter);
						ServerClient.AddQuestionParameter("cmd",ImportConfig.InsertDataName);
						string	  requestPrefix="";
						try
						{
							if( ImportConfig.IsCancelled && ImportConfig.IsSilent)
							{
								ImportConfig.LogWriter.WriteLine(requestXml);
							}
							else
							{
								// A record counts as added as soon as SendQuestion returns.
								// HasError below may also count the same record as failed.
								ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
								AddedRecords++;
							}
						}
						catch(Exception ex)
						{
							Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}", recordNumber, AddedRecords, ex.Message, requestXml);
							// Exception path; the record number in the key keeps keys from
							// different records distinct.
							errorList.Add("\n\n Record:" + recordNumber + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + requestPrefix + requestXml);
						}
	
						if(ServerClient.HasError())
						{
							// Substring needs at least 150 characters. A shorter request throws
							// here, and the outer catch reports it as a file error.
							errorList.Add("Record:" + recordNumber + "\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + requestPrefix + requestXml.Substring(0,150) + "...\n");
							FailedRecords++;
							txtError.Text=FailedRecords.ToString();
		
							txtError.Refresh();
						}

						// Processes pending UI events so the Stop button can be clicked. The break
						// leaves the loop over files and skips the rest of this file's steps.
						System.Windows.Forms.Application.DoEvents();
						if(ImportConfig.IsImportStopped)
						{
							break;
						}
					}
	
					timer.Stop();

					rtBox.Text=FName;

					// The whole errorList is appended after every file, so errors from earlier
					// files are repeated after each later one.
					for(int j=0;j < errorList.Count; j++)
					{
						ImportConfig.ImportMsg.Append(errorList.GetKey(j).ToString() + "\n" + errorList.GetByIndex(j).ToString() + "\n");
					}
				}
				catch(Exception ex)
				{
					Console.WriteLine("Oooops. Caught an exception:\n{0}", ex.Message);
					ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", ex.Message));
					// Uses the indexer rather than Add, so a repeated key overwrites the entry
					// instead of throwing.
					errorList["File:" + ScanFileName + "\n" + ex.Message] = "";
				}
			}

			ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
			ImportConfig.ImportMsg.Append("Records added:" + AddedRecords + "\n");
			ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecords + "\n");
			ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount.ToString() + "\n");
			ImportConfig.ImportMsg.Append("Needed time:" + String.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");

			if(ImportConfig.IsCancelled)
			{
				// Closes the export that BeginExport may have opened above.
				ImportHelpers.EndExport();
			}

			// Resets the form and clears Attributes, so the next run needs a new selection.
			// errorList is left intact for ImportTextAndGetResult to read.
			chkExport.Checked=false;
			ImportConfig.IsSilent=false;
			rtBox.Text = ImportConfig.ImportMsg.ToString();
			txtDBName.Text="";
			ImportConfig.Attributes.Clear();
			txtExportFile.Text="";

			Cursor = System.Windows.Forms.Cursors.Default;
		}
		private void chkExport_CheckedChanged(object sender, System.EventArgs e)
		{


		}

		private void TxtImportForm_VisibleChanged(object sender, System.EventArgs e)
		{
			// Any visibility change of this form, including hiding it, shows the console form.
			ImportConsoleForm.CProp.Show();
		}

	
	}
}

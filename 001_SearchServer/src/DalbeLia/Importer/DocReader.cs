// The Word importer that the console's Word button opens (ImportConsoleForm.cs cmdWord_Click)
// and the file importer runs for ".doc" files (ImportProgressForm.cs ImportFile: ImportFile, Close, Dispose). Word reads the
// document (WordDocumentHelper: paragraphs as <Line>, tables as <dtable type="3">, as rows of tab-separated
// cells while TableAsRows is set); each document goes to the server as one record of doctype 3 (insertdata),
// or into the XML batch file in export mode, as in the other Office importers.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DalbeLia.Importer
{
	public class DocReader : System.Windows.Forms.Form
	{
		public static bool TableAsRows = true;
		public static int FailedRecordCount = 0;
		public static int RecordCount = 0;
		private Word.ApplicationClass wordApp = new Word.ApplicationClass();
		private System.Collections.SortedList failedRecords = new SortedList();

		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.OpenFileDialog exportFileDialog;
		private System.Windows.Forms.Button cmdImport2;
		private System.Windows.Forms.Button cmdBreak;
		private System.Windows.Forms.Button cmdFiledia;
		private System.Windows.Forms.TextBox txtDBName;
		private System.Windows.Forms.CheckBox chkTableAsRows;
		private System.Windows.Forms.TextBox txtInfoTab;
		private System.Windows.Forms.TextBox txtCounterAll;
		private System.Windows.Forms.TextBox txtError;
		private System.Windows.Forms.RichTextBox rtBox;
		private System.Windows.Forms.TextBox txtExportFile;
		private System.Windows.Forms.Button cmdExportFile;
		private System.Windows.Forms.CheckBox chkExport;

		public DocReader()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			ImportConsoleForm.CProp.Hide();
			if (disposing && wordApp != null)
			{
				object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
				object missing = Type.Missing;
				wordApp.Quit(ref saveChanges, ref missing, ref missing);
				wordApp = null;
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.exportFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.cmdImport2 = new System.Windows.Forms.Button();
			this.cmdBreak = new System.Windows.Forms.Button();
			this.cmdFiledia = new System.Windows.Forms.Button();
			this.txtDBName = new System.Windows.Forms.TextBox();
			this.chkTableAsRows = new System.Windows.Forms.CheckBox();
			this.txtInfoTab = new System.Windows.Forms.TextBox();
			this.txtCounterAll = new System.Windows.Forms.TextBox();
			this.txtError = new System.Windows.Forms.TextBox();
			this.rtBox = new System.Windows.Forms.RichTextBox();
			this.txtExportFile = new System.Windows.Forms.TextBox();
			this.cmdExportFile = new System.Windows.Forms.Button();
			this.chkExport = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// cmdImport2
			// 
			this.cmdImport2.Location = new System.Drawing.Point(24, 16);
			this.cmdImport2.Name = "cmdImport2";
			this.cmdImport2.Size = new System.Drawing.Size(96, 24);
			this.cmdImport2.TabIndex = 0;
			this.cmdImport2.Text = "Start Import";
			this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
			// 
			// cmdBreak
			// 
			this.cmdBreak.Location = new System.Drawing.Point(24, 48);
			this.cmdBreak.Name = "cmdBreak";
			this.cmdBreak.Size = new System.Drawing.Size(96, 24);
			this.cmdBreak.TabIndex = 1;
			this.cmdBreak.Text = "Stop Import";
			this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
			// 
			// txtDBName
			// 
			this.txtDBName.Location = new System.Drawing.Point(144, 16);
			this.txtDBName.Name = "txtDBName";
			this.txtDBName.Size = new System.Drawing.Size(360, 20);
			this.txtDBName.TabIndex = 2;
			// 
			// cmdFiledia
			// 
			this.cmdFiledia.Location = new System.Drawing.Point(520, 16);
			this.cmdFiledia.Name = "cmdFiledia";
			this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
			this.cmdFiledia.TabIndex = 3;
			this.cmdFiledia.Text = "....Browse";
			this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
			// 
			// chkTableAsRows
			// 
			this.chkTableAsRows.Checked = true;
			this.chkTableAsRows.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkTableAsRows.Location = new System.Drawing.Point(144, 48);
			this.chkTableAsRows.Name = "chkTableAsRows";
			this.chkTableAsRows.Size = new System.Drawing.Size(120, 16);
			this.chkTableAsRows.TabIndex = 4;
			this.chkTableAsRows.Text = "Table As Rows";
			// 
			// txtInfoTab
			// 
			this.txtInfoTab.Location = new System.Drawing.Point(24, 96);
			this.txtInfoTab.Name = "txtInfoTab";
			this.txtInfoTab.Size = new System.Drawing.Size(392, 20);
			this.txtInfoTab.TabIndex = 5;
			// 
			// txtCounterAll
			// 
			this.txtCounterAll.Enabled = false;
			this.txtCounterAll.Location = new System.Drawing.Point(440, 96);
			this.txtCounterAll.Name = "txtCounterAll";
			this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
			this.txtCounterAll.TabIndex = 6;
			this.txtCounterAll.Text = "0";
			this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// txtError
			// 
			this.txtError.Enabled = false;
			this.txtError.ForeColor = System.Drawing.Color.Red;
			this.txtError.Location = new System.Drawing.Point(520, 96);
			this.txtError.Name = "txtError";
			this.txtError.Size = new System.Drawing.Size(72, 20);
			this.txtError.TabIndex = 7;
			this.txtError.Text = "0";
			this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// rtBox
			// 
			this.rtBox.Location = new System.Drawing.Point(24, 128);
			this.rtBox.Name = "rtBox";
			this.rtBox.Size = new System.Drawing.Size(568, 200);
			this.rtBox.TabIndex = 8;
			this.rtBox.Text = "";
			// 
			// txtExportFile
			// 
			this.txtExportFile.Location = new System.Drawing.Point(24, 344);
			this.txtExportFile.Name = "txtExportFile";
			this.txtExportFile.Size = new System.Drawing.Size(344, 20);
			this.txtExportFile.TabIndex = 9;
			// 
			// cmdExportFile
			// 
			this.cmdExportFile.Location = new System.Drawing.Point(376, 344);
			this.cmdExportFile.Name = "cmdExportFile";
			this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
			this.cmdExportFile.TabIndex = 10;
			this.cmdExportFile.Text = "....Browse";
			this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
			// 
			// chkExport
			// 
			this.chkExport.Location = new System.Drawing.Point(464, 344);
			this.chkExport.Name = "chkExport";
			this.chkExport.Size = new System.Drawing.Size(160, 16);
			this.chkExport.TabIndex = 11;
			this.chkExport.Text = "Export to Xml-Batch-File";
			// 
			// DocReader
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(624, 373);
			this.Controls.Add(this.cmdImport2);
			this.Controls.Add(this.cmdBreak);
			this.Controls.Add(this.txtDBName);
			this.Controls.Add(this.cmdFiledia);
			this.Controls.Add(this.chkTableAsRows);
			this.Controls.Add(this.txtInfoTab);
			this.Controls.Add(this.txtCounterAll);
			this.Controls.Add(this.txtError);
			this.Controls.Add(this.rtBox);
			this.Controls.Add(this.txtExportFile);
			this.Controls.Add(this.cmdExportFile);
			this.Controls.Add(this.chkExport);
			this.Name = "DocReader";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Word Import";
			this.VisibleChanged += new System.EventHandler(this.DocReader_VisibleChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void cmdFiledia_Click(object sender, EventArgs e)
		{
			ImportConfig.Attributes.Clear();
			openFileDialog.Filter = "Word-File (*.doc)|*.doc";
			openFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "doc";
			openFileDialog.Multiselect = true;
			openFileDialog.ShowDialog();
			string[] fileNames = openFileDialog.FileNames;
			for (int i = 0; i < fileNames.Length; i++)
			{
				ImportConfig.Attributes.Add(i, fileNames[i]);
			}
			if (ImportConfig.Attributes.Count == 1)
			{
				txtDBName.Text = openFileDialog.FileName;
			}
			else
			{
				txtDBName.Text = "Multiselect !! ";
			}
		}

		private void cmdExportFile_Click(object sender, EventArgs e)
		{
			exportFileDialog.Filter = "XML-File (*.xml)|*.xml";
			exportFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "XMLBatch";
			exportFileDialog.DefaultExt = "xml";
			exportFileDialog.CheckFileExists = false;
			exportFileDialog.ShowDialog();
			txtExportFile.Text = exportFileDialog.FileName;
		}

		private void cmdBreak_Click(object sender, EventArgs e)
		{
			ImportConfig.IsImportStopped = true;
		}

		// the file importer's call: one document, the default properties on; gives the failed records' text
		public string ImportFile(string fileName)
		{
			string result = "";
			ImportConfig.Attributes.Clear();
			ImportConfig.Attributes.Add(0, fileName);
			ImportConfig.Props[0].IsChecked = true;
			ImportConfig.Props[1].IsChecked = true;
			ImportConfig.Props[2].IsChecked = true;
			ImportConfig.Props[3].IsChecked = true;
			cmdImport2_Click(null, null);
			for (int i = 0; i < failedRecords.Count; i++)
			{
				result += failedRecords.GetKey(i).ToString() + "\n" + failedRecords.GetByIndex(i).ToString() + "\n";
			}
			return result;
		}

		private void cmdImport2_Click(object sender, EventArgs e)
		{
			failedRecords.Clear();
			FailedRecordCount = 0;
			RecordCount = 0;
			this.Cursor = Cursors.WaitCursor;
			ServerClient.GetMethodCount = 0;
			ServerClient.PostMethodCount = 0;
			ImportConfig.IsImportStopped = false;
			ImportConfig.ImportMsg = new System.Text.StringBuilder();
			rtBox.Text = "";
			txtCounterAll.Text = "0";
			txtError.Text = "0";
			this.Refresh();

			ImportConfig.ConfigText = txtExportFile.Text;
			ImportConfig.IsSilent = chkExport.Checked;
			if (ImportConfig.ConfigText.Length > 0 && ImportConfig.IsSilent)
			{
				ImportHelpers.BeginExport();
			}
			TableAsRows = chkTableAsRows.Checked;
			ImportDocuments();

			if (ImportConfig.IsCancelled)
			{
				ImportHelpers.EndExport();
			}
			chkExport.Checked = false;
			ImportConfig.IsSilent = false;
			rtBox.Text = ImportConfig.ImportMsg.ToString();
			txtDBName.Text = "";
			ImportConfig.Attributes.Clear();
			txtExportFile.Text = "";
			this.Cursor = Cursors.Default;
		}

		private void ImportDocuments()
		{
			PerformanceTimer timer = new PerformanceTimer();
			timer.Start();
			ServerClient.ClearError();
			for (int al = 0; al < ImportConfig.Attributes.Count; al++)
			{
				string fileName = ImportConfig.Attributes.GetByIndex(al).ToString();
				string insertHeader = ImportConfig.BuildInsertXml(fileName, 3, "", "");
				txtInfoTab.Text = fileName;
				txtInfoTab.Refresh();
				ImportConfig.ImportMsg.Append("\n**************\nImport for Word-File: " + fileName + " started.");
				string xml = "";
				try
				{
					// the document's story from its first line to its end, through Word
					bool endReached;
					Word.Document document = WordDocumentHelper.OpenDocument(fileName, wordApp);
					WordDocumentHelper.CurrentTableIndex = 0;
					string data = WordDocumentHelper.ReadSelectionText(wordApp, out endReached);
					while (!endReached)
					{
						data += WordDocumentHelper.ReadRangeMarkup(wordApp, out endReached);
					}
					WordDocumentHelper.CloseDocument(document);
					xml = ImportConfig.InsertDataStart + insertHeader + "<Word type=\"3\">\n" + data + "</Word>\n" + ImportConfig.InsertDataEnd;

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
					ServerClient.ClearQuestionParameters();
					ServerClient.ClearError();
					ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + xml + ImportConfig.XmlFooter);
					ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
					try
					{
						if (ImportConfig.IsCancelled && ImportConfig.IsSilent)
						{
							ImportConfig.LogWriter.WriteLine(xml);
						}
						else if (valid)
						{
							ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine("Import: Caught an exception at Record {0}:\n{1}\n{2}", al.ToString(), ex.Message, xml);
						failedRecords.Add("\n\n Record:" + al.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + xml);
					}
					if (ServerClient.HasError())
					{
						failedRecords.Add("Record:" + al.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + (xml.Length > 150 ? xml.Substring(0, 150) : xml) + "...\n");
						FailedRecordCount++;
						txtError.Text = FailedRecordCount.ToString();
						txtError.Refresh();
					}
					Application.DoEvents();
					if (ImportConfig.IsImportStopped)
					{
						break;
					}
					RecordCount++;
					txtCounterAll.Text = RecordCount.ToString();
					txtCounterAll.Refresh();
					for (int errorIndex = 0; errorIndex < failedRecords.Count; errorIndex++)
					{
						ImportConfig.ImportMsg.Append(failedRecords.GetKey(errorIndex).ToString() + "\n" + failedRecords.GetByIndex(errorIndex).ToString() + "\n");
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine("Oooops. Caught an exception:\n{0}", ex.Message);
					ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", ex.Message));
				}
			}
			timer.Stop();
			ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
			ImportConfig.ImportMsg.Append("Records added:" + RecordCount + "\n");
			ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecordCount + "\n");
			ImportConfig.ImportMsg.Append("Needed time:" + string.Format("{0:F4}", timer.ElapsedSeconds) + " seconds\n");
		}

		private void DocReader_VisibleChanged(object sender, EventArgs e)
		{
			ImportConsoleForm.CProp.Show();
		}
	}
}

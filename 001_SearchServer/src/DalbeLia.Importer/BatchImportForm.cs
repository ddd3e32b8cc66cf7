/*
 * A Windows Forms dialog that sends one or more chosen XML files, one at a time, to the search
 * server's command handler and reports the outcome. The Browse button fills
 * ImportConfig.Attributes with the chosen paths. Start Import reads that list, resets the shared
 * counters here and in ServerClient, and sends each file's text as the xml parameter with
 * ImportConfig.ChangeAction as cmd. Failures are collected keyed by record number. Stop Import
 * only raises ImportConfig.IsImportStopped, which the loop sees after each file because it pumps
 * messages with DoEvents. Browse must run before each Start Import, since Start Import clears the
 * list when it finishes.
 */
namespace DalbeLia.Importer
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Resources;
	using System.Text;
	using System.Windows.Forms;

	public class BatchImportForm : Form
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private Container components = null;
		private CheckBox chkStructure;
		private CheckBox chkData;
		private CheckBox chkStructRelation;
		private TextBox txtError;
		private TextBox txtCounterAll;
		private Button cmdFiledia;
		private OpenFileDialog OpenFileDialog1;
		private TextBox txtSleep;
		private TextBox txtPaketsize;
		private OpenFileDialog OpenFileDialog2;
		public static double SleepSeconds=0;
		private TextBox txtCounter;
		private TextBox txtInfoTab;
		public static StringBuilder ImportMsg=new StringBuilder();
		private RichTextBox rtBox;
		private Button cmdImport2;
		/// <summary>
		/// Both counters are reset at the start of each import. AddedRecordCount counts files
		/// handed to SendQuestion without an exception. FailedRecordCount counts files after which
		/// ServerClient reports an error, so one file can count in both.
		/// </summary>
		public static int AddedRecordCount=0;
		public static int FailedRecordCount=0;
		private TextBox txtDBName;
		/// <summary>
		/// Holds this run's failures. The key is a text with the record number and server error
		/// text, and the value holds the request or part of it. It is cleared when each import
		/// starts.
		/// </summary>
		private SortedList ImportOKDict=new SortedList();
		private Button cmdBreak;
	
		public BatchImportForm()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}
	
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BatchImportForm));
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtSleep = new System.Windows.Forms.TextBox();
            this.txtPaketsize = new System.Windows.Forms.TextBox();
            this.OpenFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.txtError = new System.Windows.Forms.TextBox();
            this.chkStructure = new System.Windows.Forms.CheckBox();
            this.cmdFiledia = new System.Windows.Forms.Button();
            this.txtCounterAll = new System.Windows.Forms.TextBox();
            this.chkData = new System.Windows.Forms.CheckBox();
            this.chkStructRelation = new System.Windows.Forms.CheckBox();
            this.txtCounter = new System.Windows.Forms.TextBox();
            this.txtInfoTab = new System.Windows.Forms.TextBox();
            this.rtBox = new System.Windows.Forms.RichTextBox();
            this.cmdImport2 = new System.Windows.Forms.Button();
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.cmdBreak = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtSleep
            // 
            this.txtSleep.Enabled = false;
            this.txtSleep.Location = new System.Drawing.Point(512, 56);
            this.txtSleep.Name = "txtSleep";
            this.txtSleep.Size = new System.Drawing.Size(72, 20);
            this.txtSleep.TabIndex = 48;
            this.txtSleep.Text = "0.08";
            this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtPaketsize
            // 
            this.txtPaketsize.Location = new System.Drawing.Point(280, 80);
            this.txtPaketsize.Name = "txtPaketsize";
            this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPaketsize.Size = new System.Drawing.Size(56, 20);
            this.txtPaketsize.TabIndex = 58;
            this.txtPaketsize.Text = "8192";
            this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtError
            // 
            this.txtError.Enabled = false;
            this.txtError.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtError.ForeColor = System.Drawing.Color.Red;
            this.txtError.Location = new System.Drawing.Point(512, 80);
            this.txtError.Name = "txtError";
            this.txtError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtError.Size = new System.Drawing.Size(72, 20);
            this.txtError.TabIndex = 52;
            this.txtError.Text = "0";
            this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkStructure
            // 
            this.chkStructure.Checked = true;
            this.chkStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStructure.Location = new System.Drawing.Point(136, 48);
            this.chkStructure.Name = "chkStructure";
            this.chkStructure.Size = new System.Drawing.Size(80, 16);
            this.chkStructure.TabIndex = 49;
            this.chkStructure.Text = "Structure";
            this.chkStructure.Visible = false;
            // 
            // cmdFiledia
            // 
            this.cmdFiledia.Location = new System.Drawing.Point(512, 16);
            this.cmdFiledia.Name = "cmdFiledia";
            this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
            this.cmdFiledia.TabIndex = 54;
            this.cmdFiledia.Text = "....Browse";
            this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
            // 
            // txtCounterAll
            // 
            this.txtCounterAll.Enabled = false;
            this.txtCounterAll.Location = new System.Drawing.Point(432, 80);
            this.txtCounterAll.Name = "txtCounterAll";
            this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
            this.txtCounterAll.TabIndex = 53;
            this.txtCounterAll.Text = "0";
            this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkData
            // 
            this.chkData.Checked = true;
            this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkData.Location = new System.Drawing.Point(360, 48);
            this.chkData.Name = "chkData";
            this.chkData.Size = new System.Drawing.Size(64, 16);
            this.chkData.TabIndex = 51;
            this.chkData.Text = "Data";
            // 
            // chkStructRelation
            // 
            this.chkStructRelation.Checked = true;
            this.chkStructRelation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStructRelation.Location = new System.Drawing.Point(232, 48);
            this.chkStructRelation.Name = "chkStructRelation";
            this.chkStructRelation.Size = new System.Drawing.Size(96, 16);
            this.chkStructRelation.TabIndex = 50;
            this.chkStructRelation.Text = "StructRelation";
            this.chkStructRelation.Visible = false;
            // 
            // txtCounter
            // 
            this.txtCounter.Enabled = false;
            this.txtCounter.Location = new System.Drawing.Point(352, 80);
            this.txtCounter.Name = "txtCounter";
            this.txtCounter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCounter.Size = new System.Drawing.Size(72, 20);
            this.txtCounter.TabIndex = 47;
            this.txtCounter.Text = "0";
            this.txtCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtInfoTab
            // 
            this.txtInfoTab.Location = new System.Drawing.Point(16, 80);
            this.txtInfoTab.Name = "txtInfoTab";
            this.txtInfoTab.Size = new System.Drawing.Size(256, 20);
            this.txtInfoTab.TabIndex = 46;
            this.txtInfoTab.Text = "";
            // 
            // rtBox
            // 
            this.rtBox.Location = new System.Drawing.Point(16, 112);
            this.rtBox.Name = "rtBox";
            this.rtBox.Size = new System.Drawing.Size(568, 200);
            this.rtBox.TabIndex = 45;
            this.rtBox.Text = "";
            // 
            // cmdImport2
            // 
            this.cmdImport2.Location = new System.Drawing.Point(16, 16);
            this.cmdImport2.Name = "cmdImport2";
            this.cmdImport2.Size = new System.Drawing.Size(96, 24);
            this.cmdImport2.TabIndex = 44;
            this.cmdImport2.Text = "Start Import";
            this.cmdImport2.Click += new System.EventHandler(this.cmdImport2_Click);
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(136, 16);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(360, 20);
            this.txtDBName.TabIndex = 43;
            this.txtDBName.Text = "";
            // 
            // cmdBreak
            // 
            this.cmdBreak.Location = new System.Drawing.Point(16, 48);
            this.cmdBreak.Name = "cmdBreak";
            this.cmdBreak.Size = new System.Drawing.Size(96, 24);
            this.cmdBreak.TabIndex = 59;
            this.cmdBreak.Text = "Stop Import";
            this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
            // 
            // BatchImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(608, 333);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.chkStructure);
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
            this.Controls.Add(this.txtSleep);
            this.Controls.Add(this.txtPaketsize);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BatchImport";
            this.Text = "BatchImport";
            this.ResumeLayout(false);

        }
		#endregion

		private void cmdBreak_Click(object sender, EventArgs e)
		{
			// Import abbrechen:
			ImportConfig.IsImportStopped=true;
			}

		private void cmdFiledia_Click(object sender, EventArgs e)
		{
			string Filter="Xml-File (*.xml)|*.xml";
			// The list is rebuilt on every browse, keyed by position 0, 1, 2 in the order the
			// dialog returns the names.
			ImportConfig.Attributes.Clear();
			OpenFileDialog2.Filter=Filter;
			OpenFileDialog2.InitialDirectory=ImportConfig.WorkingDirectory+ "xmlBatch\\";
			OpenFileDialog2.Multiselect=true;
			OpenFileDialog2.ShowDialog();
			string [] files = OpenFileDialog2.FileNames;
			for(int i=0;i<files.Length;i++)
			{
				ImportConfig.Attributes.Add(i,files[i]);
			}
			// One file shows its full path. Several files show a marker text, and so does a
			// cancelled dialog, where no names come back and the count is 0.
			if(ImportConfig.Attributes.Count==1)
			{
				txtDBName.Text=OpenFileDialog2.FileName;
			}
			else
			{
				txtDBName.Text="Multiselect !! ";
			}
		}

		private void cmdImport2_Click(object sender, EventArgs e)
		{
			PerformanceTimer timer=new PerformanceTimer();
			ImportOKDict.Clear();
			this.Cursor=Cursors.WaitCursor;
			AddedRecordCount=0;
			FailedRecordCount=0;
			int ImportCounter=0;
			ServerClient.GetMethodCount=0;
			ImportConfig.IsImportStopped=false;
			ServerClient.PostMethodCount=0;
			ImportConfig.ImportMsg=null;
			ImportConfig.ImportMsg=new StringBuilder();
			// Parsed with the invariant culture, so the default text 0.08 reads as 0.08 whatever
			// the user's decimal separator is.
			SleepSeconds=Double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
			rtBox.Text="";
			// Unlike the sleep value, this is parsed with the current culture. Text that is not a
			// whole number throws here, before any file is read.
			ServerClient.PacketSize=int.Parse(txtPaketsize.Text); 
			
			timer.Start();
			// Status auf OK setzen:
			ServerClient.ClearError();
			// Infotexte löschen, falls welche da sind:
			ImportMsg=null;
			ImportMsg=new StringBuilder();

			for (int i=0; i<ImportConfig.Attributes.Count; i++)
			{
				ImportCounter++;
				string file=ImportConfig.Attributes.GetByIndex(i).ToString();
				string sLog="";
				string StrResponse="";
				
				// Seitentitel:
				ImportConfig.ImportMsg.Append("\n**************\nImport for XML-File: "+ImportConfig.Attributes.GetByIndex(i).ToString()+ " started.\n\n");
	
				try  
				{
					StrResponse+=ImportHelpers.ReadFileText(file);

					// Request für PaketServer:
					ServerClient.ClearQuestionParameters();
					// The clear just before matters. The parameter collection appends values under
					// a repeated name, so without it the cmd and xml of earlier files would be
					// joined with commas to this one's.
					ServerClient.AddQuestionParameter("xml",StrResponse);
					ServerClient.AddQuestionParameter("cmd",ImportConfig.ChangeAction);

					string errHtml="";
					try   
					{
						// When the import is both cancelled and silent, the XML goes to the log
						// writer instead of the server and is not counted as added.
						if (ImportConfig.IsCancelled && ImportConfig.IsSilent)
						{
							ImportConfig.LogWriter.WriteLine(StrResponse);
						}
						else
						{
							ServerClient.SendQuestion(ServerClient.ServerUrl);
							AddedRecordCount++;
			
						}
					}
					catch (Exception err)
					{
						string logtext = "Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}";
						string[] logparams ={ImportCounter.ToString(), AddedRecordCount.ToString(), err.Message, StrResponse};
						Console.WriteLine(logtext, logparams);
						ImportOKDict.Add("\n\n Record:"+ImportCounter.ToString()+"\n"+ServerClient.GetErrorText(), "\nImport Request:\n"+errHtml+StrResponse );
					}
					// Checked whether or not the send threw, so an exception and a reported server
					// error can both add an entry for the same record.
					if (ServerClient.HasError())
					{
						// Only the first 150 characters of the request are kept here. Math.Min
						// keeps Substring in range for shorter files, e.g. a 90-character file
						// keeps all 90.
						ImportOKDict.Add("Record:"+ImportCounter.ToString()+"\n"+ServerClient.GetErrorText()+" :\n"+ServerClient.GetErrorText(), "\nImport Request:\n"+errHtml+StrResponse.Substring(0,Math.Min(150, StrResponse.Length))+"...\n" );
						FailedRecordCount++;
						txtError.Text=FailedRecordCount.ToString();
						txtError.Refresh();
					}
					// allow GUI to do updates.
					System.Windows.Forms.Application.DoEvents();
					// DoEvents above lets a Stop Import click run and set the flag. The loop then
					// ends after the current file and skips the timer stop and message copy for
					// it.
					if (ImportConfig.IsImportStopped)
					{
						break;
					}
					timer.Stop();
					rtBox.Text=sLog;
					for(int y=0; y<ImportOKDict.Count; y++)
					{
						ImportConfig.ImportMsg.Append(ImportOKDict.GetKey(y).ToString()+ "\n"+ImportOKDict.GetByIndex(y).ToString()+ "\n");
					}

				}
				catch (Exception ex)
				{
					// A failure outside the inner try, such as reading the file, is written to the
					// console and the message, and the loop goes on with the next file.
					Console.WriteLine("Oooops. Caught an exception:\n{0}", ex.Message);
					ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", ex.Message));
				}
			}
			
			// Ausgabe:
			ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
			ImportConfig.ImportMsg.Append("Records added:"+AddedRecordCount+"\n");
			ImportConfig.ImportMsg.Append("Failed Records:"+FailedRecordCount+"\n");
			ImportConfig.ImportMsg.Append("Post Method:"+ServerClient.PostMethodCount.ToString()+ "\n");
			ImportConfig.ImportMsg.Append("Post Method TryAgain:"+ServerClient.PostRetryCount.ToString()+ "\n");
			ImportConfig.ImportMsg.Append("Get Method:"+ServerClient.GetMethodCount.ToString()+ "\n");
			ImportConfig.ImportMsg.Append("Get Method TryAgain:"+ServerClient.GetRetryCount.ToString()+ "\n");
			ImportConfig.ImportMsg.Append("Needed time:"+string.Format("{0:F4}",timer.ElapsedSeconds.ToString())+" seconds\n");
			rtBox.Text=ImportConfig.ImportMsg.ToString();
			txtDBName.Text="";
			// Clearing the list means Browse must run again before another import.
			ImportConfig.Attributes.Clear();
			this.Cursor=Cursors.Default;
		}

	}
}

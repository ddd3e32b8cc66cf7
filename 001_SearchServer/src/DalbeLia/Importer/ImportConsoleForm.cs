/*
 * A launcher window for the importer: the constructor calls ImportHelpers.DetectDataDrive, enables
 * the import buttons, and shows either the connection and server-information boxes or a picture
 * panel, depending on ImportConfig.IsLogEnabled. Clicking "Open Connection" sends the server, port
 * and database text to ServerClient.OpenDatabase, reports the outcome in the status box and fills
 * the server-information labels from ServerClient's properties. Each import button opens a new
 * modeless window for one source type. The property editor button instead reuses one static form
 * instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using BrameRia.Connection;

namespace DalbeLia.Importer
{
	public class ImportConsoleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdAccess;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnOpenDB;
		private System.Windows.Forms.ComboBox cmbDatabase;
		private System.Windows.Forms.TextBox txtUser;
		private System.Windows.Forms.TextBox txtPort;
		private System.Windows.Forms.TextBox txtServer;
		private System.Windows.Forms.TextBox txtStatus;
		private System.Windows.Forms.Button cmdWord;
		private System.Windows.Forms.Button CmdPowerPoint;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		internal System.Windows.Forms.Label lblDatabase;
		internal System.Windows.Forms.Label lblIPnum;
		private System.Windows.Forms.Button cmdXML;
		private System.Windows.Forms.Button cmdText;
		private System.Windows.Forms.Button cmdHTML;
		private System.Windows.Forms.Button cmdExcel;
		internal System.Windows.Forms.Label lblPort;
		internal System.Windows.Forms.Label lblUser;
		internal System.Windows.Forms.Label lblIP;
		internal System.Windows.Forms.Label lblUserCaption;
		internal System.Windows.Forms.Label lblDatabaseCaption;
		private System.Windows.Forms.GroupBox groupBox1;
		internal System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Button cmdWWWImport;
		private System.Windows.Forms.Button cmdSourcen;
		/// <summary>
		/// Static, so one PropertiesForm is created with the class and shared by every
		/// ImportConsoleForm; button5_Click shows this same object each time.
		/// </summary>
		public static PropertiesForm CProp = new PropertiesForm();
		private System.Windows.Forms.Button BtnBatch;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Panel pnDirect;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btnFileSystem;

		private System.ComponentModel.Container components = null;

		public ImportConsoleForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ImportHelpers.DetectDataDrive();
			// The designer creates these ten buttons disabled, and they are enabled here so
			// imports work before any connection is opened. cmdText, button1 and button2 stay
			// disabled.
			cmdAccess.Enabled = true;
			cmdXML.Enabled = true;
			cmdHTML.Enabled = true;
			CmdPowerPoint.Enabled = true;
			cmdWord.Enabled = true;
			cmdWWWImport.Enabled = true;
			cmdExcel.Enabled = true;
			cmdSourcen.Enabled = true;
			BtnBatch.Enabled = true;
			btnFileSystem.Enabled = true;
			// pnDirect sits at the same origin as groupBox2 and spans the width of both group
			// boxes. When logging is on, the picture panel replaces the connection and
			// server-information UI.
			if (ImportConfig.IsLogEnabled)
			{
				groupBox1.Visible = false; groupBox2.Visible = false; pnDirect.Visible = true;
			}
			else
			{
				groupBox1.Visible = true; groupBox2.Visible = true; pnDirect.Visible = false;
			}			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is only non-null if the designer added non-control components, so the
				// null check is needed.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ImportConsoleForm));
			this.cmdAccess = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnOpenDB = new System.Windows.Forms.Button();
			this.cmbDatabase = new System.Windows.Forms.ComboBox();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.txtPort = new System.Windows.Forms.TextBox();
			this.txtServer = new System.Windows.Forms.TextBox();
			this.txtStatus = new System.Windows.Forms.TextBox();
			this.cmdWord = new System.Windows.Forms.Button();
			this.CmdPowerPoint = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.cmdXML = new System.Windows.Forms.Button();
			this.cmdText = new System.Windows.Forms.Button();
			this.cmdHTML = new System.Windows.Forms.Button();
			this.cmdExcel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button6 = new System.Windows.Forms.Button();
			this.lblDatabase = new System.Windows.Forms.Label();
			this.lblUserID = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.lblIPnum = new System.Windows.Forms.Label();
			this.lblDatabaseCaption = new System.Windows.Forms.Label();
			this.lblUserCaption = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblIP = new System.Windows.Forms.Label();
			this.cmdWWWImport = new System.Windows.Forms.Button();
			this.cmdSourcen = new System.Windows.Forms.Button();
			this.BtnBatch = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.pnDirect = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.btnFileSystem = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.pnDirect.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdAccess
			// 
			this.cmdAccess.Enabled = false;
			this.cmdAccess.Location = new System.Drawing.Point(16, 224);
			this.cmdAccess.Name = "cmdAccess";
			this.cmdAccess.Size = new System.Drawing.Size(232, 24);
			this.cmdAccess.TabIndex = 0;
			this.cmdAccess.Text = "Microsoft Access";
			this.cmdAccess.Click += new System.EventHandler(this.cmdAccess_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnOpenDB,
																					this.cmbDatabase,
																					this.txtUser,
																					this.txtPort,
																					this.txtServer});
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(232, 128);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Connection";
			// 
			// btnOpenDB
			// 
			this.btnOpenDB.Location = new System.Drawing.Point(8, 96);
			this.btnOpenDB.Name = "btnOpenDB";
			this.btnOpenDB.Size = new System.Drawing.Size(152, 24);
			this.btnOpenDB.TabIndex = 20;
			this.btnOpenDB.Text = "Open Connection";
			this.btnOpenDB.Click += new System.EventHandler(this.btnOpenDB_Click);
			// 
			// cmbDatabase
			// 
			this.cmbDatabase.ItemHeight = 13;
			this.cmbDatabase.Items.AddRange(new object[] {
															 "New Database",
															 "biblio",
															 "testadr"});
			this.cmbDatabase.Location = new System.Drawing.Point(8, 72);
			this.cmbDatabase.Name = "cmbDatabase";
			this.cmbDatabase.Size = new System.Drawing.Size(152, 21);
			this.cmbDatabase.TabIndex = 19;
			this.cmbDatabase.Text = "Select Database";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(48, 48);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(112, 20);
			this.txtUser.TabIndex = 18;
			this.txtUser.Text = "guest";
			// 
			// txtPort
			// 
			this.txtPort.Location = new System.Drawing.Point(8, 48);
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(32, 20);
			this.txtPort.TabIndex = 17;
			this.txtPort.Text = "2401";
			// 
			// txtServer
			// 
			this.txtServer.Location = new System.Drawing.Point(8, 24);
			this.txtServer.Name = "txtServer";
			this.txtServer.Size = new System.Drawing.Size(152, 20);
			this.txtServer.TabIndex = 15;
			this.txtServer.Text = "server-1.example";
			// 
			// txtStatus
			// 
			this.txtStatus.Font = new System.Drawing.Font("Tahoma", 10F);
			this.txtStatus.Location = new System.Drawing.Point(16, 144);
			this.txtStatus.Name = "txtStatus";
			this.txtStatus.Size = new System.Drawing.Size(472, 24);
			this.txtStatus.TabIndex = 7;
			this.txtStatus.Text = "";
			// 
			// cmdWord
			// 
			this.cmdWord.Enabled = false;
			this.cmdWord.Location = new System.Drawing.Point(256, 224);
			this.cmdWord.Name = "cmdWord";
			this.cmdWord.Size = new System.Drawing.Size(232, 24);
			this.cmdWord.TabIndex = 8;
			this.cmdWord.Text = "Microsoft Word Docs";
			this.cmdWord.Click += new System.EventHandler(this.cmdWord_Click);
			// 
			// CmdPowerPoint
			// 
			this.CmdPowerPoint.Enabled = false;
			this.CmdPowerPoint.Location = new System.Drawing.Point(256, 288);
			this.CmdPowerPoint.Name = "CmdPowerPoint";
			this.CmdPowerPoint.Size = new System.Drawing.Size(232, 24);
			this.CmdPowerPoint.TabIndex = 9;
			this.CmdPowerPoint.Text = "Microsoft Power Point File\'s";
			this.CmdPowerPoint.Click += new System.EventHandler(this.CmdPowerPoint_Click);
			// 
			// button1
			// 
			this.button1.Enabled = false;
			this.button1.Location = new System.Drawing.Point(16, 256);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(232, 24);
			this.button1.TabIndex = 10;
			this.button1.Text = "Microsoft SQL Server Table";
			// 
			// button2
			// 
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(16, 288);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(232, 24);
			this.button2.TabIndex = 11;
			this.button2.Text = "Oracle Server Table";
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(256, 320);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(232, 24);
			this.button3.TabIndex = 12;
			this.button3.Text = "Acrobat PDF\'s";
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(256, 352);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(232, 24);
			this.button4.TabIndex = 13;
			this.button4.Text = "Outlook Email\'s";
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// cmdXML
			// 
			this.cmdXML.Enabled = false;
			this.cmdXML.Location = new System.Drawing.Point(16, 320);
			this.cmdXML.Name = "cmdXML";
			this.cmdXML.Size = new System.Drawing.Size(232, 24);
			this.cmdXML.TabIndex = 14;
			this.cmdXML.Text = "XML-Import";
			this.cmdXML.Click += new System.EventHandler(this.cmdXML_Click);
			// 
			// cmdText
			// 
			this.cmdText.Enabled = false;
			this.cmdText.Location = new System.Drawing.Point(256, 416);
			this.cmdText.Name = "cmdText";
			this.cmdText.Size = new System.Drawing.Size(232, 24);
			this.cmdText.TabIndex = 15;
			this.cmdText.Text = "Textdateien";
			// 
			// cmdHTML
			// 
			this.cmdHTML.Enabled = false;
			this.cmdHTML.Location = new System.Drawing.Point(256, 384);
			this.cmdHTML.Name = "cmdHTML";
			this.cmdHTML.Size = new System.Drawing.Size(232, 24);
			this.cmdHTML.TabIndex = 16;
			this.cmdHTML.Text = "HTML - File - Import";
			this.cmdHTML.Click += new System.EventHandler(this.cmdHTML_Click);
			// 
			// cmdExcel
			// 
			this.cmdExcel.Enabled = false;
			this.cmdExcel.Location = new System.Drawing.Point(256, 256);
			this.cmdExcel.Name = "cmdExcel";
			this.cmdExcel.Size = new System.Drawing.Size(232, 24);
			this.cmdExcel.TabIndex = 17;
			this.cmdExcel.Text = "Microsoft Excel XLS";
			this.cmdExcel.Click += new System.EventHandler(this.cmdExcel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.button6,
																					this.lblDatabase,
																					this.lblUserID,
																					this.lblUser,
																					this.lblIPnum,
																					this.lblDatabaseCaption,
																					this.lblUserCaption,
																					this.lblPort,
																					this.lblIP});
			this.groupBox1.Location = new System.Drawing.Point(256, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 128);
			this.groupBox1.TabIndex = 18;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Server Information";
			// 
			// button6
			// 
			this.button6.BackColor = System.Drawing.Color.Red;
			this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button6.Location = new System.Drawing.Point(200, 104);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(24, 16);
			this.button6.TabIndex = 20;
			// 
			// lblDatabase
			// 
			this.lblDatabase.Location = new System.Drawing.Point(64, 96);
			this.lblDatabase.Name = "lbldb";
			this.lblDatabase.Size = new System.Drawing.Size(128, 16);
			this.lblDatabase.TabIndex = 7;
			this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDatabase.Click += new System.EventHandler(this.lblDatabase_Click);
			// 
			// lblUserID
			// 
			this.lblUserID.Location = new System.Drawing.Point(64, 72);
			this.lblUserID.Name = "lblUserID";
			this.lblUserID.Size = new System.Drawing.Size(144, 16);
			this.lblUserID.TabIndex = 6;
			this.lblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUser
			// 
			this.lblUser.Location = new System.Drawing.Point(64, 48);
			this.lblUser.Name = "lblPor";
			this.lblUser.Size = new System.Drawing.Size(144, 16);
			this.lblUser.TabIndex = 5;
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIPnum
			// 
			this.lblIPnum.Location = new System.Drawing.Point(64, 24);
			this.lblIPnum.Name = "lblIPnum";
			this.lblIPnum.Size = new System.Drawing.Size(144, 16);
			this.lblIPnum.TabIndex = 4;
			this.lblIPnum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDatabaseCaption
			// 
			this.lblDatabaseCaption.Location = new System.Drawing.Point(8, 96);
			this.lblDatabaseCaption.Name = "Database";
			this.lblDatabaseCaption.Size = new System.Drawing.Size(56, 16);
			this.lblDatabaseCaption.TabIndex = 3;
			this.lblDatabaseCaption.Text = "Database:";
			this.lblDatabaseCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblUserCaption
			// 
			this.lblUserCaption.Location = new System.Drawing.Point(8, 72);
			this.lblUserCaption.Name = "lblUser";
			this.lblUserCaption.Size = new System.Drawing.Size(48, 16);
			this.lblUserCaption.TabIndex = 2;
			this.lblUserCaption.Text = "";
			this.lblUserCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPort
			// 
			this.lblPort.Location = new System.Drawing.Point(8, 48);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(48, 16);
			this.lblPort.TabIndex = 1;
			this.lblPort.Text = "Port:";
			this.lblPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblIP
			// 
			this.lblIP.Location = new System.Drawing.Point(8, 24);
			this.lblIP.Name = "lblIP";
			this.lblIP.Size = new System.Drawing.Size(48, 16);
			this.lblIP.TabIndex = 0;
			this.lblIP.Text = "IP:";
			this.lblIP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmdWWWImport
			// 
			this.cmdWWWImport.Enabled = false;
			this.cmdWWWImport.Location = new System.Drawing.Point(16, 384);
			this.cmdWWWImport.Name = "cmdWWWImport";
			this.cmdWWWImport.Size = new System.Drawing.Size(232, 24);
			this.cmdWWWImport.TabIndex = 19;
			this.cmdWWWImport.Text = "HTML - WWW - Import";
			this.cmdWWWImport.Click += new System.EventHandler(this.cmdWWWImport_Click);
			// 
			// cmdSourcen
			// 
			this.cmdSourcen.Enabled = false;
			this.cmdSourcen.Location = new System.Drawing.Point(16, 416);
			this.cmdSourcen.Name = "cmdSourcen";
			this.cmdSourcen.Size = new System.Drawing.Size(232, 24);
			this.cmdSourcen.TabIndex = 20;
			this.cmdSourcen.Text = "Programm Quellen";
			this.cmdSourcen.Click += new System.EventHandler(this.cmdSourcen_Click);
			// 
			// BtnBatch
			// 
			this.BtnBatch.Enabled = false;
			this.BtnBatch.Location = new System.Drawing.Point(136, 472);
			this.BtnBatch.Name = "BtnBatch";
			this.BtnBatch.Size = new System.Drawing.Size(232, 24);
			this.BtnBatch.TabIndex = 21;
			this.BtnBatch.Text = "Batch-Importe";
			this.BtnBatch.Click += new System.EventHandler(this.button7_Click);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(424, 456);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(64, 40);
			this.button5.TabIndex = 22;
			this.button5.Text = "Property Editor";
			this.button5.Visible = false;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// pnDirect
			// 
			this.pnDirect.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.pictureBox1});
			this.pnDirect.Location = new System.Drawing.Point(16, 8);
			this.pnDirect.Name = "pnDirect";
			this.pnDirect.Size = new System.Drawing.Size(472, 168);
			this.pnDirect.TabIndex = 23;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(160, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(152, 144);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// btnFileSystem
			// 
			this.btnFileSystem.Enabled = false;
			this.btnFileSystem.Location = new System.Drawing.Point(128, 192);
			this.btnFileSystem.Name = "btnFileSystem";
			this.btnFileSystem.Size = new System.Drawing.Size(232, 24);
			this.btnFileSystem.TabIndex = 24;
			this.btnFileSystem.Text = "File System Import";
			this.btnFileSystem.Click += new System.EventHandler(this.btnFileSystem_Click);
			// 
			// ImportConsoleForm
			// 
			this.AcceptButton = this.btnOpenDB;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 509);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnFileSystem,
																		  this.pnDirect,
																		  this.button5,
																		  this.BtnBatch,
																		  this.cmdSourcen,
																		  this.cmdWWWImport,
																		  this.groupBox1,
																		  this.cmdExcel,
																		  this.cmdHTML,
																		  this.cmdText,
																		  this.cmdXML,
																		  this.button4,
																		  this.button3,
																		  this.button2,
																		  this.button1,
																		  this.CmdPowerPoint,
																		  this.cmdWord,
																		  this.txtStatus,
																		  this.groupBox2,
																		  this.cmdAccess});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ImportConsole";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Importer";
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.pnDirect.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each click builds a fresh modeless form, so repeated clicks open several independent
		/// windows; the same pattern applies to every import handler below.
		/// </summary>
		private void cmdAccess_Click(object sender, System.EventArgs e)
		{
			AccessImportForm newAccessImport =  new AccessImportForm();
			newAccessImport.Show();
		}

		private void btnOpenDB_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			txtStatus.Text = "";
			// The port is passed as raw text, and the database is whatever the combo box holds,
			// which may be the default "Select Database" caption.
			bool blnOpen = ServerClient.OpenDatabase(txtServer.Text, txtPort.Text, cmbDatabase.Text);
			if (blnOpen == true)
			{
				// A true return can still carry an error state. With no error the status shows
				// success, error number 15 reports the named database as loaded, and any other
				// error shows its description. The buttons are enabled in all three cases.
				if (!ServerClient.HasError())
					txtStatus.Text = "Open DB successfull!";
				else if (ServerClient.ErrorNumber == 15)
					txtStatus.Text = "\"" + ServerClient.DatabaseName + "\" loaded in the Server!";
				else
					txtStatus.Text = ServerClient.ErrorDescription;

				cmdAccess.Enabled = true;
				cmdXML.Enabled = true;
				cmdHTML.Enabled = true;
				CmdPowerPoint.Enabled = true;
				cmdWord.Enabled = true;
				cmdWWWImport.Enabled = true;
				cmdExcel.Enabled = true;
				cmdSourcen.Enabled = true;
				BtnBatch.Enabled = true;
				btnFileSystem.Enabled = true;
				// The indicator turns from red to green here; the failure branch leaves its colour
				// unchanged.
				button6.BackColor = Color.SpringGreen;

				//Repaint labels
				lblIPnum.Text = ServerClient.ServerHost;
				// The labels are filled from ServerClient, so they show the values the client
				// holds rather than the text boxes. lblUser receives the TCP port.
				lblUser.Text = ServerClient.TcpipPort.ToString();
				lblUserID.Text = ServerClient.ExtraServerField;
				lblDatabase.Text = ServerClient.DatabaseName;
				
			}
			else
			{
				// On failure only the status text changes; button states and labels keep their
				// earlier values.
				txtStatus.Text = "OpenDB failed!";
			}

			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		private void cmdXML_Click(object sender, System.EventArgs e)
		{
			XmlFileReader newXML =  new XmlFileReader();
			newXML.Show();
		}

		private void cmdHTML_Click(object sender, System.EventArgs e)
		{
			HtmlImportForm newHTML = new HtmlImportForm();
			newHTML.Show();
		}

		private void cmdWord_Click(object sender, System.EventArgs e)
		{
			DocReader newWORD = new DocReader();
			newWORD.Show();
		}

		private void cmdExcel_Click(object sender, System.EventArgs e)
		{
			ExcelImportForm newExcel = new ExcelImportForm();
			newExcel.Show();
		}

		private void CmdPowerPoint_Click(object sender, System.EventArgs e)
		{
			PowerPointImportForm newPPoint = new PowerPointImportForm();
			newPPoint.Show();
		}

		/// <summary>
		/// Wired to the database label's Click event, but does nothing.
		/// </summary>
		private void lblDatabase_Click(object sender, System.EventArgs e)
		{
		
		}

		private void cmdWWWImport_Click(object sender, System.EventArgs e)
		{
			HtmlWwwImportForm WWWImport =  new HtmlWwwImportForm();
			WWWImport.Show();
		}

		private void cmdSourcen_Click(object sender, System.EventArgs e)
		{
			ImportForm SM = new ImportForm();
			SM.Show();
		}

		/// <summary>
		/// BtnBatch's Click event is wired to this handler despite its name.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			BatchImportForm BM= new BatchImportForm();
			BM.Show();
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// This shows the shared static instance rather than creating a new one; button5 is
			// hidden by the designer.
			CProp.Show();
		}

		private void btnFileSystem_Click(object sender, System.EventArgs e)
		{
			FileImportForm newFSManager = new FileImportForm();
			newFSManager.Show();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			PdfImportForm PDFFM = new PdfImportForm();
			PDFFM.Show();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			EMailImportForm OLM = new EMailImportForm();
			OLM.Show();
		}
	}
}

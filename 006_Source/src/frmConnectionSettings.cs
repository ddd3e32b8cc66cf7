/*
 * Shows the stored server connections in a list and the details of the chosen one. On Load it
 * reads the connections into a shared CConnectionSettings object, lists every entry from index 1
 * upward and shows entry 1. Add and Change open ConnectionEditDialog on that same object, and
 * Delete removes an entry from it in memory; after each, the list is rebuilt and entry 1 is shown
 * again. OK writes the connections back before closing, while Cancel closes without any write from
 * this form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Dialog for managing the server connections.
	/// </summary>
	public class ConnectionSettingsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the localized texts. The constructor sets it before InitializeComponent, and
		/// ShowConnection and LoadLanguage read it later.
		/// </summary>
		private System.Resources.ResourceManager _rm;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Panel panHeader;
        private System.Windows.Forms.Label lbDes;
        private System.Windows.Forms.Label lbHeadline;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panBorderLeft;
        private System.Windows.Forms.Panel panBorderRight;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Panel panMainFill;
        private System.Windows.Forms.Panel panTopSpacer;
        private System.Windows.Forms.Panel panMainFillLeft;
        private System.Windows.Forms.Panel panMainFillSep;
        private System.Windows.Forms.Panel panLineTop;
        private System.Windows.Forms.Panel panLineBottom;
        private System.Windows.Forms.Panel panLineLeft;
        private System.Windows.Forms.Panel panLineRight;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtUserDomain;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.TextBox txtFTPPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtServerIP;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnChange;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label lbIsActivated;
        private System.Windows.Forms.Label lbServerFTPType;
        private System.Windows.Forms.Label lbCryptConnection;
        private System.Windows.Forms.Label lbFTPType;
        private System.Windows.Forms.Label lbActive;
        private System.Windows.Forms.Label lbDomain;
        private System.Windows.Forms.Label lbUser;
        private System.Windows.Forms.Label lbFTPPort;
        private System.Windows.Forms.Label lbPort;
        private System.Windows.Forms.Label lbServername;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.Label lbCrypt;
        
        /// <summary>
        /// This instance is passed to every ConnectionEditDialog, so changes made there are visible
        /// here once FillList runs again.
        /// </summary>
        private CConnectionSettings _connectionSettings=new CConnectionSettings();
		private System.ComponentModel.Container components = null;
		
		public ConnectionSettingsForm(System.Resources.ResourceManager RM)
		{
			//
			// Required for Windows Form Designer support
			//
			_rm=RM;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing) 
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "" }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { "" }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] { "" }, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionSettingsForm));
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panHeader = new System.Windows.Forms.Panel();
            this.lbDes = new System.Windows.Forms.Label();
            this.lbHeadline = new System.Windows.Forms.Label();
            this.panBorderLeft = new System.Windows.Forms.Panel();
            this.panBorderRight = new System.Windows.Forms.Panel();
            this.panMain = new System.Windows.Forms.Panel();
            this.panMainFill = new System.Windows.Forms.Panel();
            this.lbCryptConnection = new System.Windows.Forms.Label();
            this.lbCrypt = new System.Windows.Forms.Label();
            this.lbServerFTPType = new System.Windows.Forms.Label();
            this.lbFTPType = new System.Windows.Forms.Label();
            this.lbIsActivated = new System.Windows.Forms.Label();
            this.lbActive = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnChange = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.txtUserDomain = new System.Windows.Forms.TextBox();
            this.lbDomain = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lbUser = new System.Windows.Forms.Label();
            this.txtFTPPort = new System.Windows.Forms.TextBox();
            this.lbFTPPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lbPort = new System.Windows.Forms.Label();
            this.txtServerIP = new System.Windows.Forms.TextBox();
            this.lbServername = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lbDescription = new System.Windows.Forms.Label();
            this.panLineRight = new System.Windows.Forms.Panel();
            this.panLineLeft = new System.Windows.Forms.Panel();
            this.panLineBottom = new System.Windows.Forms.Panel();
            this.panLineTop = new System.Windows.Forms.Panel();
            this.panMainFillSep = new System.Windows.Forms.Panel();
            this.panMainFillLeft = new System.Windows.Forms.Panel();
            this.listView = new System.Windows.Forms.ListView();
            this.panTopSpacer = new System.Windows.Forms.Panel();
            this.panBottom.SuspendLayout();
            this.panHeader.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panMainFill.SuspendLayout();
            this.panMainFillLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Controls.Add(this.btnOK);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 397);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(634, 40);
            this.panBottom.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(442, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(538, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Übernehmen";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panHeader
            // 
            this.panHeader.BackColor = System.Drawing.Color.White;
            this.panHeader.Controls.Add(this.lbDes);
            this.panHeader.Controls.Add(this.lbHeadline);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panel2";
            this.panHeader.Size = new System.Drawing.Size(634, 72);
            this.panHeader.TabIndex = 3;
            // 
            // lbDes
            // 
            this.lbDes.BackColor = System.Drawing.Color.White;
            this.lbDes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbDes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbDes.ForeColor = System.Drawing.Color.Black;
            this.lbDes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbDes.Location = new System.Drawing.Point(24, 40);
            this.lbDes.Name = "lbDes";
            this.lbDes.Size = new System.Drawing.Size(680, 32);
            this.lbDes.TabIndex = 2;
            this.lbDes.Text = "Legen Sie hier weitere Server Verbindungen fest";
            // 
            // lbHeadline
            // 
            this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbHeadline.ForeColor = System.Drawing.Color.Black;
            this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbHeadline.Location = new System.Drawing.Point(8, 8);
            this.lbHeadline.Name = "lbHeadline";
            this.lbHeadline.Size = new System.Drawing.Size(720, 25);
            this.lbHeadline.TabIndex = 1;
            this.lbHeadline.Text = "Verbindungen";
            // 
            // panBorderLeft
            // 
            this.panBorderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panBorderLeft.Location = new System.Drawing.Point(0, 72);
            this.panBorderLeft.Name = "panBorderLeft";
            this.panBorderLeft.Size = new System.Drawing.Size(5, 325);
            this.panBorderLeft.TabIndex = 4;
            // 
            // panBorderRight
            // 
            this.panBorderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panBorderRight.Location = new System.Drawing.Point(629, 72);
            this.panBorderRight.Name = "panBorderRight";
            this.panBorderRight.Size = new System.Drawing.Size(5, 325);
            this.panBorderRight.TabIndex = 5;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panMainFill);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(5, 72);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(624, 325);
            this.panMain.TabIndex = 6;
            // 
            // panMainFill
            // 
            this.panMainFill.Controls.Add(this.lbCryptConnection);
            this.panMainFill.Controls.Add(this.lbCrypt);
            this.panMainFill.Controls.Add(this.lbServerFTPType);
            this.panMainFill.Controls.Add(this.lbFTPType);
            this.panMainFill.Controls.Add(this.lbIsActivated);
            this.panMainFill.Controls.Add(this.lbActive);
            this.panMainFill.Controls.Add(this.btnDelete);
            this.panMainFill.Controls.Add(this.btnChange);
            this.panMainFill.Controls.Add(this.btnNew);
            this.panMainFill.Controls.Add(this.txtUserDomain);
            this.panMainFill.Controls.Add(this.lbDomain);
            this.panMainFill.Controls.Add(this.txtUserID);
            this.panMainFill.Controls.Add(this.lbUser);
            this.panMainFill.Controls.Add(this.txtFTPPort);
            this.panMainFill.Controls.Add(this.lbFTPPort);
            this.panMainFill.Controls.Add(this.txtPort);
            this.panMainFill.Controls.Add(this.lbPort);
            this.panMainFill.Controls.Add(this.txtServerIP);
            this.panMainFill.Controls.Add(this.lbServername);
            this.panMainFill.Controls.Add(this.txtDescription);
            this.panMainFill.Controls.Add(this.lbDescription);
            this.panMainFill.Controls.Add(this.panLineRight);
            this.panMainFill.Controls.Add(this.panLineLeft);
            this.panMainFill.Controls.Add(this.panLineBottom);
            this.panMainFill.Controls.Add(this.panLineTop);
            this.panMainFill.Controls.Add(this.panMainFillSep);
            this.panMainFill.Controls.Add(this.panMainFillLeft);
            this.panMainFill.Controls.Add(this.panTopSpacer);
            this.panMainFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMainFill.Location = new System.Drawing.Point(0, 0);
            this.panMainFill.Name = "panMainFill";
            this.panMainFill.Size = new System.Drawing.Size(624, 325);
            this.panMainFill.TabIndex = 1;
            // 
            // lbCryptConnection
            // 
            this.lbCryptConnection.Location = new System.Drawing.Point(392, 224);
            this.lbCryptConnection.Name = "lbCryptConnection";
            this.lbCryptConnection.Size = new System.Drawing.Size(224, 16);
            this.lbCryptConnection.TabIndex = 32;
            // 
            // lbCrypt
            // 
            this.lbCrypt.Location = new System.Drawing.Point(272, 224);
            this.lbCrypt.Name = "lbCrypt";
            this.lbCrypt.TabIndex = 31;
            this.lbCrypt.Text = "Verschlüsselung:";
            // 
            // lbServerFTPType
            // 
            this.lbServerFTPType.Location = new System.Drawing.Point(392, 152);
            this.lbServerFTPType.Name = "lbServerFTPType";
            this.lbServerFTPType.Size = new System.Drawing.Size(224, 16);
            this.lbServerFTPType.TabIndex = 30;
            // 
            // lbFTPType
            // 
            this.lbFTPType.Location = new System.Drawing.Point(272, 152);
            this.lbFTPType.Name = "lbFTPType";
            this.lbFTPType.Size = new System.Drawing.Size(72, 16);
            this.lbFTPType.TabIndex = 29;
            this.lbFTPType.Text = "FTP-Type:";
            // 
            // lbIsActivated
            // 
            this.lbIsActivated.Location = new System.Drawing.Point(392, 40);
            this.lbIsActivated.Name = "lbIsActivated";
            this.lbIsActivated.Size = new System.Drawing.Size(224, 16);
            this.lbIsActivated.TabIndex = 28;
            // 
            // lbActive
            // 
            this.lbActive.Location = new System.Drawing.Point(272, 40);
            this.lbActive.Name = "lbActive";
            this.lbActive.Size = new System.Drawing.Size(100, 16);
            this.lbActive.TabIndex = 27;
            this.lbActive.Text = "Verbindung aktiv:";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(530, 290);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(88, 23);
            this.btnDelete.TabIndex = 26;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnChange
            // 
            this.btnChange.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnChange.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnChange.Location = new System.Drawing.Point(434, 290);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(88, 23);
            this.btnChange.TabIndex = 25;
            this.btnChange.Text = "Change";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(338, 290);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(88, 23);
            this.btnNew.TabIndex = 24;
            this.btnNew.Text = "Add";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // txtUserDomain
            // 
            this.txtUserDomain.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserDomain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserDomain.Location = new System.Drawing.Point(392, 198);
            this.txtUserDomain.Name = "txtUserDomain";
            this.txtUserDomain.Size = new System.Drawing.Size(224, 13);
            this.txtUserDomain.TabIndex = 22;
            this.txtUserDomain.Text = "";
            // 
            // lbDomain
            // 
            this.lbDomain.Location = new System.Drawing.Point(272, 202);
            this.lbDomain.Name = "lbDomain";
            this.lbDomain.Size = new System.Drawing.Size(72, 16);
            this.lbDomain.TabIndex = 21;
            this.lbDomain.Text = "Domain:";
            // 
            // txtUserID
            // 
            this.txtUserID.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserID.Location = new System.Drawing.Point(392, 174);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.Size = new System.Drawing.Size(224, 13);
            this.txtUserID.TabIndex = 20;
            this.txtUserID.Text = "";
            // 
            // lbUser
            // 
            this.lbUser.Location = new System.Drawing.Point(272, 176);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(72, 16);
            this.lbUser.TabIndex = 19;
            this.lbUser.Text = "Benutzer:";
            // 
            // txtFTPPort
            // 
            this.txtFTPPort.BackColor = System.Drawing.SystemColors.Control;
            this.txtFTPPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFTPPort.Location = new System.Drawing.Point(392, 126);
            this.txtFTPPort.Name = "txtServerFTPType";
            this.txtFTPPort.Size = new System.Drawing.Size(224, 13);
            this.txtFTPPort.TabIndex = 17;
            this.txtFTPPort.Text = "";
            // 
            // lbFTPPort
            // 
            this.lbFTPPort.Location = new System.Drawing.Point(272, 128);
            this.lbFTPPort.Name = "lbFTPPort";
            this.lbFTPPort.Size = new System.Drawing.Size(72, 16);
            this.lbFTPPort.TabIndex = 16;
            this.lbFTPPort.Text = "FTP-Port:";
            // 
            // txtPort
            // 
            this.txtPort.BackColor = System.Drawing.SystemColors.Control;
            this.txtPort.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.Location = new System.Drawing.Point(392, 94);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(224, 13);
            this.txtPort.TabIndex = 15;
            this.txtPort.Text = "";
            // 
            // lbPort
            // 
            this.lbPort.Location = new System.Drawing.Point(272, 96);
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(72, 16);
            this.lbPort.TabIndex = 14;
            this.lbPort.Text = "Port:";
            // 
            // txtServerIP
            // 
            this.txtServerIP.BackColor = System.Drawing.SystemColors.Control;
            this.txtServerIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerIP.Location = new System.Drawing.Point(392, 72);
            this.txtServerIP.Name = "txtServerIP";
            this.txtServerIP.Size = new System.Drawing.Size(224, 13);
            this.txtServerIP.TabIndex = 13;
            this.txtServerIP.Text = "";
            // 
            // lbServername
            // 
            this.lbServername.Location = new System.Drawing.Point(272, 72);
            this.lbServername.Name = "lbServername";
            this.lbServername.Size = new System.Drawing.Size(100, 16);
            this.lbServername.TabIndex = 12;
            this.lbServername.Text = "Servername:";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Control;
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Location = new System.Drawing.Point(392, 14);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(224, 13);
            this.txtDescription.TabIndex = 11;
            this.txtDescription.Text = "";
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(272, 16);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(100, 16);
            this.lbDescription.TabIndex = 9;
            this.lbDescription.Text = "Bezeichnung:";
            // 
            // panLineRight
            // 
            this.panLineRight.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLineRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panLineRight.Location = new System.Drawing.Point(623, 6);
            this.panLineRight.Name = "panel5";
            this.panLineRight.Size = new System.Drawing.Size(1, 318);
            this.panLineRight.TabIndex = 8;
            // 
            // panLineLeft
            // 
            this.panLineLeft.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLineLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panLineLeft.Location = new System.Drawing.Point(261, 6);
            this.panLineLeft.Name = "panel4";
            this.panLineLeft.Size = new System.Drawing.Size(1, 318);
            this.panLineLeft.TabIndex = 7;
            // 
            // panLineBottom
            // 
            this.panLineBottom.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLineBottom.Location = new System.Drawing.Point(261, 324);
            this.panLineBottom.Name = "panel3";
            this.panLineBottom.Size = new System.Drawing.Size(363, 1);
            this.panLineBottom.TabIndex = 6;
            // 
            // panLineTop
            // 
            this.panLineTop.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panLineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLineTop.Location = new System.Drawing.Point(261, 5);
            this.panLineTop.Name = "pann";
            this.panLineTop.Size = new System.Drawing.Size(363, 1);
            this.panLineTop.TabIndex = 5;
            // 
            // panMainFillSep
            // 
            this.panMainFillSep.Dock = System.Windows.Forms.DockStyle.Left;
            this.panMainFillSep.Location = new System.Drawing.Point(256, 5);
            this.panMainFillSep.Name = "panMainFillSep";
            this.panMainFillSep.Size = new System.Drawing.Size(5, 320);
            this.panMainFillSep.TabIndex = 4;
            // 
            // panMainFillLeft
            // 
            this.panMainFillLeft.Controls.Add(this.listView);
            this.panMainFillLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panMainFillLeft.Location = new System.Drawing.Point(0, 5);
            this.panMainFillLeft.Name = "panMainFillLeft";
            this.panMainFillLeft.Size = new System.Drawing.Size(256, 320);
            this.panMainFillLeft.TabIndex = 3;
            // 
            // listView
            // 
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(256, 320);
            this.listView.TabIndex = 1;
            this.listView.View = System.Windows.Forms.View.List;
            this.listView.Click += new System.EventHandler(this.listView_Click);
            // 
            // panTopSpacer
            // 
            this.panTopSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTopSpacer.Location = new System.Drawing.Point(0, 0);
            this.panTopSpacer.Name = "panel1";
            this.panTopSpacer.Size = new System.Drawing.Size(624, 5);
            this.panTopSpacer.TabIndex = 2;
            // 
            // ConnectionSettingsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(634, 437);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBorderRight);
            this.Controls.Add(this.panBorderLeft);
            this.Controls.Add(this.panHeader);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConnectionSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Verbindungseinstellungen ";
            this.Load += new System.EventHandler(this.ConnectionSettingsForm_Load);
            this.panBottom.ResumeLayout(false);
            this.panHeader.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panMainFill.ResumeLayout(false);
            this.panMainFillLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void ConnectionSettingsForm_Load(object sender, System.EventArgs e)
		{
			// Replaces the designer's icon with one loaded from an embedded resource stream of the
			// executing assembly.
			System.Reflection.Assembly assembly=System.Reflection.Assembly.GetExecutingAssembly();
			this.Icon=new Icon(assembly.GetManifestResourceStream("BrameRia.RedDog.logo1.ico"));

			// Order matters: connections must be read before FillList and ShowConnection index
			// into them. LoadLanguage runs last and overwrites the designer's default texts.
			_connectionSettings.ReadConnections();
			FillList();
			ShowConnection(1);
			LoadLanguage();
		}

		private void FillList()
		{
			listView.Items.Clear();
			CConnectionSettings.CConnectionSet connection=new CConnectionSettings.CConnectionSet();
			// Starts at 1, so entry 0 is never listed. For example, with Count 4 the list gets
			// three items tagged "1", "2" and "3".
			for(int index=1;index<_connectionSettings._ConnectionsList.Count;index++)
			{
				connection=(CConnectionSettings.CConnectionSet)_connectionSettings._ConnectionsList[index];
				ListViewItem item=new ListViewItem();
				item.Text=connection.sDescription;
				// The tag keeps the item's list index as a string so that the click handlers can
				// map a selected item back to its entry.
				item.Tag=index.ToString();
				listView.Items.Add(item);
			}
		}

		private void ShowConnection(int index)
		{
			// Index 0 and indexes at or past Count do nothing, and the fields keep whatever they
			// showed before. With fewer than two entries, ShowConnection(1) therefore leaves the
			// details empty on Load.
			if(index>0 & index<_connectionSettings._ConnectionsList.Count)
			{
				CConnectionSettings.CConnectionSet connection=new CConnectionSettings.CConnectionSet();
				connection=(CConnectionSettings.CConnectionSet)_connectionSettings._ConnectionsList[index];
				txtDescription.Text=connection.sDescription;
				if(connection.bIsActivated)
				{
					// Yes/No texts come from the resource manager, not from the designer strings.
					lbIsActivated.Text=_rm.GetString("frmConnectionSettings.Yes");
				}
				else
				{
					lbIsActivated.Text=_rm.GetString("frmConnectionSettings.No");
				}
				txtServerIP.Text=connection.sServerName;
				txtPort.Text=connection.sPort;
				txtFTPPort.Text=connection.sFTPPort;
				// The FTP mode is shown in a label, not an editable box, unlike the port fields
				// around it.
				lbServerFTPType.Text=connection.sFTPConnetioMode;
				txtUserID.Text=connection.sUser;
				txtUserDomain.Text=connection.sDomain;
				if(connection.bIsEncryption)
				{
					lbCryptConnection.Text=_rm.GetString("frmConnectionSettings.Yes");
				}
				else
				{
					lbCryptConnection.Text=_rm.GetString("frmConnectionSettings.No");
				}
			}
		}

		private void listView_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With nothing selected, SelectedItems[0] throws, and the empty catch turns the
				// click into a no-op.
				ListViewItem item=listView.SelectedItems[0];
				int index=System.Convert.ToInt32(item.Tag);
				ShowConnection(index);
			}
			catch
			{
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			// ShowDialog blocks until the editor closes, so FillList and ShowConnection below see
			// any entry it added.
			System.Windows.Forms.Form dialog=new ConnectionEditDialog(_connectionSettings,true,-1,_rm);
			dialog.ShowDialog();
			FillList();
			ShowConnection(1);
		}

		private void btnChange_Click(object sender, System.EventArgs e)
		{
			try
			{
				ListViewItem item=listView.SelectedItems[0];
				int index=System.Convert.ToInt32(item.Tag);
				// Passes the selected entry's list index, taken from its tag, to the editor.
				System.Windows.Forms.Form dialog=new ConnectionEditDialog(_connectionSettings,false,index,_rm);
				dialog.ShowDialog();
				FillList();
				ShowConnection(1);
			}
			catch
			{
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Persists every add, change and delete made while the dialog was open, then closes.
			_connectionSettings.WriteConnections();
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without writing, but changes stay in _connectionSettings, which belongs to
			// this form.
			Close();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				ListViewItem item=listView.SelectedItems[0];
				int index=System.Convert.ToInt32(item.Tag);
				// Removing an entry shifts all later entries down by one (deleting 2 of 4 makes
				// the old 3 become 2). FillList rebuilds the tags so they match again. The removal
				// lasts only in memory until OK writes the list.
				_connectionSettings._ConnectionsList.RemoveAt(index);
				FillList();
				ShowConnection(1);
			}
			catch
			{
			}
		}

		private void LoadLanguage()
		{
			// Each key is prefixed with the form name, and the OK button uses the btnAccept key.
			Text=_rm.GetString("frmConnectionSettings.WinTitle");
			lbHeadline.Text=_rm.GetString("frmConnectionSettings.lbHeadline");
			lbDes.Text=_rm.GetString("frmConnectionSettings.lbDes");
			lbDescription.Text=_rm.GetString("frmConnectionSettings.lbDescription");
			lbActive.Text=_rm.GetString("frmConnectionSettings.lbActive");
			lbServername.Text=_rm.GetString("frmConnectionSettings.lbServername");
			lbPort.Text=_rm.GetString("frmConnectionSettings.lbPort");
			lbFTPPort.Text=_rm.GetString("frmConnectionSettings.lbFTPPort");
			lbFTPType.Text=_rm.GetString("frmConnectionSettings.lbFTPType");
			lbUser.Text=_rm.GetString("frmConnectionSettings.lbUser");
			lbDomain.Text=_rm.GetString("frmConnectionSettings.lbDomain");
			lbCrypt.Text=_rm.GetString("frmConnectionSettings.lbCrypt");
			btnNew.Text=_rm.GetString("frmConnectionSettings.btnNew");
			btnChange.Text=_rm.GetString("frmConnectionSettings.btnChange");
			btnDelete.Text=_rm.GetString("frmConnectionSettings.btnDelete");
			btnCancel.Text=_rm.GetString("frmConnectionSettings.btnCancel");
			btnOK.Text=_rm.GetString("frmConnectionSettings.btnAccept");
		}
	}
}

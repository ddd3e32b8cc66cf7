/*
 * A diagnostic window that checks whether a Windows account can log on and what it may reach. The
 * constructor fills the domain and user boxes from the current Windows identity. btnLogin_Click
 * tries several verification routes through Settings.glbUserACLClass, records the first route that
 * worked in accessMethod and stores the account SID in UserSid. The other buttons stay disabled
 * until a login succeeds, and they all use that SID: a file or folder access check, an Outlook
 * store lookup that matches MAPI store IDs against per-user registry values, and an access tree
 * built from the configured search paths. Results are appended as text to rtfBox, and the tree is
 * drawn in treeAcl.
 */
namespace DalbeLia.SearchServer.ACEStructControl
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Management;
	using System.IO;
	using System.Diagnostics;
	using activedsnet;

	/// <summary>
	/// The form owns all state shared between handlers: the chosen logon route, the SID, the
	/// Outlook profile kind and the access map that backs the tree.
	/// </summary>
	public class AccessCheckForm : Form
	{
		private Button btnBrowse;
		private Label lblHasAccess;
		private Button btnCheckSystem;
		private Button btnUserAccess;
		private TextBox txtFilename;
		private TextBox txtDomain;
		private TextBox txtPassword;
		private OpenFileDialog openFileDialog;
		private Label lblPass;
		private Label lblUser;
		private TextBox txtUser;
		private Button btnLogin;
		private FolderBrowserDialog folderBrowserDialog;
		private GroupBox grpbxMain;
		private Label lblSID;
		private Label lblDomain;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Reset by each login attempt and then set to the first route that verified the
		/// credentials; btnUserAccess_Click uses it to choose how the ACL is read.
		/// </summary>
		AccessMethod accessMethod = AccessMethod.Unknwown;
		/// <summary>
		/// Empty until a login succeeds and cleared again on logoff; btnAclTest_Click treats a
		/// length under 3 as "not logged in".
		/// </summary>
		public string UserSid = "";
		/// <summary>
		/// True once any one of the login checks succeeds; only then are the SID lookup and the
		/// other buttons enabled.
		/// </summary>
		bool loggedIn = false;
		/// <summary>
		/// Set by CheckOutlook and read later by RunExpandedOutlookTest to pick the registry path
		/// and value names.
		/// </summary>
		OutlookProfileKind profileKind = OutlookProfileKind.None;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Button btnOutlook;
		private System.Windows.Forms.Button btnAclTest;
		private System.Windows.Forms.TabControl tabResult;
		private System.Windows.Forms.TabPage tabCheck;
		private System.Windows.Forms.TabPage tabAcl;
		private System.Windows.Forms.RichTextBox rtfBox;
		private Crownwood.DotNetMagic.Controls.TreeControl treeAcl;
		private System.Windows.Forms.Button btnLogoff;
		SortedList accessList = new SortedList();

		/// <summary>
		/// Win32 logon import; on success it writes a token handle into phToken, and the caller
		/// must release that handle with CloseHandle.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError=true)]
		public static extern bool LogonUser(
			string pszUsername, 
			string pszDomain, 
			string pszPassword, 
			int dwLogonType, 
			int dwLogonProvider, 
			ref IntPtr phToken );

		/// <summary>
		/// Releases a Win32 handle such as a token returned by LogonUser or DuplicateToken.
		/// </summary>
		[DllImport("kernel32.dll",CharSet=CharSet.Auto)]
		public extern static bool CloseHandle(IntPtr handle);

		/// <summary>
		/// Win32 import that copies an existing token at the given impersonation level into
		/// DuplicateTokenHandle.
		/// </summary>
		[DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		public extern static bool DuplicateToken(IntPtr ExistingTokenHandle, 
			int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);

		public AccessCheckForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			string accountName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
			if(accountName.IndexOf("\\") < 0) accountName = Environment.MachineName + "\\" + accountName;	//ohne Domäne (Linux): lokales Konto
			int separator = accountName.IndexOf("\\");
			string domain = accountName.Substring(0, separator);
			txtDomain.Text = domain;
			txtUser.Text = accountName.Substring(separator + 1);
	
	
		}
		protected override void Dispose(bool disposing)
		{
			// Only on explicit disposal are the designer components, including the timer,
			// disposed; the base class always runs.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Vom Designer generierter Code
		/// <summary>
		/// Designerunterstützung - Ändern Sie nicht
		/// den Inhalt der Methode mit dem Code-Editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lblHasAccess = new System.Windows.Forms.Label();
			this.btnCheckSystem = new System.Windows.Forms.Button();
			this.btnUserAccess = new System.Windows.Forms.Button();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.txtDomain = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.lblPass = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.txtUser = new System.Windows.Forms.TextBox();
			this.btnLogin = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.grpbxMain = new System.Windows.Forms.GroupBox();
			this.btnLogoff = new System.Windows.Forms.Button();
			this.lblSID = new System.Windows.Forms.Label();
			this.lblDomain = new System.Windows.Forms.Label();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.btnOutlook = new System.Windows.Forms.Button();
			this.btnAclTest = new System.Windows.Forms.Button();
			this.tabResult = new System.Windows.Forms.TabControl();
			this.tabCheck = new System.Windows.Forms.TabPage();
			this.rtfBox = new System.Windows.Forms.RichTextBox();
			this.tabAcl = new System.Windows.Forms.TabPage();
			this.treeAcl = new Crownwood.DotNetMagic.Controls.TreeControl();
			this.grpbxMain.SuspendLayout();
			this.tabResult.SuspendLayout();
			this.tabCheck.SuspendLayout();
			this.tabAcl.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.btnBrowse.Enabled = false;
			this.btnBrowse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnBrowse.Location = new System.Drawing.Point(328, 40);
			this.btnBrowse.Name = "button1";
			this.btnBrowse.Size = new System.Drawing.Size(64, 24);
			this.btnBrowse.TabIndex = 44;
			this.btnBrowse.Text = "browse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lblHasAccess
			// 
			this.lblHasAccess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblHasAccess.Location = new System.Drawing.Point(8, 80);
			this.lblHasAccess.Name = "lblHasAccess";
			this.lblHasAccess.Size = new System.Drawing.Size(208, 16);
			this.lblHasAccess.TabIndex = 43;
			this.lblHasAccess.Text = "Result for Access";
			// 
			// btnCheckSystem
			// 
			this.btnCheckSystem.Enabled = false;
			this.btnCheckSystem.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCheckSystem.Location = new System.Drawing.Point(8, 256);
			this.btnCheckSystem.Name = "btnCheckSystem";
			this.btnCheckSystem.Size = new System.Drawing.Size(136, 24);
			this.btnCheckSystem.TabIndex = 42;
			this.btnCheckSystem.Text = "Check System";
			this.btnCheckSystem.Click += new System.EventHandler(btnCheckSystem_Click);
			// 
			// btnUserAccess
			// 
			this.btnUserAccess.Enabled = false;
			this.btnUserAccess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnUserAccess.Location = new System.Drawing.Point(8, 40);
			this.btnUserAccess.Name = "btnUserAccess";
			this.btnUserAccess.Size = new System.Drawing.Size(200, 24);
			this.btnUserAccess.TabIndex = 41;
			this.btnUserAccess.Text = "check user file access";
			this.btnUserAccess.Click += new System.EventHandler(this.btnUserAccess_Click);
			// 
			// txtFilename
			// 
			this.txtFilename.Location = new System.Drawing.Point(8, 16);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(384, 20);
			this.txtFilename.TabIndex = 40;
			this.txtFilename.Text = "c:\\boot.ini";
			// 
			// txtDomain
			// 
			this.txtDomain.Location = new System.Drawing.Point(112, 80);
			this.txtDomain.Name = "txtDomain";
			this.txtDomain.Size = new System.Drawing.Size(264, 20);
			this.txtDomain.TabIndex = 36;
			this.txtDomain.Text = "";
			// 
			// txtPassword
			// 
			this.txtPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtPassword.Location = new System.Drawing.Point(120, 160);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '#';
			this.txtPassword.Size = new System.Drawing.Size(264, 20);
			this.txtPassword.TabIndex = 35;
			this.txtPassword.Text = "";
			// 
			// lblPass
			// 
			this.lblPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblPass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPass.Location = new System.Drawing.Point(16, 160);
			this.lblPass.Name = "lblPass";
			this.lblPass.Size = new System.Drawing.Size(96, 16);
			this.lblPass.TabIndex = 38;
			this.lblPass.Text = "Passwort:";
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblUser.Location = new System.Drawing.Point(16, 134);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(96, 16);
			this.lblUser.TabIndex = 37;
			this.lblUser.Text = "Benutzername:";
			// 
			// txtUser
			// 
			this.txtUser.Location = new System.Drawing.Point(120, 136);
			this.txtUser.Name = "txtUser";
			this.txtUser.Size = new System.Drawing.Size(264, 20);
			this.txtUser.TabIndex = 34;
			this.txtUser.Text = "";
			// 
			// btnLogin
			// 
			this.btnLogin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnLogin.Location = new System.Drawing.Point(316, 112);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(60, 23);
			this.btnLogin.TabIndex = 33;
			this.btnLogin.Text = "Login";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// grpbxMain
			// 
			this.grpbxMain.Controls.Add(this.btnLogoff);
			this.grpbxMain.Controls.Add(this.lblSID);
			this.grpbxMain.Controls.Add(this.lblDomain);
			this.grpbxMain.Controls.Add(this.txtDomain);
			this.grpbxMain.Controls.Add(this.btnLogin);
			this.grpbxMain.Location = new System.Drawing.Point(8, 104);
			this.grpbxMain.Name = "grpbxMain";
			this.grpbxMain.Size = new System.Drawing.Size(384, 144);
			this.grpbxMain.TabIndex = 39;
			this.grpbxMain.TabStop = false;
			// 
			// btnLogoff
			// 
			this.btnLogoff.Enabled = false;
			this.btnLogoff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnLogoff.Location = new System.Drawing.Point(248, 112);
			this.btnLogoff.Name = "btnLogoff";
			this.btnLogoff.Size = new System.Drawing.Size(60, 23);
			this.btnLogoff.TabIndex = 34;
			this.btnLogoff.Text = "Logoff";
			this.btnLogoff.Click += new System.EventHandler(this.btnLogoff_Click);
			// 
			// lblSID
			// 
			this.lblSID.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSID.Location = new System.Drawing.Point(8, 16);
			this.lblSID.Name = "lblSID";
			this.lblSID.Size = new System.Drawing.Size(368, 16);
			this.lblSID.TabIndex = 9;
			// 
			// lblDomain
			// 
			this.lblDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.lblDomain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDomain.Location = new System.Drawing.Point(8, 80);
			this.lblDomain.Name = "lblDomain";
			this.lblDomain.Size = new System.Drawing.Size(88, 16);
			this.lblDomain.TabIndex = 8;
			this.lblDomain.Text = "Domain:";
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// btnOutlook
			// 
			this.btnOutlook.Enabled = false;
			this.btnOutlook.Location = new System.Drawing.Point(288, 72);
			this.btnOutlook.Name = "btnOutlook";
			this.btnOutlook.Size = new System.Drawing.Size(104, 24);
			this.btnOutlook.TabIndex = 45;
			this.btnOutlook.Text = "Outlook Search";
			// 
			// btnAcltest
			// 
			this.btnAclTest.Enabled = false;
			this.btnAclTest.Location = new System.Drawing.Point(288, 256);
			this.btnAclTest.Name = "btnAcltest";
			this.btnAclTest.Size = new System.Drawing.Size(104, 24);
			this.btnAclTest.TabIndex = 46;
			this.btnAclTest.Text = "Acl test";
			this.btnAclTest.Click += new System.EventHandler(this.btnAclTest_Click);
			// 
			// tabResult
			// 
			this.tabResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabResult.Controls.Add(this.tabCheck);
			this.tabResult.Controls.Add(this.tabAcl);
			this.tabResult.Location = new System.Drawing.Point(400, 8);
			this.tabResult.Name = "tabResult";
			this.tabResult.SelectedIndex = 0;
			this.tabResult.Size = new System.Drawing.Size(368, 400);
			this.tabResult.TabIndex = 48;
			// 
			// tabcheck
			// 
			this.tabCheck.Controls.Add(this.rtfBox);
			this.tabCheck.Location = new System.Drawing.Point(4, 22);
			this.tabCheck.Name = "tabcheck";
			this.tabCheck.Size = new System.Drawing.Size(360, 374);
			this.tabCheck.TabIndex = 0;
			this.tabCheck.Text = "Check";
			// 
			// rtfBox
			// 
			this.rtfBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfBox.Location = new System.Drawing.Point(0, 0);
			this.rtfBox.Name = "rtfBox";
			this.rtfBox.Size = new System.Drawing.Size(360, 374);
			this.rtfBox.TabIndex = 33;
			this.rtfBox.Text = "";
			// 
			// tbAcl
			// 
			this.tabAcl.Controls.Add(this.treeAcl);
			this.tabAcl.Location = new System.Drawing.Point(4, 22);
			this.tabAcl.Name = "tbAcl";
			this.tabAcl.Size = new System.Drawing.Size(224, 246);
			this.tabAcl.TabIndex = 1;
			this.tabAcl.Text = "ACL";
			// 
			// treeAcl
			// 
			this.treeAcl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeAcl.FocusNode = null;
			this.treeAcl.GroupFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.treeAcl.HotBackColor = System.Drawing.Color.Empty;
			this.treeAcl.HotForeColor = System.Drawing.Color.Empty;
			this.treeAcl.Location = new System.Drawing.Point(0, 0);
			this.treeAcl.Name = "treeAcl";
			this.treeAcl.SelectedNode = null;
			this.treeAcl.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			this.treeAcl.Size = new System.Drawing.Size(224, 246);
			this.treeAcl.TabIndex = 48;
			this.treeAcl.Text = "treeControl1";
			// 
			// frmUsertest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(776, 419);
			this.Controls.Add(this.tabResult);
			this.Controls.Add(this.btnAclTest);
			this.Controls.Add(this.btnOutlook);
			this.Controls.Add(this.btnCheckSystem);
			this.Controls.Add(this.btnUserAccess);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtUser);
			this.Controls.Add(this.lblPass);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.grpbxMain);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.lblHasAccess);
			this.Name = "frmUsertest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "System user test";
			this.grpbxMain.ResumeLayout(false);
			this.tabResult.ResumeLayout(false);
			this.tabCheck.ResumeLayout(false);
			this.tabAcl.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs three checks in a fixed order: an AD bind, a WMI logon that falls back to a SAM
		/// check, and a second AD bind with the fourth argument set to true. Any single success
		/// sets loggedIn. accessMethod keeps only the first success, so ActiveDirectory wins over
		/// WmiNt, and WmiNt wins over DirectEntry. If all three fail, only the Login button is
		/// enabled again. On success the SID and group list are printed and the dependent buttons
		/// are enabled.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			tabResult.SelectedIndex = 0;
			// Clear the result of any earlier attempt, so a failed retry cannot keep the old
			// method or state.
			accessMethod = AccessMethod.Unknwown;
			loggedIn = false;
			btnLogin.Enabled = false;

			// This assigns the text instead of appending to it, so each login starts a fresh
			// report.
			rtfBox.Text = "===============================================\n";
			rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Prüfung des Benutzers:", 1569796078));
			rtfBox.Text +="===============================================\n";
			rtfBox.Text +="Result for login check of the System:\n\n";
			// The handler blocks the UI thread, so Refresh is needed to show progress between the
			// slow checks.
			rtfBox.Refresh();

			string errorText = "";
			// The uppercased domain is written back to the box, so every later call that reads
			// txtDomain.Text also sees it in upper case.
			txtDomain.Text = txtDomain.Text.ToUpper();

			bool result = false;

			// The first bind passes false as the fourth argument; the third check at the end
			// repeats the call with true.
			result = Settings.glbUserACLClass.VerifyAdBinding(txtDomain.Text, txtUser.Text, txtPassword.Text, false, out errorText, true);

			if(result == true)
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im AD erfolgreich\n\n", 300945417));
				accessMethod = AccessMethod.ActiveDirectory;
				loggedIn = true;
			}
			else
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im AD gescheitert\nGrund:", 1220952229))+errorText+"\n\n";
			}
			rtfBox.Refresh();
			int i = 0;
			// The WMI route counts only when it returns true and also sets the out code i to zero;
			// any other result falls through to the SAM check.
			result = Settings.glbUserACLClass.TryLogonWmi(txtDomain.Text, txtUser.Text, txtPassword.Text, out errorText, out i);
			if((result == true) && (i == 0))
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im NT WMI Service erfolgreich\n\n", 321449110));
				loggedIn = true;
				if(accessMethod == AccessMethod.Unknwown)
				{
					accessMethod = AccessMethod.WmiNt;
				}
			}
			else
			{
				// Reached only when the WMI route failed. A success here is also recorded as
				// WmiNt, so the later access check takes the WMI DACL path.
				result = Settings.glbUserACLClass.VerifyWinNtLogon(txtDomain.Text, txtUser.Text, txtPassword.Text, out errorText);
				if(result == true)
				{
					rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im NT Sam erfolgreich.\n\n", 34243700));
					loggedIn = true;
					if(accessMethod == AccessMethod.Unknwown)
					{
						accessMethod = AccessMethod.WmiNt;
					}
				}
				else
				{
					rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im NT WMI Service gescheitert\nGrund:", 1566464831))+errorText+"\n\n";
				}
			}
			rtfBox.Refresh();

			// This bind counts even when the first two checks failed, and it is the only route
			// that yields DirectEntry.
			result = Settings.glbUserACLClass.VerifyAdBinding(txtDomain.Text, txtUser.Text, txtPassword.Text, true, out errorText, true);

			if(result == true)
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im Exchange Server erfolgreich.\n\n", 1097963053));
				loggedIn = true;
				if(accessMethod == AccessMethod.Unknwown)
				{
					accessMethod = AccessMethod.DirectEntry;
				}
			}
			else
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Anmeldung im AD für ExchangeServer gescheitert\nGrund:", 1874418032))+errorText+"\n\n";
			}
			rtfBox.Refresh();

			// Without any successful check the SID is never resolved, and only the Login button is
			// enabled again.
			if(loggedIn == false)
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Zugriff ohne gültige Anmeldung nicht möglich !", 1322641763));
				btnLogin.Enabled = true;
			}
			else
			{
				rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("User: Anmeldung erfolgreich !\n\nMethode:", 851809461))+accessMethod.ToString();
				// The SID lookup is given accessMethod, so the same logon route is used to resolve
				// the account.
				UserSid = Settings.glbUserACLClass.GetSidByName(txtUser.Text, txtDomain.Text, accessMethod);
				lblSID.Text = UserSid;
				rtfBox.Text +="\n\n===============================================\n";
				rtfBox.Text +="User Test: \n";
				rtfBox.Text +="\n===============================================\n";
				rtfBox.Text +="\n\nUser SID: "+UserSid+"\n";
				// Looks the name up again from the SID, so the report shows whether the two
				// lookups agree.
				rtfBox.Text +="Reverse Name: "+Settings.glbUserACLClass.GetUserNameBySid(UserSid)+"\n\n";
				rtfBox.Text +="Look for groups \n";
				AccessControlManager aclManager = Settings.glbUserACLClass;
				string sid= UserSid;
				AccountInfo account;
				int groupIndex ;
				string groupName ;
				bool found = false;
				// The same user is found again by SID to get its group list; each element of
				// MemberOfGroup is a group name string.
				account = aclManager.FindUserByKey(sid, out found );

				for(groupIndex =0; groupIndex < account.MemberOfGroup.Count; groupIndex ++)
				{
					groupName = (string)account.MemberOfGroup[groupIndex];
					rtfBox.Text +="\tMember of: "+groupName+"\n";

				}

				rtfBox.Text +="===============================================\n";
				// Enabling these buttons is the only gate on the SID-dependent checks, apart from
				// the length test in btnAclTest_Click.
				btnOutlook.Enabled = true;
				btnLogin.Enabled = false;
				this.btnBrowse.Enabled = true;
				this.btnUserAccess.Enabled = true;
				btnCheckSystem.Enabled = true;
				this.btnLogoff.Enabled = true;
				btnAclTest.Enabled = true;

			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		
		/// <summary>
		/// Tests access to the path in txtFilename in two ways. When the path exists, the ACL is
		/// read according to accessMethod: through ADSI for ActiveDirectory, or as a WMI DACL for
		/// any WmiNt variant. DirectEntry matches neither branch, so for it only the direct test
		/// runs. The direct CheckAccess test runs whether the path exists or not.
		/// </summary>
		private void btnUserAccess_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			bool hasAccess = false;
			AccessControlList acl; 
			System.Management.ManagementBaseObject[] dacl;
			// Both files and folders are accepted; for a missing path only the label reports it,
			// and no ACL is read.
			if(File.Exists(txtFilename.Text) || Directory.Exists(txtFilename.Text))
			{
				rtfBox.Text +="\n===============================================\n";
				rtfBox.Text +="File Access Test: \n";
				rtfBox.Text +="===============================================\n";
			
				if(accessMethod == AccessMethod.ActiveDirectory)
				{
					acl = AccessControlHelper.ReadAdsiAccessControlList(txtFilename.Text);
					rtfBox.Text+=" \n\nResult Access test for "+txtFilename.Text+"\n\n";
					hasAccess = Settings.glbUserACLClass.CheckAdAccess(UserSid,acl);
					lblHasAccess.Text = "Access : "+hasAccess.ToString();
					rtfBox.Text+="The User "+txtUser.Text+" has access = "+hasAccess.ToString();
				}
			
				else if(accessMethod == AccessMethod.WmiNt || accessMethod == AccessMethod.WmiNt1 || accessMethod == AccessMethod.WmiNt2)
				{
					rtfBox.Text+=" \n\nResult Access test for "+txtFilename.Text+"\n\n";
					dacl = AccessControlHelper.ReadWmiDacl(txtFilename.Text);
					hasAccess = Settings.glbUserACLClass.CheckWmiAccess(UserSid, dacl);
					lblHasAccess.Text = "Access : "+hasAccess.ToString();
					rtfBox.Text+="The User "+txtUser.Text+" has access = "+hasAccess.ToString();
				}
			}
			else
			{
				lblHasAccess.Text =" File or Folder not Found ";
			}

			rtfBox.Text +="\nDirect path test : \n";
			
			// Checks access from the SID, the path and the domain alone, without reading an ACL
			// here.
			hasAccess = Settings.glbUserACLClass.CheckAccess(UserSid,txtFilename.Text, txtDomain.Text);
			rtfBox.Text+="The User "+txtUser.Text+" has access = "+hasAccess.ToString();
			rtfBox.Text +="\n===============================================\n";
			this.Cursor = System.Windows.Forms.Cursors.Default;

		}
		
		/// <summary>
		/// Runs the full test sequence in one click: a system report, then login, then the file
		/// check, then the Outlook check. Login runs first so that accessMethod and UserSid are set
		/// before the file and Outlook steps use them. The handlers ignore their sender and event
		/// arguments, so passing null is enough.
		/// </summary>
		private void btnCheckSystem_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			btnCheckSystem.Enabled = false;
			tabResult.SelectedIndex = 0;

			rtfBox.Text = "";
			rtfBox.Refresh();

			// The report text comes from the SystemReport property of a new AccessControlEntries
			// instance.
			AccessControlEntries entries = new AccessControlEntries();

			rtfBox.Text = entries.SystemReport;
			btnLogin_Click(null, null);
			btnUserAccess_Click(null, null);
			CheckOutlook(null, null);

			rtfBox.Refresh();
			btnCheckSystem.Enabled = true;
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Finds the user's Outlook profile kind and lists the top-level MAPI folders through
		/// Outlook automation. It then resolves each folder's store path from the registry and
		/// tests access to that file as a local path. When no folders are found it runs the
		/// expanded registry dump instead.
		/// </summary>
		private void CheckOutlook(object sender, System.EventArgs e)
		{
			FolderEntry outlookkey;
			ArrayList folders = new ArrayList();	
	
			rtfBox.Text +="\n===============================================";
			rtfBox.Text +="\nOutlook Test: ";
			rtfBox.Text +="\n===============================================\n\n";

			// Stored in the field so RunExpandedOutlookTest can reuse the same profile kind.
			profileKind = DetectProfileKind(UserSid); 
			rtfBox.Text +="Outlook Found: "+profileKind.ToString()+"\n\n";
	
			folders = ReadOutlookFolders(UserSid, txtDomain.Text);
			rtfBox.Text +="Outlook per direkt access found: "+folders.Count.ToString()+"\n";

			string directPath;
			for(int i=0; i<folders.Count; i++)
			{
				rtfBox.Text +="Entry "+i.ToString()+"=========================================="+"\n";
				try
				{
					outlookkey = (FolderEntry)folders[i];
					// ResolveStorePath fills PstPath and PstFound when a registry store value
					// matches the folder's StoreID, and the updated entry is written back to the
					// list.
					outlookkey = ResolveStorePath(outlookkey,profileKind);
					folders[i] = outlookkey;

					if(outlookkey.PstFound == true)
					{
						rtfBox.Text +="\nReg EntryID : "+outlookkey.EntryID+" (Length: "+outlookkey.EntryID.Length+")\n";
						rtfBox.Text +="Folder : "+outlookkey.FolderName+"\n";
						rtfBox.Text +="Outlook PST Path : "+outlookkey.PstPath+"\n";
						rtfBox.Text +="StoreID : "+outlookkey.StoreID+"\n";
						directPath = outlookkey.PstPath;
						// Turns the UNC form back into a local path, for example
						// "\\DOM\C$\mail\a.pst" becomes "DOM\C$\mail\a.pst", then "C$\mail\a.pst",
						// then "C:\mail\a.pst".
						directPath = directPath.Substring(2); // no Backslash
						directPath = directPath.Substring(directPath.IndexOf("\\")+1);
						directPath = directPath.Replace("$",":");
					
						rtfBox.Text +="Outlook Direkt Path : "+directPath+"\n";
						bool hasAccess = AccessControlHelper.HasAccessForUserOrGroup(directPath, txtUser.Text, txtDomain.Text, UserSid, Settings.glbUserACLClass);
					
						rtfBox.Text +="Acl Reverse Read test : "+hasAccess+"\n";
						rtfBox.Text +="------------------------------------------------\n";
					}
				}
				catch(System.Exception ex)
				{
					rtfBox.Text +="Read error : "+ex.Message+"\n";
					rtfBox.Text +="------------------------------------------------\n";
				}

			}
			// An empty list, including the early return when no profile exists, triggers the
			// detailed registry and folder dump.
			if(folders.Count == 0)
			{
				rtfBox.Text +="No Entries found ???? \n";

				rtfBox.Text +="\n===============================================\n";
				rtfBox.Text +="Expanded Outllook test: \n";
				rtfBox.Text +="===============================================\n";
				RunExpandedOutlookTest();
				rtfBox.Text +="===============================================\n";
			}

			rtfBox.Text +="\n\n";



		}
		
		/// <summary>
		/// Looks in HKEY_USERS under the given SID. The Internet Settings profile key is tried
		/// first and then the Outlook profile key; the first one with at least one subkey decides
		/// the kind. The method returns only InternetSettings, OutlookProfile or None.
		/// </summary>
		private static OutlookProfileKind DetectProfileKind( string sid)
		{
			string keyPath ="";
			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.Users;
			keyPath = sid + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
			ArrayList subKeys = registry.ListSubKeyNames(keyPath);
			if(subKeys.Count > 0)
			{
				return OutlookProfileKind.InternetSettings;
			}
			// einfach Outlook asl Prüfung mit 001f6700 Outlook kann auch ohne Internet sein
			keyPath = sid + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook";
			subKeys = registry.ListSubKeyNames(keyPath);
			if(subKeys.Count > 0)
			{
				return OutlookProfileKind.OutlookProfile;
			}


			return OutlookProfileKind.None;
		}
		

		/// <summary>
		/// Connects to Outlook automation and returns one FolderEntry for each top-level MAPI
		/// folder, holding its name, EntryID, StoreID, SID and domain. It returns an empty list
		/// when the current user has no profile, or when all 8 connection attempts fail.
		/// </summary>
		private ArrayList ReadOutlookFolders(string sid, string domain)
		{
			int retry = 0;

			ArrayList result = new ArrayList();
			Outlook.Application outlookApp = null;

			// This checks HKEY_CURRENT_USER, the profile of the account running the form, not the
			// hive of the SID passed in.
			bool hasProfile = HasOutlookProfile();

			if(hasProfile == false)
			{
				rtfBox.Text +="No Outlook profile found!\n";
				return result;
			}

			// Takes a snapshot of the running Outlook process IDs before connecting, for
			// comparison afterwards.
			Process[] processes = Process.GetProcessesByName("outlook");
			SortedList knownProcesses = new SortedList();


			rtfBox.Text +="Try to connect to outlook \n";
			for(int i =0; i <processes.Length; i++)
			{
				knownProcesses.Add(processes[i].Id, processes[i]);
			}

			Process[] newprocarr;
			int p, index;
			// Each pass makes one connection attempt. retry is raised only on failure, so the
			// eighth failure brings it to 8 and ends the method. DoEvents keeps the window
			// responsive between attempts.
			while(true)
			{
				try
				{
					Application.DoEvents();
					Application.DoEvents();
					rtfBox.Text +=" Start Outlook ("+retry.ToString()+") "+System.DateTime.Now.ToString()+"\n";
					outlookApp = new Outlook.ApplicationClass();
					rtfBox.Text +=" OK  "+System.DateTime.Now.ToString()+"\n";
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();

					// After connecting, IDs found in both snapshots are removed and new IDs are
					// added, so knownProcesses ends up holding the IDs present in only one of the
					// two snapshots.
					newprocarr = Process.GetProcessesByName("outlook");
					for(p=0; p< newprocarr.Length; p++)
					{
						index = knownProcesses.IndexOfKey(newprocarr[p].Id);
						if(index > -1)
						{
							knownProcesses.RemoveAt(index);
						}
						else
						{
							knownProcesses.Add(newprocarr[p].Id, newprocarr[p]);
						}
					}
				}
				catch(System.Exception ex)
				{

					rtfBox.Text +=" Caught Exception ("+retry.ToString()+") "+System.DateTime.Now.ToString()+"\n";
					retry += 1;
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();
					if(retry < 8)
					{
						continue;
					}
					rtfBox.Text +=" No way to connect found\n"+ex.Message+"\n\n";
					return result;
				}
				break;
			}
			rtfBox.Text +=" Connected !\n\n";
			rtfBox.Text +=" ===============================\n";
			Outlook.Folders mapiFolders;
			// GetFirst and GetNext walk the folder collection until null, which yields only
			// top-level stores and not their subfolders.
			mapiFolders = outlookApp.GetNamespace("MAPI").Folders;
			Application.DoEvents();
			Outlook.MAPIFolder folder;
			folder = mapiFolders.GetFirst();
			FolderEntry entry;
			while (folder != null)
			{
				rtfBox.Text +="Foldername: "+folder.Name+"\n";
				rtfBox.Text +="Entry found (1): "+folder.EntryID.ToString()+"\n";
				rtfBox.Text +="StoreID (1): "+folder.StoreID.ToString()+"\n\n";
				entry = new FolderEntry(folder.Name);
				entry.EntryID = folder.EntryID.ToString();
				entry.StoreID = folder.StoreID.ToString();
				// SID and domain travel with the entry because ResolveStorePath reads them to
				// build the registry path and the UNC prefix.
				entry.UserSid = sid;
				entry.Domain = domain;
				result.Add(entry);
				folder = mapiFolders.GetNext();
			}
			rtfBox.Text +=" ===============================\n";
			// Outlook is closed before the entries are returned, so callers get plain data without
			// a live COM object.
			outlookApp .Quit();

			return result;

		}
				

		/// <summary>
		/// True when the current user's Profiles key has at least one subkey.
		/// </summary>
		private bool HasOutlookProfile()
		{
			string keyPath = @"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles";
			ArrayList subKeys;
			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
			subKeys= registry.ListSubKeyNames(keyPath);
			if(subKeys.Count < 1)
			{
				return false;
			}

			return true;

		}
		
		/// <summary>
		/// Finds the registry subkey whose store value, written as hex, equals entry.StoreID, and
		/// builds a UNC path from its name value. Only OutlookProfile uses a different key and name
		/// value; InternetSettings, InternetSettingsLegacy and the default all share one set. If no
		/// subkey matches, the entry comes back unchanged and PstFound keeps its earlier value.
		/// </summary>
		private FolderEntry ResolveStorePath(FolderEntry entry,OutlookProfileKind profileKind)
		{
			string nameKey = "";
			string storeKey = "";
			string entryIdKey = "";
			string keyPath = "";

			string sid = entry.UserSid;

			if(profileKind == OutlookProfileKind.InternetSettings)
			{
				keyPath = sid+@"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
				nameKey = "001e6700";
				storeKey = "01020fff";
				entryIdKey = "01020ff9";
			}
			else if(profileKind == OutlookProfileKind.InternetSettingsLegacy)
			{
				keyPath = sid+@"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
				nameKey = "001e6700";
				storeKey = "01020fff";
				entryIdKey = "01020ff9";
			}
			else if(profileKind == OutlookProfileKind.OutlookProfile)
			{
				keyPath = sid+@"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook";
				nameKey = "001f6700";
				storeKey = "01020fff";
				entryIdKey = "01020ff9";
			}
			else
			{
				keyPath = sid+@"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
				nameKey = "001e6700";
				storeKey = "01020fff";
				entryIdKey = "01020ff9";
			}


			rtfBox.Text +="Search for : \n";
			rtfBox.Text +="Reg: "+keyPath+"\n";
			rtfBox.Text +="Namekey: "+nameKey+"\n";
			rtfBox.Text +="StoreIDKey: "+storeKey+"\n";
			rtfBox.Text +="EntryID: "+entryIdKey+"\n\n";



			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.Users;

			ArrayList subKeys = registry.ListSubKeyNames(keyPath);
			for( int i=0;i<subKeys.Count;i++)
			{
				string subKey = (string)subKeys[i];
				ArrayList valueNames = registry.ListValueNames(keyPath+"\\"+subKey);

				// Only subkeys that hold all three value names are compared; the others are
				// skipped.
				if(valueNames.IndexOf(nameKey) > -1 && valueNames.IndexOf(storeKey) >-1 && valueNames.IndexOf(entryIdKey) > -1)
				{
					/// ok found name key ... and storeid key and entry id
					int index2 = valueNames.IndexOf(storeKey);

					ArrayList values = registry.ReadRegistryValues(keyPath+"\\"+subKey);

					RegistryValue storeValue = (RegistryValue)values[index2];

					string hex = "";
					// Each byte becomes two uppercase hex digits; for example the bytes 0x0A and
					// 0xFF give "0AFF". This is the format compared against entry.StoreID.
					for(int y=0;y<storeValue.BinaryValue.Length;y++)
					{
						// Interpet as Store key
						hex = hex + (storeValue.BinaryValue[y]).ToString("X2");
					}

					if(hex == entry.StoreID)
					{
						rtfBox.Text +="Entry found";
						bool nameFound = false;
						RegistryValue nameValue = (RegistryValue)values[0];
						int index;
						// The name value is searched by lowercase name; the fallback below uses
						// its position in valueNames instead.
						for(index =0;index<values.Count;index++)
						{
							nameValue = (RegistryValue)values[index];
							if(nameValue.Name.ToLower() == nameKey)
							{
								nameFound = true;
								break;
							}
						}
						if(nameFound == false)
						{
							MessageBox.Show("Namekey : "+nameKey+" not found ??");
							index2 = valueNames.IndexOf(nameKey);
							nameValue = (RegistryValue)values[index2];
						}

						string storePath = "";
						// A ValueType of 0 is read as a string; any other type is turned into a
						// hex string in the same way as the store value.
						if(nameValue.ValueType == 0)
						{
							storePath = nameValue.StringValue;
						}
						else
						{
							hex = "";
							for(int z=0;z<nameValue.BinaryValue.Length;z++)
							{
								hex = hex + (nameValue.BinaryValue[z]).ToString("X2");
							}
							storePath = hex;
						}
						try
						{
							// For OutlookProfile the name value is decoded from hex to text before
							// it is used as a path.
							if(profileKind == OutlookProfileKind.OutlookProfile)
							{
								storePath = HexConverter.HexToText(storePath);
							}
							// A drive path such as "C:\x.pst" becomes the share form "C$\x.pst".
							// The catch also covers strings shorter than two characters.
							if(storePath[1] == ':')
							{
								storePath = storePath.Substring(0,1)+"$"+storePath.Substring(2);
							}
						}
						catch
						{
							rtfBox.Text +="Catch bei HexEncoding";
						}
						// With domain DOM this gives "\\DOM\C$\x.pst"; CheckOutlook reverses the
						// step to get a local path. The first matching subkey ends the search.
						storePath = @"\\" + entry.Domain+"\\"+storePath;
						entry.PstPath = storePath;
						entry.PstFound = true;
					
						return entry;
					}
				}
			}

		return entry;
		}

		//////////////////////////////////////////////////////////////////////
		private void RunExpandedOutlookTest()
		{
			string hostname="";
			bool showValues = true;
			int retry=0;

			int slashPos = hostname.IndexOf(@"/");
			if (slashPos > -1)
			{
				hostname = hostname.Substring(0, slashPos);
			}

			// Returns quietly without a current-user profile, or when no SID is shown; the label
			// holds the same SID as UserSid.
			if(HasOutlookProfile() == false)
			{
				return;
			}
            
			string sid = this.lblSID.Text;
			if(sid.Length < 3)
			{
				return;
			}
			string keyPath = "";
		
			string  nameKey = "";
			string storeKey = "";

			// Connect to search for the key in the registry

			if(profileKind == OutlookProfileKind.InternetSettings)
			{
				keyPath = sid + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
				nameKey = "001e6700";
				storeKey = "01020fff";
			}
			else if(profileKind == OutlookProfileKind.OutlookProfile)
			{
				keyPath = sid  + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook";
				nameKey = "001f6700";
				storeKey = "01020fff";
			}
			else
			{
				keyPath = sid + @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Microsoft Outlook Internet Settings";
				nameKey = "001e6700";
				storeKey = "01020fff";
			}

			rtfBox.Text +="Searching in the Reg at : \n";
			rtfBox.Text +=keyPath+"\n";
			rtfBox.Text +="Look for Namekey: "+nameKey+"\n";
			rtfBox.Text +="Look for Storekey: "+storeKey+"\n";

			rtfBox.Text +="Test 1 =============================== \n";
			rtfBox.Text +="====================================== \n";


			RegistryReader registry = new RegistryReader();
			registry.BaseRegistryKey = Microsoft.Win32.Registry.Users;
			
			ArrayList subKeys = registry.ListSubKeyNames(keyPath);

			
			rtfBox.Text += "Result found under regkey: "+subKeys.Count.ToString()+"\n\n";

			// Collects the values of each subkey for the store ID lookup in Test 3.
			ArrayList valueLists = new ArrayList();
			/// Test 1 Alle Einträge im Outlook direkt lesen und anzeigen
			for(int entry=0;entry<subKeys.Count;entry++)
			{
				rtfBox.Text +="\nEntry "+entry.ToString()+"---------------------------\n";
			
				try
				{
					string subKey = (string)subKeys[entry];
					registry.ListValueNames(keyPath+"\\"+subKey);
					ArrayList values = registry.ReadRegistryValues(keyPath+"\\"+subKey);
					valueLists.Add(values);

					for(int xx=0;xx<values.Count;xx++)
					{
						try
						{
							RegistryValue value = (RegistryValue)values[xx];
					
							// A ValueType of 0 is shown as a string; any other type is shown as
							// uppercase hex bytes.
							if(value.ValueType == 0)
							{
								if(showValues == true)
								{
									rtfBox.Text += value.Name+": >"+value.StringValue+"<\n";
								}
							}
							else
							{
								string vs= "";
								for(int y=0;y<value.BinaryValue.Length;y++)
								{
									vs = vs + ((value.BinaryValue[y]).ToString("X2"));
								}
								if(showValues == true)
								{
									rtfBox.Text += value.Name+": >"+vs+"<\n";

								}
							}
						}
						catch
						{
							rtfBox.Text +="Key not readable\n";
						}
					}
				}
				catch(System.Exception ex)
				{
					rtfBox.Text +="Exception: "+ex.Message+"\n";
				}
			}
			rtfBox.Text +="\n==============================\n\n";




			/// Test Find possible entries to get the outlook path
			rtfBox.Text +="Test 2 =============================== \n";
			rtfBox.Text +="====================================== \n";
			rtfBox.Text +="\nPossible Entries =========================\n\n";
			string decoded = "";
			int ab = 0;
			// Filters subKeys in place: matching subkeys advance ab, while others are removed
			// without advancing, because RemoveAt moves the next item into slot ab.
			while(ab<subKeys.Count)
			{
				string subKey = (string)subKeys[ab];
				ArrayList valueNames = registry.ListValueNames(keyPath+"\\"+subKey);
				if(valueNames.IndexOf(nameKey) >-1)
				{
					rtfBox.Text +="Entry "+ab.ToString()+"---------------------------\n";
					ArrayList values = registry.ReadRegistryValues(keyPath+"\\"+subKey);
					valueLists.Add(values);
					for(int v=0;v<values.Count;v++)
					{
						RegistryValue value = (RegistryValue)values[v];
						if(value.ValueType == 0)
						{
							// String values are also passed through HexToText, so the decoded text
							// is shown next to the raw value.
							decoded = HexConverter.HexToText(value.StringValue);
							if(showValues == true)
							{
								rtfBox.Text += value.Name+": >"+value.StringValue+"< ("+decoded+")\n";
							}
						}
						else
						{
							string vs= "";
							for(int y=0;y<value.BinaryValue.Length;y++)
							{
								vs = vs + ((value.BinaryValue[y]).ToString("X2"));
							}
							decoded = HexConverter.HexToText(vs);
							if(showValues == true)
							{
								rtfBox.Text += value.Name+": >"+vs+"< ("+decoded+")\n";
							}
						}
					}
					ab++;
				}
				else
				{
					subKeys.RemoveAt(ab);
				}
			}
			Outlook.Application outlook = null;
			// retry keeps counting from the start of the method, so at most 8 connection attempts
			// are made; when all fail the method returns without calling Test 3 or Quit.
			while(true)
			{
				try
				{
					outlook = new Outlook.ApplicationClass();
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();
					Application.DoEvents();
					
				}
				catch
				{
					retry+=1;
					if(retry < 8)
					{
						continue;
					}
					return;
				}
				break;
			}
			
			Outlook.Folders mapiFolders;
			mapiFolders = outlook.GetNamespace("MAPI").Folders;
			Application.DoEvents();
		
			Outlook.MAPIFolder folder;
			Application.DoEvents();
			folder = mapiFolders.GetFirst();
			Application.DoEvents();

			rtfBox.Text +="\n==============================\n\n";
			rtfBox.Text +="Test 3 =============================== \n";
			rtfBox.Text +="====================================== \n";
			while (folder != null)
			{
				rtfBox.Text +="Folder: "+folder.Name+" \n";
				// Reading UserPermissions decides the folder kind: if the read succeeds it is
				// reported as public, and if it throws the folder is handled as private in the
				// catch.
				try
				{
					object permissions = folder.UserPermissions;
					rtfBox.Text +="Permissions found = public folder\n";
					Console.WriteLine("Permissions found = öffentlicher Ordner : "+folder.Name);
				}
				catch
				{
					rtfBox.Text +="No Permissions found = private folder\n";
					Console.WriteLine("Keine Permissions = persönlicher Ordner : "+folder.Name);
					string entryId = folder.EntryID;
					string storeId = folder.StoreID;
					string pstPath = "";
					string folderName = folder.Name;
					// Scans every collected value list for a store value whose hex form equals
					// this folder's StoreID, then takes the name value's string from that list.
					// The last match wins, and pstPath stays empty when none matches.
					for(int listIndex = 0; listIndex < valueLists.Count;listIndex++)
					{
						ArrayList values;
						values = (ArrayList)valueLists[listIndex];
					
						for(int x = 0 ; x <values.Count; x++)
						{
							RegistryValue storeValue = (RegistryValue)values[x];
							if(storeValue.Name.ToLower() == storeKey)
							{
								string p = "";
								for(int b8 = 0 ; b8 < storeValue.BinaryValue.Length;b8++)
								{
									p =p + storeValue.BinaryValue[b8].ToString("X2");
								}
								if(storeId == p)
								{
									for(int by = 0; by < values.Count; by++)
									{
										RegistryValue nameValue = (RegistryValue)values[by];
										if(nameValue.Name.ToLower() == nameKey)
										{
											pstPath = nameValue.StringValue;
										}

									}
								}
							}
						}
					}
					rtfBox.Text +="EntryID: "+entryId+"\n";
					rtfBox.Text +="StoreID: "+storeId+"\n";
					Outlook.NameSpace mapi = outlook.GetNamespace("MAPI");
					Outlook.Recipient currentUser = mapi .CurrentUser;
					rtfBox.Text +=string.Intern(BrameRia.Connection.LocalizedText.cc381ffa3ede662f("Username: ", 820709520))+currentUser.Name+"\n";
					rtfBox.Text +="Foldername:"+folderName+"\n";
					rtfBox.Text +="Pfad:"+pstPath+"\n";
					rtfBox.Text +="----------------------------------------\n\n";
					Console.WriteLine();

				}
				folder = mapiFolders.GetNext();
				Application.DoEvents();

			}
			// Outlook is closed, and the pending messages are pumped before returning.
			outlook.Quit();
			Application.DoEvents();
			Application.DoEvents();
		}

		//////////////////////////////////////////////////////////////////////        
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			string filter = "";
			// An empty filter string puts no file-type restriction on the dialog.
			openFileDialog.Filter = filter;
			openFileDialog.InitialDirectory  = @"c:\";
			openFileDialog.Multiselect = false;
			DialogResult dialogResult = openFileDialog.ShowDialog();
			// Cancel leaves the current path in txtFilename unchanged.
			if(dialogResult == DialogResult.Cancel)
			{
				return;
			}
			txtFilename.Text = openFileDialog.FileName;
		}
		/// <summary>
		/// Empty Tick handler.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Builds a tree of access results for every search path in Settings.AuxiliaryData.Entries
		/// and for each of their parent folders. Requires a logged-in SID.
		/// </summary>
		private void btnAclTest_Click(object sender, System.EventArgs e)
		{
			tabResult.SelectedIndex = 1;
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			string rethmod ="";
			if(UserSid.Length < 3)
			{
				MessageBox.Show("Please login!");
				return;
			}
			bool accessok = false;
			bool ipaddress = false;

			// Results from an earlier run are dropped, so the tree shows only this run.
			accessList.Clear();	            
			int index = -1;

			/// Testing and merging from Dir path
			SortedList searchPaths = Settings.AuxiliaryData.Entries;

			string path = "";
			for (int i = 0; i < searchPaths.Count; i++)
			{
				ipaddress = false;
				path = (string)searchPaths.GetKey(i);
				// LookupKey puts a string into rethmod; a value 48 characters long that parses as
				// hex sets ipaddress.
				Settings.SearchIndexer.LookupKey(path, out rethmod);
				if(rethmod.Length == 48)
				{
					string strNum = rethmod;
					System.Globalization.NumberStyles res = System.Globalization.NumberStyles.HexNumber
						| System.Globalization.NumberStyles.AllowTrailingWhite
						| System.Globalization.NumberStyles.AllowLeadingWhite;

					System.Numerics.BigInteger d;
					if(System.Numerics.BigInteger.TryParse(strNum, res, null, out d))
					{
						ipaddress = true;
					}
				}
                
				string dirpath = path;
				// UNC paths are stored without the leading \\ and checked once as given; for
				// example "\\srv\share\dir" is stored as "srv\share\dir".
				if(dirpath.StartsWith(@"\\"))
				{
					dirpath = dirpath.Substring(2);
					index = accessList.IndexOfKey(dirpath);
					if(index < 0)
					{
						accessok = Settings.glbUserACLClass.CheckAccess(UserSid,path, txtDomain.Text);
						accessList.Add(dirpath, accessok);
					}
				}
				if(dirpath.StartsWith(@"http://"))
				{
					dirpath = dirpath.Substring(7);
					dirpath = dirpath.Replace("/", @"\");
					index = accessList.IndexOfKey(dirpath);
					accessok = true;
					if(index < 0)
					{
						accessList.Add(dirpath, accessok);
					}
				}

				// Walks up the parents by cutting at the last backslash: "srv\share\dir" adds
				// "srv\share" and then "srv", each checked once as "\\srv\share" and "\\srv". When
				// ipaddress is set, no check runs, and the parents take the accessok value from
				// the latest check. Other paths get only their parents added, not the path itself.
				int separator = dirpath.LastIndexOf("\\");
				while(separator > -1)
				{
					dirpath = dirpath.Substring(0, separator);
					index = accessList.IndexOfKey(dirpath);
					if(index < 0)
					{
						if(ipaddress == false)
						{
							accessok = Settings.glbUserACLClass.CheckAccess(UserSid,@"\\"+dirpath, txtDomain.Text);
						}
						accessList.Add(dirpath, accessok);
					}
					separator = dirpath.LastIndexOf("\\");
				}
			}
			treeAcl.Nodes.Clear();

			Crownwood.DotNetMagic.Controls.Node ne;
			for (int i = 0; i < accessList.Count; i++)
			{
				string key = (string)accessList.GetKey(i);
				accessok = (bool)accessList.GetByIndex(i);
				// Keys without a backslash are the roots; SortedList keeps them in key order.
				// Green marks access and red marks no access.
				if(key.IndexOf("\\") < 0)
				{ 
					ne = new Crownwood.DotNetMagic.Controls.Node(key);
					if(accessok == true)
					{
						ne.BackColor = System.Drawing.Color.Chartreuse;
					}
					else
					{
						ne.BackColor = System.Drawing.Color.Tomato;
					}
					treeAcl.Nodes.Add(ne);

					AddChildNodes(key, ne, 0);
				}
			}
			treeAcl.ExpandAll();
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Adds one node for each direct child of basestring under parentNode, using the same
		/// colours, and then recurses with the longer path. Recursion stops at keys that have no
		/// children.
		/// </summary>
		private void AddChildNodes(string basestring, Crownwood.DotNetMagic.Controls.Node parentNode, int level)
		{
			SortedList children = new SortedList();
			children = GetChildEntries(basestring);

			for(int i=0; i<children.Count;i++)
			{
				string key ="";
				key = (string)children. GetKey(i);
				bool accessok = false;
				accessok = (bool)children.GetByIndex(i);

				Crownwood.DotNetMagic.Controls.Node ne = new Crownwood.DotNetMagic.Controls.Node(key);
				if(accessok == true)
				{
					ne.BackColor = System.Drawing.Color.Chartreuse;
				}
				else
				{
					ne.BackColor = System.Drawing.Color.Tomato;
				}
				parentNode.Nodes.Add(ne);
				AddChildNodes(basestring + @"\" +  key, ne, level + 1);
			}
			return ;
		}
		/// <summary>
		/// Scans the whole access map and returns only the direct children of basestring, keyed by
		/// the last path segment. For base "srv" with keys "srv\share" and "srv\share\dir", only
		/// "share" is returned. The trailing backslash in the test stops "srv2" from matching
		/// "srv".
		/// </summary>
		private SortedList GetChildEntries(string basestring)
		{
			// Entnimmt aus der Statusliste alle Zweige auf einer Ebene eines gegebenen Springbegriffs
			SortedList children = new SortedList();

			for (int i = 0; i < accessList.Count; i++)
			{
				string main = (string)accessList.GetKey(i);
				bool accessok = (bool)accessList.GetByIndex(i);

				bool isChild = main.StartsWith(basestring + @"\");
				if (isChild == true)
				{
					string tmppath = main.Substring(basestring.Length + 1);
					if (tmppath.IndexOf(@"\") < 0)
					{
						if (children.IndexOfKey(tmppath) < 0)
						{
							children.Add(tmppath, accessok);
						}
					}
				}

			}
			return children;
		}
		
		/// <summary>
		/// Returns the UI to its state before login. accessMethod, loggedIn and accessList are left
		/// as they are, but btnLogin_Click and btnAclTest_Click reset them before using them.
		/// </summary>
		private void btnLogoff_Click(object sender, EventArgs e)
		{
			btnOutlook.Enabled = false;
			btnLogin.Enabled = true;
			this.btnBrowse.Enabled = false;
			this.btnUserAccess.Enabled = false;
			this.btnCheckSystem.Enabled = false;
			this.btnLogoff.Enabled = false;
			btnAclTest.Enabled = false;

			rtfBox.Text = "";
			treeAcl.Nodes.Clear();
			UserSid = "";
			this.lblSID.Text = "";
		}
	}
}

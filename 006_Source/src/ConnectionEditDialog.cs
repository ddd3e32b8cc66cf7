using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.RedDog.SearchDlg
{
	/// <summary>
	/// Eine Serververbindung anlegen oder ändern (aus ConnectionSettingsForm: Neu / Ändern).
	/// Übernehmen schreibt die Felder in die Liste der CConnectionSettings; gespeichert wird mit dem OK der Verbindungseinstellungen.
	/// </summary>
	public class ConnectionEditDialog : System.Windows.Forms.Form
	{
		private System.Resources.ResourceManager _rm;
		private CConnectionSettings _connectionSettings;
		private bool _isNew;
		private int _index;
		private int _top = 12;

		private System.Windows.Forms.TextBox txtDescription = new TextBox();
		private System.Windows.Forms.CheckBox cboxActive = new CheckBox();
		private System.Windows.Forms.TextBox txtServerName = new TextBox();
		private System.Windows.Forms.TextBox txtPort = new TextBox();
		private System.Windows.Forms.TextBox txtFTPPort = new TextBox();
		private System.Windows.Forms.TextBox txtDatabase = new TextBox();
		private System.Windows.Forms.TextBox txtUser = new TextBox();
		private System.Windows.Forms.TextBox txtDomain = new TextBox();
		private System.Windows.Forms.TextBox txtPassword = new TextBox();
		private System.Windows.Forms.CheckBox cboxSavePassword = new CheckBox();
		private System.Windows.Forms.CheckBox cboxAutoLogin = new CheckBox();
		private System.Windows.Forms.Button btnOK = new Button();
		private System.Windows.Forms.Button btnCancel = new Button();

		public ConnectionEditDialog(CConnectionSettings ConnectionSettings, bool IsNew, int Index, System.Resources.ResourceManager RM)
		{
			_rm = RM;
			_connectionSettings = ConnectionSettings;
			_isNew = IsNew;
			_index = Index;
			InitializeComponent();

			CConnectionSettings.CConnectionSet connection = new CConnectionSettings.CConnectionSet();
			if (!_isNew)
				connection = (CConnectionSettings.CConnectionSet)_connectionSettings._ConnectionsList[_index];
			txtDescription.Text = connection.sDescription;
			cboxActive.Checked = connection.bIsActivated;
			txtServerName.Text = connection.sServerName;
			txtPort.Text = connection.sPort;
			txtFTPPort.Text = connection.sFTPPort;
			txtDatabase.Text = connection.sServerDatabase;
			txtUser.Text = connection.sUser;
			txtDomain.Text = connection.sDomain;
			txtPassword.Text = connection.sUPW;
			cboxSavePassword.Checked = connection.bSavePW;
			cboxAutoLogin.Checked = connection.bAutoLogin;
		}

		private void InitializeComponent()
		{
			AddRow("frmConnectionSettings.lbDescription", txtDescription);
			AddRow("frmConnectionSettings.lbActive", cboxActive);
			AddRow("frmConnectionSettings.lbServername", txtServerName);
			AddRow("frmConnectionSettings.lbPort", txtPort);
			AddRow("frmConnectionSettings.lbFTPPort", txtFTPPort);
			AddRow("frmConnectionEdit.lbDatabase", txtDatabase);
			AddRow("frmConnectionSettings.lbUser", txtUser);
			AddRow("frmConnectionSettings.lbDomain", txtDomain);
			AddRow("frmConnectionEdit.lbPassword", txtPassword);
			AddRow(null, cboxSavePassword);
			AddRow(null, cboxAutoLogin);
			txtPassword.PasswordChar = '*';
			cboxSavePassword.Text = _rm.GetString("frmConnectionEdit.cboxSavePassword");
			cboxAutoLogin.Text = _rm.GetString("frmConnectionEdit.cboxAutoLogin");

			btnOK.Text = _rm.GetString("frmConnectionSettings.btnAccept");
			btnOK.Location = new Point(152, _top + 8);
			btnOK.Size = new Size(88, 23);
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Click += new System.EventHandler(this.btnOK_Click);
			btnCancel.Text = _rm.GetString("frmConnectionSettings.btnCancel");
			btnCancel.Location = new Point(248, _top + 8);
			btnCancel.Size = new Size(88, 23);
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);

			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(348, _top + 44);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = _rm.GetString("frmConnectionEdit.WinTitle");
		}

		/// <summary>
		/// Eine Zeile: Beschriftung links, Eingabefeld rechts
		/// </summary>
		private void AddRow(string LabelKey, Control Field)
		{
			if (LabelKey != null)
			{
				Label label = new Label();
				label.Text = _rm.GetString(LabelKey);
				label.Location = new Point(12, _top + 3);
				label.Size = new Size(120, 16);
				Controls.Add(label);
			}
			Field.Location = new Point(136, _top);
			Field.Size = new Size(200, 20);
			Controls.Add(Field);
			_top += 26;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			CConnectionSettings.CConnectionSet connection = new CConnectionSettings.CConnectionSet();
			if (!_isNew)
				connection = (CConnectionSettings.CConnectionSet)_connectionSettings._ConnectionsList[_index];
			connection.sDescription = txtDescription.Text;
			connection.bIsActivated = cboxActive.Checked;
			connection.sServerName = txtServerName.Text;
			connection.sPort = txtPort.Text;
			connection.sFTPPort = txtFTPPort.Text;
			connection.sServerDatabase = txtDatabase.Text;
			connection.sUser = txtUser.Text;
			connection.sDomain = txtDomain.Text;
			connection.sUPW = txtPassword.Text;
			connection.bSavePW = cboxSavePassword.Checked;
			connection.bAutoLogin = cboxAutoLogin.Checked;
			if (_isNew)
				_connectionSettings._ConnectionsList.Add(connection);
			Close();
		}
	}
}

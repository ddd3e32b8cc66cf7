using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Filterfenster E-Mail: sucht die Begriffe in Absender, An, Cc, Betreff und Nachricht.
	/// SearchForm hängt die Felder an die Suchanfrage an (SenderName=, To=, CC=, Subject=, Body=).
	/// </summary>
	public class EmailFilterGroup : Form
	{
		private EventHandler arrowClickHandler;
		private ButtonWithStyle styleButton;
		private ResourceManager resourceManager;
		private TitleBar titleBar;
		private Panel mainPanel;
		public CheckBox emailFieldsCheckBox;
		public TextBox emailSenderNameTextBox;
		public TextBox emailToTextBox;
		public TextBox emailCCTextBox;
		public TextBox emailSubjectTextBox;
		public TextBox emailMessageTextBox;

		public EmailFilterGroup(string preText, string text, string postText, ArrowButton arrow, EventHandler arrowClick,
			ButtonWithStyle btnE, string sLanguage, ResourceManager RM)
		{
			resourceManager = RM;
			InitializeComponent();
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;

			styleButton = btnE;
			titleBar.Text = preText;
			titleBar.ArrowButton = arrow;
			titleBar.Style = VisualStyle.Office2003;
			titleBar.Dock = DockStyle.Top;
			arrowClickHandler = arrowClick;
		}

		private void InitializeComponent()
		{
			titleBar = new TitleBar();
			mainPanel = new Panel();
			emailFieldsCheckBox = new CheckBox();
			SuspendLayout();

			titleBar.Name = "titleBar";
			titleBar.Size = new Size(24, 24);
			titleBar.ButtonClick += new EventHandler(TitleBar_ButtonClick);

			emailFieldsCheckBox.Name = "cbtnFilterEMailActive";
			emailFieldsCheckBox.FlatStyle = FlatStyle.Flat;
			emailFieldsCheckBox.Location = new Point(8, 4);
			emailFieldsCheckBox.Size = new Size(184, 24);
			emailFieldsCheckBox.Text = resourceManager.GetString("frmSearchDlgXP.EMailSearchActive");
			emailFieldsCheckBox.CheckedChanged += new EventHandler(EmailFieldsCheckBox_CheckedChanged);
			mainPanel.Controls.Add(emailFieldsCheckBox);

			emailSenderNameTextBox = AddField("txtEMailSenderName", "frmSearchDlgXP.EMailSender", 0);
			emailToTextBox = AddField("txtEMailTo", "frmSearchDlgXP.EMailTo", 1);
			emailCCTextBox = AddField("txtEMailCC", "frmSearchDlgXP.EMailCC", 2);
			emailSubjectTextBox = AddField("txtEMailSubject", "frmSearchDlgXP.EMailSubject", 3);
			emailMessageTextBox = AddField("txtEMailMessage", "frmSearchDlgXP.EMailBody", 4);

			mainPanel.Name = "panEMailMain";
			mainPanel.Dock = DockStyle.Fill;
			mainPanel.AutoScroll = true;
			mainPanel.BackColor = Color.White;

			Controls.Add(mainPanel);
			Controls.Add(titleBar);
			Name = "EMailFilter";
			Size = new Size(368, 330);
			BackColor = Color.White;
			ResumeLayout(false);
		}

		// Beschriftung und Eingabefeld untereinander, je Feld 44 Pixel
		private TextBox AddField(string name, string labelKey, int row)
		{
			Label label = new Label();
			label.Location = new Point(8, 32 + row * 44);
			label.Size = new Size(184, 16);
			label.Text = resourceManager.GetString(labelKey);
			TextBox box = new TextBox();
			box.Name = name;
			box.Location = new Point(8, 48 + row * 44);
			box.Size = new Size(184, 20);
			box.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			mainPanel.Controls.Add(label);
			mainPanel.Controls.Add(box);
			return box;
		}

		private void EmailFieldsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			styleButton.Pushed = emailFieldsCheckBox.Checked;
		}

		private void TitleBar_ButtonClick(object sender, EventArgs e)
		{
			if (arrowClickHandler != null)
				arrowClickHandler(sender, e);
		}

		public TitleBar TitleBarControl
		{
			get { return titleBar; }
		}

		public Size TitleBarSize
		{
			get { return new Size(23, 23); }
		}
	}
}

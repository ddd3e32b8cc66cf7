using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.FileWatcher
{
	/// <summary>
	/// A message with a bold headline, e.g. the summary at the end of an import.
	/// </summary>
	public class MessageDialog : Form
	{
		private Label headLabel;
		private TextBox messageBox;
		private Button okButton;
		private Button cancelButton;

		/// <param name="withCancel">also a Cancel button (DialogResult.Cancel)</param>
		/// <param name="title">the window title</param>
		public MessageDialog(string head, string text, bool withCancel, string title)
		{
			headLabel = new Label();
			messageBox = new TextBox();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			headLabel.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
			headLabel.Location = new Point(12, 12);
			headLabel.Size = new Size(396, 24);
			headLabel.Text = head;
			messageBox.Location = new Point(12, 44);
			messageBox.Multiline = true;
			messageBox.ReadOnly = true;
			messageBox.ScrollBars = ScrollBars.Vertical;
			messageBox.Size = new Size(396, 140);
			messageBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(228, 194);
			okButton.Size = new Size(88, 24);
			okButton.Text = "OK";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(320, 194);
			cancelButton.Size = new Size(88, 24);
			cancelButton.Text = "Abbrechen";
			cancelButton.Visible = withCancel;
			if (!withCancel)
			{
				okButton.Location = cancelButton.Location;
			}
			ClientSize = new Size(420, 230);
			Controls.Add(headLabel);
			Controls.Add(messageBox);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = withCancel ? cancelButton : okButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = title;
			ResumeLayout(false);
		}
	}
}

using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace BrameRia.RedDog.MsgDialog
{
	/// <summary>
	/// Zeigt einen Server- oder XML-Fehler: Titel, Meldung und OK.
	/// Ist rawText gesetzt, ist die Meldung die rohe Serverantwort und wird ohne Umbruch gezeigt.
	/// </summary>
	public class ErrorDialog : Form
	{
		private TextBox MessageTextBox;
		private Button okButton;
		private ResourceManager resourceManager;

		public ErrorDialog(string title, string message, bool rawText, ResourceManager RM)
		{
			resourceManager = RM;

			MessageTextBox = new TextBox();
			MessageTextBox.Multiline = true;
			MessageTextBox.ReadOnly = true;
			MessageTextBox.WordWrap = !rawText;
			MessageTextBox.ScrollBars = rawText ? ScrollBars.Both : ScrollBars.Vertical;
			MessageTextBox.Dock = DockStyle.Fill;
			MessageTextBox.Text = message;

			okButton = new Button();
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Dock = DockStyle.Bottom;

			Text = title;
			ClientSize = new Size(480, 260);
			StartPosition = FormStartPosition.CenterParent;
			AcceptButton = okButton;
			Controls.Add(MessageTextBox);
			Controls.Add(okButton);
		}
	}
}

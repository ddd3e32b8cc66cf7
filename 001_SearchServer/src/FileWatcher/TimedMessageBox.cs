using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrameRia.FileWatcher
{
	/// <summary>
	/// A notice that closes itself after the given seconds (so that an unattended index update goes on).
	/// </summary>
	public class TimedMessageBox : Form
	{
		private Label textLabel;
		private Button okButton;
		private Timer closeTimer;

		/// <param name="buttonText">text of the button; "" gives "OK"</param>
		public TimedMessageBox(string text, string caption, string buttonText, int seconds)
		{
			textLabel = new Label();
			okButton = new Button();
			closeTimer = new Timer();
			SuspendLayout();
			textLabel.Location = new Point(12, 12);
			textLabel.Size = new Size(376, 72);
			textLabel.Text = text;
			okButton.Location = new Point(156, 92);
			okButton.Size = new Size(88, 24);
			okButton.Text = buttonText == "" ? "OK" : buttonText;
			okButton.DialogResult = DialogResult.OK;
			closeTimer.Interval = seconds * 1000;
			closeTimer.Tick += new EventHandler(CloseTimerTick);
			ClientSize = new Size(400, 128);
			Controls.Add(textLabel);
			Controls.Add(okButton);
			AcceptButton = okButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = caption;
			Load += new EventHandler(TimedMessageBoxLoad);
			ResumeLayout(false);
		}

		private void TimedMessageBoxLoad(object sender, EventArgs e)
		{
			closeTimer.Start();
		}

		private void CloseTimerTick(object sender, EventArgs e)
		{
			closeTimer.Stop();
			DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				closeTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

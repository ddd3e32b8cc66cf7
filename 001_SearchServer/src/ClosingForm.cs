using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Shown while the server shuts down (MainConsoleForm.Dispose): saves and stops take a moment.
	/// </summary>
	public class ClosingForm : System.Windows.Forms.Form
	{
		public ClosingForm()
		{
			Label lblInfo = new Label();
			lblInfo.Dock = DockStyle.Fill;
			lblInfo.TextAlign = ContentAlignment.MiddleCenter;
			lblInfo.Text = "Der SearchServer wird beendet und speichert seine Daten ...";
			this.Controls.Add(lblInfo);
			this.ClientSize = new Size(360, 80);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.Text = "SearchServer";
		}
	}
}

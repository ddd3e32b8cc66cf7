/*
 * A Windows Forms console that shows server output and the connected clients, and starts or stops
 * the FTP host held by MainConsoleForm. The constructor stores the window handles of the output
 * box and the client list in static fields. This lets the static output and client-list methods
 * find the form from any thread and marshal onto its UI thread with BeginInvoke. Client names are
 * kept in MainConsoleForm.ftpSessions, keyed by thread, and the list box is redrawn from it only
 * while the No output box is unchecked.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using System.Drawing;


namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Console-Ausgabe "Verwalten" und Aktivitäts-Liste für die GUI
	/// </summary>
	public class ConsoleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox outputTextBox;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button startButton;
		public System.Windows.Forms.ListBox ClientList;
		private System.Windows.Forms.Label outputLabel;
		private System.Windows.Forms.Label userLabel;
		private System.Windows.Forms.Label statusLabel;
		private static IntPtr outputHandle;
		private System.Windows.Forms.CheckBox noOutputCheckBox;
	    private static IntPtr clientListHandle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// The handles are read after InitializeComponent has created the controls. Both displays
        /// start disabled to match the checked No output box, and the status shows running with
        /// Start disabled.
        /// </summary>
        public ConsoleForm() {
            this.InitializeComponent();

            outputHandle = this.outputTextBox.Handle;
            clientListHandle = this.ClientList.Handle;
            this.outputTextBox.Enabled = false;
            this.ClientList.Enabled = false;
            this.ClientList.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.statusLabel.Text = "Server Status: stopped";

            this.statusLabel.Text = "Server Status: running";
            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
        }
        /// <summary>
        /// Clean up any Resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConsoleForm));

            this.outputTextBox = new System.Windows.Forms.RichTextBox();
            this.stopButton = new System.Windows.Forms.Button();
            this.startButton = new System.Windows.Forms.Button();
            this.ClientList = new System.Windows.Forms.ListBox();
            this.outputLabel = new System.Windows.Forms.Label();
            this.userLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.noOutputCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();


            this.outputTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.outputTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.outputTextBox.Location = new System.Drawing.Point (8, 32);
            this.outputTextBox.Name = "richTextBox1";
            this.outputTextBox.Size = new System.Drawing.Size (328, 328);
            this.outputTextBox.TabIndex = 0;
            this.outputTextBox.Text = "";

            this.stopButton.FlatStyle = FlatStyle.System;
            this.stopButton.Location = new System.Drawing.Point (488, 368);
            this.stopButton.Name = "button1";
            this.stopButton.Size = new System.Drawing.Size (96, 24);
            this.stopButton.TabIndex = 1;
            this.stopButton.Text = "Stop Server";
            this.stopButton.Click += new System.EventHandler(this.StopButton_Click);

            this.startButton.FlatStyle = FlatStyle.System;
            this.startButton.Location = new System.Drawing.Point (360, 368);
            this.startButton.Name = "button2";
            this.startButton.Size = new System.Drawing.Size (96, 24);
            this.startButton.TabIndex = 2;
            this.startButton.Text = "Start Server";
            this.startButton.Click += new System.EventHandler(this.StartButton_Click);

            this.ClientList.BackColor = System.Drawing.SystemColors.Window;
            this.ClientList.Location = new System.Drawing.Point (360, 32);
            this.ClientList.Name = "listBox1";
            this.ClientList.Size = new System.Drawing.Size (224, 329);
            this.ClientList.TabIndex = 4;

            this.outputLabel.FlatStyle = FlatStyle.System;
            this.outputLabel.Location = new System.Drawing.Point (16, 16);
            this.outputLabel.Name = "label1";
            this.outputLabel.Size = new System.Drawing.Size (120, 16);
            this.outputLabel.TabIndex = 5;
			this.outputLabel.Text = "Server Output:";

            this.userLabel.FlatStyle = FlatStyle.System;
            this.userLabel.Location = new System.Drawing.Point (360, 16);
            this.userLabel.Name = "label2";
            this.userLabel.Size = new System.Drawing.Size (120, 16);
            this.userLabel.TabIndex = 6;
            this.userLabel.Text = "Connected User:";

            this.statusLabel.FlatStyle = FlatStyle.System;
            this.statusLabel.Location = new System.Drawing.Point (16, 368);
            this.statusLabel.Name = "lblStatus";
            this.statusLabel.Size = new System.Drawing.Size (152, 16);
            this.statusLabel.TabIndex = 7;
            this.statusLabel.Text = "Server Status:";

            this.noOutputCheckBox.Checked = true;
            this.noOutputCheckBox.CheckState = CheckState.Checked;
            this.noOutputCheckBox.FlatStyle = FlatStyle.System;
            this.noOutputCheckBox.Location = new System.Drawing.Point (184, 368);
            this.noOutputCheckBox.Name = "chkNoOutput";
            this.noOutputCheckBox.Size = new System.Drawing.Size (128, 16);
            this.noOutputCheckBox.TabIndex = 8;
            this.noOutputCheckBox.Text = "No output";
            this.noOutputCheckBox.CheckedChanged += new System.EventHandler(this.NoOutputCheckBox_CheckedChanged);

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size (600, 405);
            this.Controls.Add(this.noOutputCheckBox);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.userLabel);
            this.Controls.Add(this.outputLabel);
            this.Controls.Add(this.ClientList);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.outputTextBox);
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.Name = "ftpConsole";
            this.Text = "FTP - Console";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ConsoleForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Keeps the thread returned by StartClientThread so that StopButton_Click can abort it
        /// later.
        /// </summary>
        private void StartButton_Click(Object sender, EventArgs e)
		{
            DalbeLia.SearchServer.MainConsoleForm.FTPClientThread = DalbeLia.SearchServer.MainConsoleForm.FtpServerHost.StartClientThread();

			this.statusLabel.Text = "Server Status: running";
			this.startButton.Enabled = false;
			this.stopButton.Enabled = true;

		}

		/// <summary>
		/// Runs on the UI thread and does nothing if no host exists. Otherwise it clears the
		/// sessions, aborts the client thread and calls Shutdown directly through an FtpInvoker
		/// delegate.
		/// </summary>
		private void StopButton_Click(Object sender, EventArgs e)
		{

            if (DalbeLia.SearchServer.MainConsoleForm.FtpServerHost != null)
			{
				this.startButton.Enabled = true;
				this.stopButton.Enabled = false;

                DalbeLia.SearchServer.MainConsoleForm.ftpSessions.Clear();
                DalbeLia.SearchServer.MainConsoleForm.FTPClientThread.Abort();
                FtpInvoker dd = new FtpInvoker (DalbeLia.SearchServer.MainConsoleForm.FtpServerHost.Shutdown);
				dd();

				this.statusLabel.Text = "Server Status: stopped";
			}
		}

		private void ConsoleForm_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = false;
			Dispose ();
			Close ();
		}


        /// <summary>
        /// The client thread is the key. The list refresh shows the new name only while output is
        /// enabled.
        /// </summary>
        public static void RegisterClient(Thread clientThread, string clientName)
		{
            DalbeLia.SearchServer.MainConsoleForm.ftpSessions.Add (clientThread, clientName);
			RefreshClientList();
		}

        /// <summary>
        /// An unknown thread is ignored, clientName is not used, and the list is refreshed in
        /// either case.
        /// </summary>
        public static void UnregisterClient(Thread clientThread, string clientName)
		{
            if (DalbeLia.SearchServer.MainConsoleForm.ftpSessions.ContainsKey (clientThread))
            {
                DalbeLia.SearchServer.MainConsoleForm.ftpSessions.Remove (clientThread);
            }
			RefreshClientList();
		}

		private delegate void OutputHandler(int code, string message);

		/// <summary>
		/// If the caller is not on the UI thread, the method re-posts itself with BeginInvoke and
		/// returns. Once the text exceeds 800 characters the box is emptied before the new text is
		/// added, and nothing is added while the box is disabled. Code and message are joined by a
		/// single space with no line break. Exceptions go to the console and are not passed on.
		/// </summary>
		public static void AppendOutput(int code, string message)
		{
			try
			{
				// FromChildHandle returns null when the handle no longer maps to a control, and
				// then neither branch does anything.
				Control outputControl = Control.FromChildHandle (outputHandle);
				if (outputControl != null && outputControl.InvokeRequired)
				{
					outputControl.BeginInvoke (new OutputHandler (AppendOutput), new object[] { code, message });
				}
				else if (outputControl != null)
				{
					if (outputControl.Text.Length > 800)
					{
						outputControl.Text = "";
					}
					if (outputControl.Enabled)
						outputControl.Text += code + " " + message;
				}
			}
			catch (System.Exception ex)
			{
				Console.WriteLine (ex.ToString ());
			}
		}

        public static void RefreshClientList()
		{
            // Uses the same marshaling as AppendOutput, and rebuilds the list from scratch out of
            // the ftpSessions values on each call.
            ListBox listBox = (ListBox)Control.FromChildHandle (clientListHandle);
			if (listBox != null && listBox.InvokeRequired)
			{
				listBox.BeginInvoke (new MethodInvoker (RefreshClientList));
			}
			else if (listBox != null && listBox.Enabled)
			{
				listBox.Items.Clear ();
                foreach (string clientName in DalbeLia.SearchServer.MainConsoleForm.ftpSessions.Values)
				{
					listBox.Items.Add (clientName);
				}
			}
		}

		/// <summary>
		/// Unchecking also refreshes the list at once, because clients registered while it was
		/// disabled were never drawn.
		/// </summary>
		private void NoOutputCheckBox_CheckedChanged(Object sender, System.EventArgs e) 
		{
			if (noOutputCheckBox.Checked == false)
			{
				this.outputTextBox.Enabled = true;
				this.ClientList.Enabled = true;
			    RefreshClientList();
				this.ClientList.BackColor = System.Drawing.SystemColors.Window;				
			} else
			{
				this.outputTextBox.Enabled = false;
				this.ClientList.Enabled = false;
                this.ClientList.BackColor = System.Drawing.SystemColors.InactiveBorder;
			}
		}
	}
}

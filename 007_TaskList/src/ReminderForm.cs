/*
 * Shows a task reminder dialog with a 60-second countdown and leaves the user's choice in the
 * form's Tag: the string "OK", the string "CANCEL", or a boxed DateTime when the task is
 * postponed. The constructor picks the UI culture and the icon. The Load handler fills in the task
 * text and starts the one-second timer. Touching any option radio button freezes the countdown. If
 * the timer runs out untouched, the form closes as "OK".
 */
using System;
using Microsoft.Win32;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Crownwood.DotNetMagic.Common;

namespace BrameRia.TaskList {
	/// <summary>
	/// Zusammenfassung für frmReminder.
	/// </summary>
	public class ReminderForm : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Panel panBot;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer tmrCountdown;
        private System.Windows.Forms.GroupBox gbTask;
		private System.Windows.Forms.Label lbTaskInfo;
        private System.Windows.Forms.RadioButton cbOK;
        private System.Windows.Forms.RadioButton cbCancel;
        private System.Windows.Forms.RadioButton cbRemove;
		private System.Windows.Forms.Label lbCountDown;
        private System.Windows.Forms.GroupBox gbRemoveTask;
        private System.Windows.Forms.TextBox txtNowPlus;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnAddDays;
        private System.Windows.Forms.Button btnAddHours;
        private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lbHeadline;
        private System.Windows.Forms.GroupBox gbPossibilities;
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Seconds still to run; the constructor sets it to 60 and each timer tick lowers it by
		/// one.
		/// </summary>
		private int _secondsLeft = 0;
		/// <summary>
		/// Only used for the label text shown before the first tick.
		/// </summary>
		private const int SECONDS_REMINDER=60;
		private TaskDefinition _task;
		private Localization.LANGUAGE_TYPE _language;
		/// <summary>
		/// Proposed postpone time, moved by the hour and day buttons; _now keeps the start value
		/// that Reset and the hour wrap return to.
		/// </summary>
		private DateTime _newTime;
		private DateTime _now;
		private System.Drawing.Icon _icon; 
		private  Localization.RUN_AS_PART_OF _runAsPartOf;
		private ResourceManager _resources;

		public ReminderForm(TaskDefinition Task,DateTime Now,Localization.LANGUAGE_TYPE Language, Localization.RUN_AS_PART_OF RunAsPartOf) {
			_language = Language;

			if (_language==Localization.LANGUAGE_TYPE.GERMAN) {
				// The empty name is the invariant culture, so lookups use the neutral resources,
				// while "en" selects English ones; both branches build the same ResourceManager.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
				this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(ReminderForm).Assembly);
			} else {
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
				this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(ReminderForm).Assembly);
			}

			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

			_task=Task;
            _secondsLeft = 60;
			_newTime=Now;
			_now=Now;
			_runAsPartOf=RunAsPartOf;
			Assembly assembly = Assembly.GetExecutingAssembly();  
			// This runs after InitializeComponent, so the chosen icon replaces the one the
			// designer code set.
			if (_runAsPartOf==Localization.RUN_AS_PART_OF.REDDOG) {
				Stream imageStream = assembly.GetManifestResourceStream("BrameRia.TaskList.RedDog.ico");
				_icon = new System.Drawing.Icon(imageStream);
			} else {
				Stream imageStream = assembly.GetManifestResourceStream("BrameRia.TaskList.EVVAREL.ico");
				_icon = new System.Drawing.Icon(imageStream);
			}
			this.Icon = _icon;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void  InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReminderForm));
			this.panTop = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lbCountDown = new System.Windows.Forms.Label();
			this.lbHeadline = new System.Windows.Forms.Label();
			this.panBot = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tmrCountdown = new System.Windows.Forms.Timer(this.components);
			this.gbTask = new System.Windows.Forms.GroupBox();
			this.lbTaskInfo = new System.Windows.Forms.Label();
			this.cbOK = new System.Windows.Forms.RadioButton();
			this.gbPossibilities = new System.Windows.Forms.GroupBox();
			this.cbRemove = new System.Windows.Forms.RadioButton();
			this.gbRemoveTask = new System.Windows.Forms.GroupBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnAddHours = new System.Windows.Forms.Button();
			this.txtNowPlus = new System.Windows.Forms.TextBox();
			this.cbCancel = new System.Windows.Forms.RadioButton();
			this.btnAddDays = new System.Windows.Forms.Button();
			this.panTop.SuspendLayout();
			this.panBot.SuspendLayout();
			this.gbTask.SuspendLayout();
			this.gbPossibilities.SuspendLayout();
			this.gbRemoveTask.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.BackColor = System.Drawing.Color.White;
			this.panTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.pictureBox1,
																						   this.lbCountDown,
																						   this.lbHeadline});
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(504, 64);
			this.panTop.TabIndex = 3;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(456, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 11;
			this.pictureBox1.TabStop = false;
			// 
			// lbCountDown
			// 
			this.lbCountDown.BackColor = System.Drawing.Color.White;
			this.lbCountDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCountDown.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
			this.lbCountDown.ForeColor = System.Drawing.Color.Black;
			this.lbCountDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbCountDown.Location = new System.Drawing.Point(48, 40);
			this.lbCountDown.Name = "lbCountDown";
			this.lbCountDown.Size = new System.Drawing.Size(560, 32);
			this.lbCountDown.TabIndex = 4;
			this.lbCountDown.Text = "x";
			// 
			// lbHeadline
			// 
			this.lbHeadline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbHeadline.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbHeadline.ForeColor = System.Drawing.Color.Black;
			this.lbHeadline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbHeadline.Location = new System.Drawing.Point(8, 8);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new System.Drawing.Size(560, 25);
			this.lbHeadline.TabIndex = 3;
			this.lbHeadline.Text = "Task Erinnerung";
			// 
			// panBot
			// 
			this.panBot.BackColor = System.Drawing.SystemColors.Control;
			this.panBot.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.btnCancel,
																						   this.btnClose});
			this.panBot.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBot.Location = new System.Drawing.Point(0, 317);
			this.panBot.Name = "panBot";
			this.panBot.Size = new System.Drawing.Size(504, 40);
			this.panBot.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(8, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnClose.Location = new System.Drawing.Point(392, 8);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(104, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "OK";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			this.tmrCountdown.Interval = 1000;
			this.tmrCountdown.Tick += new System.EventHandler(this.tmrCountdown_Tick);
			// 
			// gbTask
			// 
			this.gbTask.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.lbTaskInfo});
			this.gbTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbTask.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.gbTask.Location = new System.Drawing.Point(8, 72);
			this.gbTask.Name = "gbTask";
			this.gbTask.Size = new System.Drawing.Size(488, 84);
			this.gbTask.TabIndex = 5;
			this.gbTask.TabStop = false;
			this.gbTask.Text = "Task";
			// 
			// lbTaskInfo
			// 
			this.lbTaskInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbTaskInfo.Font = new System.Drawing.Font("Courier New", 9.75F);
			this.lbTaskInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbTaskInfo.Location = new System.Drawing.Point(8, 18);
			this.lbTaskInfo.Name = "lbTaskInfo";
			this.lbTaskInfo.Size = new System.Drawing.Size(472, 62);
			this.lbTaskInfo.TabIndex = 0;
			this.lbTaskInfo.Text = "x";
			// 
			// cbOK
			// 
			this.cbOK.Checked = true;
			this.cbOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbOK.Location = new System.Drawing.Point(16, 24);
			this.cbOK.Name = "cbOK";
			this.cbOK.Size = new System.Drawing.Size(152, 24);
			this.cbOK.TabIndex = 7;
			this.cbOK.TabStop = true;
			this.cbOK.Text = "Task ausführen";
			this.cbOK.CheckedChanged += new System.EventHandler(this.cbOption_CheckedChanged);
			// 
			// gbPossibilities
			// 
			this.gbPossibilities.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.cbRemove,
																			this.gbRemoveTask,
																			this.cbCancel,
																			this.cbOK,
																			this.btnAddDays});
			this.gbPossibilities.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbPossibilities.Location = new System.Drawing.Point(8, 160);
			this.gbPossibilities.Name = "gbPossibilities";
			this.gbPossibilities.Size = new System.Drawing.Size(488, 144);
			this.gbPossibilities.TabIndex = 6;
			this.gbPossibilities.TabStop = false;
			this.gbPossibilities.Text = "Möglichkeiten";
			// 
			// cbRemove
			// 
			this.cbRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbRemove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbRemove.Location = new System.Drawing.Point(16, 80);
			this.cbRemove.Name = "cbRemove";
			this.cbRemove.Size = new System.Drawing.Size(152, 24);
			this.cbRemove.TabIndex = 9;
			this.cbRemove.Text = "Task verschieben";
			this.cbRemove.CheckedChanged += new System.EventHandler(this.cbOption_CheckedChanged);
			// 
			// gbRemoveTask
			// 
			this.gbRemoveTask.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.btnReset,
																			this.btnAddHours,
																			this.txtNowPlus});
			this.gbRemoveTask.Location = new System.Drawing.Point(8, 88);
			this.gbRemoveTask.Name = "gbRemoveTask";
			this.gbRemoveTask.Size = new System.Drawing.Size(472, 48);
			this.gbRemoveTask.TabIndex = 10;
			this.gbRemoveTask.TabStop = false;
			// 
			// btnReset
			// 
			this.btnReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReset.Location = new System.Drawing.Point(376, 16);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(88, 23);
			this.btnReset.TabIndex = 3;
			this.btnReset.Text = "Zurücksetzen";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnAddHours
			// 
			this.btnAddHours.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddHours.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAddHours.Location = new System.Drawing.Point(296, 16);
			this.btnAddHours.Name = "btnAddHours";
			this.btnAddHours.Size = new System.Drawing.Size(72, 23);
			this.btnAddHours.TabIndex = 1;
			this.btnAddHours.Text = "+ 1 Stunde";
			this.btnAddHours.Click += new System.EventHandler(this.btnAddHours_Click);
			// 
			// txtNowPlus
			// 
			this.txtNowPlus.Location = new System.Drawing.Point(8, 16);
			this.txtNowPlus.Name = "txtNowPlus";
			this.txtNowPlus.ReadOnly = true;
			this.txtNowPlus.Size = new System.Drawing.Size(280, 20);
			this.txtNowPlus.TabIndex = 0;
			this.txtNowPlus.Text = "";
			// 
			// cbCancel
			// 
			this.cbCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbCancel.Location = new System.Drawing.Point(16, 52);
			this.cbCancel.Name = "cbCancel";
			this.cbCancel.Size = new System.Drawing.Size(152, 24);
			this.cbCancel.TabIndex = 8;
			this.cbCancel.Text = "Task ignorieren";
			this.cbCancel.CheckedChanged += new System.EventHandler(this.cbOption_CheckedChanged);
			// 
			// btnAddDays
			// 
			this.btnAddDays.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnAddDays.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnAddDays.Location = new System.Drawing.Point(408, 16);
			this.btnAddDays.Name = "btnAddDays";
			this.btnAddDays.TabIndex = 2;
			this.btnAddDays.Text = "+ 1 Tag";
			this.btnAddDays.Visible = false;
			this.btnAddDays.Click += new System.EventHandler(this.btnAddDays_Click);
			// 
			// frmReminder
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(504, 357);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.gbPossibilities,
																		  this.gbTask,
																		  this.panBot,
																		  this.panTop});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmReminder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " BrameRia";
			this.Load += new System.EventHandler(this.frmReminder_Load);
			this.panTop.ResumeLayout(false);
			this.panBot.ResumeLayout(false);
			this.gbTask.ResumeLayout(false);
			this.gbPossibilities.ResumeLayout(false);
			this.gbRemoveTask.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fires every 1000 ms. The first tick shows 59 because the decrement comes first; at zero
		/// the reminder counts as confirmed.
		/// </summary>
		private void tmrCountdown_Tick(object sender, EventArgs e)  {
			_secondsLeft--;
			this.lbCountDown.Text=this._resources.GetString("frmReminder.Still")+_secondsLeft.ToString()+this._resources.GetString("frmReminder.Seconds");
			if (_secondsLeft<=0) { 
				this.Tag="OK";
				this.Close();
			}
		}

		private void frmReminder_Load(object sender, EventArgs e)  {
			String L;
			int i;
			ThemeColorHelper Thc;

			L="";
			// The fixed runs of spaces line up the colons in the Courier New label; the Frequency
			// padding differs by language.
			L=L+this._resources.GetString("frmTaskList.Description")+"             : "+_task.Assignment+"\n";
			if (_language==Localization.LANGUAGE_TYPE.GERMAN) {
				L=L+this._resources.GetString("frmTaskList.Frequency")+"              : "+_task.GetFrequencyLabel(_task.Frequency)+"\n";
			} else {
				L=L+this._resources.GetString("frmTaskList.Frequency")+"               : "+_task.GetFrequencyLabel(_task.Frequency)+"\n";
			}
			L=L+this._resources.GetString("frmTaskList.Start")+"                   : "+_task.StartDate.ToShortDateString()+" - ";
			// Each scheduled time is followed by "; ", including the last.
			for (i=0; i<_task.Times.Count; i++) {
				L=L+_task.Times.GetAt(i).ToShortTimeString()+"; ";
			}
			L=L+"\n";
            this.lbTaskInfo.Text=L;

			this.txtNowPlus.Text=_newTime.ToShortDateString()+" - "+_newTime.ToShortTimeString();

			// The postpone controls stay disabled until the postpone option is chosen.
			this.gbRemoveTask.Enabled=false;
			Thc=new Crownwood.DotNetMagic.Common.ThemeColorHelper();

			this.BackColor=Thc.BaseColor();
			this.panBot.BackColor=Thc.BaseColor();
			ApplyLanguage();

			if (_runAsPartOf==Localization.RUN_AS_PART_OF.PRITEREL) { 
				this.Text="PRITEREL HIT";
			}

            this.lbCountDown.Text = this._resources.GetString("frmReminder.Still") + SECONDS_REMINDER.ToString() + this._resources.GetString("frmReminder.Seconds");
			tmrCountdown.Start();
		}

		/// <summary>
		/// Shared by all three radio buttons and raised for both the unchecked and the checked one,
		/// so the state is read from whichever is checked. Any change stops the timer, and nothing
		/// restarts it; the label then shows the frozen remaining seconds.
		/// </summary>
		private void cbOption_CheckedChanged(object sender, EventArgs e)  {
			if (cbOK.Checked) {
				gbRemoveTask.Enabled=false;
				txtNowPlus.Text="";
			} else if (cbCancel.Checked) {
				gbRemoveTask.Enabled=false;
				txtNowPlus.Text="";
			} else {
				gbRemoveTask.Enabled=true;
				txtNowPlus.Text=_newTime.ToShortDateString()+" - "+_newTime.ToShortTimeString();
            }
			tmrCountdown.Stop();
			this.lbCountDown.Text=this._resources.GetString("frmReminder.Countdown1")+_secondsLeft.ToString()+this._resources.GetString("frmReminder.Countdown2");
		}

		/// <summary>
		/// Moves the time forward one hour, but never past midnight. Example: 22:30 becomes 23:30;
		/// the next click would give 00:30 the next day, so the day check resets it to _now.
		/// </summary>
		private void btnAddHours_Click(object sender, EventArgs e)  {
			int D1;
			int D2;

			D1=_newTime.Day;
			_newTime=_newTime.AddHours(1);
			D2=_newTime.Day;
			if (D1!=D2) {
				_newTime=_now;
			}
			txtNowPlus.Text=_newTime.ToShortDateString()+" - "+_newTime.ToShortTimeString();
		}

		/// <summary>
		/// Unlike the hour step, this has no wrap back to _now.
		/// </summary>
		private void btnAddDays_Click(object sender, EventArgs e)  {
			_newTime=_newTime.AddDays(1);
			txtNowPlus.Text=_newTime.ToShortDateString()+" - "+_newTime.ToShortTimeString();
		}

		private void btnReset_Click(object sender, EventArgs e)  {
			_newTime=_now;
			txtNowPlus.Text=_newTime.ToShortDateString()+" - "+_newTime.ToShortTimeString();
		}

		/// <summary>
		/// Closes with "CANCEL" whatever option is selected.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)  {
			this.Tag="CANCEL";
			this.Close();
		}

		/// <summary>
		/// The radio buttons share one container, so at most one is checked and only one branch
		/// closes the form; postponing stores the DateTime itself in Tag.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)  {
			if (cbOK.Checked) {
				this.Tag="OK";
				this.Close();
			}
			if (cbCancel.Checked) {
				this.Tag="CANCEL";
				this.Close();
			}
			if (cbRemove.Checked) {
				this.Tag=_newTime;
				this.Close();
			}
		}

		/// <summary>
		/// Replaces the German designer texts with resource strings. The keys from cbOK on use the
		/// lowercase "frmreminder" prefix and must exist in exactly that spelling. The OK button
		/// and the day button keep their designer text.
		/// </summary>
		private void ApplyLanguage()  {
			this.lbHeadline.Text=this._resources.GetString("frmReminder.lbHeadline");
			this.gbTask.Text=this._resources.GetString("frmReminder.gbTask");
			this.gbPossibilities.Text=this._resources.GetString("frmReminder.gbPossibilities");
			this.cbOK.Text=this._resources.GetString("frmreminder.cbOK");
			this.cbCancel.Text=this._resources.GetString("frmreminder.cbCancel");
			this.cbRemove.Text=this._resources.GetString("frmreminder.cbRemove");
			this.btnAddHours.Text=this._resources.GetString("frmreminder.btnAddHours");
			this.btnReset.Text=this._resources.GetString("frmreminder.btnReset");
			this.btnCancel.Text=this._resources.GetString("frmreminder.btnCancel");
		}
	}
}

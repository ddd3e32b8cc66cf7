/*
 * A dialog for picking an hour and minute for one day, either to add a new time or to change an
 * existing one. The constructor picks the UI culture and resource strings by language, and the
 * Load handler fills the labels and the picker from the stored values. Each button puts its result
 * in Tag and closes the form: a DateTime on OK, null on cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace BrameRia.TaskList
{
	public class AddTimeForm : Form
	{
		private DateTime _time;
		private bool _isAdd;
		private AppEnums.LANGUAGE_TYPE _language;
		private AppEnums.RUN_AS_PART_OF _runAsPartOf;
		private Icon _titleIcon;
		private string _day = "";
		private ResourceManager _resources;
		private Panel panTop;
		private Label lbDes;
		private Label lbHeadline;
		private Panel panBot;
		private Button btnCancel;
		private Button btnClose;
		private DateTimePicker dtpTime;
		private Label lbDays;
		private Container components = null;
		public AddTimeForm(string Day, DateTime Time, bool AddUpdate, AppEnums.LANGUAGE_TYPE Language, Icon TitleIcon, AppEnums.RUN_AS_PART_OF runAsPartOf)	{
			this._language = Language;
			if (this._language == AppEnums.LANGUAGE_TYPE.GERMAN) {
				// Setting CurrentUICulture changes which localized strings the ResourceManager
				// returns; it affects the whole thread, not just this form.
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
				this._resources = new ResourceManager("BrameRia.TaskList.strings",typeof(AddTimeForm).Assembly);
			} else {
				Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				this._resources = new ResourceManager("BrameRia.TaskList.strings",typeof(AddTimeForm).Assembly);
			}
			// The designer sets German placeholder texts, so the localized texts are assigned
			// after this call to overwrite them.
			this.InitializeComponent();
			this._day = Day;
			this._time = Time;
			this._isAdd = AddUpdate;
			this._runAsPartOf = runAsPartOf;
			this._language = Language;
			this._titleIcon = TitleIcon;
			Crownwood.DotNetMagic.Common.ThemeColorHelper themeColorHelper = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
			this.BackColor = themeColorHelper.BaseColor();
			this.panBot.BackColor = themeColorHelper.BaseColor();
			this.lbDes.Text = this._resources.GetString("frmAddTime.lbDes");
			this.btnCancel.Text = this._resources.GetString("frmAddTime.btnCancel");
			// For this host the window title is replaced, overriding the designer title.
			if (this._runAsPartOf == AppEnums.RUN_AS_PART_OF.PRITEREL) {
				this.Text = "PRITEREL HIT";
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			ResourceManager resourceManager = new ResourceManager(typeof(AddTimeForm));
			this.panTop = new Panel();
			this.lbDes = new Label();
			this.lbHeadline = new Label();
			this.panBot = new Panel();
			this.btnCancel = new Button();
			this.btnClose = new Button();
			this.dtpTime = new DateTimePicker();
			this.lbDays = new Label();
			this.panTop.SuspendLayout();
			this.panBot.SuspendLayout();
			base.SuspendLayout();
			this.panTop.BackColor = Color.White;
			this.panTop.Controls.Add(this.lbDes);
			this.panTop.Controls.Add(this.lbHeadline);
			this.panTop.Dock = DockStyle.Top;
			this.panTop.Location = new Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new Size(312, 64);
			this.panTop.TabIndex = 2;
			this.lbDes.BackColor = Color.White;
			this.lbDes.FlatStyle = FlatStyle.System;
			this.lbDes.Font = new Font("Arial", 9.75f, FontStyle.Bold);
			this.lbDes.ForeColor = Color.Black;
			this.lbDes.ImeMode = ImeMode.NoControl;
			this.lbDes.Location = new Point(48, 40);
			this.lbDes.Name = "lbDes";
			this.lbDes.Size = new Size(560, 32);
			this.lbDes.TabIndex = 4;
			this.lbDes.Text = "Bitte geben Sie eine Uhrzeit an.";
			this.lbHeadline.FlatStyle = FlatStyle.System;
			this.lbHeadline.Font = new Font("Arial", 14.25f, FontStyle.Bold);
			this.lbHeadline.ForeColor = Color.Black;
			this.lbHeadline.ImeMode = ImeMode.NoControl;
			this.lbHeadline.Location = new Point(8, 8);
			this.lbHeadline.Name = "lbHeadline";
			this.lbHeadline.Size = new Size(560, 25);
			this.lbHeadline.TabIndex = 3;
			this.lbHeadline.Text = "x";
			this.panBot.BackColor = SystemColors.Control;
			this.panBot.Controls.Add(this.btnCancel);
			this.panBot.Controls.Add(this.btnClose);
			this.panBot.Dock = DockStyle.Bottom;
			this.panBot.Location = new Point(0, 149);
			this.panBot.Name = "panBot";
			this.panBot.Size = new Size(312, 32);
			this.panBot.TabIndex = 3;
			this.btnCancel.BackColor = SystemColors.Control;
			this.btnCancel.FlatStyle = FlatStyle.System;
			this.btnCancel.ImeMode = ImeMode.NoControl;
			this.btnCancel.Location = new Point(8, 1);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Abbrechen";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.BackColor = SystemColors.Control;
			this.btnClose.FlatStyle = FlatStyle.System;
			this.btnClose.ImeMode = ImeMode.NoControl;
			this.btnClose.Location = new Point(208, 1);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(96, 24);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "OK";
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			this.dtpTime.CustomFormat = "HH:mm";
			this.dtpTime.Font = new Font("Microsoft Sans Serif", 9.75f);
			this.dtpTime.Format = DateTimePickerFormat.Custom;
			this.dtpTime.Location = new Point(8, 104);
			this.dtpTime.Name = "dtpTime";
			this.dtpTime.ShowUpDown = true;
			this.dtpTime.Size = new Size(296, 22);
			this.dtpTime.TabIndex = 4;
			this.lbDays.FlatStyle = FlatStyle.System;
			this.lbDays.Font = new Font("Microsoft Sans Serif", 9.75f);
			this.lbDays.ImeMode = ImeMode.NoControl;
			this.lbDays.Location = new Point(8, 78);
			this.lbDays.Name = "lbDays";
			this.lbDays.Size = new Size(304, 16);
			this.lbDays.TabIndex = 5;
			this.lbDays.Text = "x";
			this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new System.Drawing.Size(312, 181);
			this.Controls.Add(this.lbDays);
			this.Controls.Add(this.dtpTime);
			this.Controls.Add(this.panBot);
			this.Controls.Add(this.panTop);
			this.Icon = (Icon) resourceManager.GetObject("$this.Icon");
			this.ImeMode = ImeMode.NoControl;
			this.Name = "frmAddTime";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "  BrameRia";
			this.Load += new EventHandler(this.frmAddTime_Load);
			this.panTop.ResumeLayout(false);
			this.panBot.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		private void frmAddTime_Load(object sender, EventArgs e) {
			this.Icon = this._titleIcon;
			// This relies on _resources, which the constructor has already set.
			this.lbDays.Text = this._day + this._resources.GetString("frmTaskList.At2") + " ...";
			if (this._isAdd) {
				// In add mode the minutes are cleared so the picker starts on the full hour, e.g.
				// 14:37 becomes 14:00.
				int minute = this._time.Minute;
				this._time = this._time.AddMinutes((double) (-(double) minute));
				this.dtpTime.Value = this._time;
				this.lbHeadline.Text = this._resources.GetString("frmTaskList.AddTime");
				return;
			}
			this.dtpTime.Value = this._time;
			this.lbHeadline.Text = this._resources.GetString("frmTaskList.ChangeTime");
		}
		private void btnCancel_Click(object sender, EventArgs e) {
			// The caller tells cancel from OK by a null Tag.
			base.Tag = null;
			base.Close();
		}
		private void btnClose_Click(object sender, EventArgs e) {
			base.Tag = this.dtpTime.Value;
			base.Close();
		}
	}
}

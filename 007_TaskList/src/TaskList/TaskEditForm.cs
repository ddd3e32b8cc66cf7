/*
 * Builds a modal Windows Forms dialog that either creates a new task or edits an existing
 * TaskDefinition, and hands the result back through the form's Tag. A constructor picks the UI
 * culture and resource strings, builds the controls and relabels them. The Load handler then fills
 * the frequency list and calls ShowTask, which copies the task into the controls and arranges the
 * layout for the chosen frequency. Frequency changes write straight into the shared _task and call
 * ShowTask again, and the time buttons edit _task.Times and the list box in step. Accepting copies
 * the controls back into _task and sets Tag to it, while cancelling sets Tag to null.
 */
namespace BrameRia.TaskList
{
    using Crownwood.DotNetMagic.Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    public class TaskEditForm : Form
    {
        /// <summary>
        /// Opens the form for an existing task: _task is the passed object, and every handler
        /// writes its edits into _task as they happen, not only when the dialog is accepted.
        /// </summary>
        public TaskEditForm(TaskDefinition Task, TaskNameList AssignmentList, int GroupID, AppEnums.LANGUAGE_TYPE Language, Icon TitleIcon, AppEnums.RUN_AS_PART_OF runAsPartOf)
        {
            this._language = Language;
            // GERMAN selects the invariant culture, so the ResourceManager resolves from the
            // neutral strings resources; any other language selects the "en" culture. This sets
            // CurrentUICulture for the whole calling thread, not only for this form.
            if (this._language == AppEnums.LANGUAGE_TYPE.GERMAN)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
                this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            }
            // Controls must exist before ApplyLanguage replaces their default texts and before the
            // headline below is assigned.
            this.InitializeComponent();
            this.ApplyLanguage();
            this._task = Task;
            this.lbHeadline.Text = this._resources.GetString("frmTaskList.ChangeTask");
            this._openFormType = OPEN_FORM_TYPE.OPEN_UPDATE_TASK;
            this._assignmentList = AssignmentList;
            this._runAsPartOf = runAsPartOf;
            this._groupId = GroupID;
            this._titleIcon = TitleIcon;
        }

        /// <summary>
        /// Opens the form for a new task: _task starts as a fresh TaskDefinition set to ONE_TIME,
        /// so the first ShowTask call uses the single start-time layout.
        /// </summary>
        public TaskEditForm(TaskNameList AssignmentList, int GroupID, AppEnums.LANGUAGE_TYPE Language, Icon TitleIcon, AppEnums.RUN_AS_PART_OF runAsPartOf)
        {
            this._language = Language;
            if (this._language == AppEnums.LANGUAGE_TYPE.GERMAN)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
                this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            }
            else
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
                this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            }
            this.InitializeComponent();
            this.ApplyLanguage();
            this._task = new TaskDefinition(this._language);
            this._task.Frequency = TaskDefinition.FREQUENCY.ONE_TIME;
            this.lbHeadline.Text = this._resources.GetString("frmTaskList.AddTask");
            // OPEN_NEW_TEASK makes ShowTask reset the time list to the current hour on first
            // display and leave the last-update box blank, and makes btnClose_Click stamp _groupId
            // on the task.
            this._openFormType = OPEN_FORM_TYPE.OPEN_NEW_TEASK;
            this._assignmentList = AssignmentList;
            this._runAsPartOf = runAsPartOf;
            this._groupId = GroupID;
            this._titleIcon = TitleIcon;
        }

        /// <summary>
        /// Releases the container that owns the tool tip before the base form disposes its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: creates every control with fixed default texts, most of which
        /// ApplyLanguage then replaces, and with positions that ShowTask later rearranges per
        /// frequency. Button images and the default icon come from the form's own resources. The
        /// hidden "de" and "en" buttons are wired to the culture switch handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(TaskEditForm));
            this.panTop = new Panel();
            this.lbDes = new Label();
            this.lbHeadline = new Label();
            this.panBot = new Panel();
            this.button2 = new Button();
            this.button1 = new Button();
            this.btnCancel = new Button();
            this.btnClose = new Button();
            this.panMain = new Panel();
            this.cbAssignment = new ComboBox();
            this.txtDescription = new TextBox();
            this.lbDescription = new Label();
            this.cbReminder = new CheckBox();
            this.gbStart = new GroupBox();
            this.dtpStartDate = new DateTimePicker();
            this.gbFrequency = new GroupBox();
            this.cbFrequency = new ComboBox();
            this.gbStatus = new GroupBox();
            this.rbtnActivate = new RadioButton();
            this.rbtnDeactivate = new RadioButton();
            this.txtLastUpdate = new TextBox();
            this.lbLastUpdate = new Label();
            this.txtAssignment = new TextBox();
            this.lbAssignment = new Label();
            this.gbStartTime = new GroupBox();
            this.dtpStartTime = new DateTimePicker();
            this.gbDays = new GroupBox();
            this.cbSunday = new CheckBox();
            this.cbSaturday = new CheckBox();
            this.cbFriday = new CheckBox();
            this.cbThursday = new CheckBox();
            this.cbWednesday = new CheckBox();
            this.cbTuesday = new CheckBox();
            this.cbMonday = new CheckBox();
            this.gbTimes = new GroupBox();
            this.btnDeleteTime = new Button();
            this.btnUpdateTime = new Button();
            this.btnAddTime = new Button();
            this.listTimes = new ListBox();
            this.toolTip1 = new ToolTip(this.components);
            this.panTop.SuspendLayout();
            this.panBot.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbStart.SuspendLayout();
            this.gbFrequency.SuspendLayout();
            this.gbStatus.SuspendLayout();
            this.gbStartTime.SuspendLayout();
            this.gbDays.SuspendLayout();
            this.gbTimes.SuspendLayout();
            base.SuspendLayout();
            this.panTop.BackColor = Color.White;
            this.panTop.Controls.Add(this.lbDes);
            this.panTop.Controls.Add(this.lbHeadline);
            this.panTop.Dock = DockStyle.Top;
            this.panTop.Location = new Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new Size(0x228, 0x40);
            this.panTop.TabIndex = 1;
            this.lbDes.BackColor = Color.White;
            this.lbDes.FlatStyle = FlatStyle.System;
            this.lbDes.Font = new Font("Arial", 9.75f, FontStyle.Bold);
            this.lbDes.ForeColor = Color.Black;
            this.lbDes.ImeMode = ImeMode.NoControl;
            this.lbDes.Location = new Point(0x30, 40);
            this.lbDes.Name = "lbDes";
            this.lbDes.Size = new Size(560, 0x20);
            this.lbDes.TabIndex = 4;
            this.lbDes.Text = "Bitte legen Sie den Startzeitpunkt und die Häufigkeit fest.";
            this.lbHeadline.FlatStyle = FlatStyle.System;
            this.lbHeadline.Font = new Font("Arial", 14.25f, FontStyle.Bold);
            this.lbHeadline.ForeColor = Color.Black;
            this.lbHeadline.ImeMode = ImeMode.NoControl;
            this.lbHeadline.Location = new Point(8, 8);
            this.lbHeadline.Name = "lbHeadline";
            this.lbHeadline.Size = new Size(560, 0x19);
            this.lbHeadline.TabIndex = 3;
            this.lbHeadline.Text = "x";
            this.panBot.BackColor = SystemColors.Control;
            this.panBot.Controls.Add(this.button2);
            this.panBot.Controls.Add(this.button1);
            this.panBot.Controls.Add(this.btnCancel);
            this.panBot.Controls.Add(this.btnClose);
            this.panBot.Dock = DockStyle.Bottom;
            this.panBot.Location = new Point(0, 0x20f);
            this.panBot.Name = "panBot";
            this.panBot.Size = new Size(0x228, 40);
            this.panBot.TabIndex = 2;
            this.button2.ImeMode = ImeMode.NoControl;
            this.button2.Location = new Point(0x110, 8);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x20, 0x17);
            this.button2.TabIndex = 3;
            this.button2.Text = "en";
            this.button2.Visible = false;
            this.button2.Click += new EventHandler(this.btnC_E_Click);
            this.button1.ImeMode = ImeMode.NoControl;
            this.button1.Location = new Point(240, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0x20, 0x17);
            this.button1.TabIndex = 2;
            this.button1.Text = "de";
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.btnC_D_Click);
            this.btnCancel.BackColor = SystemColors.Control;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.ImeMode = ImeMode.NoControl;
            this.btnCancel.Location = new Point(8, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = SystemColors.Control;
            this.btnClose.FlatStyle = FlatStyle.System;
            this.btnClose.ImeMode = ImeMode.NoControl;
            this.btnClose.Location = new Point(0x1c0, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x60, 0x18);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Übernehmen";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.panMain.Controls.Add(this.cbAssignment);
            this.panMain.Controls.Add(this.txtDescription);
            this.panMain.Controls.Add(this.lbDescription);
            this.panMain.Controls.Add(this.cbReminder);
            this.panMain.Controls.Add(this.gbStart);
            this.panMain.Controls.Add(this.gbFrequency);
            this.panMain.Controls.Add(this.gbStatus);
            this.panMain.Controls.Add(this.txtLastUpdate);
            this.panMain.Controls.Add(this.lbLastUpdate);
            this.panMain.Controls.Add(this.txtAssignment);
            this.panMain.Controls.Add(this.lbAssignment);
            this.panMain.Controls.Add(this.gbStartTime);
            this.panMain.Controls.Add(this.gbDays);
            this.panMain.Controls.Add(this.gbTimes);
            this.panMain.Dock = DockStyle.Fill;
            this.panMain.Location = new Point(0, 0x40);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(0x228, 0x1cf);
            this.panMain.TabIndex = 3;
            this.cbAssignment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAssignment.ItemHeight = 13;
            this.cbAssignment.Location = new Point(0x150, 0x24);
            this.cbAssignment.Name = "cbAssignment";
            this.cbAssignment.Size = new Size(200, 0x15);
            this.cbAssignment.TabIndex = 20;
            this.txtDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtDescription.Location = new Point(0x80, 8);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(0x1a0, 20);
            this.txtDescription.TabIndex = 0x12;
            this.txtDescription.Text = "";
            this.lbDescription.FlatStyle = FlatStyle.System;
            this.lbDescription.ImeMode = ImeMode.NoControl;
            this.lbDescription.Location = new Point(8, 10);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(100, 0x10);
            this.lbDescription.TabIndex = 0x13;
            this.lbDescription.Text = "Bezeichnung";
            this.cbReminder.FlatStyle = FlatStyle.System;
            this.cbReminder.ImeMode = ImeMode.NoControl;
            this.cbReminder.Location = new Point(8, 0x160);
            this.cbReminder.Name = "cbReminder";
            this.cbReminder.Size = new Size(0x198, 0x18);
            this.cbReminder.TabIndex = 0x11;
            this.cbReminder.Text = "Vor Ausführung des Task Erinnerungsdialog  anzeigen";
            this.gbStart.Controls.Add(this.dtpStartDate);
            this.gbStart.FlatStyle = FlatStyle.System;
            this.gbStart.Location = new Point(8, 0x40);
            this.gbStart.Name = "gbStart";
            this.gbStart.Size = new Size(0x218, 0x30);
            this.gbStart.TabIndex = 14;
            this.gbStart.TabStop = false;
            this.gbStart.Text = "Start";
            this.dtpStartDate.Format = DateTimePickerFormat.Short;
            this.dtpStartDate.Location = new Point(8, 0x10);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.RightToLeft = RightToLeft.Yes;
            this.dtpStartDate.Size = new Size(520, 20);
            this.dtpStartDate.TabIndex = 7;
            this.gbFrequency.Controls.Add(this.cbFrequency);
            this.gbFrequency.FlatStyle = FlatStyle.System;
            this.gbFrequency.Location = new Point(8, 120);
            this.gbFrequency.Name = "gbFrequency";
            this.gbFrequency.Size = new Size(0x218, 0x30);
            this.gbFrequency.TabIndex = 13;
            this.gbFrequency.TabStop = false;
            this.gbFrequency.Text = "Häufigkeit";
            this.cbFrequency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrequency.ItemHeight = 13;
            this.cbFrequency.Location = new Point(8, 0x10);
            this.cbFrequency.Name = "cbFrequency";
            this.cbFrequency.Size = new Size(520, 0x15);
            this.cbFrequency.TabIndex = 0;
            this.cbFrequency.SelectionChangeCommitted += new EventHandler(this.cbFrequency_SelectionChangeCommitted);
            this.gbStatus.Controls.Add(this.rbtnActivate);
            this.gbStatus.Controls.Add(this.rbtnDeactivate);
            this.gbStatus.FlatStyle = FlatStyle.System;
            this.gbStatus.Location = new Point(8, 0xe0);
            this.gbStatus.Name = "gbStatus";
            this.gbStatus.Size = new Size(0x218, 0x30);
            this.gbStatus.TabIndex = 12;
            this.gbStatus.TabStop = false;
            this.gbStatus.Text = "Status";
            this.rbtnActivate.FlatStyle = FlatStyle.System;
            this.rbtnActivate.ImeMode = ImeMode.NoControl;
            this.rbtnActivate.Location = new Point(8, 0x18);
            this.rbtnActivate.Name = "rbtnActivate";
            this.rbtnActivate.Size = new Size(0x48, 0x10);
            this.rbtnActivate.TabIndex = 1;
            this.rbtnActivate.Text = "aktiviert";
            this.rbtnDeactivate.FlatStyle = FlatStyle.System;
            this.rbtnDeactivate.ImeMode = ImeMode.NoControl;
            this.rbtnDeactivate.Location = new Point(0x58, 0x18);
            this.rbtnDeactivate.Name = "rbtnDeactivate";
            this.rbtnDeactivate.Size = new Size(80, 0x10);
            this.rbtnDeactivate.TabIndex = 2;
            this.rbtnDeactivate.Text = "deaktiviert";
            this.txtLastUpdate.Location = new Point(8, 0x148);
            this.txtLastUpdate.Name = "txtLastUpdate";
            this.txtLastUpdate.ReadOnly = true;
            this.txtLastUpdate.Size = new Size(0x218, 20);
            this.txtLastUpdate.TabIndex = 11;
            this.txtLastUpdate.Text = "";
            this.lbLastUpdate.FlatStyle = FlatStyle.System;
            this.lbLastUpdate.ImeMode = ImeMode.NoControl;
            this.lbLastUpdate.Location = new Point(8, 0x138);
            this.lbLastUpdate.Name = "lbLastUpdate";
            this.lbLastUpdate.Size = new Size(0x70, 0x10);
            this.lbLastUpdate.TabIndex = 10;
            this.lbLastUpdate.Text = "Letzte Aktualisierung";
            this.txtAssignment.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAssignment.Location = new Point(0x80, 0x24);
            this.txtAssignment.Name = "txtAssignment";
            this.txtAssignment.ReadOnly = true;
            this.txtAssignment.Size = new Size(200, 20);
            this.txtAssignment.TabIndex = 0;
            this.txtAssignment.Text = "";
            this.lbAssignment.FlatStyle = FlatStyle.System;
            this.lbAssignment.ImeMode = ImeMode.NoControl;
            this.lbAssignment.Location = new Point(8, 0x26);
            this.lbAssignment.Name = "lbAssignment";
            this.lbAssignment.Size = new Size(100, 0x10);
            this.lbAssignment.TabIndex = 9;
            this.lbAssignment.Text = "Zuordnung";
            this.gbStartTime.Controls.Add(this.dtpStartTime);
            this.gbStartTime.FlatStyle = FlatStyle.System;
            this.gbStartTime.Location = new Point(8, 0xac);
            this.gbStartTime.Name = "gbStartTime";
            this.gbStartTime.Size = new Size(0x218, 0x30);
            this.gbStartTime.TabIndex = 8;
            this.gbStartTime.TabStop = false;
            this.gbStartTime.Text = "Uhrzeit";
            this.dtpStartTime.CustomFormat = "HH:mm";
            this.dtpStartTime.Format = DateTimePickerFormat.Custom;
            this.dtpStartTime.Location = new Point(8, 0x10);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.ShowUpDown = true;
            this.dtpStartTime.Size = new Size(520, 20);
            this.dtpStartTime.TabIndex = 8;
            this.dtpStartTime.Value = new DateTime(0x7d4, 6, 0x1d, 0, 0, 0, 0);
            this.gbDays.Controls.Add(this.cbSunday);
            this.gbDays.Controls.Add(this.cbSaturday);
            this.gbDays.Controls.Add(this.cbFriday);
            this.gbDays.Controls.Add(this.cbThursday);
            this.gbDays.Controls.Add(this.cbWednesday);
            this.gbDays.Controls.Add(this.cbTuesday);
            this.gbDays.Controls.Add(this.cbMonday);
            this.gbDays.FlatStyle = FlatStyle.System;
            this.gbDays.Location = new Point(8, 0x178);
            this.gbDays.Name = "gbDays";
            this.gbDays.Size = new Size(0x218, 0x40);
            this.gbDays.TabIndex = 15;
            this.gbDays.TabStop = false;
            this.gbDays.Text = "Tage";
            this.cbSunday.Checked = true;
            this.cbSunday.CheckState = CheckState.Checked;
            this.cbSunday.FlatStyle = FlatStyle.System;
            this.cbSunday.ImeMode = ImeMode.NoControl;
            this.cbSunday.Location = new Point(0x60, 40);
            this.cbSunday.Name = "cbSunday";
            this.cbSunday.Size = new Size(0x68, 20);
            this.cbSunday.TabIndex = 6;
            this.cbSunday.Text = "Sonntag";
            this.cbSaturday.Checked = true;
            this.cbSaturday.CheckState = CheckState.Checked;
            this.cbSaturday.FlatStyle = FlatStyle.System;
            this.cbSaturday.ImeMode = ImeMode.NoControl;
            this.cbSaturday.Location = new Point(8, 40);
            this.cbSaturday.Name = "cbSaturday";
            this.cbSaturday.Size = new Size(0x48, 20);
            this.cbSaturday.TabIndex = 5;
            this.cbSaturday.Text = "Samstag";
            this.cbFriday.Checked = true;
            this.cbFriday.CheckState = CheckState.Checked;
            this.cbFriday.FlatStyle = FlatStyle.System;
            this.cbFriday.ImeMode = ImeMode.NoControl;
            this.cbFriday.Location = new Point(0x180, 14);
            this.cbFriday.Name = "cbFriday";
            this.cbFriday.Size = new Size(0x40, 0x18);
            this.cbFriday.TabIndex = 4;
            this.cbFriday.Text = "Freitag";
            this.cbThursday.Checked = true;
            this.cbThursday.CheckState = CheckState.Checked;
            this.cbThursday.FlatStyle = FlatStyle.System;
            this.cbThursday.ImeMode = ImeMode.NoControl;
            this.cbThursday.Location = new Point(280, 14);
            this.cbThursday.Name = "cbThursday";
            this.cbThursday.Size = new Size(0x59, 0x18);
            this.cbThursday.TabIndex = 3;
            this.cbThursday.Text = "Donnerstag";
            this.cbWednesday.Checked = true;
            this.cbWednesday.CheckState = CheckState.Checked;
            this.cbWednesday.FlatStyle = FlatStyle.System;
            this.cbWednesday.ImeMode = ImeMode.NoControl;
            this.cbWednesday.Location = new Point(0xc0, 14);
            this.cbWednesday.Name = "cbWednesday";
            this.cbWednesday.Size = new Size(0x51, 0x18);
            this.cbWednesday.TabIndex = 2;
            this.cbWednesday.Text = "Mittwoch";
            this.cbTuesday.Checked = true;
            this.cbTuesday.CheckState = CheckState.Checked;
            this.cbTuesday.FlatStyle = FlatStyle.System;
            this.cbTuesday.ImeMode = ImeMode.NoControl;
            this.cbTuesday.Location = new Point(0x60, 14);
            this.cbTuesday.Name = "cbTuesday";
            this.cbTuesday.Size = new Size(80, 0x18);
            this.cbTuesday.TabIndex = 1;
            this.cbTuesday.Text = "Dienstag";
            this.cbMonday.Checked = true;
            this.cbMonday.CheckState = CheckState.Checked;
            this.cbMonday.FlatStyle = FlatStyle.System;
            this.cbMonday.ImeMode = ImeMode.NoControl;
            this.cbMonday.Location = new Point(8, 14);
            this.cbMonday.Name = "cbMonday";
            this.cbMonday.Size = new Size(0x40, 0x18);
            this.cbMonday.TabIndex = 0;
            this.cbMonday.Text = "Montag";
            this.gbTimes.Controls.Add(this.btnDeleteTime);
            this.gbTimes.Controls.Add(this.btnUpdateTime);
            this.gbTimes.Controls.Add(this.btnAddTime);
            this.gbTimes.Controls.Add(this.listTimes);
            this.gbTimes.FlatStyle = FlatStyle.System;
            this.gbTimes.Location = new Point(8, 0x180);
            this.gbTimes.Name = "gbTimes";
            this.gbTimes.Size = new Size(0x218, 0x60);
            this.gbTimes.TabIndex = 16;
            this.gbTimes.TabStop = false;
            this.gbTimes.Text = "Zeiten";
            this.btnDeleteTime.BackColor = Color.White;
            this.btnDeleteTime.Image = (Image) manager.GetObject("btnDeleteTime.Image");
            this.btnDeleteTime.ImageAlign = ContentAlignment.BottomRight;
            this.btnDeleteTime.ImeMode = ImeMode.NoControl;
            this.btnDeleteTime.Location = new Point(0x1f8, 0x40);
            this.btnDeleteTime.Name = "btnDeleteTime";
            this.btnDeleteTime.Size = new Size(0x18, 0x17);
            this.btnDeleteTime.TabIndex = 3;
            this.toolTip1.SetToolTip(this.btnDeleteTime, "Eintrag löschen");
            this.btnDeleteTime.Click += new EventHandler(this.btnDeleteTime_Click);
            this.btnUpdateTime.BackColor = Color.White;
            this.btnUpdateTime.Image = (Image) manager.GetObject("btnUpdateTime.Image");
            this.btnUpdateTime.ImageAlign = ContentAlignment.BottomRight;
            this.btnUpdateTime.ImeMode = ImeMode.NoControl;
            this.btnUpdateTime.Location = new Point(0x1f8, 40);
            this.btnUpdateTime.Name = "btnUpdateTime";
            this.btnUpdateTime.Size = new Size(0x18, 0x17);
            this.btnUpdateTime.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnUpdateTime, "Bestehenden Eintrag bearbeiten");
            this.btnUpdateTime.Click += new EventHandler(this.btnUpdateTime_Click);
            this.btnAddTime.BackColor = Color.White;
            this.btnAddTime.Image = (Image) manager.GetObject("btnAddTime.Image");
            this.btnAddTime.ImageAlign = ContentAlignment.BottomRight;
            this.btnAddTime.ImeMode = ImeMode.NoControl;
            this.btnAddTime.Location = new Point(0x1f8, 0x10);
            this.btnAddTime.Name = "btnAddTime";
            this.btnAddTime.Size = new Size(0x18, 0x17);
            this.btnAddTime.TabIndex = 1;
            this.toolTip1.SetToolTip(this.btnAddTime, "Neuen Eintrag hinzufügen");
            this.btnAddTime.Click += new EventHandler(this.btnAddTime_Click);
            this.listTimes.Location = new Point(8, 0x10);
            this.listTimes.Name = "listTimes";
            this.listTimes.Size = new Size(0x1e8, 0x41);
            this.listTimes.TabIndex = 0;
            base.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(0x228, 0x237);
            base.Controls.Add(this.panMain);
            base.Controls.Add(this.panBot);
            base.Controls.Add(this.panTop);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "frmOneTask";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = " Task ändern";
            base.Load += new EventHandler(this.frmOneTask_Load);
            this.panTop.ResumeLayout(false);
            this.panBot.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbStart.ResumeLayout(false);
            this.gbFrequency.ResumeLayout(false);
            this.gbStatus.ResumeLayout(false);
            this.gbStartTime.ResumeLayout(false);
            this.gbDays.ResumeLayout(false);
            this.gbTimes.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Accept handler: validates, copies every control into _task in a set order, then
        /// publishes _task through Tag and closes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Blocks accepting only when the frequency is none of the five fixed ones and
            // listTimes is empty. For example, TUESDAY with no entries shows the notice and
            // focuses the list, while DAILY always passes because it takes its time from the
            // start-time picker. _task.Frequency is current here because the combo's change
            // handler writes it on each selection.
            if (((this._task.Frequency != TaskDefinition.FREQUENCY.DAILY) && (this._task.Frequency != TaskDefinition.FREQUENCY.WEEKLY)) && (((this._task.Frequency != TaskDefinition.FREQUENCY.HOURLY) && (this._task.Frequency != TaskDefinition.FREQUENCY.MONTHLY)) && ((this._task.Frequency != TaskDefinition.FREQUENCY.ONE_TIME) && (this.listTimes.Items.Count <= 0))))
            {
                MessageBox.Show(this._resources.GetString("frmOneTask.Message"), this._resources.GetString("frmTaskList.Notice"));
                this.listTimes.Focus();
            }
            else
            {
                // Reads the assignment from whichever control ShowTask made visible, using the
                // same CountUsed() > 1 test.
                if (this._assignmentList.CountUsed() > 1)
                {
                    this._task.Assignment = this.cbAssignment.Text;
                }
                else
                {
                    this._task.Assignment = this.txtAssignment.Text;
                }
                this._task.Description = this.txtDescription.Text;
                // Only the date part of the picker is kept; the time of day comes from the
                // start-time picker or from the time list.
                this._task.StartDate = this.dtpStartDate.Value.Date;
                // This index mapping must match the item order added in frmOneTask_Load and the
                // switch in cbFrequency_SelectionChangeCommitted. An index outside 0 to 12, such
                // as -1 with nothing selected, leaves Frequency unchanged.
                if (this.cbFrequency.SelectedIndex == 0)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.ONE_TIME;
                }
                else if (this.cbFrequency.SelectedIndex == 1)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.CUSTOMIZE;
                }
                else if (this.cbFrequency.SelectedIndex == 2)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.HOURLY;
                }
                else if (this.cbFrequency.SelectedIndex == 3)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.DAILY;
                }
                else if (this.cbFrequency.SelectedIndex == 4)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.WEEKLY;
                }
                else if (this.cbFrequency.SelectedIndex == 5)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.MONTHLY;
                }
                else if (this.cbFrequency.SelectedIndex == 6)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.MONDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 7)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.TUESDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 8)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.WEDNESDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 9)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.THURSDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 10)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.FRIDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 11)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.SATURDAY;
                }
                else if (this.cbFrequency.SelectedIndex == 12)
                {
                    this._task.Frequency = TaskDefinition.FREQUENCY.SUNDAY;
                }
                if (this.rbtnActivate.Checked)
                {
                    this._task.Status = true;
                }
                else
                {
                    this._task.Status = false;
                }
                // Only CUSTOMIZE takes its days from the seven check boxes; every other frequency
                // rebuilds Days from the start date through FromDate.
                if (this._task.Frequency == TaskDefinition.FREQUENCY.CUSTOMIZE)
                {
                    CDays days = new CDays(this._language, this.cbMonday.Checked, this.cbTuesday.Checked, this.cbWednesday.Checked, this.cbThursday.Checked, this.cbFriday.Checked, this.cbSaturday.Checked, this.cbSunday.Checked);
                    this._task.Days = days;
                }
                else
                {
                    CDays days2 = this._task.Days.FromDate(this._task.StartDate);
                    this._task.Days = days2;
                }
                // The five fixed frequencies keep exactly one time, the start-time picker value,
                // replacing whatever the list held. CUSTOMIZE and the weekday frequencies keep the
                // entries edited through the time buttons.
                if (((this._task.Frequency == TaskDefinition.FREQUENCY.DAILY) || (this._task.Frequency == TaskDefinition.FREQUENCY.WEEKLY)) || (((this._task.Frequency == TaskDefinition.FREQUENCY.HOURLY) || (this._task.Frequency == TaskDefinition.FREQUENCY.MONTHLY)) || (this._task.Frequency == TaskDefinition.FREQUENCY.ONE_TIME)))
                {
                    this._task.Times.Clear();
                    DateTime startTime = this.dtpStartTime.Value;
                    this._task.Times.Add(startTime);
                }
                // LastUpdate ends up holding the first entry of Times. Times has an entry here
                // either from the branch above or, for list-based frequencies, because the
                // validation required a non-empty listTimes, which mirrors Times.
                this._task.LastUpdate = this._task.StartDate;
                this._task.LastUpdate = this._task.Times.GetAt(0);
                // The group id is stamped only on new tasks, so an edited task keeps its own
                // GroupID.
                if (this._openFormType == OPEN_FORM_TYPE.OPEN_NEW_TEASK)
                {
                    this._task.GroupID = this._groupId;
                }
                this._task.Remind = this.cbReminder.Checked;
                // A Tag carrying the task is the accept signal; btnCancel_Click sets it to null
                // instead.
                base.Tag = this._task;
                base.Close();
            }
        }

        /// <summary>
        /// Clears Tag so the result reads as cancelled. Changes already written into _task by the
        /// frequency and time handlers are not undone here.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Tag = null;
            base.Close();
        }

        /// <summary>
        /// Runs when the form is first shown: fills the frequency choices, shows the task with
        /// boolShowDate raised, then applies the theme colours.
        /// </summary>
        private void frmOneTask_Load(object sender, EventArgs e)
        {
            base.Icon = this._titleIcon;
            // This item order defines the index mapping used by btnClose_Click and
            // cbFrequency_SelectionChangeCommitted, so inserting an item here shifts every later
            // frequency.
            this.cbFrequency.Items.Clear();
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.OneTime"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Customize"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Hourly"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Daily"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Weekly"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Monthly"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Monday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Tuesday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Wednesday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Thursday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Friday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Saturday"));
            this.cbFrequency.Items.Add(this._resources.GetString("frmTaskList.Sunday"));
            // boolShowDate is true only for this first ShowTask call. Description, reminder and,
            // for an edited task, the stored times are loaded from _task once, and later calls
            // from the frequency handler leave the user's typed values alone.
            this.boolShowDate = true;
            this.ShowTask();
            this.boolShowDate = false;
            // ThemeColorHelper from the DotNetMagic library supplies the background colour for the
            // main and bottom panels.
            ThemeColorHelper helper = new ThemeColorHelper();
            this.panMain.BackColor = helper.BaseColor();
            this.panBot.BackColor = helper.BaseColor();
            // In the PRITEREL run mode the window title is replaced by a fixed text.
            if (this._runAsPartOf == AppEnums.RUN_AS_PART_OF.PRITEREL)
            {
                this.Text = "PRITEREL HIT";
            }
        }

        /// <summary>
        /// Copies _task into the controls and lays them out for the current frequency. It is called
        /// on load and after every frequency change, so when boolShowDate is false it also resets
        /// parts of _task.
        /// </summary>
        private void ShowTask()
        {
            this.listTimes.Items.Clear();
            // With more than one used name, the assignment is a drop-down of all names. Otherwise
            // a read-only text box shows the task's own assignment or the first used name. Both
            // controls sit in the same spot, and the hidden one is emptied.
            if (this._assignmentList.CountUsed() > 1)
            {
                this.cbAssignment.Left = 0x80;
                this.cbAssignment.Top = 0x24;
                this.cbAssignment.Width = 0x1a0;
                this.cbAssignment.Visible = true;
                this.cbAssignment.Text = this._task.Assignment;
                this.cbAssignment.Items.Clear();
                bool flag = false;
                // Selects the first entry equal to the task's assignment; if none matches, the
                // first entry is chosen, so a non-empty list always ends with a selection.
                for (int i = 0; i < this._assignmentList.Count; i++)
                {
                    string str = "";
                    str = this._assignmentList.GetNameAt(i);
                    this.cbAssignment.Items.Add(str);
                    if (!flag && (str == this._task.Assignment))
                    {
                        this.cbAssignment.SelectedIndex = i;
                        flag = true;
                    }
                }
                if (!flag && (this.cbAssignment.Items.Count > 0))
                {
                    this.cbAssignment.SelectedIndex = 0;
                }
                this.txtAssignment.Visible = false;
                this.txtAssignment.Text = "";
            }
            else
            {
                this.txtAssignment.Left = 0x80;
                this.txtAssignment.Top = 0x24;
                this.txtAssignment.Width = 0x1a0;
                this.txtAssignment.Visible = true;
                if (this._task.Assignment != "")
                {
                    this.txtAssignment.Text = this._task.Assignment;
                }
                else if (this._assignmentList.GetFirstUsedName() != null)
                {
                    this.txtAssignment.Text = this._assignmentList.GetFirstUsedName();
                }
                this.cbAssignment.Visible = false;
                this.cbAssignment.Text = "";
            }
            if (this.boolShowDate)
            {
                this.txtDescription.Text = this._task.Description;
            }
            // Resets Times to one entry at the start of the current hour whenever this is a later
            // call or the task is new. For example, at 14:37:20 the entry becomes 14:00:20 of
            // today, because only the minutes are subtracted. An edited task's stored times
            // therefore survive only the first display.
            if ((!this.boolShowDate | (this._openFormType == OPEN_FORM_TYPE.OPEN_NEW_TEASK)))
            {
                this._task.Times.Clear();
                DateTime now = DateTime.Now;
                int minute = now.Minute;
                now = now.AddMinutes((double) -minute);
                this._task.Times.Add(now);
            }
            // Setting Text on a DropDownList combo selects the item whose string matches, so this
            // selection works only if GetFrequencyLabel returns the same string as the resource
            // item.
            this.cbFrequency.Text = this._task.GetFrequencyLabel(this._task.Frequency);
            if (this.boolShowDate)
            {
                this.cbReminder.Checked = this._task.Remind;
            }
            // Fixed-frequency layout: only the start-time picker is shown, and the status,
            // last-update and reminder rows move up beneath it.
            if ((((this._task.Frequency == TaskDefinition.FREQUENCY.ONE_TIME) || (this._task.Frequency == TaskDefinition.FREQUENCY.HOURLY)) || ((this._task.Frequency == TaskDefinition.FREQUENCY.WEEKLY) || (this._task.Frequency == TaskDefinition.FREQUENCY.MONTHLY))) || (this._task.Frequency == TaskDefinition.FREQUENCY.DAILY))
            {
                this.gbStartTime.Visible = true;
                this.gbDays.Visible = false;
                this.gbTimes.Visible = false;
                this.gbStartTime.Left = 8;
                this.gbStartTime.Top = 0xac;
                this.gbDays.Left = 8;
                this.gbDays.Top = 0xb8;
                this.gbTimes.Left = 8;
                this.gbTimes.Top = 0x100;
                this.gbStatus.Left = 8;
                this.gbStatus.Top = 0xe0;
                this.lbLastUpdate.Left = 8;
                this.lbLastUpdate.Top = 0x11e;
                this.txtLastUpdate.Left = 8;
                this.txtLastUpdate.Top = 0x12e;
                this.cbReminder.Left = 8;
                this.cbReminder.Top = this.txtLastUpdate.Top + 0x19;
                if (this._task.Times.Count > 0)
                {
                    this.dtpStartTime.Value = this._task.Times.GetAt(0);
                }
            }
            else
            {
                // Custom layout: the weekday check boxes and the time list are shown, and the
                // lower rows move further down to make room.
                if (this._task.Frequency == TaskDefinition.FREQUENCY.CUSTOMIZE)
                {
                    this.gbStartTime.Visible = false;
                    this.gbDays.Visible = true;
                    this.gbTimes.Visible = true;
                    this.gbStartTime.Left = 8;
                    this.gbStartTime.Top = 0xc0;
                    this.gbDays.Left = 8;
                    this.gbDays.Top = 0xac;
                    this.gbTimes.Left = 8;
                    this.gbTimes.Top = 240;
                    this.gbStatus.Left = 8;
                    this.gbStatus.Top = 0x154;
                    this.lbLastUpdate.Left = 8;
                    this.lbLastUpdate.Top = 400;
                    this.txtLastUpdate.Left = 8;
                    this.txtLastUpdate.Top = 0x1a0;
                    this.cbReminder.Left = 8;
                    this.cbReminder.Top = this.txtLastUpdate.Top + 0x19;
                    // On a change to CUSTOMIZE, all seven days are selected in _task.Days before
                    // the boxes are filled; on first display the saved days are kept.
                    if (!this.boolShowDate)
                    {
                        this._task.Days.SelectAll();
                    }
                    this.cbMonday.Checked = this._task.Days.Monday;
                    this.cbTuesday.Checked = this._task.Days.Tuesday;
                    this.cbWednesday.Checked = this._task.Days.Wednesday;
                    this.cbThursday.Checked = this._task.Days.Thursday;
                    this.cbFriday.Checked = this._task.Days.Friday;
                    this.cbSaturday.Checked = this._task.Days.Saturday;
                    this.cbSunday.Checked = this._task.Days.Sunday;
                    // listTimes mirrors Times index for index, which the update and delete
                    // handlers rely on.
                    this.listTimes.Items.Clear();
                    for (int i = 0; i < this._task.Times.Count; i++)
                    {
                        this.listTimes.Items.Add(this._task.Times.GetAt(i).ToShortTimeString());
                    }
                }
                else
                {
                    // Weekday layout: only the time list is shown, without day boxes or the
                    // start-time picker.
                    this.gbTimes.Left = 8;
                    this.gbTimes.Top = 0xac;
                    this.gbStatus.Left = 8;
                    this.gbStatus.Top = 0x110;
                    this.lbLastUpdate.Left = 8;
                    this.lbLastUpdate.Top = 0x14c;
                    this.txtLastUpdate.Left = 8;
                    this.txtLastUpdate.Top = 0x15c;
                    this.cbReminder.Left = 8;
                    this.cbReminder.Top = this.txtLastUpdate.Top + 0x19;
                    this.gbStartTime.Visible = false;
                    this.gbDays.Visible = false;
                    this.gbTimes.Visible = true;
                    this.listTimes.Items.Clear();
                    for (int j = 0; j < this._task.Times.Count; j++)
                    {
                        this.listTimes.Items.Add(this._task.Times.GetAt(j).ToShortTimeString());
                    }
                }
            }
            // Only an edited task shows its last update, formatted as short date, a dash, then
            // short time.
            if (this._openFormType == OPEN_FORM_TYPE.OPEN_UPDATE_TASK)
            {
                this.txtLastUpdate.Text = this._task.LastUpdate.ToShortDateString() + " - " + this._task.LastUpdate.ToShortTimeString();
            }
            else
            {
                this.txtLastUpdate.Text = "";
            }
            // Picker values are applied after the layout. The start-time picker takes the first
            // time entry in every layout, including the list-based ones.
            this.dtpStartDate.Value = this._task.StartDate;
            if (this._task.Times.Count > 0)
            {
                this.dtpStartTime.Value = this._task.Times.GetAt(0);
            }
            if (this._task.Status)
            {
                this.rbtnActivate.Checked = true;
            }
            else
            {
                this.rbtnDeactivate.Checked = true;
            }
            // Admin-owned tasks are shown with most inputs disabled. btnClose_Click still copies
            // the control values back, and for disabled controls these are the values loaded
            // above.
            if (this._task.Owner == TaskDefinition.OWNER_TYPE.ADMIN_TASK)
            {
                this.txtAssignment.Enabled = false;
                this.cbAssignment.Enabled = false;
                this.txtDescription.Enabled = false;
                this.dtpStartDate.Enabled = false;
                this.cbFrequency.Enabled = false;
                this.gbStatus.Enabled = false;
                this.cbReminder.Enabled = false;
                this.gbDays.Enabled = false;
                this.btnAddTime.Enabled = false;
                this.btnDeleteTime.Enabled = false;
            }
        }

        /// <summary>
        /// Opens AddTimeForm modally with the day label of the start date and the current time. A
        /// non-null Tag is the chosen time, which is appended to both Times and listTimes so their
        /// indexes stay aligned.
        /// </summary>
        private void btnAddTime_Click(object sender, EventArgs e)
        {
            Form task = new AddTimeForm(this._task.Days.GetDayLabel(this._task.StartDate), System.DateTime.Now, true, this._language, this._titleIcon, this._runAsPartOf);
            task.ShowDialog();
            if (task.Tag != null)
            {
                System.DateTime time = Convert.ToDateTime(task.Tag);
                this._task.Times.Add(time);
                this.listTimes.Items.Add(time.ToShortTimeString());
            }
        }

        /// <summary>
        /// Edits the selected entry in place: the list index is used directly as the Times index,
        /// and the list is then rebuilt from Times so the display matches after Replace.
        /// </summary>
        private void btnUpdateTime_Click(object sender, EventArgs e)
        {
            if (this.listTimes.SelectedItem != null)
            {
                int selectedIndex = this.listTimes.SelectedIndex;
                DateTime time2 = this._task.Times.GetAt(selectedIndex);
                Form form2 = new AddTimeForm(this._task.Days.GetDayLabel(this._task.StartDate), time2, false, this._language, this._titleIcon, this._runAsPartOf);
                form2.ShowDialog();
                if (form2.Tag != null)
                {
                    DateTime newTime = Convert.ToDateTime(form2.Tag);
                    this._task.Times.Replace(selectedIndex, newTime);
                    this.listTimes.Items.Clear();
                    for (int i = 0; i < this._task.Times.Count; i++)
                    {
                        this.listTimes.Items.Add(this._task.Times.GetAt(i).ToShortTimeString());
                    }
                }
            }
        }

        /// <summary>
        /// Removes the same index from Times and listTimes; without a selection nothing happens.
        /// </summary>
        private void btnDeleteTime_Click(object sender, EventArgs e)
        {
            if (this.listTimes.SelectedItem != null)
            {
                int selectedIndex = this.listTimes.SelectedIndex;
                this._task.Times.RemoveAt(selectedIndex);
                this.listTimes.Items.RemoveAt(selectedIndex);
            }
        }

        /// <summary>
        /// Writes the chosen frequency into _task immediately, then ShowTask redoes the layout.
        /// Because boolShowDate is false here, ShowTask also resets Times to the current hour, so
        /// time-list entries do not carry over a frequency change. An index outside 0 to 12 leaves
        /// the frequency as it was.
        /// </summary>
        private void cbFrequency_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int selectedIndex = this.cbFrequency.SelectedIndex;
            switch (selectedIndex)
            {
                case 0:
                    this._task.Frequency = TaskDefinition.FREQUENCY.ONE_TIME;
                    break;

                case 1:
                    this._task.Frequency = TaskDefinition.FREQUENCY.CUSTOMIZE;
                    break;

                case 2:
                    this._task.Frequency = TaskDefinition.FREQUENCY.HOURLY;
                    break;

                case 3:
                    this._task.Frequency = TaskDefinition.FREQUENCY.DAILY;
                    break;

                case 4:
                    this._task.Frequency = TaskDefinition.FREQUENCY.WEEKLY;
                    break;

                case 5:
                    this._task.Frequency = TaskDefinition.FREQUENCY.MONTHLY;
                    break;

                case 6:
                    this._task.Frequency = TaskDefinition.FREQUENCY.MONDAY;
                    break;

                case 7:
                    this._task.Frequency = TaskDefinition.FREQUENCY.TUESDAY;
                    break;

                case 8:
                    this._task.Frequency = TaskDefinition.FREQUENCY.WEDNESDAY;
                    break;

                case 9:
                    this._task.Frequency = TaskDefinition.FREQUENCY.THURSDAY;
                    break;

                case 10:
                    this._task.Frequency = TaskDefinition.FREQUENCY.FRIDAY;
                    break;

                case 11:
                    this._task.Frequency = TaskDefinition.FREQUENCY.SATURDAY;
                    break;

                case 12:
                    this._task.Frequency = TaskDefinition.FREQUENCY.SUNDAY;
                    break;
            }
            this.ShowTask();
        }

        /// <summary>
        /// Pulls every static label, tool tip and button text from _resources for the current UI
        /// culture. The headline and the frequency items are set elsewhere, so calling this again
        /// after a culture switch does not refresh them.
        /// </summary>
        private void ApplyLanguage()
        {
            this.lbDes.Text = this._resources.GetString("frmOneTask.lbDes");
            this.lbDescription.Text = this._resources.GetString("frmOneTask.lbDescription");
            this.lbAssignment.Text = this._resources.GetString("frmOneTask.lbAssignment");
            this.gbStart.Text = this._resources.GetString("frmOneTask.gbStart");
            this.gbFrequency.Text = this._resources.GetString("frmOneTask.gbFrequency");
            this.gbStartTime.Text = this._resources.GetString("frmOneTask.gbStartTime");
            this.gbStatus.Text = this._resources.GetString("frmOneTask.gbStatus");
            this.rbtnActivate.Text = this._resources.GetString("frmOneTask.rbtnActivate");
            this.rbtnDeactivate.Text = this._resources.GetString("frmOneTask.rbtnDeactivate");
            this.lbLastUpdate.Text = this._resources.GetString("frmOneTask.lbLastUpdate");
            this.cbReminder.Text = this._resources.GetString("frmOneTask.cbReminder");
            this.gbDays.Text = this._resources.GetString("frmOneTask.gbDays");
            this.cbMonday.Text = this._resources.GetString("frmOneTask.cbMonday");
            this.cbTuesday.Text = this._resources.GetString("frmOneTask.cbTuesday");
            this.cbWednesday.Text = this._resources.GetString("frmOneTask.cbWednesday");
            this.cbThursday.Text = this._resources.GetString("frmOneTask.cbThursday");
            this.cbFriday.Text = this._resources.GetString("frmOneTask.cbFriday");
            this.cbSaturday.Text = this._resources.GetString("frmOneTask.cbSaturday");
            this.cbSunday.Text = this._resources.GetString("frmOneTask.cbSunday");
            this.gbTimes.Text = this._resources.GetString("frmOneTask.gbTimes");
            this.toolTip1.SetToolTip(this.btnAddTime, this._resources.GetString("frmOneTask.btnAddTimeTooltip"));
            this.toolTip1.SetToolTip(this.btnUpdateTime, this._resources.GetString("frmOneTask.btnUpdateTimeTooltip"));
            this.toolTip1.SetToolTip(this.btnDeleteTime, this._resources.GetString("frmOneTask.btnDeleteTimeTooltip"));
            this.btnCancel.Text = this._resources.GetString("frmOneTask.btnCancel");
            this.btnClose.Text = this._resources.GetString("frmOneTask.btnClose");
        }

        /// <summary>
        /// Handler for the hidden "de" button: switches the thread to the invariant culture,
        /// reloads the resource manager and relabels the form.
        /// </summary>
        private void btnC_D_Click(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("");
            this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            this.ApplyLanguage();
        }

        /// <summary>
        /// Handler for the hidden "en" button: switches the thread to the "en" culture, reloads the
        /// resource manager and relabels the form.
        /// </summary>
        private void btnC_E_Click(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            this._resources = new ResourceManager("BrameRia.TaskList.strings", typeof(TaskEditForm).Assembly);
            this.ApplyLanguage();
        }

        /// <summary>
        /// Raised only while frmOneTask_Load calls ShowTask, which uses it to tell the first
        /// display from a frequency change.
        /// </summary>
        private bool boolShowDate = false;
        /// <summary>
        /// The task being edited: every handler reads and writes it, and btnClose_Click hands it
        /// out through Tag.
        /// </summary>
        private TaskDefinition _task;
        /// <summary>
        /// Names offered for assignment; the initial empty list is replaced by the constructor
        /// argument.
        /// </summary>
        private TaskNameList _assignmentList = new TaskNameList();
        private Button btnAddTime;
        private Button btnCancel;
        private Button btnClose;
        private Button btnDeleteTime;
        private Button btnUpdateTime;
        private CheckBox cbFriday;
        private ComboBox cbFrequency;
        private CheckBox cbMonday;
        private CheckBox cbReminder;
        private CheckBox cbSaturday;
        private CheckBox cbSunday;
        private CheckBox cbThursday;
        private CheckBox cbTuesday;
        private CheckBox cbWednesday;
        private ComboBox cbAssignment;
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        private DateTimePicker dtpStartDate;
        private DateTimePicker dtpStartTime;
        private GroupBox gbDays;
        private GroupBox gbFrequency;
        private GroupBox gbStart;
        private GroupBox gbStartTime;
        private GroupBox gbStatus;
        private GroupBox gbTimes;
        private Icon _titleIcon;
        private Label lbAssignment;
        private Label lbDes;
        private Label lbDescription;
        private Label lbHeadline;
        private Label lbLastUpdate;
        private ListBox listTimes;
        /// <summary>
        /// Set by whichever constructor ran. It decides whether ShowTask resets times on first
        /// display, whether the last update is shown and whether btnClose_Click stamps the group
        /// id.
        /// </summary>
        private OPEN_FORM_TYPE _openFormType;
        /// <summary>
        /// Applied to the task only when it is new.
        /// </summary>
        private int _groupId;
        private AppEnums.LANGUAGE_TYPE _language;
        private AppEnums.RUN_AS_PART_OF _runAsPartOf;
        private Panel panBot;
        private Panel panMain;
        private Panel panTop;
        private RadioButton rbtnActivate;
        private RadioButton rbtnDeactivate;
        /// <summary>
        /// Read by ApplyLanguage, the headline and the frequency items; the hidden language buttons
        /// replace it.
        /// </summary>
        private ResourceManager _resources;
        private TextBox txtAssignment;
        private TextBox txtDescription;
        private TextBox txtLastUpdate;
        private ToolTip toolTip1;

        /// <summary>
        /// Records which constructor opened the form: a new task or an update of an existing one.
        /// </summary>
        public enum OPEN_FORM_TYPE
        {
            OPEN_NEW_TEASK,
            OPEN_UPDATE_TASK
        }
    }
}

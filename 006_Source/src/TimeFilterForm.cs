/*
 * A borderless, non-top-level form that can be hosted inside another control and offers a time
 * filter: an enable checkbox plus radio choices for today, yesterday, the day before, last week,
 * month or year, a picked day, or a from/to time range. The caller supplies the title bar's text
 * and arrow, along with handlers for the arrow click and the checkbox change. The public controls
 * let the caller read the selection. The filter group sits in an inner panel of fixed height
 * inside a panel that fills the form, and a vertical scroll bar appears when the outer panel is
 * too short.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using System.Data.OleDb;
using BrameRia.RedDog.SearchDlg;
using System.Resources;


namespace BrameRia.RedDog {
	public class TimeFilterForm : Form {
            private ButtonWithStyle styleButton;
            private EventHandler arrowClickHandler;
            private EventHandler activeChangedHandler;
            private TitleBar titleBar;
            private GroupBox filterTimeGroup;
            public CheckBox activeCheckBox;
            public RadioButton userRangeRadio;
            private GroupBox userRangeGroup;
            public DateTimePicker userTimeToPicker;
            public DateTimePicker userTimeFromPicker;
            public RadioButton userDayRadio;
            private GroupBox userDayGroup;
            public DateTimePicker userDayPicker;
            public RadioButton lastYearRadio;
            public RadioButton lastMonthRadio;
            public RadioButton dayBeforeYesterdayRadio;
            public RadioButton yesterdayRadio;
            public RadioButton todayRadio;
            public RadioButton lastWeekRadio;

            private ResourceManager resourceManager;
            private Panel mainPanel;
            private Panel scrollPanel;
            private VScrollBar verticalScroller;
            private IContainer components = null;

            public TimeFilterForm(string preText, string text, string postText, ArrowButton arrow, EventHandler arrowClick, 
                ButtonWithStyle btnT, EventHandler _cbtnFilterTimeActive_CheckedChanged, string sLanguage, ResourceManager RM ) {

                    // Both the handler and the resource manager must be stored before
                    // InitializeComponent, because that method subscribes the handler and fetches
                    // every caption from the resource manager.
                    activeChangedHandler = _cbtnFilterTimeActive_CheckedChanged;
                    resourceManager =  RM ;
                                
                    InitializeComponent();
                    // Turning off TopLevel is what allows the form to be added to another
                    // control's Controls collection.
                    TopLevel = false;
                    FormBorderStyle = FormBorderStyle.None;

                    styleButton = btnT;
                    titleBar.Text = preText;
                    titleBar.ArrowButton = arrow;
                    titleBar.Style = VisualStyle.Office2003;
                    arrowClickHandler = arrowClick;                                        			
                    // The arrow decides which edge the title bar docks to: up, down or none dock
                    // it to the top, and left or right dock it to that side.
                    if (arrow == ArrowButton.UpArrow || arrow == ArrowButton.DownArrow || arrow == ArrowButton.None) {
                        titleBar.Dock = DockStyle.Top;
                    }
                    if (arrow == ArrowButton.RightArrow) {
                        titleBar.Dock = DockStyle.Right;
                    }
                    if (arrow == ArrowButton.LeftArrow) {
                        titleBar.Dock = DockStyle.Left;
                    }
            }

            protected override void Dispose(bool disposing) {
                if (disposing && components != null) components.Dispose();
                base.Dispose(disposing);
            }

            private void InitializeComponent() {

                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SearchDialog));
                                                    
                titleBar = new TitleBar();
                filterTimeGroup = new GroupBox();
                activeCheckBox = new CheckBox();
                userRangeRadio = new RadioButton();
                userRangeGroup = new GroupBox();
                userTimeToPicker = new DateTimePicker();
                userTimeFromPicker = new DateTimePicker();
                userDayRadio = new RadioButton();
                userDayGroup = new GroupBox();
                userDayPicker = new DateTimePicker();
                lastYearRadio = new RadioButton();
                lastMonthRadio = new RadioButton();
                dayBeforeYesterdayRadio = new RadioButton();
                yesterdayRadio = new RadioButton();
                todayRadio = new RadioButton();
                lastWeekRadio = new RadioButton();
                mainPanel = new Panel();
                scrollPanel = new Panel();
                verticalScroller = new VScrollBar();
                filterTimeGroup.SuspendLayout();
                userRangeGroup.SuspendLayout();
                userDayGroup.SuspendLayout();
                SuspendLayout();
                // 
                // titleBar
                // 
                titleBar.ArrowButton = ArrowButton.DownArrow;
                titleBar.Location = new Point(0, 0);
                titleBar.MouseOverColor = Color.Empty;
                titleBar.Name = "titleBar";
                titleBar.Size = new Size(24, 24);
                titleBar.TabIndex = 0;
                titleBar.Text = "titleBar1";
                titleBar.ButtonClick += new System.EventHandler(TitleBar_ButtonClick);
                // 
                // gbFilterTime
                // 
                filterTimeGroup.BackColor = Color.White;
                filterTimeGroup.Controls.Add(activeCheckBox);
                filterTimeGroup.Controls.Add(userRangeRadio);
                filterTimeGroup.Controls.Add(userRangeGroup);
                filterTimeGroup.Controls.Add(userDayRadio);
                filterTimeGroup.Controls.Add(userDayGroup);
                filterTimeGroup.Controls.Add(lastYearRadio);
                filterTimeGroup.Controls.Add(lastMonthRadio);
                filterTimeGroup.Controls.Add(dayBeforeYesterdayRadio);
                filterTimeGroup.Controls.Add(yesterdayRadio);
                filterTimeGroup.Controls.Add(todayRadio);
                filterTimeGroup.Controls.Add(lastWeekRadio);
                filterTimeGroup.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;                
                filterTimeGroup.Location = new Point(4, 4);
                filterTimeGroup.Name = "gbFilterTime";
                filterTimeGroup.Size = new Size(192, 290);
                filterTimeGroup.TabIndex = 39;
                filterTimeGroup.TabStop = false;
                // 
                // cbtnFilterTimeActive
                // 
                activeCheckBox.BackColor = Color.White;
                activeCheckBox.FlatStyle = FlatStyle.Flat;
                activeCheckBox.ImeMode = ImeMode.NoControl;
                activeCheckBox.Location = new Point(8, -5);
                activeCheckBox.Name = "cbtnFilterTimeActive";
                activeCheckBox.Size = (System.Drawing.Size)(resources.GetObject("cbtnFilterTimeActive.Size"));
                activeCheckBox.TabIndex = 11;
                activeCheckBox.Text = resourceManager.GetString("frmSearchDlgXP.cbtnFilterTimeActive");
                activeCheckBox.CheckedChanged += new System.EventHandler(activeChangedHandler);
                // 
                // rdnTimeUserRange
                // 
                userRangeRadio.FlatStyle = FlatStyle.Flat;
                userRangeRadio.ImeMode = ImeMode.NoControl;
                userRangeRadio.Location = new Point(8, 208);
                userRangeRadio.Name = "rdnTimeUserRange";
                userRangeRadio.Size = new Size(62, 24);
                userRangeRadio.TabIndex = 10;
                userRangeRadio.Text = resourceManager.GetString("frmSearchDlgXP.rdnTimeUserRange");
                // 
                // groupBox2
                // 
                userRangeGroup.Controls.Add(userTimeToPicker);
                userRangeGroup.Controls.Add(userTimeFromPicker);
                userRangeGroup.FlatStyle = FlatStyle.Flat;
                userRangeGroup.Location = new Point(4, 214);
                userRangeGroup.Name = "groupBox2";
                userRangeGroup.Size = new Size(184, 70);
                userRangeGroup.TabIndex = 9;
                userRangeGroup.TabStop = false;
                userRangeGroup.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;                
                // 
                // dtPickerUserTimeTo
                // 
                userTimeToPicker.Format = DateTimePickerFormat.Time;
                userTimeToPicker.Location = new Point(4, 44);
                userTimeToPicker.Name = "dtPickerUserTimeTo";
                userTimeToPicker.Size = new Size(176, 20);
                userTimeToPicker.TabIndex = 1;
                userTimeToPicker.Value = new DateTime(2004, 9, 16, 21, 23, 5, 246);
                userTimeToPicker.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;                
                // 
                // dtPickerUserTimeFrom
                // 
                userTimeFromPicker.Format = DateTimePickerFormat.Time;
                userTimeFromPicker.Location = new Point(4, 18);
                userTimeFromPicker.Name = "dtPickerUserTimeFrom";
                userTimeFromPicker.Size = new Size(176, 20);
                userTimeFromPicker.TabIndex = 0;
                userTimeFromPicker.Value = new DateTime(2004, 9, 16, 21, 23, 5, 246);
                userTimeFromPicker.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                // 
                // rdnTimeUserDay
                // 
                userDayRadio.FlatStyle = FlatStyle.Flat;
                userDayRadio.ImeMode = ImeMode.NoControl;
                userDayRadio.Location = new Point(8, 156);
                userDayRadio.Name = "rdnTimeUserDay";
                userDayRadio.Size = (System.Drawing.Size)(resources.GetObject("rdnTimeUserDay.Size"));
                userDayRadio.TabIndex = 7;
                userDayRadio.Text = resourceManager.GetString("frmSearchDlgXP.rdnTimeUserDay");
                // 
                // groupBox3
                // 
                userDayGroup.Controls.Add(userDayPicker);
                userDayGroup.FlatStyle = FlatStyle.Flat;
                userDayGroup.Location = new Point(4, 164);
                userDayGroup.Name = "groupBox3";
                userDayGroup.Size = new Size(184, 44);
                userDayGroup.TabIndex = 6;
                userDayGroup.TabStop = false;
                userDayGroup.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                // 
                // dTPickerUserDay
                // 
                userDayPicker.Format = DateTimePickerFormat.Time;
                userDayPicker.Location = new Point(4, 16);
                userDayPicker.Name = "dTPickerUserDay";
                userDayPicker.Size = new Size(176, 20);
                userDayPicker.TabIndex = 0;
                userDayPicker.Value = new DateTime(2004, 9, 16, 21, 23, 5, 266);
                userDayPicker.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                // 
                // rdnTimeLastYear
                // 
                lastYearRadio.FlatStyle = FlatStyle.Flat;
                lastYearRadio.ImeMode = ImeMode.NoControl;
                lastYearRadio.Location = new Point(6, 136);
                lastYearRadio.Name = "rdnTimeLastYear";
                lastYearRadio.Size = new Size(96, 24);
                lastYearRadio.TabIndex = 5;
                lastYearRadio.Text = "< " + resourceManager.GetString("frmSearchDlgXP.rdnTimeLastYear");
                // 
                // rdnTimeLastMonth
                // 
                lastMonthRadio.FlatStyle = FlatStyle.Flat;
                lastMonthRadio.ImeMode = ImeMode.NoControl;
                lastMonthRadio.Location = new Point(6, 112);
                lastMonthRadio.Name = "rdnTimeLastMonth";
                lastMonthRadio.Size = new Size(96, 24);
                lastMonthRadio.TabIndex = 4;
                lastMonthRadio.Text = "< " + resourceManager.GetString("frmSearchDlgXP.rdnTimeLastMonth");
                // 
                // rdnTimeVorgestern
                // 
                dayBeforeYesterdayRadio.FlatStyle = FlatStyle.Flat;
                dayBeforeYesterdayRadio.ImeMode = ImeMode.NoControl;
                dayBeforeYesterdayRadio.Location = new Point(6, 64);
                dayBeforeYesterdayRadio.Name = "rdnTimeVorgestern";
                dayBeforeYesterdayRadio.Size = new Size(88, 24);
                dayBeforeYesterdayRadio.TabIndex = 2;
                dayBeforeYesterdayRadio.Text = "< " + resourceManager.GetString("frmSearchDlgXP.rdnTimeVorgestern");
                // 
                // rdnTimeGestern
                // 
                yesterdayRadio.FlatStyle = FlatStyle.Flat;
                yesterdayRadio.ImeMode = ImeMode.NoControl;
                yesterdayRadio.Location = new Point(6, 40);
                yesterdayRadio.Name = "rdnTimeGestern";
                yesterdayRadio.Size = new Size(88, 24);
                yesterdayRadio.TabIndex = 1;
                yesterdayRadio.Text = resourceManager.GetString("frmSearchDlgXP.rdnTimeGestern");
                // 
                // rdnTimeHeute
                // 
                todayRadio.Checked = true;
                todayRadio.FlatStyle = FlatStyle.Flat;
                todayRadio.ImeMode = ImeMode.NoControl;
                todayRadio.Location = new Point(6, 16);
                todayRadio.Name = "rdnTimeHeute";
                todayRadio.Size = new Size(88, 24);
                todayRadio.TabIndex = 0;
                todayRadio.TabStop = true;
                todayRadio.Text = resourceManager.GetString("frmSearchDlgXP.rdnTimeHeute");
                // 
                // rdnTimeLastWeek
                // 
                lastWeekRadio.FlatStyle = FlatStyle.Flat;
                lastWeekRadio.ImeMode = ImeMode.NoControl;
                lastWeekRadio.Location = new Point(6, 88);
                lastWeekRadio.Name = "rdnTimeLastWeek";
                lastWeekRadio.Size = new Size(92, 24);
                lastWeekRadio.TabIndex = 3;
                lastWeekRadio.Text = "< " + resourceManager.GetString("frmSearchDlgXP.rdnTimeLastWeek");
                // 
                // panTimeMain
                // 
                mainPanel.Name = "panTimeMain";
                mainPanel.Dock = DockStyle.Fill;
                mainPanel.Top = 0;
                mainPanel.Left = 0;
                mainPanel.BackColor = Color.White;                
                mainPanel.Resize += new System.EventHandler(MainPanel_Resize);
                // 
                // panTimeScroll
                // 
                scrollPanel.Name = "panTimeScroll";
                scrollPanel.Dock = DockStyle.None;
                scrollPanel.Top = 0;
                scrollPanel.Left = 0;
                scrollPanel.Height = 305;
                scrollPanel.BackColor = Color.White;
                // 
                // vScrollerTime
                // 
                verticalScroller.Name = "vScrollerTime";
                verticalScroller.Dock = DockStyle.Right;
                verticalScroller.Value = 1;
                verticalScroller.Minimum = 1;                
                verticalScroller.Visible = false;
                verticalScroller.Scroll += new System.Windows.Forms.ScrollEventHandler(VerticalScroller_Scroll);

                scrollPanel.Controls.Add(filterTimeGroup);                
                mainPanel.Controls.Add(verticalScroller);
                mainPanel.Controls.Add(scrollPanel);
                this.Controls.Add(mainPanel);
                this.Controls.Add(titleBar);
                this.Name = "PrioFilter";
                this.Size = new System.Drawing.Size(368, 330);
                this.BackColor = System.Drawing.Color.White;
                filterTimeGroup.ResumeLayout(false);
                userRangeGroup.ResumeLayout(false);
                userDayGroup.ResumeLayout(false);
                this.ResumeLayout(false);
			
            }

            /// <summary>
            /// Shows the scroll bar only when the inner panel is taller than the outer one. For
            /// example, an inner height of 305 and an outer height of 200 give iDiff 105, so
            /// Maximum becomes 113, the value resets to 1 and the inner panel narrows to leave room
            /// for the bar.
            /// </summary>
            private void MainPanel_Resize(object sender, EventArgs e) {

                int iDiff = 0;
                
                //Höhenunterschied Panel und Panel mit Controls
                iDiff = scrollPanel.Height - mainPanel.Height;

                scrollPanel.Top = 0;

                //Größte Steuerelement größer als fenster
                if (iDiff > 0){
                    verticalScroller.Visible = true;
                    verticalScroller.Maximum = iDiff + 8;
                    verticalScroller.Value = 1;

                    scrollPanel.Left = 0;


                    scrollPanel.Width = mainPanel.Width - verticalScroller.Width - 1;
                }
                else{
                    verticalScroller.Visible = false;

                    scrollPanel.Top = 0;
                    scrollPanel.Left = 0;

                    scrollPanel.Width = mainPanel.Width;
                }
            }

            private void VerticalScroller_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
                // Moves the inner panel up by the scroll value, so a value of 40 hides its top 40
                // pixels.
                scrollPanel.Top = -e.NewValue;                
            }


            private void TitleBar_ButtonClick(object sender, System.EventArgs e) {
                // The click is forwarded only when the caller passed a handler.
                if (arrowClickHandler != null)
                    arrowClickHandler(sender, e);
            }




            public TitleBar TitleBarControl {
                get {
                    return titleBar;
                }
            }
                                    
            /// <summary>
            /// This is a fixed 23 by 23 size that does not depend on any control's state.
            /// </summary>
            public System.Drawing.Size DefaultButtonSize {
                get {
                    return new System.Drawing.Size(23,23);
                }
            }
	}
	}

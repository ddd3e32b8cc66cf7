/*
 * Shows a priority filter as a borderless, non-top-level form: checkboxes with icons for high,
 * normal and low priority, plus two buttons, inside a scrollable panel under a title bar. The
 * caller supplies the image list, resource strings and every event handler, and the form only
 * wires them to its controls. Clicks on the title bar button are forwarded to the caller's arrow
 * handler. Scrolling moves the inner panel's Top in step with a vertical scroll bar, whose range
 * is recomputed each time the outer panel resizes.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using OOGroup.Windows.Forms;
using CheckState = System.Windows.Forms.CheckState;

namespace BrameRia.RedDog
{
    public class PriorityFilter : Form
    {
        private ResourceManager resourceManager;
        private EventHandler arrowClickHandler;
        private EventHandler checkBoxPrioCheckedChanged;
        private EventHandler showRecordsClick;
        private ButtonWithStyle buttonI;
        private TitleBar titleBar;
        private PictureBox lowPictureBox;
        private PictureBox normalPictureBox;
        private PictureBox highPictureBox;
        private ImageButton showRecordsLowButton;
        private ImageButton showRecordsHighButton;
        public CheckBox normalCheckBox;
        public CheckBox lowCheckBox;
        public CheckBox highCheckBox;
        private ImageList prioImageList;
        private Panel mainPanel;
        private Panel scrollPanel;
        private VScrollBar vScroller;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The image list, resource manager and handler fields are set before InitializeComponent,
        /// because it reads images 0 to 2 and the resource strings and subscribes those handlers.
        /// </summary>
        public PriorityFilter(string preText, string text, string postText, ArrowButton arrow, EventHandler arrowClick, ButtonWithStyle btnI, ImageList _ImagePrioList, EventHandler _checkBoxPrio_CheckedChanged, EventHandler _btnShowRecords_Click, string sLanguage, ResourceManager RM)
        {
            resourceManager = RM;
            prioImageList = _ImagePrioList;
            checkBoxPrioCheckedChanged = _checkBoxPrio_CheckedChanged;
            showRecordsClick = _btnShowRecords_Click;
            InitializeComponent();
            // With TopLevel off, the form can be hosted as a child inside another control.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            buttonI = btnI;
            titleBar.Text = resourceManager.GetString("frmSearchDlgXP.Importance");
            titleBar.ArrowButton = arrow;
            titleBar.Style = VisualStyle.Plain;
            arrowClickHandler = arrowClick;
            // The arrow direction picks the docking side: up, down and none dock at the top, while
            // right and left dock on those sides.
            if (arrow == ArrowButton.UpArrow || arrow == ArrowButton.DownArrow || arrow == ArrowButton.None)
            {
                titleBar.Dock = DockStyle.Top;
            }
            if (arrow == ArrowButton.RightArrow)
            {
                titleBar.Dock = DockStyle.Right;
            }
            if (arrow == ArrowButton.LeftArrow)
            {
                titleBar.Dock = DockStyle.Left;
            }
        }

        public TitleBar TitleBar
        {
            get { return titleBar; }
        }

        public Size ButtonSize
        {
            get { return new Size(23, 23); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            int top = 30;
            titleBar = new TitleBar();
            lowPictureBox = new PictureBox();
            normalPictureBox = new PictureBox();
            highPictureBox = new PictureBox();
            showRecordsLowButton = new ImageButton();
            showRecordsHighButton = new ImageButton();
            normalCheckBox = new CheckBox();
            lowCheckBox = new CheckBox();
            highCheckBox = new CheckBox();
            mainPanel = new Panel();
            scrollPanel = new Panel();
            vScroller = new VScrollBar();
            SuspendLayout();

            titleBar.ArrowButton = ArrowButton.DownArrow;
            titleBar.Location = new Point(0, 0);
            titleBar.MouseOverColor = Color.Empty;
            titleBar.Name = "titleBar";
            titleBar.Size = new Size(24, 24);
            titleBar.TabIndex = 0;
            titleBar.Text = "titleBar1";
            titleBar.ButtonClick += new EventHandler(TitleBar_ButtonClick);

            lowPictureBox.BackColor = Color.White;
            lowPictureBox.Image = prioImageList.Images[2];
            lowPictureBox.ImeMode = ImeMode.NoControl;
            lowPictureBox.Location = new Point(28, 73);
            lowPictureBox.Name = "pbPrioLow";
            lowPictureBox.Size = new Size(16, 16);
            lowPictureBox.TabIndex = 34;
            lowPictureBox.TabStop = false;

            normalPictureBox.BackColor = Color.White;
            normalPictureBox.Image = prioImageList.Images[1];
            normalPictureBox.ImeMode = ImeMode.NoControl;
            normalPictureBox.Location = new Point(28, 42);
            normalPictureBox.Name = "pbPrioNormal";
            normalPictureBox.Size = new Size(16, 16);
            normalPictureBox.TabIndex = 33;
            normalPictureBox.TabStop = false;

            highPictureBox.BackColor = Color.White;
            highPictureBox.Image = prioImageList.Images[0];
            highPictureBox.ImeMode = ImeMode.NoControl;
            highPictureBox.Location = new Point(28, 12);
            highPictureBox.Name = "pbPrioHigh";
            highPictureBox.Size = new Size(16, 16);
            highPictureBox.TabIndex = 26;
            highPictureBox.TabStop = false;

            showRecordsLowButton.FlatStyle = FlatStyle.System;
            showRecordsLowButton.SetImage((Bitmap)prioImageList.Images[2], ImageButton.Alignment.Left);
            showRecordsLowButton.BackColor = SystemColors.Control;
            showRecordsLowButton.Location = new Point(8, 130);
            showRecordsLowButton.Name = "ShowRecordsLow";
            showRecordsLowButton.Text = resourceManager.GetString("frmSearchDlgXP.IBtnShowRecordsHigh");
            showRecordsLowButton.Size = new Size(184, 24);
            showRecordsLowButton.TabIndex = 41;
            showRecordsLowButton.Cursor = Cursors.Hand;
            showRecordsLowButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            showRecordsLowButton.Click += showRecordsClick;

            showRecordsHighButton.FlatStyle = FlatStyle.System;
            showRecordsHighButton.SetImage((Bitmap)prioImageList.Images[0], ImageButton.Alignment.Left);
            showRecordsHighButton.BackColor = SystemColors.Control;
            showRecordsHighButton.Location = new Point(8, 100);
            showRecordsHighButton.Name = "ShowRecordsHigh";
            showRecordsHighButton.Text = resourceManager.GetString("frmSearchDlgXP.IBtnShowRecordsHigh");
            showRecordsHighButton.Size = new Size(184, 24);
            showRecordsHighButton.TabIndex = 41;
            showRecordsHighButton.Cursor = Cursors.Hand;
            showRecordsHighButton.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            showRecordsHighButton.Click += showRecordsClick;

            normalCheckBox.Checked = true;
            normalCheckBox.CheckState = CheckState.Checked;
            normalCheckBox.FlatStyle = FlatStyle.System;
            normalCheckBox.ImageAlign = ContentAlignment.MiddleLeft;
            normalCheckBox.ImeMode = ImeMode.NoControl;
            normalCheckBox.Location = new Point(10, 38);
            normalCheckBox.Name = "chkPrioNormal";
            normalCheckBox.Size = new Size(180, 24);
            normalCheckBox.TabIndex = 30;
            normalCheckBox.Text = "0";
            normalCheckBox.TextAlign = ContentAlignment.MiddleRight;
            normalCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            normalCheckBox.CheckedChanged += checkBoxPrioCheckedChanged;

            lowCheckBox.FlatStyle = FlatStyle.System;
            lowCheckBox.ImageAlign = ContentAlignment.MiddleLeft;
            lowCheckBox.ImeMode = ImeMode.NoControl;
            lowCheckBox.Location = new Point(10, 68);
            lowCheckBox.Name = "chkPrioLow";
            lowCheckBox.Size = new Size(180, 24);
            lowCheckBox.TabIndex = 29;
            lowCheckBox.Text = "0";
            lowCheckBox.TextAlign = ContentAlignment.MiddleRight;
            lowCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            lowCheckBox.CheckedChanged += checkBoxPrioCheckedChanged;

            highCheckBox.Checked = true;
            highCheckBox.CheckState = CheckState.Checked;
            highCheckBox.FlatStyle = FlatStyle.System;
            highCheckBox.ImageAlign = ContentAlignment.MiddleLeft;
            highCheckBox.ImeMode = ImeMode.NoControl;
            highCheckBox.Location = new Point(10, 8);
            highCheckBox.Name = "chkPrioHigh";
            highCheckBox.Size = new Size(180, 24);
            highCheckBox.TabIndex = 28;
            highCheckBox.Text = "0";
            highCheckBox.TextAlign = ContentAlignment.MiddleRight;
            highCheckBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            highCheckBox.CheckedChanged += checkBoxPrioCheckedChanged;

            mainPanel.Name = "panImportanceMain";
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Top = top;
            mainPanel.Left = 0;
            mainPanel.BackColor = Color.White;
            mainPanel.Resize += new EventHandler(MainPanel_Resize);

            scrollPanel.Name = "panImportanceScroll";
            scrollPanel.Dock = DockStyle.None;
            scrollPanel.Top = 0;
            scrollPanel.Left = 0;
            scrollPanel.Height = 170;
            scrollPanel.BackColor = Color.White;

            vScroller.Name = "vScrollerImportance";
            vScroller.Dock = DockStyle.Right;
            vScroller.Value = 1;
            vScroller.Minimum = 1;
            vScroller.Scroll += new ScrollEventHandler(VScroller_Scroll);

            scrollPanel.Controls.Add(lowPictureBox);
            scrollPanel.Controls.Add(normalPictureBox);
            scrollPanel.Controls.Add(highPictureBox);
            scrollPanel.Controls.Add(showRecordsLowButton);
            scrollPanel.Controls.Add(showRecordsHighButton);
            scrollPanel.Controls.Add(normalCheckBox);
            scrollPanel.Controls.Add(lowCheckBox);
            scrollPanel.Controls.Add(highCheckBox);
            mainPanel.Controls.Add(vScroller);
            mainPanel.Controls.Add(scrollPanel);
            Controls.Add(mainPanel);
            Controls.Add(titleBar);
            Name = "PrioFilter";
            Size = new Size(368, 330);
            BackColor = Color.White;
            ResumeLayout(false);
        }

        /// <summary>
        /// Example: a scroll panel of 170 and a main panel of 120 give an overflow of 50, so the
        /// scroll bar shows with a Maximum of 58 and its position resets.
        /// </summary>
        private void MainPanel_Resize(object sender, EventArgs e)
        {
            int overflow = 0;
            overflow = scrollPanel.Height - mainPanel.Height;
            scrollPanel.Top = 0;
            if (overflow > 0)
            {
                vScroller.Visible = true;
                vScroller.Maximum = overflow + 8;
                vScroller.Value = 1;
                scrollPanel.Left = 0;
                // The inner panel narrows by the scroll bar width plus one pixel so the bar does
                // not cover it.
                scrollPanel.Width = mainPanel.Width - vScroller.Width - 1;
                return;
            }
            vScroller.Visible = false;
            scrollPanel.Top = 0;
            scrollPanel.Left = 0;
            scrollPanel.Width = mainPanel.Width;
        }

        private void VScroller_Scroll(object sender, ScrollEventArgs e)
        {
            // A higher scroll value moves the inner panel further up, revealing its lower
            // controls.
            scrollPanel.Top = -e.NewValue;
        }

        /// <summary>
        /// Only the count texts return to "0"; the Checked states stay as they are.
        /// </summary>
        public void ResetCheckBoxes()
        {
            normalCheckBox.Text = "0";
            highCheckBox.Text = "0";
            lowCheckBox.Text = "0";
        }

        private void TitleBar_ButtonClick(object sender, EventArgs e)
        {
            // The event is forwarded only when the constructor received an arrow click handler.
            if (arrowClickHandler != null)
            {
                arrowClickHandler(sender, e);
            }
        }
    }
}

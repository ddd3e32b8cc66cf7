using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;

using BrameRia.RedDog.ViewContent_V2;

namespace BrameRia.RedDog.ViewContent_V2
{
  public partial class ViewContentForm : System.Windows.Forms.Form
  {

    #region Designer

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewContentForm));
      this.dockOuterPanel = new System.Windows.Forms.Panel();
      this.gridPanel = new System.Windows.Forms.Panel();
      this.closeButton = new OOGroup.Windows.Forms.ImageButton();
      this.lastButton = new OOGroup.Windows.Forms.ImageButton();
      this.nextButton = new OOGroup.Windows.Forms.ImageButton();
      this.navPanel = new System.Windows.Forms.Panel();
      this.printButton = new OOGroup.Windows.Forms.ImageButton();
      this.refreshButton = new OOGroup.Windows.Forms.ImageButton();
      this.saveButton = new OOGroup.Windows.Forms.ImageButton();
      this.openButton = new OOGroup.Windows.Forms.ImageButton();
      this.searchButton = new System.Windows.Forms.Button();
      this.pageSizeCombo = new System.Windows.Forms.ComboBox();
      this.firstButton = new System.Windows.Forms.Button();
      this.zoomTrackBar = new System.Windows.Forms.TrackBar();
      this.notesBox = new System.Windows.Forms.RichTextBox();
      this.sortLabel = new System.Windows.Forms.Label();
      this.prevButton = new OOGroup.Windows.Forms.ImageButton();
      this.hintToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.sidePanel = new System.Windows.Forms.Panel();
      this.footerPanel = new System.Windows.Forms.Panel();
      this.headPanel = new System.Windows.Forms.Panel();
      this.bodyPanel = new System.Windows.Forms.Panel();
      this.columnPanel = new System.Windows.Forms.Panel();
      this.contentPanel = new System.Windows.Forms.Panel();
      this.cellPanel = new System.Windows.Forms.Panel();
      this.rowScrollBar = new System.Windows.Forms.VScrollBar();
      this.dockInnerPanel = new System.Windows.Forms.Panel();
      this.markerPanel = new System.Windows.Forms.Panel();
      this.hostPanel = new System.Windows.Forms.Panel();
      this.dragPanel = new System.Windows.Forms.Panel();
      this.tipPanel = new System.Windows.Forms.Panel();
      this.glowPanel = new System.Windows.Forms.Panel();
      this.shadowPanel = new System.Windows.Forms.Panel();
      this.borderPanel = new System.Windows.Forms.Panel();
      this.dropPanel = new System.Windows.Forms.Panel();
      this.overlayPanel = new System.Windows.Forms.Panel();
      this.backPanel = new System.Windows.Forms.Panel();
      this.titleBar = new Crownwood.DotNetMagic.Controls.TitleBar();
      this.linePanel = new System.Windows.Forms.Panel();
      this.contentPanel2 = new System.Windows.Forms.Panel();
      this.iconImages = new System.Windows.Forms.ImageList(this.components);
      this.smallImages = new System.Windows.Forms.ImageList(this.components);
      this.largeImages = new System.Windows.Forms.ImageList(this.components);
      this.toolImages = new System.Windows.Forms.ImageList(this.components);
      this.iconImages2 = new System.Windows.Forms.ImageList(this.components);
      this.buttonImages = new System.Windows.Forms.ImageList(this.components);
      this.gridPanel.SuspendLayout();
      this.navPanel.SuspendLayout();
      this.zoomTrackBar.BeginInit();
      this.sidePanel.SuspendLayout();
      this.footerPanel.SuspendLayout();
      this.headPanel.SuspendLayout();
      this.bodyPanel.SuspendLayout();
      this.cellPanel.SuspendLayout();
      this.dockInnerPanel.SuspendLayout();
      this.markerPanel.SuspendLayout();
      this.hostPanel.SuspendLayout();
      this.dragPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // panBottom
      // 
      this.dockOuterPanel.BackColor = System.Drawing.SystemColors.Control;
      this.dockOuterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dockOuterPanel.Location = new System.Drawing.Point(0, 592);
      this.dockOuterPanel.Name = "panBottom";
      this.dockOuterPanel.Size = new System.Drawing.Size(848, 5);
      this.dockOuterPanel.TabIndex = 1;
      // 
      // panNavigation
      // 
      this.gridPanel.Controls.Add(this.closeButton);
      this.gridPanel.Controls.Add(this.lastButton);
      this.gridPanel.Controls.Add(this.nextButton);
      this.gridPanel.Controls.Add(this.navPanel);
      this.gridPanel.Controls.Add(this.searchButton);
      this.gridPanel.Controls.Add(this.pageSizeCombo);
      this.gridPanel.Controls.Add(this.firstButton);
      this.gridPanel.Controls.Add(this.zoomTrackBar);
      this.gridPanel.Controls.Add(this.notesBox);
      this.gridPanel.Controls.Add(this.sortLabel);
      this.gridPanel.Controls.Add(this.prevButton);
      this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridPanel.Location = new System.Drawing.Point(0, 0);
      this.gridPanel.Name = "panNavigation";
      this.gridPanel.Size = new System.Drawing.Size(848, 33);
      this.gridPanel.TabIndex = 0;
      // 
      // IBtnLast
      // 
      this.closeButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.closeButton.Location = new System.Drawing.Point(320, 4);
      this.closeButton.Name = "IBtnLast";
      this.closeButton.Size = new System.Drawing.Size(25, 25);
      this.closeButton.TabIndex = 34;
      this.closeButton.FlatStyle = FlatStyle.System;
      this.closeButton.Click += new System.EventHandler(this.IBtnLast_Click);
      // 
      // IBtnNext
      // 
      this.lastButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lastButton.Location = new System.Drawing.Point(290, 4);
      this.lastButton.Name = "IBtnNext";
      this.lastButton.Size = new System.Drawing.Size(25, 25);
      this.lastButton.TabIndex = 33;
      this.lastButton.FlatStyle = FlatStyle.System;
      this.lastButton.Click += new System.EventHandler(this.IBtnNext_Click);
      // 
      // IBtnPrevious
      // 
      this.nextButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.nextButton.Location = new System.Drawing.Point(36, 4);
      this.nextButton.Name = "IBtnPrevious";
      this.nextButton.Size = new System.Drawing.Size(25, 25);
      this.nextButton.TabIndex = 32;
      this.nextButton.FlatStyle = FlatStyle.System;
      this.nextButton.Click += new System.EventHandler(this.IBtnPrevious_Click);
      // 
      // panPrio
      // 
      this.navPanel.Controls.Add(this.printButton);
      this.navPanel.Controls.Add(this.refreshButton);
      this.navPanel.Controls.Add(this.saveButton);
      this.navPanel.Controls.Add(this.openButton);
      this.navPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.navPanel.Location = new System.Drawing.Point(696, 0);
      this.navPanel.Name = "panPrio";
      this.navPanel.Size = new System.Drawing.Size(152, 33);
      this.navPanel.TabIndex = 31;
      // 
      // IBtnClose
      // 
      this.printButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.printButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.printButton.Location = new System.Drawing.Point(120, 4);
      this.printButton.Name = "IBtnClose";
      this.printButton.Size = new System.Drawing.Size(25, 25);
      this.printButton.TabIndex = 38;
      this.printButton.FlatStyle = FlatStyle.System;
      this.printButton.Click += new System.EventHandler(this.IBtnClose_Click);
      // 
      // IBtnNormal
      // 
      this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.refreshButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.refreshButton.Location = new System.Drawing.Point(60, 4);
      this.refreshButton.Name = "IBtnNormal";
      this.refreshButton.Size = new System.Drawing.Size(25, 25);
      this.refreshButton.TabIndex = 37;
      this.refreshButton.FlatStyle = FlatStyle.System;
      this.refreshButton.Click += new System.EventHandler(this.IBtnNormal_Click);
      // 
      // IBtnLow
      // 
      this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.saveButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.saveButton.Location = new System.Drawing.Point(34, 4);
      this.saveButton.Name = "IBtnLow";
      this.saveButton.Size = new System.Drawing.Size(25, 25);
      this.saveButton.TabIndex = 36;
      this.saveButton.FlatStyle = FlatStyle.System;
      this.saveButton.Click += new System.EventHandler(this.IBtnLow_Click);
      // 
      // IBtnHigh
      // 
      this.openButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.openButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.openButton.Location = new System.Drawing.Point(8, 4);
      this.openButton.Name = "IBtnHigh";
      this.openButton.Size = new System.Drawing.Size(25, 25);
      this.openButton.TabIndex = 35;
      this.openButton.FlatStyle = FlatStyle.System;
      this.openButton.Click += new System.EventHandler(this.IBtnHigh_Click);
      // 
      // btnProperties
      // 
      this.searchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.searchButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.searchButton.Location = new System.Drawing.Point(736, 48);
      this.searchButton.Name = "btnProperties";
      this.searchButton.Size = new System.Drawing.Size(112, 0);
      this.searchButton.TabIndex = 29;
      this.searchButton.Text = "Eigenschaften";
      this.searchButton.Visible = false;
      this.searchButton.Click += new System.EventHandler(this.btnProperties_Click);
      // 
      // cbFetchFilter
      // 
      this.pageSizeCombo.ItemHeight = 13;
      this.pageSizeCombo.Items.AddRange(new object[] {
                                                       "NODEONLY",
                                                       "*"});
      this.pageSizeCombo.Location = new System.Drawing.Point(0, 48);
      this.pageSizeCombo.Name = "cbFetchFilter";
      this.pageSizeCombo.Size = new System.Drawing.Size(512, 21);
      this.pageSizeCombo.TabIndex = 28;
      this.pageSizeCombo.Visible = false;
      //
      // btnMoveSamePos
      // 
      this.firstButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
      this.firstButton.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveSamePos.Image")));
      this.firstButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.firstButton.Location = new System.Drawing.Point(528, 48);
      this.firstButton.Name = "btnMoveSamePos";
      this.firstButton.Size = new System.Drawing.Size(40, 32);
      this.firstButton.TabIndex = 27;
      this.firstButton.Visible = false;
      //
      // trackBar
      // 
      this.zoomTrackBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.zoomTrackBar.Location = new System.Drawing.Point(66, 4);
      this.zoomTrackBar.Name = "trackBar";
      this.zoomTrackBar.Size = new System.Drawing.Size(216, 45);
      this.zoomTrackBar.TabIndex = 4;
      this.zoomTrackBar.TabStop = false;
      this.zoomTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBar_MouseUp);
      this.zoomTrackBar.Scroll += new System.EventHandler(this.trackBar_Scroll);
      // 
      // rtxtTemp
      // 
      this.notesBox.Location = new System.Drawing.Point(544, 8);
      this.notesBox.Name = "rtxtTemp";
      this.notesBox.Size = new System.Drawing.Size(32, 32);
      this.notesBox.TabIndex = 12;
      this.notesBox.Text = "";
      this.notesBox.Visible = false;
      // 
      // lbPosition
      // 
      this.sortLabel.BackColor = System.Drawing.SystemColors.Control;
      this.sortLabel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
      this.sortLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.sortLabel.Location = new System.Drawing.Point(352, 8);
      this.sortLabel.Name = "lbPosition";
      this.sortLabel.Size = new System.Drawing.Size(368, 23);
      this.sortLabel.TabIndex = 5;
      this.sortLabel.Text = "pos";
      this.sortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      //
      // IBtnFirst
      // 
      this.prevButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.prevButton.Location = new System.Drawing.Point(6, 4);
      this.prevButton.Name = "IBtnFirst";
      this.prevButton.Size = new System.Drawing.Size(25, 25);
      this.prevButton.TabIndex = 4;
      this.prevButton.FlatStyle = FlatStyle.System;
      this.prevButton.Click += new System.EventHandler(this.IBtnFirst_Click);
      // 
      // panContent
      // 
      this.sidePanel.Controls.Add(this.footerPanel);
      this.sidePanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sidePanel.Location = new System.Drawing.Point(0, 0);
      this.sidePanel.Name = "panContent";
      this.sidePanel.Size = new System.Drawing.Size(826, 525);
      this.sidePanel.TabIndex = 3;
      // 
      // panSelectMain
      // 
      this.footerPanel.Controls.Add(this.headPanel);
      this.footerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.footerPanel.Location = new System.Drawing.Point(0, 0);
      this.footerPanel.Name = "panSelectMain";
      this.footerPanel.Size = new System.Drawing.Size(826, 525);
      this.footerPanel.TabIndex = 5;
      // 
      // panDynamicMain
      // 
      this.headPanel.BackColor = System.Drawing.SystemColors.Control;
      this.headPanel.Controls.Add(this.bodyPanel);
      this.headPanel.Controls.Add(this.cellPanel);
      this.headPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.headPanel.Font = new System.Drawing.Font("Arial", 8.25F);
      this.headPanel.Location = new System.Drawing.Point(0, 0);
      this.headPanel.Name = "panDynamicMain";
      this.headPanel.Size = new System.Drawing.Size(826, 525);
      this.headPanel.TabIndex = 1;
      // 
      // panDynamicView
      // 
      this.bodyPanel.BackColor = System.Drawing.Color.White;
      this.bodyPanel.Controls.Add(this.columnPanel);
      this.bodyPanel.Controls.Add(this.contentPanel);
      this.bodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.bodyPanel.Location = new System.Drawing.Point(0, 0);
      this.bodyPanel.Name = "panDynamicView";
      this.bodyPanel.Size = new System.Drawing.Size(810, 525);
      this.bodyPanel.TabIndex = 3;
      // 
      // panDynamicViewScrollSwapp
      // 
      this.columnPanel.BackColor = System.Drawing.Color.White;
      this.columnPanel.Location = new System.Drawing.Point(120, 0);
      this.columnPanel.Name = "panDynamicViewScrollSwapp";
      this.columnPanel.Size = new System.Drawing.Size(112, 72);
      this.columnPanel.TabIndex = 3;
      this.columnPanel.Visible = false;
      //
      // panDynamicViewScroll
      // 
      this.contentPanel.BackColor = System.Drawing.Color.White;
      this.contentPanel.Location = new System.Drawing.Point(0, 0);
      this.contentPanel.Name = "panDynamicViewScroll";
      this.contentPanel.Size = new System.Drawing.Size(112, 72);
      this.contentPanel.TabIndex = 2;
      this.contentPanel.Resize += new System.EventHandler(this.Panel_Resize);
      // 
      // panDynamicScroller
      // 
      this.cellPanel.Controls.Add(this.rowScrollBar);
      this.cellPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.cellPanel.Location = new System.Drawing.Point(810, 0);
      this.cellPanel.Name = "panDynamicScroller";
      this.cellPanel.Size = new System.Drawing.Size(16, 525);
      this.cellPanel.TabIndex = 2;
      // 
      // vScrollBar
      // 
      this.rowScrollBar.Dock = System.Windows.Forms.DockStyle.Left;
      this.rowScrollBar.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.rowScrollBar.Location = new System.Drawing.Point(0, 0);
      this.rowScrollBar.Name = "vScrollBar";
      this.rowScrollBar.Size = new System.Drawing.Size(16, 525);
      this.rowScrollBar.TabIndex = 1;
      this.rowScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
      //
      // panMain1
      // 
      this.dockInnerPanel.Controls.Add(this.markerPanel);
      this.dockInnerPanel.Controls.Add(this.linePanel);
      this.dockInnerPanel.Controls.Add(this.contentPanel2);
      this.dockInnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dockInnerPanel.Location = new System.Drawing.Point(0, 33);
      this.dockInnerPanel.Name = "panMain1";
      this.dockInnerPanel.Size = new System.Drawing.Size(848, 559);
      this.dockInnerPanel.TabIndex = 2;
      this.dockInnerPanel.Resize += new System.EventHandler(this.Panel_Resize);
      // 
      // panMain2
      // 
      this.markerPanel.Controls.Add(this.hostPanel);
      this.markerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.markerPanel.Location = new System.Drawing.Point(5, 0);
      this.markerPanel.Name = "panMain2";
      this.markerPanel.Size = new System.Drawing.Size(838, 559);
      this.markerPanel.TabIndex = 9;
      // 
      // panMain3
      // 
      this.hostPanel.Controls.Add(this.dragPanel);
      this.hostPanel.Controls.Add(this.tipPanel);
      this.hostPanel.Controls.Add(this.glowPanel);
      this.hostPanel.Controls.Add(this.shadowPanel);
      this.hostPanel.Controls.Add(this.borderPanel);
      this.hostPanel.Controls.Add(this.dropPanel);
      this.hostPanel.Controls.Add(this.overlayPanel);
      this.hostPanel.Controls.Add(this.backPanel);
      this.hostPanel.Controls.Add(this.titleBar);
      this.hostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.hostPanel.Location = new System.Drawing.Point(0, 0);
      this.hostPanel.Name = "panMain3";
      this.hostPanel.Size = new System.Drawing.Size(838, 559);
      this.hostPanel.TabIndex = 7;
      // 
      // panMainContentArea
      // 
      this.dragPanel.Controls.Add(this.sidePanel);
      this.dragPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dragPanel.Location = new System.Drawing.Point(6, 28);
      this.dragPanel.Name = "panMainContentArea";
      this.dragPanel.Size = new System.Drawing.Size(826, 525);
      this.dragPanel.TabIndex = 20;
      // 
      // panel8
      // 
      this.tipPanel.BackColor = System.Drawing.Color.White;
      this.tipPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.tipPanel.Location = new System.Drawing.Point(832, 28);
      this.tipPanel.Name = "panel8";
      this.tipPanel.Size = new System.Drawing.Size(5, 525);
      this.tipPanel.TabIndex = 19;
      // 
      // panel7
      // 
      this.glowPanel.BackColor = System.Drawing.Color.White;
      this.glowPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.glowPanel.Location = new System.Drawing.Point(1, 28);
      this.glowPanel.Name = "panel7";
      this.glowPanel.Size = new System.Drawing.Size(5, 525);
      this.glowPanel.TabIndex = 18;
      // 
      // panel6
      // 
      this.shadowPanel.BackColor = System.Drawing.Color.White;
      this.shadowPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.shadowPanel.Location = new System.Drawing.Point(1, 553);
      this.shadowPanel.Name = "panel6";
      this.shadowPanel.Size = new System.Drawing.Size(836, 5);
      this.shadowPanel.TabIndex = 17;
      // 
      // panel5
      // 
      this.borderPanel.BackColor = System.Drawing.Color.White;
      this.borderPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.borderPanel.Location = new System.Drawing.Point(1, 23);
      this.borderPanel.Name = "panel5";
      this.borderPanel.Size = new System.Drawing.Size(836, 5);
      this.borderPanel.TabIndex = 16;
      // 
      // panContentBorderBottom
      // 
      this.dropPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      this.dropPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dropPanel.Location = new System.Drawing.Point(1, 558);
      this.dropPanel.Name = "panContentBorderBottom";
      this.dropPanel.Size = new System.Drawing.Size(836, 1);
      this.dropPanel.TabIndex = 15;
      // 
      // panContentBorderRight
      // 
      this.overlayPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      this.overlayPanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.overlayPanel.Location = new System.Drawing.Point(837, 23);
      this.overlayPanel.Name = "panContentBorderRight";
      this.overlayPanel.Size = new System.Drawing.Size(1, 536);
      this.overlayPanel.TabIndex = 14;
      // 
      // panContentBorderLeft
      // 
      this.backPanel.BackColor = System.Drawing.SystemColors.ControlDark;
      this.backPanel.Dock = System.Windows.Forms.DockStyle.Left;
      this.backPanel.Location = new System.Drawing.Point(0, 23);
      this.backPanel.Name = "panContentBorderLeft";
      this.backPanel.Size = new System.Drawing.Size(1, 536);
      this.backPanel.TabIndex = 13;
      // 
      // titleBarContent
      // 
      this.titleBar.Dock = System.Windows.Forms.DockStyle.Top;
      this.titleBar.GradientColoring = Crownwood.DotNetMagic.Controls.GradientColoring.ActiveCaptionDark;
      this.titleBar.Location = new System.Drawing.Point(0, 0);
      this.titleBar.MouseOverColor = Color.Empty;
      this.titleBar.Name = "titleBarContent";
      this.titleBar.Size = new System.Drawing.Size(838, 23);
      this.titleBar.TabIndex = 8;
      this.titleBar.Text = "Inhalt";
      //
      // panRight
      // 
      this.linePanel.Dock = System.Windows.Forms.DockStyle.Right;
      this.linePanel.Location = new System.Drawing.Point(843, 0);
      this.linePanel.Name = "panRight";
      this.linePanel.Size = new System.Drawing.Size(5, 559);
      this.linePanel.TabIndex = 8;
      // 
      // panLeft
      // 
      this.contentPanel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.contentPanel2.Location = new System.Drawing.Point(0, 0);
      this.contentPanel2.Name = "panLeft";
      this.contentPanel2.Size = new System.Drawing.Size(5, 559);
      this.contentPanel2.TabIndex = 6;
      // 
      // imgListBtn
      // 
      this.iconImages.ImageSize = new System.Drawing.Size(16, 16);
      this.iconImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBtn.ImageStream")));
      this.iconImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imageListPrios2
      // 
      this.smallImages.ImageSize = new System.Drawing.Size(16, 16);
      this.smallImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPrios2.ImageStream")));
      this.smallImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imageList
      // 
      this.largeImages.ImageSize = new System.Drawing.Size(16, 16);
      this.largeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.largeImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imgListNavBtn
      // 
      this.toolImages.ImageSize = new System.Drawing.Size(22, 22);
      this.toolImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListNavBtn.ImageStream")));
      this.toolImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // imListButtons
      // 
      this.iconImages2.ImageSize = new System.Drawing.Size(20, 20);
      this.iconImages2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imListButtons.ImageStream")));
      this.iconImages2.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // iconList
      // 
      this.buttonImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
      this.buttonImages.ImageSize = new System.Drawing.Size(16, 16);
      this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
      this.buttonImages.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // frmViewContent_V2
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(848, 597);
      this.Controls.Add(this.dockInnerPanel);
      this.Controls.Add(this.gridPanel);
      this.Controls.Add(this.dockOuterPanel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "frmViewContent_V2";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "  Dokument - Version 2";
      this.Resize += new System.EventHandler(this.frmViewContent_V2_Resize);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmViewContent_V2_Closing);
      this.Load += new System.EventHandler(this.frmViewContent_V2_Load);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmViewContent_V2_KeyUp);
      this.gridPanel.ResumeLayout(false);
      this.navPanel.ResumeLayout(false);
      this.zoomTrackBar.EndInit();
      this.sidePanel.ResumeLayout(false);
      this.footerPanel.ResumeLayout(false);
      this.headPanel.ResumeLayout(false);
      this.bodyPanel.ResumeLayout(false);
      this.cellPanel.ResumeLayout(false);
      this.dockInnerPanel.ResumeLayout(false);
      this.markerPanel.ResumeLayout(false);
      this.hostPanel.ResumeLayout(false);
      this.dragPanel.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}

/*
 * Builds the docking pane titled "Information". It is a white panel with a properties section
 * above an actions section, and each section has a headline (icon and bold localized label), a
 * one-pixel separator line and a body framed by 5-pixel borders. The actions body holds an
 * undocked stack of action rows beside a vertical scroll bar, and most rows pair a link label and
 * an icon wired to the same click handler. Controls that other members must reach later are stored
 * in form fields, and the rest stay local. The form's resourceManager, hintToolTip, iconImages,
 * iconImages2, largeImages and dockingManager must exist before the call.
 */
using System;
using System.Resources;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;

namespace BrameRia.RedDog.ViewContent_V2
{
	public partial class ViewContentForm : System.Windows.Forms.Form
	{		
		/// <summary>
		/// Creates the whole control tree from the inside out: children are configured and added to
		/// their parents, and the root panel is then handed to the docking manager, whose Content
		/// is returned. Each call creates new controls and reassigns the form fields, so a second
		/// call makes those fields refer to the newest tree. It also advances currentPage by one.
		/// </summary>
		private Content CreatePropertiesContent()
		{			
			#region AddOns
			// Root of the pane. Fill makes it take the whole client area the docking manager gives
			// the content. Both sections are docked into it near the end of the method.
			System.Windows.Forms.Panel nPanAddOns =  new System.Windows.Forms.Panel();
			nPanAddOns.BackColor = System.Drawing.Color.White;
			nPanAddOns.Name = "nPanAddOns";
			nPanAddOns.Dock = System.Windows.Forms.DockStyle.Fill;

			#region Properties
			System.Windows.Forms.Panel panPropertiesHeadline = new System.Windows.Forms.Panel();
			panPropertiesHeadline.Dock = System.Windows.Forms.DockStyle.Top;
			// Fixed 23-pixel headline strip. The icon column and the label inside it size
			// themselves from this height through docking.
			panPropertiesHeadline.Height = 23;
			panPropertiesHeadline.Name = "panPropertiesHeadline";
			panPropertiesHeadline.BackColor = System.Drawing.Color.White;

			// Head Picture
			System.Windows.Forms.Panel panPropertiesHeadlinePic = new System.Windows.Forms.Panel();
			panPropertiesHeadlinePic.Dock = System.Windows.Forms.DockStyle.Left;
			// Icon column 25 pixels wide on the left. The label beside it fills whatever width
			// remains.
			panPropertiesHeadlinePic.Width = 25;
			panPropertiesHeadlinePic.Name = "panPropertiesHeadlinePic";
			panPropertiesHeadlinePic.BackColor = System.Drawing.Color.White;

			// Kept in a field, unlike the local panels, so other members of the form can reach it
			// after this method returns. No image is assigned here. At (5,4) with size 16x16
			// inside the 25x23 column, it leaves 4 pixels to its right and 3 below.
			this.logoBox = new System.Windows.Forms.PictureBox();
			this.logoBox.Top = 4;
			this.logoBox.Left = 5;
			this.logoBox.Width = 16;
			this.logoBox.Height = 16;
			this.logoBox.Name = "_pbProperties";
			this.logoBox.BackColor = System.Drawing.Color.White;
			panPropertiesHeadlinePic.Controls.Add(logoBox);

			// Head Label
			this.countLabel = new System.Windows.Forms.Label();
			// The leading space pads the text away from the icon. If the resource key is missing,
			// GetString yields null and the concatenation gives just " ".
			countLabel.Text  = " " + resourceManager.GetString("frmViewContentV2.Properties");
			countLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Fill only takes the space left over, because the label is the first entry in its
			// parent's AddRange. WinForms docks from the end of the collection, so the icon column
			// is docked to the left first.
			countLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			countLabel.Name  = "lbProperties";
			countLabel.BackColor = System.Drawing.Color.White;
			countLabel.ForeColor = System.Drawing.Color.Black;


			// Add Controls
			panPropertiesHeadline.Controls.AddRange(new System.Windows.Forms.Control[] {countLabel,panPropertiesHeadlinePic});


			
			// Outerline
			System.Windows.Forms.Panel panOuterLine = new System.Windows.Forms.Panel();
			panOuterLine.BackColor =  System.Drawing.Color.White;
			// Location and Width are overridden once Dock is Top: the panel spans the parent's
			// width at the top of the remaining space. Only the height of 1 survives.
			panOuterLine.Location = new System.Drawing.Point(40, 128);
			panOuterLine.Name = "panOuterLine";
			panOuterLine.Size = new System.Drawing.Size(200, 1);
			panOuterLine.Dock = System.Windows.Forms.DockStyle.Top;
			// This second Name assignment replaces the one set a few lines above, so the control's
			// final name is "panPropertiesOuterLine".
			panOuterLine.Name = "panPropertiesOuterLine";

			
			System.Windows.Forms.Panel panInnerLine = new System.Windows.Forms.Panel();
			panInnerLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			// The dark inner line on the white outer strip is what draws the visible separator.
			panInnerLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			panInnerLine.Location = new System.Drawing.Point(5, 0);
			panInnerLine.Name = "panInnerLine";
			panInnerLine.Size = new System.Drawing.Size(190, 1);
			panInnerLine.Name = "panPropertiesInnerLine";
			panOuterLine.Controls.Add(panInnerLine);

			// Panel Main
			this.thumbnailPanel = new System.Windows.Forms.Panel();
			thumbnailPanel.BackColor = System.Drawing.Color.White;
			// Fixed 220-pixel height for the properties body. After the 5-pixel top and bottom
			// borders, resultsPanel gets 210 pixels of height and the panel width minus 10.
			thumbnailPanel.Height = 220;
			thumbnailPanel.Dock = System.Windows.Forms.DockStyle.Top;
			thumbnailPanel.Name = "panPropertiesMain";

			// Top Border
			System.Windows.Forms.Panel panPropertiesTopBorder = new System.Windows.Forms.Panel();
			// The four border panels are plain white spacers. They frame the fill panel with a
			// 5-pixel margin on every side.
			panPropertiesTopBorder.BackColor = System.Drawing.Color.White;
			panPropertiesTopBorder.Dock = System.Windows.Forms.DockStyle.Top;
			panPropertiesTopBorder.Height = 5;
			panPropertiesTopBorder.Name = "panPropertiesTopBorder";
		
			// Left Border
			System.Windows.Forms.Panel panPropertiesLeftBorder = new System.Windows.Forms.Panel();
			panPropertiesLeftBorder.BackColor = System.Drawing.Color.White;
			panPropertiesLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
			panPropertiesLeftBorder.Width = 5;
			panPropertiesLeftBorder.Name = "panPropertiesLeftBorder";
			
			// Right Border
			System.Windows.Forms.Panel panPropertiesRightBorder = new System.Windows.Forms.Panel();
			panPropertiesRightBorder.BackColor = System.Drawing.Color.White;  
			panPropertiesRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
			panPropertiesRightBorder.Width = 5;
			panPropertiesRightBorder.Name = "panPropertiesRightBorder";
			
			// Bottom Border
			System.Windows.Forms.Panel panPropertiesBottomBorder = new System.Windows.Forms.Panel();
			panPropertiesBottomBorder.BackColor = System.Drawing.Color.White;
			panPropertiesBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			panPropertiesBottomBorder.Height = 5;
			panPropertiesBottomBorder.Name = "panPropertiesBottomBorder";

			// Kept in a field. It is the first entry in the AddRange below, so it is docked last
			// and fills what the four borders leave. The borders dock in reverse list order:
			// bottom, right, left, top. So the bottom border spans the full width and the left and
			// right ones stop above it.
			this.resultsPanel = new System.Windows.Forms.Panel();
			resultsPanel.BackColor = System.Drawing.Color.White;
			resultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			resultsPanel.Name = "_panPropertiesMainArea";


			// Add All Controls
			thumbnailPanel.Controls.AddRange(new System.Windows.Forms.Control[] {resultsPanel, panPropertiesTopBorder, panPropertiesLeftBorder, panPropertiesRightBorder, panPropertiesBottomBorder});
			

			//Splitter to be place between Properties and Action
			System.Windows.Forms.Splitter splitterPropsAct = new System.Windows.Forms.Splitter();
			// Docked Top in the same parent, so its position in the root AddRange places it
			// between the properties body and the action headline.
			splitterPropsAct.Dock = System.Windows.Forms.DockStyle.Top;
			// A hidden control takes no part in docking, so the action headline sits directly
			// below the properties body.
			splitterPropsAct.Visible = false;
			splitterPropsAct.Name = "splitterPropsAct";

			#endregion

			#region Action
			System.Windows.Forms.Panel panActionHeadline = new System.Windows.Forms.Panel();
			panActionHeadline.Dock = System.Windows.Forms.DockStyle.Top;
			// Same 23-pixel headline height as the properties section.
			panActionHeadline.Height = 23;
			panActionHeadline.BackColor = System.Drawing.Color.White;
			panActionHeadline.Name = "panActionHeadline";

			// Head Picture
			System.Windows.Forms.Panel panActionHeadlinePic = new System.Windows.Forms.Panel();
			panActionHeadlinePic.Dock = System.Windows.Forms.DockStyle.Left;
			panActionHeadlinePic.Width = 20;
			panActionHeadlinePic.BackColor = System.Drawing.Color.White;
			panActionHeadlinePic.Name = "panActionHeadlinePic";

			System.Windows.Forms.PictureBox pbAction = new System.Windows.Forms.PictureBox();
			pbAction.Top = 2;
			pbAction.Left = 5;
			pbAction.Width = 20;
			pbAction.Height = 20;
			pbAction.BackColor = System.Drawing.Color.White;
			// The ImageList indexer throws ArgumentOutOfRangeException for an index it does not
			// hold, so iconImages must contain at least two images by the time this runs.
			pbAction.Image = iconImages.Images[1];
			pbAction.Name = "pbAction";
			panActionHeadlinePic.Controls.Add(pbAction);

			// Head Label
			System.Windows.Forms.Label lbAction = new System.Windows.Forms.Label();
			// Same pattern as the properties label: a leading space, and " " alone if the key is
			// missing.
			lbAction.Text  = " " + resourceManager.GetString("frmViewContentV2.Action");
			lbAction.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lbAction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			lbAction.Dock = System.Windows.Forms.DockStyle.Fill;
			lbAction.BackColor = System.Drawing.Color.White;
			lbAction.ForeColor = System.Drawing.Color.Black;
			lbAction.Name  = "lbAction";

			// Add Controls
			panActionHeadline.Controls.AddRange(new System.Windows.Forms.Control[] {lbAction, panActionHeadlinePic});

			// Outerline
			System.Windows.Forms.Panel panActionOuterLine = new System.Windows.Forms.Panel();
			panActionOuterLine.BackColor =  System.Drawing.Color.White;
			// As with the properties separator, Dock Top overrides this Location and width. Only
			// the 1-pixel height is kept.
			panActionOuterLine.Location = new System.Drawing.Point(40, 128);
			panActionOuterLine.Size = new System.Drawing.Size(200, 1);
			panActionOuterLine.Dock = System.Windows.Forms.DockStyle.Top;
			panActionOuterLine.Name = "panActionOuterLine";
			
			System.Windows.Forms.Panel panActionInnerLine = new System.Windows.Forms.Panel();
			// The same anchoring keeps this dark line inset 5 pixels from each edge of its 1-pixel
			// outer strip.
			panActionInnerLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			panActionInnerLine.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			panActionInnerLine.Location = new System.Drawing.Point(5, 0);
			panActionInnerLine.Size = new System.Drawing.Size(190, 1);
			panActionInnerLine.Name = "panActionInnerLine";
			panActionOuterLine.Controls.Add(panActionInnerLine);

			// Top Border
			System.Windows.Forms.Panel panActionTopBorder = new System.Windows.Forms.Panel();
			// Border spacers like the properties ones. They frame outerPanel inside
			// _panActionMain2 with 5-pixel margins.
			panActionTopBorder.BackColor = System.Drawing.Color.White;
			panActionTopBorder.Dock = System.Windows.Forms.DockStyle.Top;
			panActionTopBorder.Height = 5;
			panActionTopBorder.Name = "panActionTopBorder";
			
			// Left Border
			System.Windows.Forms.Panel panActionLeftBorder = new System.Windows.Forms.Panel();
			panActionLeftBorder.BackColor = System.Drawing.Color.White;
			panActionLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
			panActionLeftBorder.Width = 5;
			panActionLeftBorder.Name = "panActionLeftBorder";
			
			// Right Border
			System.Windows.Forms.Panel panActionRightBorder = new System.Windows.Forms.Panel();
			panActionRightBorder.BackColor = System.Drawing.Color.White;
			panActionRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
			panActionRightBorder.Width = 5;
			panActionRightBorder.Name = "panActionRightBorder";
			
			// Bottom Border
			System.Windows.Forms.Panel panActionBottomBorder = new System.Windows.Forms.Panel();
			panActionBottomBorder.BackColor = System.Drawing.Color.White;
			panActionBottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			panActionBottomBorder.Height = 5;
			panActionBottomBorder.Name = "panActionBottomBorder";

			// Main Panel

			this.outerPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the area that holds the scrolled action list and its scroll
			// bar.
			outerPanel.BackColor = System.Drawing.Color.White;
			outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			outerPanel.Name = "_panActionMainArea";

			// Fills whatever the root panel has left below the action separator. It is the first
			// entry in the root AddRange, so it is docked last.
			System.Windows.Forms.Panel _panActionMain2 = new System.Windows.Forms.Panel();
			_panActionMain2.BackColor = System.Drawing.Color.White;
			_panActionMain2.Dock = System.Windows.Forms.DockStyle.Fill;
			_panActionMain2.Name = "_panActionMain";
			// outerPanel comes first in this array for the same reason as resultsPanel: it must
			// dock last to fill the space inside the borders.
			_panActionMain2.Controls.AddRange (new System.Windows.Forms.Control[] {outerPanel, panActionTopBorder,panActionLeftBorder, panActionRightBorder, panActionBottomBorder });
			// Actions

			// OpenFile
			System.Windows.Forms.Panel panActionOpenFile = new System.Windows.Forms.Panel();
			// Each action row is a Dock Top strip in the scroll panel. Width is overridden by
			// docking, and only Height decides the row spacing.
			panActionOpenFile.Dock = System.Windows.Forms.DockStyle.Top;
			panActionOpenFile.BackColor = System.Drawing.Color.White;
			panActionOpenFile.Height = 30;
			panActionOpenFile.Width = 100;
			panActionOpenFile.Name = "panActionOpenFile";
			
			// A LinkLabel whose Click event, not LinkClicked, is wired. Clicking anywhere on the
			// label runs the handler.
			System.Windows.Forms.LinkLabel lbActionOpenFile = new System.Windows.Forms.LinkLabel();
			lbActionOpenFile.Text = resourceManager.GetString("frmViewContentV2.OpenDocument");
			lbActionOpenFile.BackColor = System.Drawing.Color.White;
			// Top -1 with height 20 places the label from -1 to 19, about level with the 20-pixel
			// icon at Top 0. Left 25 leaves a 5-pixel gap after the icon.
			lbActionOpenFile.Top = -1;
			lbActionOpenFile.Left = 25;
			lbActionOpenFile.Height = 20;
			lbActionOpenFile.Width = 110;
			lbActionOpenFile.Name = "lbActionOpenFile";
			lbActionOpenFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Label and icon get the same tooltip text from the shared hintToolTip component.
			this.hintToolTip.SetToolTip(lbActionOpenFile, resourceManager.GetString("frmViewContentV2.OpenDocument2"));
			// Label and icon both subscribe OnOpenFileClick, so clicking either one runs the same
			// action.
			lbActionOpenFile.Click += new System.EventHandler(this.OnOpenFileClick);

			// Kept in a field, unlike most row icons, so later code can reach the open-file icon.
			this.iconBox = new System.Windows.Forms.PictureBox();
			iconBox.Height = 20;
			iconBox.Width = 20;
			iconBox.Left = 0;
			iconBox.Top = 0;
			iconBox.BackColor = System.Drawing.Color.White;
			iconBox.Name = "_pbActionOpenFile";
			hintToolTip.SetToolTip(iconBox, resourceManager.GetString("frmViewContentV2.OpenDocument2"));
			// iconImages2 is indexed up to 12 further down, so it must hold at least 13 images or
			// the indexer throws when the pane is built.
			iconBox.Image = iconImages2.Images[0];
			iconBox.Click += new System.EventHandler(this.OnOpenFileClick);
						
			panActionOpenFile.Controls.Add (lbActionOpenFile);
			panActionOpenFile.Controls.Add (iconBox);
			
			
			// OpenFolder
			this.statusPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the open-folder row, 20 pixels tall versus 30 for the
			// open-file row above it.
			statusPanel.Dock = System.Windows.Forms.DockStyle.Top;
			statusPanel.BackColor = System.Drawing.Color.White;
			statusPanel.Height = 20;
			statusPanel.Width = 100;
			statusPanel.Name = "_panActionOpenFolder";

			System.Windows.Forms.LinkLabel lbActionOpenFolder = new System.Windows.Forms.LinkLabel();
			// If GetString returns null, assigning it to Text leaves the label with an empty
			// caption.
			lbActionOpenFolder.Text = resourceManager.GetString("frmViewContentV2.OpenFolder");
			lbActionOpenFolder.BackColor = System.Drawing.Color.White;
			lbActionOpenFolder.Top = -1;
			lbActionOpenFolder.Left = 25;
			lbActionOpenFolder.Height = 20;
			lbActionOpenFolder.Width = 110;
			lbActionOpenFolder.Name = "lbActionOpenFolder";
			lbActionOpenFolder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip (lbActionOpenFolder, resourceManager.GetString("frmViewContentV2.OpenFolder2"));
			lbActionOpenFolder.Click += new System.EventHandler(this.OnOpenFolderClick);

			System.Windows.Forms.PictureBox pbActionOpenFolder = new System.Windows.Forms.PictureBox();
			pbActionOpenFolder.Height = 20;
			pbActionOpenFolder.Width = 20;
			pbActionOpenFolder.Left = 0;
			pbActionOpenFolder.Top = 0;
			pbActionOpenFolder.BackColor = System.Drawing.Color.White;
			pbActionOpenFolder.Name = "pbActionOpenFolder";
			hintToolTip.SetToolTip(pbActionOpenFolder, resourceManager.GetString("frmViewContentV2.OpenFolder2"));
			pbActionOpenFolder.Image = iconImages2.Images[1];
			// Shares OnOpenFolderClick with the label so both targets behave alike.
			pbActionOpenFolder.Click += new System.EventHandler(this.OnOpenFolderClick);
			
			statusPanel.Controls.Add (lbActionOpenFolder);
			statusPanel.Controls.Add (pbActionOpenFolder);

			
			// OpenFileToMail
			this.captionPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the row for opening a file to mail, 30 pixels tall.
			captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
			captionPanel.BackColor = System.Drawing.Color.White;
			captionPanel.Height = 30;
			captionPanel.Width = 100;
			captionPanel.Name = "_panActionOpenFileToMail";
			
			System.Windows.Forms.LinkLabel lbActionOpenFileToMail = new System.Windows.Forms.LinkLabel();
			// This caption comes from a "frmSearchDlgXP" key rather than a "frmViewContentV2" key.
			// The label is 180 wide, wider than the usual 110, to fit the longer text.
			lbActionOpenFileToMail.Text = resourceManager.GetString("frmSearchDlgXP.OpenAttachmentMail");
			lbActionOpenFileToMail.BackColor = System.Drawing.Color.White;
			lbActionOpenFileToMail.Top = -1;
			lbActionOpenFileToMail.Left = 25;
			lbActionOpenFileToMail.Height = 20;
			lbActionOpenFileToMail.Width = 180;
			lbActionOpenFileToMail.Name = "lbActionOpenFileToMail";
			lbActionOpenFileToMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// Unlike the other rows, this tooltip reuses the caption's key rather than a separate
			// "...2" key.
			hintToolTip.SetToolTip(lbActionOpenFileToMail, resourceManager.GetString("frmSearchDlgXP.OpenAttachmentMail"));
			lbActionOpenFileToMail.Click += new System.EventHandler(this.OnOpenFileToMailClick);

			// Kept in a field. It reuses image index 0, the same image as the open-file icon.
			this.previewBox = new System.Windows.Forms.PictureBox();
			previewBox.Height = 20;
			previewBox.Width = 20;
			previewBox.Left = 0;
			previewBox.Top = 0;
			previewBox.BackColor = System.Drawing.Color.White;
			previewBox.Name = "_pbActionOpenFile";
			hintToolTip.SetToolTip(previewBox, resourceManager.GetString("frmSearchDlgXP.OpenAttachmentMail"));
			previewBox.Image = iconImages2.Images[0];
			// Wired to OnOpenFileToMailClick together with the label.
			previewBox.Click += new System.EventHandler(this.OnOpenFileToMailClick);
						
			captionPanel.Controls.Add (lbActionOpenFileToMail);
			captionPanel.Controls.Add (previewBox);
		
			
			// Version
			this.toolbarPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the version row, 20 pixels tall.
			toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
			toolbarPanel.BackColor = System.Drawing.Color.White;
			toolbarPanel.Height = 20;
			toolbarPanel.Width = 100;
			toolbarPanel.Name = "_panActionVersion";
			 
			System.Windows.Forms.LinkLabel lbActionVersion = new System.Windows.Forms.LinkLabel();
			lbActionVersion.Text = resourceManager.GetString("frmViewContentV2.Version");
			lbActionVersion.BackColor = System.Drawing.Color.White;
			lbActionVersion.Top = -1;
			lbActionVersion.Left = 25;
			lbActionVersion.Height = 20;
			lbActionVersion.Width = 110;
			lbActionVersion.Name = "lbActionVersion";
			lbActionVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionVersion, resourceManager.GetString("frmViewContentV2.Version2"));
			lbActionVersion.Click += new System.EventHandler(this.OnVersionClick);

			System.Windows.Forms.PictureBox _pbActionVersion = new System.Windows.Forms.PictureBox();
			_pbActionVersion.Height = 20;
			_pbActionVersion.Width = 20;
			_pbActionVersion.Left = 0;
			_pbActionVersion.Top = 0;
			_pbActionVersion.BackColor = System.Drawing.Color.White;
			_pbActionVersion.Name = "pbActionVersion";
			hintToolTip.SetToolTip(_pbActionVersion, resourceManager.GetString("frmViewContentV2.Version2"));
			// Image index 2 of iconImages2.
			_pbActionVersion.Image = iconImages2.Images[2];
			// Shares OnVersionClick with the label.
			_pbActionVersion.Click += new System.EventHandler(this.OnVersionClick);
			
			toolbarPanel.Controls.Add (lbActionVersion);
			toolbarPanel.Controls.Add (_pbActionVersion);


			// Attachment

			// Putting up Head Panel
			this.attachmentHeaderPanel  = new System.Windows.Forms.Panel();
			// The attachment block is 43 pixels tall and holds two stacked strips: a headline and
			// a file row.
			attachmentHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			attachmentHeaderPanel.BackColor = System.Drawing.Color.White;
			attachmentHeaderPanel.Height = 43;
			attachmentHeaderPanel.Name = "_panActionOpenAttachment";
			
			// Head Picture
			System.Windows.Forms.Panel panActionOpenAttachmentHeadline = new System.Windows.Forms.Panel();
			// Docked Top and added to its parent last, so it docks first and sits above the file
			// row.
			panActionOpenAttachmentHeadline.Dock = System.Windows.Forms.DockStyle.Top;
			panActionOpenAttachmentHeadline.BackColor = System.Drawing.Color.White;
			panActionOpenAttachmentHeadline.Height = 22;
			panActionOpenAttachmentHeadline.Name = "panActionOpenAttachmentHeadline";

			// Kept in a field, with no image assigned here. Top 4 aligns it with the headline
			// label, which also starts at Top 4.
			arrowBox = new System.Windows.Forms.PictureBox();
			arrowBox.Height = 20;
			arrowBox.Width = 20;
			arrowBox.Left = 0;
			arrowBox.Top = 4;
			arrowBox.BackColor = System.Drawing.Color.White;
			arrowBox.Name = "_pbActionOpenAttachmentHeadPic";
			panActionOpenAttachmentHeadline.Controls.Add(arrowBox);

			// Head Label
			attachmentLabel  = new System.Windows.Forms.Label();
			// The caption starts as " x" and carries no resource lookup.
			attachmentLabel.Text  = " x";
			attachmentLabel.BackColor = System.Drawing.Color.White;
			attachmentLabel.Top = 4;
			attachmentLabel.Left = 25;
			attachmentLabel.Height = 20;
			attachmentLabel.Width = 110;
			attachmentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			attachmentLabel.Name  = "_pbActionOpenAttachmentHead";
			panActionOpenAttachmentHeadline.Controls.Add(attachmentLabel);

			// Putting up File-Panel

			this.innerPanel = new System.Windows.Forms.Panel();
			// Kept in a field. The file row sits under the attachment headline.
			innerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			innerPanel.BackColor = System.Drawing.Color.White;
			innerPanel.Height = 22;
			innerPanel.Name = "panActionOpenAttachmentFiles";
			// Resizing this row calls OnAttachmentFilesResize.
			innerPanel.Resize += new System.EventHandler(this.OnAttachmentFilesResize);
			
			attachmentPanel = new System.Windows.Forms.Panel();
			// Fill makes the Height of 22 below irrelevant: the panel takes the row's space not
			// used by the 20-pixel button column on the right.
			attachmentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			attachmentPanel.BackColor = System.Drawing.Color.White;
			attachmentPanel.Height = 22;
			attachmentPanel.Name = "_panActionOpenAttachmentDynFile";
		
			this.attachmentIconPanel = new System.Windows.Forms.Panel();
			// A 20-pixel button column docked to the right edge of the file row.
			attachmentIconPanel.Dock = System.Windows.Forms.DockStyle.Right;
			attachmentIconPanel.BackColor = System.Drawing.Color.White;
			attachmentIconPanel.Width = 20;
			attachmentIconPanel.Height = 20;
			attachmentIconPanel.Name = "_panActionOpenAttachmentDynBtn";

			System.Windows.Forms.PictureBox pbActionOpenAttachmentDynBtn = new System.Windows.Forms.PictureBox();
			pbActionOpenAttachmentDynBtn.Height = 20;
			pbActionOpenAttachmentDynBtn.Width = 20;
			pbActionOpenAttachmentDynBtn.Left = 0;
			pbActionOpenAttachmentDynBtn.Top = 0;
			pbActionOpenAttachmentDynBtn.BackColor = System.Drawing.Color.White;
			pbActionOpenAttachmentDynBtn.Name = "pbActionOpenAttachmentDynBtn";
			// The tooltip text comes from the "frmViewContentV2.MailToolTip" key.
			hintToolTip.SetToolTip(pbActionOpenAttachmentDynBtn, resourceManager.GetString("frmViewContentV2.MailToolTip"));
			pbActionOpenAttachmentDynBtn.Image = iconImages2.Images[4];
			// The only click target in the attachment block. The headline icon and label have no
			// handlers here.
			pbActionOpenAttachmentDynBtn.Click += new System.EventHandler(this.OnAttachmentButtonClick);
			attachmentIconPanel.Controls.Add(pbActionOpenAttachmentDynBtn);

			// attachmentPanel is added before attachmentIconPanel, so the button column docks
			// first on the right and attachmentPanel fills the rest.
			innerPanel.Controls.Add (attachmentPanel);
			innerPanel.Controls.Add(attachmentIconPanel);

			// Add Controls
			attachmentHeaderPanel.Controls.Add(innerPanel);
			// Added last, so the headline docks first at the top of the block and innerPanel
			// stacks below it.
			attachmentHeaderPanel.Controls.Add(panActionOpenAttachmentHeadline);



			// Mail
		
			this.headerPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the reply row, 22 pixels tall.
			headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			headerPanel.BackColor = System.Drawing.Color.White;
			headerPanel.Height = 22;
			headerPanel.Width = 100;
			headerPanel.Name = "_panActionMailReply";
			
			System.Windows.Forms.LinkLabel lbActionMailReply = new System.Windows.Forms.LinkLabel();
			lbActionMailReply.Text = resourceManager.GetString("frmViewContentV2.Reply");
			lbActionMailReply.BackColor = System.Drawing.Color.White;
			// For the 22-pixel mail rows, the label sits at Top 1 and the icon at Top 2, both 20
			// pixels tall.
			lbActionMailReply.Top = 1;
			lbActionMailReply.Left = 25;
			lbActionMailReply.Height = 20;
			lbActionMailReply.Width = 110;
			lbActionMailReply.Name = "lbActionMailReply";
			lbActionMailReply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionMailReply, resourceManager.GetString("frmViewContentV2.Reply2"));
			// Label and icon both call OnReplyClick.
			lbActionMailReply.Click += new System.EventHandler(this.OnReplyClick);

			System.Windows.Forms.PictureBox pbActionMailReplay = new System.Windows.Forms.PictureBox();
			pbActionMailReplay.Height = 20;
			pbActionMailReplay.Width = 20;
			pbActionMailReplay.Left = 0;
			pbActionMailReplay.Top = 2;
			pbActionMailReplay.Name = "pbActionMailReplay";
			pbActionMailReplay.BackColor = System.Drawing.Color.White;
			hintToolTip.SetToolTip(pbActionMailReplay, resourceManager.GetString("frmViewContentV2.Reply2"));
			pbActionMailReplay.Image = iconImages2.Images[6];
			pbActionMailReplay.Click += new System.EventHandler(this.OnReplyClick);
			
			headerPanel.Controls.Add (lbActionMailReply);
			headerPanel.Controls.Add (pbActionMailReplay);


			// ReplyAll
		
			this.filterPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the reply-all row, laid out like the reply row.
			filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
			filterPanel.BackColor = System.Drawing.Color.White;
			filterPanel.Height = 22;
			filterPanel.Width = 100;
			filterPanel.Name = "_panActionMailReplyAll";
			
			System.Windows.Forms.LinkLabel lbActionMailReplyAll = new System.Windows.Forms.LinkLabel();
			lbActionMailReplyAll.Text = resourceManager.GetString("frmViewContentV2.ReplyAll");
			lbActionMailReplyAll.BackColor = System.Drawing.Color.White;
			lbActionMailReplyAll.Top = 1;
			lbActionMailReplyAll.Left = 25;
			lbActionMailReplyAll.Height = 20;
			lbActionMailReplyAll.Width = 110;
			lbActionMailReplyAll.Name = "lbActionMailReplyAll";
			lbActionMailReplyAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionMailReplyAll, resourceManager.GetString("frmViewContentV2.ReplyAll2"));
			lbActionMailReplyAll.Click += new System.EventHandler(this.OnReplyAllClick);

			System.Windows.Forms.PictureBox pbActionMailReplayAll = new System.Windows.Forms.PictureBox();
			pbActionMailReplayAll.Height = 20;
			pbActionMailReplayAll.Width = 20;
			pbActionMailReplayAll.Left = 0;
			pbActionMailReplayAll.Top = 2;
			pbActionMailReplayAll.Name = "pbActionMailReplayAll";
			pbActionMailReplayAll.BackColor = System.Drawing.Color.White;
			hintToolTip.SetToolTip(pbActionMailReplayAll, resourceManager.GetString("frmViewContentV2.ReplyAll2"));
			// Image index 7 of iconImages2.
			pbActionMailReplayAll.Image = iconImages2.Images[7];
			pbActionMailReplayAll.Click += new System.EventHandler(this.OnReplyAllClick);

			filterPanel.Controls.Add (lbActionMailReplyAll);
			filterPanel.Controls.Add (pbActionMailReplayAll);


			// MailForward
			
			this.bottomPanel2 = new System.Windows.Forms.Panel();
			// Kept in a field. It is the forward row, laid out like the reply row.
			bottomPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			bottomPanel2.BackColor = System.Drawing.Color.White;
			bottomPanel2.Height = 22;
			bottomPanel2.Width = 100;
			bottomPanel2.Name = "_panActionMailForward";
			
			System.Windows.Forms.LinkLabel lbActionMailForward = new System.Windows.Forms.LinkLabel();
			lbActionMailForward.Text = resourceManager.GetString("frmViewContentV2.Forward");
			lbActionMailForward.BackColor = System.Drawing.Color.White;
			lbActionMailForward.Top = 1;
			lbActionMailForward.Left = 25;
			lbActionMailForward.Height = 20;
			lbActionMailForward.Width = 110;
			lbActionMailForward.Name = "lbActionMailForward";
			lbActionMailForward.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionMailForward, resourceManager.GetString("frmViewContentV2.Forward2"));
			// Label and icon both call OnForwardClick.
			lbActionMailForward.Click += new System.EventHandler(this.OnForwardClick);

			System.Windows.Forms.PictureBox pbActionMailForward = new System.Windows.Forms.PictureBox();
			pbActionMailForward.Height = 20;
			pbActionMailForward.Width = 20;
			pbActionMailForward.Left = 0;
			pbActionMailForward.Top = 2;
			pbActionMailForward.BackColor = System.Drawing.Color.White;
			pbActionMailForward.Name = "pbActionMailForward";
			hintToolTip.SetToolTip(pbActionMailForward, resourceManager.GetString("frmViewContentV2.Forward2"));
			pbActionMailForward.Image = iconImages2.Images[8];
			pbActionMailForward.Click += new System.EventHandler(this.OnForwardClick);
			
			bottomPanel2.Controls.Add (lbActionMailForward);
			bottomPanel2.Controls.Add (pbActionMailForward);


			// SendFileAsAttachment
			
			this.pagerPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It is the row for sending the file as an attachment.
			pagerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			pagerPanel.BackColor = System.Drawing.Color.White;
			pagerPanel.Height = 22;
			pagerPanel.Width = 100;
			// Starts hidden. While hidden it takes no docking space, so the clipboard-text row
			// stacks directly against the attachment block.
			pagerPanel.Visible = false;
			pagerPanel.Name = "_panActionSendFileAsAttachment";
			
			System.Windows.Forms.LinkLabel lbActionSendFileAsAttachment = new System.Windows.Forms.LinkLabel();
			lbActionSendFileAsAttachment.Text = resourceManager.GetString("frmViewContentV2.SendFileAsAttachment");
			lbActionSendFileAsAttachment.BackColor = System.Drawing.Color.White;
			lbActionSendFileAsAttachment.Top = 1;
			lbActionSendFileAsAttachment.Left = 25;
			lbActionSendFileAsAttachment.Height = 20;
			lbActionSendFileAsAttachment.Width = 170;
			lbActionSendFileAsAttachment.Name = "lbActionSendFileAsAttachment";
			lbActionSendFileAsAttachment.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionSendFileAsAttachment, resourceManager.GetString("frmViewContentV2.SendFileAsAttachment2"));
			lbActionSendFileAsAttachment.Click += new System.EventHandler(this.OnSendFileAsAttachmentClick);

			System.Windows.Forms.PictureBox pbActionSendFileAsAttachment = new System.Windows.Forms.PictureBox();
			pbActionSendFileAsAttachment.Height = 20;
			pbActionSendFileAsAttachment.Width = 20;
			pbActionSendFileAsAttachment.Left = 0;
			pbActionSendFileAsAttachment.Top = 2;
			pbActionSendFileAsAttachment.BackColor = System.Drawing.Color.White;
			pbActionSendFileAsAttachment.Name = "pbActionSendFileAsAttachment";
			hintToolTip.SetToolTip(pbActionSendFileAsAttachment, resourceManager.GetString("frmViewContentV2.SendFileAsAttachment2"));
			// Index 12, the highest index this method reads from iconImages2.
			pbActionSendFileAsAttachment.Image = iconImages2.Images[12];
			pbActionSendFileAsAttachment.Click += new System.EventHandler(this.OnSendFileAsAttachmentClick);
			
			pagerPanel.Controls.Add (lbActionSendFileAsAttachment);
			pagerPanel.Controls.Add (pbActionSendFileAsAttachment);


			// FileToClipboardAsText
		
			System.Windows.Forms.Panel panActionClipboardText = new System.Windows.Forms.Panel();
			panActionClipboardText.Dock = System.Windows.Forms.DockStyle.Top;
			panActionClipboardText.BackColor = System.Drawing.Color.White;
			// This row is 27 tall instead of 22. Its label (Top 6) and icon (Top 8) sit lower,
			// leaving extra space above them.
			panActionClipboardText.Height = 27;
			panActionClipboardText.Width = 100;
			panActionClipboardText.Name = "panActionClipboardText";

			System.Windows.Forms.LinkLabel lbActionClipboardText = new System.Windows.Forms.LinkLabel();
			lbActionClipboardText.Text = resourceManager.GetString("frmViewContentV2.FileToClipboard");
			lbActionClipboardText.BackColor = System.Drawing.Color.White;
			lbActionClipboardText.Top = 6;
			lbActionClipboardText.Left = 25;
			lbActionClipboardText.Height = 20;
			// At 250 wide, the label matches the scroll panel's width minus the 25-pixel icon
			// offset, so the label runs past the panel's right edge by 25 pixels.
			lbActionClipboardText.Width = 250;
			lbActionClipboardText.Name = "lbActionClipboardText";
			lbActionClipboardText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			hintToolTip.SetToolTip(lbActionClipboardText, resourceManager.GetString("frmViewContentV2.FileToClipboard2"));
			// Label and icon both call OnFileToClipboardClick.
			lbActionClipboardText.Click += new System.EventHandler(this.OnFileToClipboardClick);

			System.Windows.Forms.PictureBox pbActionClipboardText = new System.Windows.Forms.PictureBox();
			pbActionClipboardText.Height = 20;
			pbActionClipboardText.Width = 20;
			pbActionClipboardText.Left = 0;
			pbActionClipboardText.Top = 8;
			pbActionClipboardText.Name = "pbActionClipboardText";
			pbActionClipboardText.BackColor = System.Drawing.Color.White;
			hintToolTip.SetToolTip(pbActionClipboardText, resourceManager.GetString("frmViewContentV2.FileToClipboard2"));
			pbActionClipboardText.Image = iconImages2.Images[10];
			pbActionClipboardText.Click += new System.EventHandler(this.OnFileToClipboardClick);
			
			panActionClipboardText.Controls.Add (lbActionClipboardText);
			panActionClipboardText.Controls.Add (pbActionClipboardText);
			
			// PropertiesToClipboardAsText
			System.Windows.Forms.Panel panActionClipboardProperties = new System.Windows.Forms.Panel();
			panActionClipboardProperties.Dock = System.Windows.Forms.DockStyle.Top;
			panActionClipboardProperties.BackColor = System.Drawing.Color.White;
			// The last row in the visual stack, 22 pixels tall.
			panActionClipboardProperties.Height = 22;
			panActionClipboardProperties.Width = 100;
			panActionClipboardProperties.Name = "panActionClipboardProperties";

			System.Windows.Forms.LinkLabel lbActionClipboardProperties = new System.Windows.Forms.LinkLabel();
			lbActionClipboardProperties.Text = resourceManager.GetString("frmViewContentV2.PropertiesToClipboard");
			lbActionClipboardProperties.BackColor = System.Drawing.Color.White;
			lbActionClipboardProperties.Top = 1;
			lbActionClipboardProperties.Left = 25;
			lbActionClipboardProperties.Height = 20;
			lbActionClipboardProperties.Width = 250;
			lbActionClipboardProperties.Name = "lbActionClipboardProperties";
			lbActionClipboardProperties.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// As in the mail-attachment row, the tooltip reuses the caption's key.
			hintToolTip.SetToolTip(lbActionClipboardProperties, resourceManager.GetString("frmViewContentV2.PropertiesToClipboard"));
			lbActionClipboardProperties.Click += new System.EventHandler(this.OnPropertiesToClipboardClick);

			System.Windows.Forms.PictureBox pbActionClipboardProperties = new System.Windows.Forms.PictureBox();
			pbActionClipboardProperties.Height = 20;
			pbActionClipboardProperties.Width = 20;
			pbActionClipboardProperties.Left = 0;
			pbActionClipboardProperties.Top = 2;
			pbActionClipboardProperties.Name = "pbActionClipboardProperties";
			pbActionClipboardProperties.BackColor = System.Drawing.Color.White;
			hintToolTip.SetToolTip(pbActionClipboardProperties, resourceManager.GetString("frmViewContentV2.PropertiesToClipboard"));
			pbActionClipboardProperties.Image = iconImages2.Images[11];
			// Shares OnPropertiesToClipboardClick with the label.
			pbActionClipboardProperties.Click += new System.EventHandler(this.OnPropertiesToClipboardClick);
			
			panActionClipboardProperties.Controls.Add (lbActionClipboardProperties);
			panActionClipboardProperties.Controls.Add (pbActionClipboardProperties);

			// Scrollarea
			this.bottomPanel = new System.Windows.Forms.Panel();
			// Kept in a field. It holds all the action rows.
			bottomPanel.BackColor = System.Drawing.Color.White;
			// Left undocked, so its position comes from Top and Left rather than from outerPanel's
			// layout. The AddRange below lists the rows bottom-to-top, because Dock Top children
			// dock from the end of the collection. So panActionOpenFile appears at the top and
			// panActionClipboardProperties at the bottom.
			bottomPanel.Dock = System.Windows.Forms.DockStyle.None;
			bottomPanel.Name = "_panActionScroll";

			bottomPanel.Controls.AddRange(new System.Windows.Forms.Control[] { 
				panActionClipboardProperties,
				panActionClipboardText,
				pagerPanel,
				attachmentHeaderPanel,
				bottomPanel2,
				filterPanel,
				headerPanel,
				toolbarPanel,
				captionPanel,
				statusPanel,
				panActionOpenFile
			});
	
			// Placed 15 pixels in from outerPanel's top-left corner with a fixed 250x250 size. The
			// rows inside stack from its top edge.
			bottomPanel.Top = 15;
			bottomPanel.Left = 15;
			bottomPanel.Height = 250;
			bottomPanel.Width = 250;

			// Kept in a field. Docked to the right of outerPanel.
			this.pageScrollBar = new System.Windows.Forms.VScrollBar();
			pageScrollBar.Name = "_vSrollBarAction";
			pageScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			// One arrow click moves the value by 25 and one track click by 50.
			pageScrollBar.SmallChange = 25;
			pageScrollBar.LargeChange = 50;
			// Scroll events go to OnActionScroll.
			pageScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnActionScroll);

			// bottomPanel is added first, so it is at the front of the z-order. Where it overlaps
			// the scroll bar, it draws over it.
			outerPanel.Controls.Add(bottomPanel);
			outerPanel.Controls.Add(pageScrollBar);

			// Controls
			nPanAddOns.Controls.AddRange(new System.Windows.Forms.Control[] {_panActionMain2, panActionOuterLine, panActionHeadline, splitterPropsAct, thumbnailPanel, panOuterLine, panPropertiesHeadline});

			#endregion
            #endregion

			// Registers the root panel with the docking manager under the title "Information",
			// using largeImages for the icon. currentPage++ passes the old value before
			// incrementing, so currentPage 7 gives icon index 7 % 6 = 1 and leaves currentPage at
			// 8. In C# the remainder keeps the sign of the left operand, so the index stays within
			// 0 to 5 only while currentPage is non-negative.
			return dockingManager.Contents.Add(nPanAddOns, "Information", largeImages, currentPage++ % 6);
		}
	}
}

/*
 * Builds the preview inside contentPanel from the current dataItems record, in one of three
 * layouts: a labelled field list for tasks, a labelled field list for notes, or one rich text box
 * that fills the panel. Fields are read by 1-based index up to FieldCount, and GetValueKind is
 * called on index 1 before that field's name or value is read. Each value goes through
 * makeRtfFriendly and then RtfFormatter.MakeRTFSafe with the semicolon-split highlightTerms before
 * it is assigned as RTF. The two list layouts stack rows by advancing the shared layoutY field,
 * and every layout stores the panel's control count before and after adding controls in
 * previousControlCount and currentControlCount.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using BrameRia.SearchAPI.Data;

namespace BrameRia.RedDog.ViewContent_V2
{
	public partial class ViewContentForm : Form
	{
		#region Private Functions

		/// <summary>
		/// Add Task Content
		/// </summary>
		private void BuildTaskView()
		{
			// Create safe format object
			RtfFormatter csv = new RtfFormatter();
			// Initialize
			csv.Initialize(RtfFormatter.FormatMode.RTF);
			// Create an array of delimiter characters
			char[] delimiters = new char[] { ';' };
			// Split the keywords into an array
			string[] parts = highlightTerms.Split(delimiters);

			// The count taken here and currentControlCount at the end bracket the controls this
			// method adds to contentPanel.
			previousControlCount = contentPanel.Controls.Count;
			// Docking is turned off so the panel can be sized from bodyPanel by hand and rows can
			// be placed at absolute positions.
			contentPanel.Dock = DockStyle.None;

			// Default margins, indides and offset
			int xposIndent = 10;
			int xpos = 10;
			string prefix = "";
			string sval = "";
			cellPanel.Visible = false;
			contentPanel.Width = bodyPanel.Width;
			contentPanel.Height = bodyPanel.Height;
			layoutY = 10;

			int objectcount = dataItems.FieldCount;
			for (int i = 1; i <= objectcount; i++)
			{
				// Each row starts at x = 1; the initial value of 10 only survives when the loop
				// runs no times, and it then places the body title.
				xpos = 1;
				#region Get Data from Outlook Object
				if (i == 1)
					dataItems.GetValueKind(i);
				prefix = "";
				// ConversationTopic fields and any field whose value is OlTaskNotStarted get no
				// row and do not advance layoutY.
				if (dataItems.GetName(i).ToLower() == "conversationtopic")
					continue;
				if (dataItems.GetValue(i).ToLower() == "oltasknotstarted")
					continue;
				// The body gets no row here; its value is kept in sval and drawn last in the
				// multiline box. If several fields are named body, the last one wins, and with
				// none, sval stays empty.
				if (dataItems.GetName(i).ToLower() == "body")
				{
					sval = dataItems.GetValue(i);
					continue;
				}
				else
				{
					// Known names get a localized label. Any other field keeps the empty prefix
					// set above, so its label is blank, unlike the note view, which shows the raw
					// field name.
					if (dataItems.GetName(i).ToLower() == "task")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Task");
					}
					if (dataItems.GetName(i).ToLower() == "subject")
					{
						// subjectText and iconBox.Tag are set for the rest of the form as a side
						// effect of reading the subject.
						subjectText = resourceManager.GetString("frmViewContentV2.Subject") + dataItems.GetValue(i);
						iconBox.Tag = "TASK";
						prefix = resourceManager.GetString("frmViewContentV2.Subject");
					}
					if (dataItems.GetName(i).ToLower() == "categories")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Categories");
					}
					if (dataItems.GetName(i).ToLower() == "companies")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Companies");
					}
					if (dataItems.GetName(i).ToLower() == "contactnames")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Contactnames");
					}
					if (dataItems.GetName(i).ToLower() == "contactnames")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Contactnames");
					}
					if (dataItems.GetName(i).ToLower() == "mileage")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Mileage");
					}
					if (dataItems.GetName(i).ToLower() == "owner")
					{
						prefix = resourceManager.GetString("frmViewContentV2.Owner");
					}
					if (dataItems.GetName(i).ToLower() == "percentcomplete")
					{
						prefix = resourceManager.GetString("frmViewContentV2.PercentComplete");
					}

					Label L = new Label();
					L.Name = "Label" + i.ToString();
					L.Text = prefix;
					L.Tag = i;

					if (dataItems.IsGroup(i))
						L.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel, 0);
					else
						L.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, 0);
					// Indent is 1 + 10 per level; for example, level 2 gives x = 21 and a label
					// width of 229, so every label ends at x = 250, where the value box starts.
					for (int j = 1; j <= dataItems.GetLevel(i); j++)
						xpos += xposIndent;
					L.Width = 250 - xpos;
					L.Location = new Point(xpos, layoutY);
					contentPanel.Controls.Add(L);

					// Group fields get only the bold label, and other fields also get a
					// single-line value box on the same row.
					if (dataItems.IsGroup(i) == false)
					{
						RichTextBox rtxt = new RichTextBox();
						rtxt.Name = "rtxt" + i;
						rtxt.Text = "";
						rtxt.Tag = i;
						rtxt.BorderStyle = BorderStyle.None;
						rtxt.LinkClicked += new LinkClickedEventHandler(rtxt_LinkClicked);
						rtxt.DetectUrls = true;
						rtxt.BackColor = Color.White;

						string _bodytext = "";
						// Order matters: the value is made RTF-friendly and highlighted first, and
						// only then are newlines turned into RTF paragraph breaks.
						_bodytext = makeRtfFriendly(dataItems.GetValue(i));
						_bodytext = csv.MakeRTFSafe(_bodytext, parts);
						_bodytext = _bodytext.Replace("\n", "\\par ");
						rtxt.Rtf = _bodytext;

						int textlen = rtxt.TextLength;

						rtxt.Multiline = false;
						rtxt.Height = 20;
						rtxt.Width = contentPanel.Width - 105;
						// The right anchor makes the box's width follow the panel when it is
						// resized.
						rtxt.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
						rtxt.Location = new Point(250, layoutY);
						rtxt.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, 0);
						rtxt.ReadOnly = false;
						rtxt.BringToFront();
						contentPanel.Controls.Add(rtxt);
					}
					// Each row, group or not, advances 29 pixels: 25 for the row plus a 4-pixel
					// gap.
					layoutY += 25 + 4;
				}
				#endregion
			}
			#region Add Free Format Data
			Label LBody = new Label();
			LBody.Name = "Label0";
			LBody.Text = resourceManager.GetString("frmViewContentV2.ViewTitle");
			LBody.Tag = 0;
			LBody.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			LBody.Width = 250;
			// xpos still holds the last row's indent, or 10 if no field was read.
			LBody.Location = new Point(xpos, layoutY);
			contentPanel.Controls.Add(LBody);

			RichTextBox rtxtb = new RichTextBox();
			rtxtb.Name = "rtxt";
			sval = csv.MakeRTFSafe(makeRtfFriendly(sval), parts);
			sval = sval.Replace("\n", "\\par ");
			rtxtb.Rtf = sval;
			rtxtb.BorderStyle = BorderStyle.None;
			rtxtb.LinkClicked += new LinkClickedEventHandler(rtxt_LinkClicked);
			rtxtb.DetectUrls = true;
			rtxtb.BackColor = Color.White;
			rtxtb.Multiline = true;
			rtxtb.Width = contentPanel.Width - 20;
			rtxtb.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			// The body box starts 25 pixels below its title and fills the panel down to 2 pixels
			// from the bottom; for example, three rows give layoutY 97, so the box sits at y 122
			// with height 400 - 122 - 2 = 276 in a 400-pixel panel.
			layoutY += 25;
			rtxtb.Location = new Point(20, layoutY);
			rtxtb.Height = contentPanel.Height - layoutY - 2;
			rtxtb.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			contentPanel.Controls.Add(rtxtb);
			#endregion
			currentControlCount = contentPanel.Controls.Count;
		}
		/// <summary>
		/// Add Note Content
		/// </summary>
		private void BuildNoteView()
		{
			// Create safe format object
			RtfFormatter csv = new RtfFormatter();
			// Initialize
			csv.Initialize(RtfFormatter.FormatMode.RTF);
			// Create an array of delimiter characters
			char[] delimiters = new char[] { ';' };
			// Split the keywords into an array
			string[] parts = highlightTerms.Split(delimiters);

			previousControlCount = contentPanel.Controls.Count;
			contentPanel.Dock = DockStyle.None;

			// Default margins, indides and offset
			int xposIndent = 10;
			int xpos = 10;
			// yInc is reset to 25 for every row, and each row advances layoutY by yInc + 4.
			int yInc = 25;
			cellPanel.Visible = false;
			contentPanel.Width = bodyPanel.Width;
			contentPanel.Height = bodyPanel.Height;
			layoutY = 10;

			int objectcount = dataItems.FieldCount;
			for (int i = 1; i <= objectcount; i++)
			{
				xpos = 1;
				#region Get Data from Outlook Object
				if (i == 1)
					dataItems.GetValueKind(i);

				Label L = new Label();

				L.Name = "Label" + i.ToString();
				// Note, subject and body get localized labels, and any other field is labelled
				// with its raw name.
				if (dataItems.GetName(i).ToLower() == "note")
					L.Text = resourceManager.GetString("frmViewContentV2.Note");
				else if (dataItems.GetName(i).ToLower() == "subject")
				{
					subjectText = resourceManager.GetString("frmViewContentV2.Subject") + dataItems.GetValue(i);
					iconBox.Tag = "NOTE";
					L.Text = resourceManager.GetString("frmViewContentV2.Subject");
				}
				else if (dataItems.GetName(i).ToLower() == "body")
					L.Text = resourceManager.GetString("frmViewContentV2.ViewTitle") + ":";
				else
					L.Text = dataItems.GetName(i);
				
				L.Tag = i;
				
				yInc = 25;
				
				if (dataItems.IsGroup(i))
					L.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel, 0);
				else
					L.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, 0);
				for (int j = 1; j <= dataItems.GetLevel(i); j++)
					xpos += xposIndent;
				// Labels here end at x = 100, where the single-line value boxes begin, so a level
				// 1 label at x = 11 is 89 wide.
				L.Width = 100 - xpos;
				L.Location = new Point(xpos, layoutY);
				contentPanel.Controls.Add(L);

				if (dataItems.IsGroup(i) == false)
				{
					RichTextBox rtxt = new RichTextBox();
					rtxt.Name = "rtxt" + i;
					rtxt.Text = "";
					rtxt.Tag = i;
					rtxt.BorderStyle = BorderStyle.None;
					rtxt.LinkClicked += new LinkClickedEventHandler(rtxt_LinkClicked);
					rtxt.DetectUrls = true;
					rtxt.BackColor = Color.White;

					string _bodytext = "";
					_bodytext = makeRtfFriendly(dataItems.GetValue(i));
					_bodytext = csv.MakeRTFSafe(_bodytext, parts);
					_bodytext = _bodytext.Replace("\n", "\\par ");
					rtxt.Rtf = _bodytext;

					int textlen = rtxt.TextLength;
					// A body field is laid out inline: its box starts 25 pixels below its label
					// and stretches to 2 pixels above the panel bottom, so rows for later fields
					// are placed below that box.
					if (dataItems.GetName(i).ToLower() == "body")
					{
						rtxt.Multiline = true;
						rtxt.Width = contentPanel.Width - 20;
						rtxt.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
						layoutY += 25;
						rtxt.Location = new Point(20, layoutY);
						rtxt.Height = contentPanel.Height - layoutY - 2;
					}
					else
					{
						rtxt.Multiline = false;
						rtxt.Height = 20;
						rtxt.Location = new Point(100, layoutY);
						rtxt.Width = contentPanel.Width - 105;
						rtxt.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
					}
					rtxt.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Pixel, 0);
					rtxt.ReadOnly = false;
					rtxt.BringToFront();
					contentPanel.Controls.Add(rtxt);
				}
				layoutY += (yInc + 4);
				#endregion
			}
			layoutY += 50;
			currentControlCount = contentPanel.Controls.Count;
		}
		/// <summary>
		/// Add Free Format Content
		/// </summary>
		private void BuildTextView()
		{
			//Ursprüngliches vorschaufeld ausblenden
			cellPanel.Visible = false;

			//gesamter Inhalt von dem frmviewConten
			previousControlCount = contentPanel.Controls.Count;
			//Gesamtes Panel wird von oben und links nach unten und rechts gemacht
			contentPanel.Dock = DockStyle.Fill;
			// In this layout one docked box holds all the text, and no rows or labels are built.
			RichTextBox rtf = new RichTextBox();
			rtf.Dock = DockStyle.Fill;
			rtf.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel, 0);
			rtf.Name = "rtf";
			rtf.BorderStyle = BorderStyle.None; 
			rtf.LinkClicked += new LinkClickedEventHandler(rtxt_LinkClicked);
			rtf.Clear();
			//Sting builder der alle Texte verschachtelt
			StringBuilder sType = new StringBuilder();
			//alle gefundenen Objecte werden durchgegangen
			for (int i = 1; i <= dataItems.FieldCount; i++)
			{
				if (i == 1)
					dataItems.GetValueKind(i);
				// Only fields named thetext or thebody contribute. Each is wrapped in an RTF group
				// followed by a paragraph break, in field order.
				if ( dataItems.GetName(i).ToLower() == "thetext" )
				{
					string _thetext = makeRtfFriendly(dataItems.GetValue(i));
					_thetext = "{" + _thetext + "}\\par";
					// CRLF is replaced before a lone LF so that a Windows line end yields one
					// break and no stray carriage return is left behind.
					_thetext = _thetext.Replace("\r\n","{\\par}");
					_thetext = _thetext.Replace("\n","{\\par}");
					sType.Append(_thetext);
				}
				// if word find field name thebody
				if (dataItems.GetName(i).ToLower() == "thebody")
				{
					string _thebody = makeRtfFriendly(dataItems.GetValue(i));
					_thebody = "{" + _thebody + "}\\par";
					_thebody = _thebody.Replace("\r\n","{\\par}");
					_thebody = _thebody.Replace("\n","{\\par}");
					sType.Append(_thebody);
				}
			}

			RtfFormatter csv = new RtfFormatter();
			//Initialize
			csv.Initialize(RtfFormatter.FormatMode.RTF);
			//Create an array of delimiter characters
			char[] delimiters = new char[] { ';' };
			//Split the keywords into an array
			string[] parts = highlightTerms.Split(delimiters);
			//the word will transfer in the rtf friendly format
			rtf.Rtf = csv.MakeRTFSafe(sType.ToString(), parts); 
			//RTF control will dock
			rtf.Dock = DockStyle.Fill;
			rtf.BackColor = Color.White;
			//the rich textbox insert and visible
			contentPanel.Controls.Add(rtf);
			// The panel is sized 2 pixels smaller than bodyPanel in each direction after the box
			// has been added.
			contentPanel.Width = bodyPanel.Width - 2;
			contentPanel.Height = bodyPanel.Height - 2;
			currentControlCount = contentPanel.Controls.Count;
		}

		#endregion
	}
}

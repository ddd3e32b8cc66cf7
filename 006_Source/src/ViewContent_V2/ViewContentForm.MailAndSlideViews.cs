/*
 * Builds three read-only views of one indexed document inside contentPanel: a mail view, a table
 * view and a slide view. Each view reads fields from dataItems by a 1-based index and by name,
 * creates its controls at run time, and adds one top-level container to contentPanel.
 * previousControlCount is stored before that container is added and currentControlCount after it.
 * The mail view lays out header fields as label/value rows in contentArea, which sits in
 * bottomHost next to a scroll bar, and puts the body below a splitter and the attachments in
 * attachmentPanel. Text shown in rich text boxes passes through replaceExpressions, an
 * RtfFormatter in Strings mode and the split highlightTerms before it is assigned as RTF.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections;
using System.Resources;


namespace BrameRia.RedDog.ViewContent_V2
{
		public partial class ViewContentForm : Form
        {

                /// <summary>
                /// Lays out the mail: one label/value row per header field, a docked body box, and
                /// an attachment combo or link. It also writes the form fields layoutY,
                /// displayText, subjectText, selectedAttachmentName and attachmentIndex as it goes.
                /// </summary>
                private void BuildMailView()

                        {

                                // The mail layout uses the header, filter and lower panels and
                                // keeps cellPanel hidden.
                                cellPanel.Visible = false;
                                headerPanel.Visible = true;
                                filterPanel.Visible = true;
                                bottomPanel2.Visible = true;
                                // The splitter separates the header rows in bottomHost from the
                                // body panel below it.
                                Splitter SplitterImg = new Splitter();

                                Panel Panel_Mail_Panel = new Panel();
                                // Panel3 becomes a 1-pixel dark rule and PanelTemp a 3-pixel white
                                // gap above the body text.
                                Panel Panel3 = new Panel();
                                Panel PanelTemp = new Panel();


                                // If no field is named body, this stays empty and the body box at
                                // 245 receives an empty string as its RTF.
                                string RTFBodyContent = "";
                                string strTxtDescription = "";
                                previousControlCount = contentPanel.Controls.Count;

                                contentPanel.Dock = DockStyle.Fill;
                                Panel tabPanel = new Panel();
                                tabPanel.Dock = DockStyle.Fill;
                                tabPanel.Width = contentPanel.Width;
                                // This fixed height of 117 is also the threshold at 210 that
                                // decides whether the header rows need the scroll bar.
                                bottomHost.Height = 117;
                                bottomHost.Width = contentPanel.Width;
                                bottomHost.Dock = DockStyle.Top;

                                SplitterImg.Dock = DockStyle.Top;
                                Panel_Mail_Panel.Dock = DockStyle.Fill;
                                // WinForms docks controls in reverse z-order, and AddRange puts
                                // later controls lower. bottomHost is therefore docked first at
                                // the top, the splitter goes under it, and the mail panel fills
                                // what is left.
                                tabPanel.Controls.AddRange(new Control[] { Panel_Mail_Panel, SplitterImg, bottomHost });
                                // Inside bottomHost, the 16-pixel scroll bar strip is docked right
                                // and rightHost fills the rest, so contentArea is shown to the
                                // left of the bar.
                                scrollBarPanel.Dock = DockStyle.Right;
                                bottomHost.Controls.Add(scrollBarPanel);
                                scrollBarPanel.Width = 16;

                                hostScrollBar.Dock = DockStyle.Left;
                                hostScrollBar.Width = 16;
                                // Scrolling is handled by VScrollBar_Scroll. The range it works in
                                // is set from the header height at 237.
                                hostScrollBar.Scroll += new ScrollEventHandler(VScrollBar_Scroll);
                                scrollBarPanel.Controls.Add(hostScrollBar);
                                rightHost.Dock = DockStyle.Fill;
                                bottomHost.Controls.Add(rightHost);

                                // One formatter in Strings mode is shared by every header value
                                // and by the body in this build.
                                RtfFormatter objStringParser = new RtfFormatter();
                                objStringParser.SetMode(RtfFormatter.FormatMode.Strings);

                                char[] splitter = { ';' };
                                // highlightTerms is split on semicolons, so "Ann;Bob" gives two
                                // terms and an empty string gives one empty term. The array is
                                // passed to every Parse call below.
                                string[] SenderNames = highlightTerms.Split(splitter);

                                // contentArea is emptied so a rebuild does not keep the rows of a
                                // previous mail. With DockStyle.None its Top and Height can be set
                                // by hand, which lets it move under the scroll bar.
                                contentArea.Controls.Clear();
                                contentArea.Dock = DockStyle.None;
                                contentArea.BackColor = Color.White;

                                rightHost.Controls.Add(contentArea);
                                previousControlCount = contentPanel.Controls.Count;
                                int iStartXPosition, iHeight;
                                iStartXPosition = -25;
                                iHeight = 25;
                                // layoutY is the y position of the next header row. It starts 3
                                // pixels down, and each row advances it by that row's height plus
                                // 2.
                                layoutY = 3;
                                // Field indexes run from 1 up to and including FieldCount.
                                for (int i = 1; i <= dataItems.FieldCount; i++)
                                {
                                        // The description is reset for every field, so a field
                                        // name that matches none of the cases below gets a label
                                        // with empty text.
                                        strTxtDescription = "";

                                        //Only fields that carry information are shown, files are reachable through the attachment controls
                                        if (!(dataItems.GetName(i).ToLower() == "mail" | dataItems.GetName(i).ToLower() == "receiveddate" |
                                                dataItems.GetName(i).ToLower() == "receivedtime2" | dataItems.GetName(i).ToLower() == "attachment" |
                                                dataItems.GetName(i).ToLower() == "file" | dataItems.GetName(i).ToLower() == "path") &&
                                                !(dataItems.GetName(i).ToLower() == "cc" & dataItems.GetValue(i).ToLower() == "") &&
                                                !(dataItems.GetName(i).ToLower() == "bcc" & dataItems.GetValue(i).ToLower() == ""))
                                        {
                                                // Reaching this point means the field is not one of
                                                // mail, receiveddate, receivedtime2, attachment,
                                                // file or path, and is not an empty cc or bcc. A cc
                                                // field with an empty value gets no row, while a
                                                // non-empty one gets the label Cc.
                                                if (dataItems.GetName(i).ToLower() == "sendername")
                                                {
                                                        strTxtDescription = resourceManager.GetString("frmViewContentV2.SenderName");
                                                }
                                                if (dataItems.GetName(i).ToLower() == "to")
                                                {
                                                        strTxtDescription = resourceManager.GetString("frmViewContentV2.To");
                                                }
                                                if (dataItems.GetName(i).ToLower() == "cc")
                                                {
                                                        strTxtDescription = "Cc";
                                                }
                                                if (dataItems.GetName(i).ToLower() == "bcc")
                                                {
                                                        strTxtDescription = "Bcc";
                                                }
                                                // Besides labelling the row, the raw received time
                                                // is kept in displayText for use outside this
                                                // method.
                                                if (dataItems.GetName(i).ToLower() == "receivedtime")
                                                {
                                                        strTxtDescription = resourceManager.GetString("frmViewContentV2.ReceivedTime");
                                                        displayText = dataItems.GetValue(i);
                                                }
                                                if (dataItems.GetName(i).ToLower() == "size")
                                                {
                                                        strTxtDescription = resourceManager.GetString("frmViewContentV2.Size");
                                                }
                                                // subjectText holds the localized label followed by
                                                // the subject value, and iconBox is tagged MAIL.
                                                if (dataItems.GetName(i).ToLower() == "subject")
                                                {
                                                        subjectText = resourceManager.GetString("frmViewContentV2.Subject") + dataItems.GetValue(i);
                                                        iconBox.Tag = "MAIL";
                                                        strTxtDescription = resourceManager.GetString("frmViewContentV2.Subject");
                                                }
                                                // The body gets no header row. Its text is only
                                                // collected here and placed in the large box built
                                                // at 241. If several body fields exist, the last one
                                                // wins.
                                                if (dataItems.GetName(i).ToLower() == "body")
                                                {
                                                        RTFBodyContent = dataItems.GetValue(i);

                                                        RTFBodyContent = replaceExpressions(RTFBodyContent);

                                                        RTFBodyContent = objStringParser.Parse(RTFBodyContent, SenderNames);

                                                        // The newline replacement runs after Parse. Each
                                                        // line break becomes the RTF paragraph control word,
                                                        // whose trailing space ends the word.
                                                        RTFBodyContent = RTFBodyContent.Replace("\n", "\\par ");



                                                }
                                                else
                                                {
                                                        // With x fixed at 0, the label width at 151 works
                                                        // out to 100 pixels. That leaves a 40-pixel gap
                                                        // before the value box at x 140.
                                                        iStartXPosition = 0;
                                                        if (i == 1)
                                                        {
                                                                dataItems.GetValueKind(i);
                                                        }
                                                        Label label = new Label();//New Label for SDC information
                                                        // The name and Tag both carry the field index i, so
                                                        // a label can be matched to its value box, which
                                                        // carries the same Tag.
                                                        label.Name = "Label" + i.ToString();//store SDC - Counter as name
                                                        label.Text = strTxtDescription;// label text
                                                        label.Height = 20;
                                                        label.Tag = i;
                                                        // 25 is the row height when the field is a group and
                                                        // gets only a label. It becomes 20 at 178 when a
                                                        // value box is added.
                                                        iHeight = 25;
                                                        // The subject row is bold in both the label and the
                                                        // value. All other rows use regular Arial 10.
                                                        if (dataItems.GetName(i).ToLower() == "subject")
                                                        {
                                                                label.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
                                                        }
                                                        else
                                                        {
                                                                label.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
                                                        }

                                                        label.Width = 100 - iStartXPosition;
                                                        label.Location = new Point(iStartXPosition, layoutY);
                                                        label.BackColor = Color.White;

                                                        contentArea.Controls.Add(label);

                                                        // Only non-group fields get a value box. A group
                                                        // field shows its label text alone on a 25-pixel
                                                        // row.
                                                        if (dataItems.IsGroup(i) == false)
                                                        {

                                                                RichTextBox RTF = new RichTextBox();//New rich textbox with stored text
                                                                RTF.Name = "rtxt" + i;
                                                                // Text and Rtf are both emptied before the formatted
                                                                // value is assigned at 175.
                                                                RTF.Text = "";
                                                                RTF.Tag = i;
                                                                RTF.Rtf = "";
                                                                RTF.BorderStyle = BorderStyle.None;
                                                                RTF.BackColor = Color.White;
                                                                RTF.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(RTFLink_Click);

                                                                // The value goes through the same steps as the body:
                                                                // expression replacement, highlighting via Parse,
                                                                // then newlines to RTF paragraph breaks. Rtf needs
                                                                // valid RTF, so Parse must return RTF text.
                                                                string strFieldContent = "";
                                                                strFieldContent = dataItems.GetValue(i);
                                                                strFieldContent = replaceExpressions(strFieldContent);
                                                                strFieldContent = objStringParser.Parse(strFieldContent, SenderNames);
                                                                strFieldContent = strFieldContent.Replace("\n", "\\par ");

                                                                RTF.Rtf = strFieldContent;

                                                                // Each value is a single-line box 20 pixels high.
                                                                // Its width is set later in the loop at 222, once
                                                                // the width of contentArea is known.
                                                                RTF.Multiline = false;
                                                                iHeight = 20;
                                                                RTF.Height = iHeight;
                                                                RTF.Location = new System.Drawing.Point(140, layoutY);
                                                                RTF.ReadOnly = true;

                                                                RTF.BringToFront();
                                                                if (dataItems.GetName(i).ToLower() == "subject")
                                                                {
                                                                        RTF.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
                                                                }
                                                                else
                                                                {
                                                                        RTF.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
                                                                }


                                                                contentArea.Controls.Add(RTF);

                                                        }

                                                        // Example: starting at layoutY 3, a row with a value
                                                        // box moves it to 3 + 20 + 2 = 25, and a label-only
                                                        // group row moves it to 3 + 25 + 2 = 30.
                                                        layoutY = layoutY + iHeight + 2;

                                                }



                                        }

                                }

                                // Adds 2 pixels of padding below the last row before the height is
                                // compared.
                                layoutY = layoutY + 2;
                                cellPanel.Visible = false;
                                // If all rows fit in the 117-pixel bottomHost, the scroll strip is
                                // hidden and contentArea takes the full width. Otherwise 16 pixels
                                // are kept for the bar. Example: five value rows give 3 + 5 × 22 +
                                // 2 = 115, which is under 117, so no bar is shown.
                                if (layoutY < bottomHost.Height)
                                {
                                        scrollBarPanel.Visible = false;
                                        contentArea.Width = bottomHost.Width;
                                }
                                else
                                {
                                        scrollBarPanel.Visible = true;
                                        contentArea.Width = bottomHost.Width - scrollBarPanel.Width;
                                }
                                contentArea.Left = 0;
                                contentArea.Top = 0;
                                // Only controls whose runtime type name is exactly RichTextBox are
                                // widened, so labels keep their width of 100. Example: contentArea
                                // 600 wide without a bar gives value boxes 450 wide, and they end
                                // at x 590.
                                for (int c = 0; c < contentArea.Controls.Count; c++)
                                {
                                        if (contentArea.Controls[c].GetType().Name == "RichTextBox")
                                        {
                                                if (!scrollBarPanel.Visible)
                                                {
                                                        contentArea.Controls[c].Width = contentArea.Width - 150;
                                                }
                                                else
                                                {
                                                        contentArea.Controls[c].Width = contentArea.Width - 160;
                                                }
                                        }
                                }
                                // contentArea is as tall as its rows. The scroll range is how far
                                // that height exceeds bottomHost: a layoutY of 200 gives a maximum
                                // of 200 - 117 = 83.
                                contentArea.Height = layoutY;
                                hostScrollBar.Maximum = Math.Abs(contentArea.Height - bottomHost.Height);

                                // Emptying the mail panel drops the body controls of a previous
                                // build before the new ones are added.
                                Panel_Mail_Panel.Controls.Clear();

                                RichTextBox RTF_Body = new RichTextBox();//New rich textbox with stored text
                                RTF_Body.Name = "rtxtBody";
                                RTF_Body.Rtf = "";

                                // The body text was already converted to RTF at 118 to 124. An
                                // empty string results when the mail has no body field.
                                RTF_Body.Rtf = RTFBodyContent;
                                RTF_Body.Font = new Font("Arial", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
                                RTF_Body.Multiline = true;
                                RTF_Body.Dock = DockStyle.Fill;
                                RTF_Body.BorderStyle = BorderStyle.None;
                                RTF_Body.BackColor = Color.White;
                                // Links in the body and in the header values go to the same
                                // RTFLink_Click handler.
                                RTF_Body.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(RTFLink_Click);
                                Panel_Mail_Panel.Height = contentPanel.Height / 2;
                                Panel3.Dock = DockStyle.Top;
                                Panel3.Height = 1;
                                Panel3.BackColor = SystemColors.ControlDarkDark;


                                PanelTemp.Dock = DockStyle.Top;
                                PanelTemp.Height = 3;
                                PanelTemp.BackColor = Color.White;

                                // Reverse z-order docking applies again. Panel3, added last, docks
                                // at the very top, PanelTemp docks under it, and RTF_Body fills
                                // the rest, so a dark line and a white gap sit above the body
                                // text.
                                Panel_Mail_Panel.Controls.AddRange(new Control[] { RTF_Body, PanelTemp, Panel3 });

                                // The first entry of the property store is cast to an ArrayList of
                                // PropertyEntry objects. Each cast throws InvalidCastException if
                                // an element has another type.
                                ArrayList GUI = (ArrayList)dataItems.Properties.entries.GetByIndex(0);
                                // A new combo and link are created on every build, and the panel
                                // is cleared so no old attachment control stays visible.
                                attachmentPanel.Controls.Clear();
                                attachmentCombo = new ComboBox();
                                helpLink = new LinkLabel();

                                ArrayList AttachmentsList = new ArrayList();
                                AttachmentsList.Clear();


                                //Test, wether there are attachments; if yes, then allocate proper values and controls !
                                for (int iElementsCounter = 0;
                                        iElementsCounter < GUI.Count;
                                        iElementsCounter++)
                                {
                                        SearchAPI.Data.PropertyStore.PropertyEntry ObjSDC
                                            = (SearchAPI.Data.PropertyStore.PropertyEntry)GUI[iElementsCounter];
                                        // Every entry named attachment, in any letter case, adds
                                        // its value in list order. That value is what the user
                                        // sees as the attachment name.
                                        if (ObjSDC.Name.ToLower() == "attachment")
                                        {
                                                AttachmentsList.Add(ObjSDC.Value);

                                        }



                                }
                                // Two or more attachments are shown in a drop-down list. A single
                                // attachment is shown as a clickable link, and none shows nothing.
                                if (AttachmentsList.Count > 1)
                                {
                                        // Each pass adds one name, so after the loop the combo
                                        // holds every attachment in list order. The layout values
                                        // set inside the loop are the same on every pass.
                                        for (int c = 0; c < AttachmentsList.Count; c++)
                                        {
                                                attachmentLabel.Text = resourceManager.GetString("frmViewContentV2.Attachments");
                                                arrowBox.Image = iconImages2.Images[9];
                                                attachmentCombo.Location = new Point(25, 0);
                                                attachmentCombo.Size = new Size(attachmentPanel.Width - 25, 21);
                                                attachmentCombo.Items.Add(AttachmentsList[c].ToString());
                                                attachmentIndex = 0;
                                                attachmentCombo.SelectedIndex = 0;
                                                attachmentCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                                                attachmentCombo.DropDownWidth = 150;


                                                // Later selections made by the user are reported
                                                // through AttachmentCombo_SelectedIndexChanged.
                                                attachmentCombo.SelectedIndexChanged += new System.EventHandler(AttachmentCombo_SelectedIndexChanged);

                                        }

                                        // The first attachment starts selected, and
                                        // selectedAttachmentName is set to match it before any
                                        // selection event.
                                        attachmentCombo.SelectedIndex = 0;

                                        selectedAttachmentName = attachmentCombo.Items[0].ToString();
                                        attachmentPanel.Controls.Add(attachmentCombo);
                                        // The icon panel is shown only in the several-attachment
                                        // case and is hidden at 336 for a single one.
                                        attachmentIconPanel.Visible = true;


                                }
                                else if (AttachmentsList.Count == 1)
                                {


                                        attachmentLabel.Text = resourceManager.GetString("frmViewContentV2.Attachment");
                                        // The single-attachment case shows a different image from
                                        // iconImages2 and a singular label text.
                                        arrowBox.Image = iconImages2.Images[3];
                                        helpLink.Location = new System.Drawing.Point(27, 3);
                                        helpLink.Size = new Size(attachmentPanel.Width - 27, 23);
                                        helpLink.Text = AttachmentsList[0].ToString();

                                        // With one attachment, the click handler can rely on
                                        // selectedAttachmentName being that attachment's name.
                                        selectedAttachmentName = AttachmentsList[0].ToString();

                                        hintToolTip.SetToolTip(helpLink, resourceManager.GetString("frmViewContentV2.MailToolTip"));

                                        helpLink.BackColor = Color.White;
                                        helpLink.BorderStyle = BorderStyle.None;
                                        // The width of 300 replaces the width given by the Size at
                                        // 323.
                                        helpLink.Width = 300;

                                        helpLink.Click += new System.EventHandler(AttachmentLink_Click);
                                        attachmentPanel.Controls.Add(helpLink);
                                        attachmentIconPanel.Visible = false;




                                }
                                // The attachment header is shown only when at least one attachment
                                // entry was found. With none, attachmentPanel stays empty after
                                // the clear at 265.
                                if (AttachmentsList.Count <= 0)
                                {//if there are attachment fields
                                        attachmentHeaderPanel.Visible = false;
                                }
                                else
                                {
                                        attachmentHeaderPanel.Visible = true;
                                }


                                // tabPanel joins contentPanel only after everything in it has been
                                // built, so the whole mail view appears at once.
                                contentPanel.Controls.Add(tabPanel);

                                // contentPanel is made 2 pixels narrower and shorter than
                                // bodyPanel.
                                contentPanel.Width = bodyPanel.Width - 2;
                                contentPanel.Height = bodyPanel.Height - 2;

                                // currentControlCount now includes tabPanel, paired with the
                                // previousControlCount stored before it.
                                currentControlCount = contentPanel.Controls.Count;

                        }

                        /// <summary>
                        /// Builds the table view only when the first field is named excel.
                        /// Otherwise an empty tab control is still added. Each field named table
                        /// becomes one tab holding a grid. The table text is split into rows at
                        /// newline characters and into cells at tab characters, and the field right
                        /// after it supplies the grid's name and caption.
                        /// </summary>
                        void BuildExcelView()
                        {

                                //Shows each table of the document on its own tab with a read-only grid.

                                cellPanel.Visible = false;

                                // Stored before the tab control is added, in the same way as the
                                // other views.
                                previousControlCount = contentPanel.Controls.Count;
                                TabControl tabControl = new TabControl();
                                // iColumnCounter tracks how many cell columns the current table
                                // already has. iRowCounter is the 0-based index of the last row
                                // added, and tabcounter numbers the tabs.
                                int iColumnCounter = 0;
                                int iRowCounter = -1;
                                DataRow dRowColumn;
                                int tabcounter = 0;
                                if (dataItems.GetName(1).ToLower() == "excel")
                                {
                                        for (int i = 1; i <= dataItems.FieldCount; i++)
                                        {
                                                if (i == 1) dataItems.GetValueKind(i);
                                                if (dataItems.GetName(i).ToLower() == "table")
                                                {
                                                        // The row index restarts at -1 for each table, so
                                                        // the first row of every table gets index 0.
                                                        iRowCounter = -1;
                                                        tabcounter++;
                                                        System.Windows.Forms.TabPage tabpage = new TabPage();
                                                        tabpage.BackColor = Color.White;
                                                        tabpage.BorderStyle = BorderStyle.None;
                                                        tabpage.BackColor = Color.White;
                                                        // The tab text taken from the next field is replaced
                                                        // at 409 by the localized Table text plus the tab
                                                        // number, for example Table1 and Table2.
                                                        tabpage.Text = dataItems.GetValue(i + 1);
                                                        tabpage.Name = dataItems.GetName(i + 1) + i.ToString();
                                                        tabpage.Tag = i;


                                                        // contentPanel is sized to bodyPanel here and again
                                                        // at 482.
                                                        contentPanel.Width = bodyPanel.Width;
                                                        contentPanel.Height = bodyPanel.Height;
                                                        DataGrid dataGrid = new DataGrid();
                                                        dataGrid.Dock = DockStyle.Fill;
                                                        // The grid is read-only, without navigation,
                                                        // sorting, caption bar or row headers. The row
                                                        // number is shown as an ordinary first column
                                                        // instead.
                                                        dataGrid.CaptionVisible = false;
                                                        dataGrid.AllowNavigation = false;
                                                        dataGrid.AllowSorting = false;
                                                        dataGrid.ReadOnly = true;
                                                        dataGrid.RowHeadersVisible = false;
                                                        dataGrid.BackColor = Color.White;
                                                        dataGrid.CaptionText = dataItems.GetValue(i + 1);
                                                        dataGrid.Name = dataItems.GetValue(i + 1);
                                                        dataGrid.BorderStyle = BorderStyle.None;
                                                        dataGrid.BackColor = Color.White;
                                                        // Each table gets its own DataTable, so columns and
                                                        // rows never carry over between tabs.
                                                        DataTable dataTable = new DataTable();

                                                        tabpage.Controls.Add(dataGrid);
                                                        tabpage.Text = resourceManager.GetString("frmViewContentV2.Table") + tabcounter.ToString();

                                                        tabControl.TabPages.Add(tabpage);

                                                        char[] splitter = { '\n' };
                                                        string StringSDCValue = dataItems.GetValue(i);
                                                        // Example: "a\tb\nc" gives the rows "a\tb" and "c".
                                                        // A trailing newline adds a last row holding one
                                                        // empty cell.
                                                        string[] StringArray = StringSDCValue.Split(splitter);
                                                        for (int c = 0; c < StringArray.Length; c++)
                                                        {

                                                                char[] splitter2 = { '\t' };
                                                                string StringLevelTwo = StringArray[c];
                                                                string[] StringSplitted = StringLevelTwo.Split(splitter2);

                                                                // The first row of a table decides the starting
                                                                // columns: column 0, headed "- - -", for the row
                                                                // number, then iColumnCounter + 1 letter columns
                                                                // named by intToLetter(0) onward.
                                                                if (c == 0)
                                                                {
                                                                        DataColumn NewDataColumnB;
                                                                        NewDataColumnB = new DataColumn("Bla");
                                                                        NewDataColumnB.DataType = System.Type.GetType("System.String");
                                                                        NewDataColumnB.DefaultValue = "";
                                                                        // The name given to the constructor is replaced
                                                                        // here, so only ColumnName takes effect.
                                                                        NewDataColumnB.ColumnName = "- - -";
                                                                        dataTable.Columns.Add(NewDataColumnB);

                                                                        // Example: a first row with 3 cells gives the
                                                                        // row-number column plus letter columns
                                                                        // intToLetter(0) to intToLetter(3), five columns in
                                                                        // all. Cell k is later written to column k + 1.
                                                                        iColumnCounter = StringSplitted.Length;
                                                                        for (int tableCounter = 0; tableCounter < iColumnCounter + 1; tableCounter++)
                                                                        {

                                                                                DataColumn NewDataColumn;
                                                                                NewDataColumn = new DataColumn("Bla");
                                                                                NewDataColumn.DataType = System.Type.GetType("System.String");
                                                                                NewDataColumn.DefaultValue = "";
                                                                                NewDataColumn.ColumnName = intToLetter(tableCounter).ToString();
                                                                                dataTable.Columns.Add(NewDataColumn);

                                                                        }
                                                                }
                                                                for (int strCounter = 0; strCounter < StringSplitted.Length; strCounter++)
                                                                {
                                                                        // A row with more cells than the columns seen so far
                                                                        // adds columns as needed. After a 3-cell first row,
                                                                        // a 5-cell row raises iColumnCounter to 4 and then
                                                                        // to 5, adding intToLetter(4) and intToLetter(5).
                                                                        if (iColumnCounter <= strCounter)
                                                                        {
                                                                                iColumnCounter++;

                                                                                DataColumn NewDataColumn;
                                                                                NewDataColumn = new DataColumn("Bla");
                                                                                NewDataColumn.DataType = System.Type.GetType("System.String");
                                                                                NewDataColumn.DefaultValue = "";
                                                                                NewDataColumn.ColumnName = intToLetter(iColumnCounter).ToString();
                                                                                dataTable.Columns.Add(NewDataColumn);
                                                                        }
                                                                        // The first cell of each line starts a new row. The
                                                                        // row is added to the table first, and then column 0
                                                                        // gets its 1-based number, so the first line shows
                                                                        // 1.
                                                                        if (strCounter <= 0)
                                                                        {
                                                                                iRowCounter++;
                                                                                dRowColumn = dataTable.NewRow();

                                                                                dataTable.Rows.Add(dRowColumn);
                                                                                //the first column holds the row number
                                                                                DataColumn dataColumnPrivate = dataTable.Columns[0];
                                                                                dRowColumn[dataColumnPrivate] = Convert.ToString(iRowCounter + 1);
                                                                        }
                                                                        // Cell strCounter is written into column strCounter
                                                                        // + 1 of the current row, just right of the
                                                                        // row-number column.
                                                                        DataRow drow = dataTable.Rows[iRowCounter];
                                                                        DataColumn dColumn = dataTable.Columns[strCounter + 1];
                                                                        drow[dColumn] = StringSplitted[strCounter];

                                                                }
                                                        }
                                                        // An empty data member binds the grid to the
                                                        // DataTable itself.
                                                        dataGrid.SetDataBinding(dataTable, "");

                                                }

                                        }
                                }
                                tabControl.Dock = DockStyle.Fill;
                                // Tabs sit at the bottom of the view, one per table.
                                tabControl.Alignment = TabAlignment.Bottom;
                                contentPanel.Width = bodyPanel.Width;
                                contentPanel.Height = bodyPanel.Height;
                                contentPanel.Controls.Add(tabControl);
                                // currentControlCount is taken after the tab control has been
                                // added to contentPanel.
                                currentControlCount = contentPanel.Controls.Count;
                        }

                        /// <summary>
                        /// Builds one tab per field named slide, in field order. Only slide fields
                        /// raise Tabcounter, so tabs are numbered Slide 1, Slide 2 and so on
                        /// without gaps, even when other fields lie between slides.
                        /// </summary>
                        private void BuildSlideView()
                        {
                                //Shows the text of each slide in its own RTF box

                                cellPanel.Visible = false;
                                previousControlCount = contentPanel.Controls.Count;
                                TabControl tabcontrol = new TabControl();
                                int Tabcounter = 1;

                                for (int i = 1; i <= dataItems.FieldCount; i++)
                                {
                                        if (dataItems.GetName(i).ToLower() == "slide")
                                        {

                                                System.Windows.Forms.TabPage tabpage = new TabPage();
                                                tabpage.BorderStyle = BorderStyle.None;
                                                tabpage.BackColor = Color.White;
                                                tabpage.Text = "Slide " + Tabcounter.ToString();
                                                tabpage.Name = "Slide" + Tabcounter.ToString();
                                                // The tab's Tag holds the slide number, not the
                                                // field index that the table view stores.
                                                tabpage.Tag = Tabcounter;

                                                contentPanel.Width = bodyPanel.Width;
                                                contentPanel.Height = bodyPanel.Height;


                                                RichTextBox RTB = new RichTextBox();//New rich textbox with stored text
                                                RTB.BorderStyle = BorderStyle.None;
                                                RTB.Dock = DockStyle.Fill;
                                                // The box font is set to bold Arial 10 before the
                                                // RTF is assigned, so it applies only where the
                                                // formatted RTF sets no font of its own.
                                                RTB.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Point, 0);
                                                RTB.Name = "rtf";
                                                RTB.BackColor = Color.White;
                                                RTB.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(RTFLink_Click);
                                                RTB.Clear();
                                                // Each slide builds its own formatter and its own
                                                // copy of the highlight terms split on semicolons.
                                                RtfFormatter objStringParser = new RtfFormatter();
                                                objStringParser.SetMode(RtfFormatter.FormatMode.Strings);
                                                char[] splitter = { ';' };
                                                string[] SenderNames = highlightTerms.Split(splitter);
                                                string text = dataItems.GetValue(i);
                                                text = replaceExpressions(text);
                                                // Here line breaks become grouped paragraph marks
                                                // before Parse runs. The mail view replaces them
                                                // only after Parse.
                                                text = text.Replace("\n", @"{\par}");

                                                // The output of Parse is assigned as RTF, so it must
                                                // be RTF text for the box to accept it.
                                                RTB.Rtf = objStringParser.Parse(text, SenderNames);
                                                tabpage.Controls.Add(RTB);
                                                tabcontrol.TabPages.Add(tabpage);
                                                Tabcounter = Tabcounter + 1;
                                        }
                                }

                                // The tab control fills contentPanel and shows its tabs along the
                                // bottom, as the table view does.
                                tabcontrol.Dock = DockStyle.Fill;
                                tabcontrol.Alignment = TabAlignment.Bottom;
                                contentPanel.Width = bodyPanel.Width;
                                contentPanel.Height = bodyPanel.Height;
                                contentPanel.Controls.Add(tabcontrol);
                                // Counted after the tab control has been added, the same pairing
                                // the other two views use.
                                currentControlCount = contentPanel.Controls.Count;

                        }
        }
}

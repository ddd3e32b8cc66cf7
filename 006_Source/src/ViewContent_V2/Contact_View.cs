/*
 * Builds a read-only, field-by-field view of the item in dataItems on contentPanel, with one
 * method for contacts, one for appointments and a generic one for any other item. Each method
 * walks fields 1 through FieldCount and adds a caption Label, indented by the field's level. For
 * value rows it also adds a read-only RichTextBox, whose text is RTF with the semicolon-separated
 * highlightTerms marked by RtfFormatter.Highlight and whose height is chosen by the visible text
 * length. The three share the layoutY cursor, which advances per shown row and then sets
 * contentPanel's height and whether cellPanel is shown. previousControlCount and
 * currentControlCount record the panel's control count before and after each build.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using Microsoft.Win32;
using System.Text;
using System.Management;

using BrameRia.SearchAPI.Data;

namespace BrameRia.RedDog.ViewContent_V2
{
	public partial class ViewContentForm : Form
	{
        /// <summary>
        /// Lays out a contact. Only known contact fields get localized captions, and optional
        /// fields with empty values are dropped. First and last name never appear, and the subject
        /// row supplies the subjectText and the CONTACT icon tag.
        /// </summary>
        private void BuildContactLayout()
        {
            RtfFormatter _formatter = new RtfFormatter();
            _formatter.SetMode(RtfFormatter.FormatMode.Rtf);
            string[] _fArray;
            char[] _lArray = new char[1];
            _lArray[0] = ';';
            // Highlight terms come as one semicolon-separated string, so "a;b" gives {"a","b"}. An
            // empty string gives a single empty term, which is still passed to Highlight.
            _fArray = highlightTerms.Split(_lArray);
            // Taken before any control is added, so together with currentControlCount at the end
            // it brackets the controls this call adds to the panel.
            previousControlCount = contentPanel.Controls.Count;

            // Undocking lets the explicit Left, Top, Width and Height assigned after the loop take
            // effect instead of the docked size.
            contentPanel.Dock = DockStyle.None;
           
            int _indentStep = 10;
            int _breakDistance = 10;
            int _lblHeight = 25;
            int _r = 0;
            string _z = "";
            int _row;
            int _MaxRows = dataItems.FieldCount;
            // layoutY is the shared vertical cursor. It starts 10 pixels from the top, and each
            // shown row moves it down by that row's height plus a 4-pixel gap.
            layoutY = 10;
            
            // Fields are numbered from 1, so the loop runs from 1 through FieldCount inclusive.
            for (_row = 1; _row <= _MaxRows; _row++)
            {
                // The indent restarts at 1 for every row and grows by _indentStep for each level
                // of the field below.
                _breakDistance = 1;
                // _z is cleared for every row, so a field whose name matches none of the checks
                // below still gets a label, with empty text.
                _z = "";
                if (_row == 1)
                {
                    dataItems.GetValueKind(_row);
                }
                
                // Field names are compared lowercased. A row is skipped when title, email2,
                // email3, cartelephone or body has an empty value, and firstname and lastname are
                // skipped whatever their value. A skipped row adds no controls and does not move
                // layoutY.
                if (!(dataItems.GetName(_row).ToLower() == "title" && dataItems.GetValue(_row) == "") &&
                    !(dataItems.GetName(_row).ToLower() == "email2" && dataItems.GetValue(_row) == "") &&
                    !(dataItems.GetName(_row).ToLower() == "email3" && dataItems.GetValue(_row) == "") &&
                    !(dataItems.GetName(_row).ToLower() == "cartelephone" && dataItems.GetValue(_row) == "") &&
                    !(dataItems.GetName(_row).ToLower() == "body" && dataItems.GetValue(_row) == "") &&
                    !(dataItems.GetName(_row).ToLower() == "firstname" || dataItems.GetName(_row).ToLower() == "lastname"))
                {
                    if (dataItems.GetName(_row).ToLower() == "contact")
                    {
                        _z = resourceManager.GetString("frmViewContentV2.Contact"); 
                    }
                    if (dataItems.GetName(_row).ToLower() == "subject")
                    {
                        // subjectText becomes the localized contact caption followed by the
                        // subject value, and the icon tag marks the item as a contact. The row
                        // itself is captioned with the literal "Name".
                        subjectText = resourceManager.GetString("frmViewContentV2.Contact") + dataItems.GetValue(_row);
                        iconBox.Tag = "CONTACT";

                        _z = "Name"; 
                    }
                    // Each caption is looked up in resourceManager by a frmViewContentV2 key.
                    // These checks do not stop at a match, so if two lines test the same name, the
                    // later assignment stands.
                    if (dataItems.GetName(_row).ToLower() == "title") _z = resourceManager.GetString("frmViewContentV2.Title");
                    if (dataItems.GetName(_row).ToLower() == "hometelephone") _z = resourceManager.GetString("frmViewContentV2.HomeTelephone");
                    if (dataItems.GetName(_row).ToLower() == "mobiletelephone") _z = resourceManager.GetString("frmViewContentV2.MobileTelephone");
                    if (dataItems.GetName(_row).ToLower() == "businesstelephone") _z = resourceManager.GetString("frmViewContentV2.BusinessTelephone");
                    if (dataItems.GetName(_row).ToLower() == "businesstelephone") _z = resourceManager.GetString("frmViewContentV2.BusinessTelephone");
                    if (dataItems.GetName(_row).ToLower() == "email1") _z = resourceManager.GetString("frmViewContentV2.EMail1");
                    // The second and third e-mail rows reuse the first e-mail caption with " 2" or
                    // " 3" appended.
                    if (dataItems.GetName(_row).ToLower() == "email2") _z = resourceManager.GetString("frmViewContentV2.EMail1") + " 2";
                    if (dataItems.GetName(_row).ToLower() == "email3") _z = resourceManager.GetString("frmViewContentV2.EMail1") + " 3";
                    if (dataItems.GetName(_row).ToLower() == "webpage") _z = resourceManager.GetString("frmViewContentV2.WebPage");
                    if (dataItems.GetName(_row).ToLower() == "companyname") _z = resourceManager.GetString("frmViewContentV2.CompanyName");
                    if (dataItems.GetName(_row).ToLower() == "businessaddressstreet") _z = resourceManager.GetString("frmViewContentV2.BusinessAddressStreet");
                    if (dataItems.GetName(_row).ToLower() == "businessaddresspostalcode") _z = resourceManager.GetString("frmViewContentV2.BusinessAddressPostalCode");
                    if (dataItems.GetName(_row).ToLower() == "businessaddresscity") _z = resourceManager.GetString("frmViewContentV2.BusinessAddressCity");
                    if (dataItems.GetName(_row).ToLower() == "businessaddresscountry") _z = resourceManager.GetString("frmViewContentV2.BusinessAddressCountry");
                    if (dataItems.GetName(_row).ToLower() == "businessfax") _z = resourceManager.GetString("frmViewContentV2.BusinessFax");
                    if (dataItems.GetName(_row).ToLower() == "businesshomepage") _z = resourceManager.GetString("frmViewContentV2.BusinessHomePage");
                    if (dataItems.GetName(_row).ToLower() == "homeaddress") _z = resourceManager.GetString("frmViewContentV2.HomeAddress");
                    if (dataItems.GetName(_row).ToLower() == "homefaxnumber") _z = resourceManager.GetString("frmViewContentV2.HomeFaxNumber");
                    if (dataItems.GetName(_row).ToLower() == "body") _z = resourceManager.GetString("frmViewContentV2.ContactBody");
                    
                    Label _tmpLbl = new Label();
                    // Name and Tag carry the field number, so the label can be traced back to its
                    // row.
                    _tmpLbl.Name = "Label" + _row.ToString();
                    _tmpLbl.Text = _z;
                    _tmpLbl.Tag = _row;
                    _lblHeight = 25;
                    // Group rows get a bold caption. The body caption is made bold as well, even
                    // though the body is not a group.
                    if (dataItems.IsGroup(_row)) _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    else _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    if (dataItems.GetName(_row).ToLower() == "body") _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    // Each level adds _indentStep. A level-2 field starts at 1 + 10 + 10 = 21, and
                    // its label is 250 - 21 = 229 pixels wide, ending where the value column at
                    // x=250 begins.
                    for (int _i = 1; _i <= dataItems.GetLevel(_row); _i++) _breakDistance = _breakDistance + _indentStep;
                    _tmpLbl.Width = 250 - _breakDistance;
                    
                    _tmpLbl.Location = new Point(_breakDistance, layoutY);
                    // Captions of rows with an empty value are dimmed to dark slate gray, except
                    // row 1, which stays black.
                    if (dataItems.GetValue(_row) == "" & _row != 1) _tmpLbl.ForeColor = Color.DarkSlateGray;
                    else _tmpLbl.ForeColor = Color.Black;
                    contentPanel.Controls.Add(_tmpLbl);

                    // A value box is added only for non-group rows with a non-empty value.
                    // Otherwise the row keeps the 25-pixel height set for the label.
                    if (dataItems.GetValue(_row) != "" && !dataItems.IsGroup(_row))
                    {
                        RichTextBox _tmpRtxt = new RichTextBox();
                        _tmpRtxt.Name = "rtxt" + _row;
                        _tmpRtxt.Text = "";
                        _tmpRtxt.Tag = _row;
                        _tmpRtxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        _tmpRtxt.BackColor = Color.White;
                        // Links clicked in the value are routed to the form's LinkClicked handler.
                        _tmpRtxt.LinkClicked += new LinkClickedEventHandler(LinkClicked);
                        
                        string _c = "";
                        
                        _c = dataItems.GetValue(_row);
                        // Backslashes are escaped before the braces, so the backslashes added in
                        // front of { and } are not doubled again. Once escaped, the value can sit
                        // inside RTF without being read as control words or groups.
                        _c = _c.Replace(@"\", @"\\"); ;
                        _c = _c.Replace("{", "\\{");
                        _c = _c.Replace("}", "\\}");                      
                        
                        // Highlight works on the escaped text. Newlines are turned into \par only
                        // afterwards, so that replacement also applies to whatever Highlight
                        // returns.
                        _c = _formatter.Highlight(_c, _fArray);
                        _c = _c.Replace("\n", @"\par ");
                        // The control parses the RTF here, so TextLength read next counts visible
                        // characters, not markup.
                        _tmpRtxt.Rtf = _c;
                        
                        _r = _tmpRtxt.TextLength;
                        if (_r < 200)
                        {
                            _tmpRtxt.Multiline = false;
                            _lblHeight = 20;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 200 & _r < 1500)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 120;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 1500 & _r < 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 248;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 360;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        // Values sit in a column starting at x=250, to the right of the captions.
                        _tmpRtxt.Location = new Point(250, layoutY);
                       
                        if (dataItems.GetName(_row).ToLower() == "body")
                        {
                            // The body text is placed under its caption instead, 25 pixels lower
                            // at x=20, and renamed "Body".
                            _tmpRtxt.Location = new Point(20, layoutY + 25);
                            _tmpRtxt.Name = "Body";
                        }

                        _tmpRtxt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                        _tmpRtxt.ReadOnly = true;
                        _tmpRtxt.BringToFront();

                        

                        contentPanel.Controls.Add(_tmpRtxt);


                    }
                    // The row advance uses the value box's tier height (20, 120, 248 or 360) or
                    // the label's 25 when there is no box, plus a 4-pixel gap.
                    layoutY = layoutY + _lblHeight + 4;
                }
                


            }
            // A 50-pixel bottom margin is added before the content height is compared with the
            // visible area.
            layoutY = layoutY + 50;

            // If the content fits inside bodyPanel, cellPanel is hidden and contentPanel takes the
            // full width. Otherwise cellPanel is shown and its width is taken off contentPanel.
            if ((layoutY < this.bodyPanel.Height))
            {
                cellPanel.Visible = false;
                contentPanel.Width = this.bodyPanel.Width;
            } else
            {
                cellPanel.Visible = true;
                contentPanel.Width = this.bodyPanel.Width - cellPanel.Width;
                
            }
            contentPanel.Left = 0;
            contentPanel.Top =  0;
            contentPanel.Height = (layoutY);
            // The scroll range is the gap between content height and visible height. Math.Abs
            // keeps it non-negative when the content is shorter than bodyPanel.
            rowScrollBar.Maximum = Math.Abs(contentPanel.Height - bodyPanel.Height);
            // Recorded after the last Add, so currentControlCount minus previousControlCount is
            // the number of controls this call added.
            currentControlCount = contentPanel.Controls.Count;
           
        }


        /// <summary>
        /// Generic layout for any item. Every field is shown under its raw field name, with no
        /// field skipped and no caption lookup. This layout sets neither subjectText nor the icon
        /// tag.
        /// </summary>
        private void BuildDefaultLayout()
        {
            RtfFormatter _formatter = new RtfFormatter();
            _formatter.SetMode(RtfFormatter.FormatMode.Rtf);
            string[] _fArray;
            char[] _lArray = new char[1];
            _lArray[0] = ';';
            _fArray = highlightTerms.Split(_lArray);
            // Marks the start of this build's controls, paired with currentControlCount at the
            // end.
            previousControlCount = contentPanel.Controls.Count;
            
            contentPanel.Dock = DockStyle.None;
            int _indentStep = 10;
            int _breakDistance = 10;
            int _lblHeight = 25;
            int _r = 0;
            int _row;
            int _MaxRows = dataItems.FieldCount;
            layoutY = 10;
          
            for (_row = 1; _row <= _MaxRows; _row++)
            {
                // The indent restarts at 1 for each row and grows by 10 per level, exactly as in
                // the contact layout.
                _breakDistance = 1;
                if (_row == 1)
                {
                    dataItems.GetValueKind(_row);
                }




                {
                    Label _tmpLbl = new Label();
                    _tmpLbl.Name = "Label" + _row.ToString();
                    // The caption is the field name exactly as dataItems reports it, with no
                    // localization.
                    _tmpLbl.Text = dataItems.GetName(_row);
                    _tmpLbl.Tag = _row;
                    _lblHeight = 25;
                    if (dataItems.IsGroup(_row)) _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    else _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    // A level-1 field gets x = 11 and a label 239 pixels wide, stopping at the
                    // value column.
                    for (int _i = 1; _i <= dataItems.GetLevel(_row); _i++) _breakDistance = _breakDistance + _indentStep;
                    _tmpLbl.Width = 250 - _breakDistance;
                    ;
                    _tmpLbl.Location = new Point(_breakDistance, layoutY);
                    contentPanel.Controls.Add(_tmpLbl);

                    // Unlike the contact layout, every non-group row gets a value box, even when
                    // its value is empty. An empty box measures length 0 and takes the 20-pixel
                    // single-line tier.
                    if (!dataItems.IsGroup(_row))
                    {
                        RichTextBox _tmpRtxt = new RichTextBox();
                        _tmpRtxt.Name = "rtxt" + _row;
                        _tmpRtxt.Text = "";
                        _tmpRtxt.Tag = _row;
                        _tmpRtxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        _tmpRtxt.LinkClicked += new LinkClickedEventHandler(LinkClicked);
                       // URL detection is switched on, so links in the value become clickable and
                       // reach LinkClicked.
                       _tmpRtxt.DetectUrls = true;
                        _tmpRtxt.BackColor = Color.White;

                        string _c = "";
                        // The raw value goes through makeRtfFriendly before highlighting, in place
                        // of the inline backslash and brace escaping used for contacts.
                        _c = makeRtfFriendly(dataItems.GetValue(_row));
                        _c = _formatter.Highlight(_c, _fArray);
                        // Newlines become \par after highlighting, so line breaks survive in the
                        // RTF assigned next.
                        _c = _c.Replace("\n", @"\par ");
                        _tmpRtxt.Rtf = _c;
                        // Same length tiers as the contact layout: under 200 → 20 pixels
                        // single-line, under 1500 → 120, under 2000 → 248, otherwise 360.
                        _r = _tmpRtxt.TextLength;
                        if (_r < 200)
                        {
                            _tmpRtxt.Multiline = false;
                            _lblHeight = 20;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 200 & _r < 1500)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 120;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 1500 & _r < 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 248;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 360;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        _tmpRtxt.Location = new Point(250, layoutY);

                        _tmpRtxt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                        _tmpRtxt.ReadOnly = true;
                        _tmpRtxt.BringToFront();



                        contentPanel.Controls.Add(_tmpRtxt);


                    }
                    // A row without a value box advances 25 + 4 = 29 pixels; a short value
                    // advances 20 + 4 = 24.
                    layoutY = layoutY + _lblHeight + 4;
                }

            }
            layoutY = layoutY + 50;
            // Hides cellPanel when everything fits in bodyPanel, and otherwise narrows
            // contentPanel by cellPanel's width.
            if (layoutY < bodyPanel.Height)
            {
                cellPanel.Visible = false;
                contentPanel.Width = this.bodyPanel.Width;

              }
            else
            {
                cellPanel.Visible = true;
                contentPanel.Width = this.bodyPanel.Width - cellPanel.Width;
            }
            
            contentPanel.Left = 0;
            contentPanel.Top = 0;
            contentPanel.Height = (layoutY);
            // Math.Abs keeps the scroll maximum non-negative when the content is shorter than the
            // visible area.
            rowScrollBar.Maximum = Math.Abs(contentPanel.Height - this.bodyPanel.Height); ;
            currentControlCount = contentPanel.Controls.Count;
          
        }

        /// <summary>
        /// Lays out an appointment. conversationtopic and creationtime are hidden, and known fields
        /// get localized captions. Unknown fields fall back to their raw name, and the subject row
        /// sets subjectText with the localized subject prefix and tags the icon as APPOINTMENT.
        /// </summary>
        private void BuildAppointmentLayout()
        {
            RtfFormatter _formatter = new RtfFormatter();
            _formatter.SetMode(RtfFormatter.FormatMode.Rtf);
            string[] _fArray;
            char[] _lArray = new char[1];
            _lArray[0] = ';';
            _fArray = highlightTerms.Split(_lArray);
            // Marks the start of this build's controls, paired with currentControlCount at the
            // end.
            previousControlCount = contentPanel.Controls.Count;

            contentPanel.Dock = DockStyle.None;

            int _indentStep = 10;
            int _breakDistance = 10;
            int _lblHeight = 25;
            int _r = 0;
            string _z = "";
            int _row;
            int _MaxRows = dataItems.FieldCount;
            layoutY = 10;
            
            for (_row = 1; _row <= _MaxRows; _row++)
            {
                _breakDistance = 1;
                if (_row == 1)
                {
                    dataItems.GetValueKind(_row);
                }

                // Hidden rows add no controls and leave layoutY unchanged. Empty values are not
                // filtered here, unlike in the contact layout.
                if (!(dataItems.GetName(_row).ToLower() == "conversationtopic")
                    && !(dataItems.GetName(_row).ToLower() == "creationtime"))
                {
                    // The captions form one else-if chain, so only the first matching name applies
                    // and the final else always assigns _z. That is why _z needs no per-row reset
                    // in this method.
                    if (dataItems.GetName(_row).ToLower() == "appointment") _z = resourceManager.GetString("frmViewContentV2.Appointment");
                    else if (dataItems.GetName(_row).ToLower() == "subject")
                    {
                        // subjectText is the localized subject caption followed by the subject
                        // value. The same caption also labels the row.
                        subjectText = resourceManager.GetString("frmViewContentV2.Subject") + dataItems.GetValue(_row);
                        iconBox.Tag = "APPOINTMENT";

                        _z = resourceManager.GetString("frmViewContentV2.Subject");
                    }
                    else if (dataItems.GetName(_row).ToLower() == "body") _z = resourceManager.GetString("frmViewContentV2.ViewTitle");
                    else if (dataItems.GetName(_row).ToLower() == "to") _z = resourceManager.GetString("frmViewContentV2.AppTo");
                    else if (dataItems.GetName(_row).ToLower() == "categories") _z = resourceManager.GetString("frmViewContentV2.Categories");
                    else if (dataItems.GetName(_row).ToLower() == "categories") _z = resourceManager.GetString("frmViewContentV2.Categories");
                    else if (dataItems.GetName(_row).ToLower() == "start") _z = resourceManager.GetString("frmViewContentV2.Start");
                    else if (dataItems.GetName(_row).ToLower() == "end") _z = resourceManager.GetString("frmViewContentV2.End");
                    else if (dataItems.GetName(_row).ToLower() == "location") _z = resourceManager.GetString("frmViewContentV2.Location");
                    else if (dataItems.GetName(_row).ToLower() == "organizer") _z = resourceManager.GetString("frmViewContentV2.Organizer");              
                    else if (dataItems.GetName(_row).ToLower() == "requiredattendees") _z = resourceManager.GetString("frmViewContentV2.RequiredAttendees");
                    else if (dataItems.GetName(_row).ToLower() == "attachment") _z = resourceManager.GetString("frmViewContentV2.Attachments");
                    else if (dataItems.GetName(_row).ToLower() == "file") _z = resourceManager.GetString("frmViewContentV2.AppFile");
                    else _z = dataItems.GetName(_row);

                    Label _tmpLbl = new Label();
                    _tmpLbl.Name = "Label" + _row.ToString();
                    // The caption chosen by the chain above, or the raw field name for fields it
                    // does not know.
                    _tmpLbl.Text = _z;
                    _tmpLbl.Tag = _row;
                    _lblHeight = 25;
                    if (dataItems.IsGroup(_row)) _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    else _tmpLbl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                    // Indent is 1 plus 10 per level, so the label width shrinks as the level grows
                    // and always ends at x=250.
                    for (int _i = 1; _i <= dataItems.GetLevel(_row); _i++) _breakDistance = _breakDistance + _indentStep;
                    _tmpLbl.Width = 250 - _breakDistance;
                    ;
                    _tmpLbl.Location = new Point(_breakDistance, layoutY);
                    contentPanel.Controls.Add(_tmpLbl);

                    // Group rows get only a bold caption. Every other row gets a value box,
                    // whether or not its value is empty.
                    if (!dataItems.IsGroup(_row))
                    {
                        RichTextBox _tmpRtxt = new RichTextBox();
                        _tmpRtxt.Name = "rtxt" + _row;
                        _tmpRtxt.Text = "";
                        _tmpRtxt.Tag = _row;
                        _tmpRtxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        _tmpRtxt.LinkClicked += new LinkClickedEventHandler(LinkClicked);
                        _tmpRtxt.DetectUrls = true;
                        _tmpRtxt.BackColor = Color.White;
                        string _c = "";
                        // As in the generic layout, makeRtfFriendly prepares the raw value before
                        // the highlight terms are applied and newlines become \par.
                        _c = makeRtfFriendly(dataItems.GetValue(_row));
                        _c = _formatter.Highlight(_c, _fArray);
                        _c = _c.Replace("\n", @"\par ");
                        _tmpRtxt.Rtf = _c;
                        // Length tiers as above. For example, a 1600-character body gives a
                        // 248-pixel multiline box, and the next row starts 252 pixels lower.
                        _r = _tmpRtxt.TextLength;
                        if (_r < 200)
                        {
                            _tmpRtxt.Multiline = false;
                            _lblHeight = 20;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 200 & _r < 1500)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 120;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 1500 & _r < 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 248;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        if (_r >= 2000)
                        {
                            _tmpRtxt.Multiline = true;
                            _lblHeight = 360;
                            _tmpRtxt.Height = _lblHeight;
                        }
                        // All appointment values, including the body, sit in the x=250 column
                        // beside their captions.
                        _tmpRtxt.Location = new Point(250, layoutY);

                        _tmpRtxt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
                        _tmpRtxt.ReadOnly = true;
                        _tmpRtxt.BringToFront();



                        contentPanel.Controls.Add(_tmpRtxt);


                    }
                    
                    // Advance by the row's height plus a 4-pixel gap. A row without a value box
                    // uses the label's 25.
                    layoutY = layoutY + _lblHeight + 4;
                }
            }
            // Bottom margin of 50 pixels before the fit check against bodyPanel.
            layoutY = layoutY + 50;
            // Content that fits hides cellPanel and uses the full width; taller content shows
            // cellPanel beside contentPanel.
            if (layoutY < bodyPanel.Height)
            {
                cellPanel.Visible = false;
                contentPanel.Width = this.bodyPanel.Width;

            }
            else
            {
                cellPanel.Visible = true;
                contentPanel.Width = this.bodyPanel.Width - cellPanel.Width;
            }

            contentPanel.Left = 0;
            contentPanel.Top = 0;
            contentPanel.Height = (layoutY);
            // The scroll maximum is the absolute difference between content height and visible
            // height.
            rowScrollBar.Maximum = Math.Abs(contentPanel.Height - this.bodyPanel.Height); ;
            // Records the panel's control count after this build, for comparison with
            // previousControlCount.
            currentControlCount = contentPanel.Controls.Count;
        }
    }
}

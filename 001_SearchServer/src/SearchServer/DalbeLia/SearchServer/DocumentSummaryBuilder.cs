/*
 * Builds a short plain-text summary of an indexed item from its XML form, choosing the layout by
 * the name of the document element. Each known root (Word, Excel, Mail, Contact, Note, Task,
 * Appointment, PPT, xml, PDF, Text, html) has its own branch. A branch first writes a header line,
 * such as mail subject or file location, sender and recipients, contact details, task state or
 * appointment times. It then appends body text that has had its line breaks flattened, has passed
 * through ServerUtilities.UnescapeHtmlText, and has been cut to 240 or 120 characters. The first
 * branch whose root matches returns; any other document yields an empty string.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace DalbeLia.SearchServer
{
    public class DocumentSummaryBuilder
    {
        /// <summary>
        /// Requires a non-null document with a document element. Every XPath used here is absolute
        /// from the document, so at most one branch can match, and the order of the checks only
        /// decides which branch is reached first. A Note whose first Body is one character or
        /// shorter falls through every later check and ends at the final return with an empty
        /// string.
        /// </summary>
        public static string ExtractSummary(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            XmlNodeList nodeLst;
            string ComputerName;
            string MailSubject;
            string ThePath;

            // Text starts empty, so each branch's output begins with its own header rather than a
            // separator.
            string Text = "";

            // SelectNodes returns an empty list, not null, when nothing matches, so Count is the
            // test for which kind of document this is.
            nodeLst = root.SelectNodes("/Word");
            if (nodeLst.Count > 0)
            {
                // The local machine name is read so that a "PC:" prefix is written only for items
                // imported from another computer.
                ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
                // A MailSubject element marks the item as a mail attachment. In that case the
                // subject line, with two leading spaces, replaces the PC and file location.
                nodeLst = root.SelectNodes("/Word/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    MailSubject = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubject + "\n";
                }
                else
                {
                    // This path requires ImportedFrom, Directory and FileName to exist. Item(0) on
                    // an empty list returns null, so a missing element ends in a
                    // NullReferenceException here or below.
                    nodeLst = root.SelectNodes("/Word/_g10_props/ImportedFrom");
                    // The comparison ignores case, so an ImportedFrom of "WORKSTATION1" on a
                    // machine named "workstation1" writes no PC prefix.
                    if (ComputerName.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/Word/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    // Directory and FileName are joined with a single backslash, for example
                    // "File: docs" and "report.doc" give "File: docs\report.doc".
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/Word/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + ThePath;
                    Text = Text + "\n";
                }

                // The InnerText of every TheText element is concatenated with no separator between
                // them.
                nodeLst = root.SelectNodes("/Word/TheText");
                string wordText = "";
                string nodeText;
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    var textNode = nodeLst.Item(i);
                    wordText = wordText + textNode.InnerText;
                }
                // Replacement order matters. "a\n \nb" first becomes "a b"; if single breaks were
                // replaced first it would become "a   b". "a\n\n\nb" becomes "a \nb" after the
                // second step and "a  b" after the third.
                wordText = wordText.Replace("\n \n", " ");
                wordText = wordText.Replace("\n\n", " ");
                wordText = wordText.Replace('\n', ' ');
                // TrimStart(null) removes leading white space of every kind before the text is
                // handed to ServerUtilities.UnescapeHtmlText.
                nodeText = ServerUtilities.UnescapeHtmlText(wordText.TrimStart(null));

                // Length rule shared by most branches: over 240 characters keeps the first 240,
                // 121 to 240 keeps the first 120, and 120 or fewer keeps everything. For example,
                // 300 characters give 240, 200 give 120 and 90 give 90.
                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            // Excel items use the same header as Word, but list tables instead of body text.
            nodeLst = root.SelectNodes("/Excel");
            if (nodeLst.Count > 0)
            {
                ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/Excel/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    MailSubject = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubject + "\n";
                }
                else
                {
                    nodeLst = root.SelectNodes("/Excel/_g10_props/ImportedFrom");
                    if (ComputerName.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/Excel/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/Excel/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + ThePath;
                    nodeLst = root.SelectNodes("/Excel/_g10_props/MailSubject");
                    Text = Text + "\n";

                }

                // Each TABLE child of the root is counted. Its first TD child contributes its
                // text, followed by ";", only when that text is longer than four characters.
                int iTables = 0;
                string TableFirstWords = "";
                XmlNodeList TreeTables;
                nodeLst = root.SelectNodes("/Excel/TABLE");
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    iTables++;
                    // The relative path "TD" selects only direct TD children of this TABLE, not
                    // cells nested deeper.
                    TreeTables = nodeLst[i].SelectNodes("TD");
                    if (TreeTables.Count > 0 && TreeTables[0].InnerText.Length > 4)
                    {
                        TableFirstWords = TableFirstWords + TreeTables[0].InnerText + ";";
                    }
                }
                // The count is followed directly by the collected cell texts with no space. Two
                // tables whose first cells are "Name" and "Product" give "Tables: 2Product;",
                // because "Name" is only four characters.
                Text = Text + "Tables: " + iTables.ToString();
                Text = Text + TableFirstWords;

                return Text;

            }

            nodeLst = root.SelectNodes("/Mail");
            if (nodeLst.Count > 0)
            {
                // Without a Body element, a Mail item produces nothing and returns the empty
                // string.
                nodeLst = root.SelectNodes("/Mail/Body");
                if (nodeLst.Count > 0)
                {
                    // SenderName must exist, since Item(0) is read unguarded.
                    nodeLst = root.SelectNodes("/Mail/SenderName");
                    Text = Text + "From: " + nodeLst.Item(0).InnerText + "  ";
                    // All To elements are joined with "; ", for example "To: a@x; b@y". With no To
                    // elements, "To: " is written with nothing after it.
                    nodeLst = root.SelectNodes("/Mail/To");
                    string TheAddresses = "";
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        if (i > 0)
                        {
                            TheAddresses = TheAddresses + "; ";
                        }
                        TheAddresses = TheAddresses + nodeLst.Item(i).InnerText;
                    }
                    Text = Text + "To: " + TheAddresses + "\n";

                    // Attachment names are each followed by one space, so two files appear as
                    // "Attachments: 2 (a.pdf b.doc )".
                    nodeLst = root.SelectNodes("/Mail/Attachment/File");
                    int AttachmentsCounter = 0;
                    string AttachmentsNames = "";
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        AttachmentsCounter++;
                        AttachmentsNames = AttachmentsNames + nodeLst.Item(i).InnerText + " ";
                    }
                    if (AttachmentsCounter > 0)
                    {
                        Text = Text + "Attachments: " + AttachmentsCounter.ToString() + " " + "(" + AttachmentsNames + ")" + "\n";
                    }

                    string BodyText;
                    // Body is selected again and every Body element's text is concatenated, then
                    // flattened the same way as Word text.
                    nodeLst = root.SelectNodes("/Mail/Body");
                    string Body = "";
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        var bodyNode = nodeLst.Item(i);
                        Body = Body + bodyNode.InnerText;
                    }
                    Body = Body.Replace("\n \n", " ");
                    Body = Body.Replace("\n\n", " ");
                    Body = Body.Replace('\n', ' ');
                    BodyText = ServerUtilities.UnescapeHtmlText(Body.TrimStart(null));

                    // When attachments are listed, the body is capped at 120 characters to leave
                    // room for the extra line. Without attachments, the usual 240/120 rule
                    // applies.
                    if (AttachmentsCounter > 0)
                    {
                        if (BodyText.Length > 120)
                        {
                            Text = Text + BodyText.Substring(0, 120);
                        }
                        else
                        {
                            Text = Text + BodyText;
                        }
                    }
                    else
                    {
                        if (BodyText.Length > 240)
                        {
                            Text = Text + BodyText.Substring(0, 240);
                        }
                        else
                        {
                            if (BodyText.Length > 120)
                            {
                                Text = Text + BodyText.Substring(0, 120);
                            }
                            else
                            {
                                Text = Text + BodyText;
                            }
                        }
                    }
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/Contact");
            if (nodeLst.Count > 0)
            {
                // Adress is counted up once when the company block is written and is read below to
                // decide whether the contact body is appended.
                int Adress = 0;

                nodeLst = root.SelectNodes("/Contact/CompanyName");
                // Every Contact element read here must exist. A value of one character or less
                // counts as empty and is skipped.
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Company: " + nodeLst.Item(0).InnerText + "; ";
                    nodeLst = root.SelectNodes("/Contact/BusinessAddressStreet");
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        // Line breaks inside the street are turned into commas, giving a line such
                        // as "Company: X;   Main St 1, 12345 Town, Land".
                        Text = Text + "  " + nodeLst.Item(0).InnerText.Replace("\n", ",") + ", ";
                    }
                    nodeLst = root.SelectNodes("/Contact/BusinessAddressPostalCode");
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + nodeLst.Item(0).InnerText + " ";
                    }
                    nodeLst = root.SelectNodes("/Contact/BusinessAddressCity");
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "" + nodeLst.Item(0).InnerText + ", ";
                    }
                    nodeLst = root.SelectNodes("/Contact/BusinessAddressCountry");
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "" + nodeLst.Item(0).InnerText;
                    }
                    Text = Text + "\n";
                    Adress++;
                }

                // Mail addresses and phone numbers follow the company line on one line, each entry
                // ending in two spaces.
                nodeLst = root.SelectNodes("/Contact/Email1");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Mail: " + nodeLst.Item(0).InnerText + "  ";
                }
                nodeLst = root.SelectNodes("/Contact/Email2");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Mail: " + nodeLst.Item(0).InnerText + "  ";
                }

                nodeLst = root.SelectNodes("/Contact/MobileTelephone");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Mobil: " + nodeLst.Item(0).InnerText + "  ";
                }
                nodeLst = root.SelectNodes("/Contact/BusinessTelephone");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Busi.: " + nodeLst.Item(0).InnerText + "  ";
                }
                nodeLst = root.SelectNodes("/Contact/HomeTelephone");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Home: " + nodeLst.Item(0).InnerText + "  ";
                }
                if (Adress == 2)
                {
                    nodeLst = root.SelectNodes("/Contact/Body");
                    Text = Text + "\n" + nodeLst.Item(0).InnerText.TrimStart(null);
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/Note");
            if (nodeLst.Count > 0)
            {
                // Only the first Body decides whether the Note is summarised, but all Body
                // elements are concatenated below.
                nodeLst = root.SelectNodes("/Note/Body");
                if (nodeLst.Item(0).InnerText.Length > 1)
                {
                    string iBody = "";
                    string nodeText;
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        var myNode = nodeLst.Item(i);
                        iBody = iBody + myNode.InnerText;
                    }
                    iBody = iBody.Replace("\n \n", " ");
                    iBody = iBody.Replace("\n\n", " ");
                    iBody = iBody.Replace('\n', ' ');
                    nodeText = ServerUtilities.UnescapeHtmlText(iBody.TrimStart(null));

                    if (nodeText.Length > 240)
                    {
                        Text = Text + nodeText.Substring(0, 240);
                    }
                    else
                    {
                        if (nodeText.Length > 120)
                        {
                            Text = Text + nodeText.Substring(0, 120);
                        }
                        else
                        {
                            Text = Text + nodeText;
                        }
                    }

                    return Text;
                }
            }

            nodeLst = root.SelectNodes("/Task");
            if (nodeLst.Count > 0)
            {
                nodeLst = root.SelectNodes("/Task/Status");
                if (nodeLst.Count > 0)
                {
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        // Status must have at least six characters, because Substring(6) drops the
                        // first six and throws ArgumentOutOfRangeException on shorter text.
                        string Node0G = nodeLst.Item(0).InnerText;
                        Node0G = Node0G.Substring(6);
                        string nodeText = "";
                        string thisChar;
                        // A space is put before each character that differs from its lower-case
                        // form. For example, "abcdefNotStarted" becomes "NotStarted" and then "
                        // Not Started".
                        for (int i = 0; i < Node0G.Length; i++)
                        {
                            thisChar = Node0G.Substring(i, 1);
                            if (thisChar == thisChar.ToLower())
                            {
                                nodeText = nodeText + thisChar;
                            }
                            else
                            {
                                nodeText = nodeText + " " + thisChar;
                            }
                        }
                        Text = Text + "Status: " + nodeText + "  ";
                    }
                }

                nodeLst = root.SelectNodes("/Task/SchedulePlusPriority");
                if (nodeLst.Count > 0)
                {
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "Prio: " + nodeLst.Item(0).InnerText + "  ";
                    }
                }
                // Percent stays 0 unless PercentComplete has more than one character.
                // Convert.ToInt32 throws FormatException if that text is not an integer.
                int Percent = 0;
                nodeLst = root.SelectNodes("/Task/PercentComplete");
                if (nodeLst.Count > 0 && nodeLst.Item(0).InnerText.Length > 1)
                {
                    Text = Text + "Complete: " + nodeLst.Item(0).InnerText + "% ";
                    Percent = Convert.ToInt32(nodeLst.Item(0).InnerText);
                }
                else
                {
                    Text = Text + "Complete: 0%  ";
                }

                nodeLst = root.SelectNodes("/Task/StartDate");
                // The start date is shown only for tasks with some progress. The completion date
                // is shown only at 100 percent or more, through the test Percent > 99.
                if (Percent > 0 && nodeLst.Count > 0)
                {
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "Started: " + nodeLst.Item(0).InnerText + "  ";
                    }
                }

                nodeLst = root.SelectNodes("/Task/DateCompleted");
                if (Percent > 99 && nodeLst.Count > 0)
                {
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "Completed at: " + nodeLst.Item(0).InnerText + " ";
                    }
                }

                // The newline separates the status line from the body text that follows.
                Text = Text + "\n";

                nodeLst = root.SelectNodes("/Task/Body");

                // Only the first Body is tested for content. When it is missing or one character
                // or less, a fixed message stands in for the description.
                if (nodeLst.Count > 0 && nodeLst.Item(0).InnerText.Length > 1)
                {
                    string iBody = "";
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        var myNode = nodeLst.Item(i);
                        iBody = iBody + myNode.InnerText;
                    }
                    iBody = iBody.Replace("\n \n", " ");
                    iBody = iBody.Replace("\n\n", " ");
                    iBody = iBody.Replace('\n', ' ');
                    string nodeText = ServerUtilities.UnescapeHtmlText(iBody.TrimStart(null));

                    if (nodeText.Length > 240)
                    {
                        Text = Text + nodeText.Substring(0, 240);
                    }
                    else
                    {
                        if (nodeText.Length > 120)
                        {
                            Text = Text + nodeText.Substring(0, 120);
                        }
                        else
                        {
                            Text = Text + nodeText;
                        }
                    }
                }
                else
                {
                    Text = Text + "No description for task!";
                }

                return Text;

            }
            nodeLst = root.SelectNodes("/Appointment");
            if (nodeLst.Count > 0)
            {
                nodeLst = root.SelectNodes("/Appointment/AllDayEvent");
                // Any AllDayEvent value longer than one character selects the date-only form.
                // Otherwise the start and end times are shown.
                if (nodeLst.Count > 0 && nodeLst.Item(0).InnerText.Length > 1)
                {
                    nodeLst = root.SelectNodes("/Appointment/Date");
                    if (nodeLst.Count > 0)
                    {
                        if (nodeLst.Item(0).InnerText.Length > 1)
                        {
                            // Convert.ToDateTime parses with the current culture and throws
                            // FormatException on text it cannot read. ToShortDateString also
                            // formats by the current culture.
                            DateTime iDate = Convert.ToDateTime(nodeLst.Item(0).InnerText);
                            Text = Text + "Date: " + iDate.ToShortDateString() + "   ";
                        }
                    }
                    Text = Text + "All day event  ";
                }
                else
                {
                    nodeLst = root.SelectNodes("/Appointment/Start");
                    if (nodeLst.Count > 0)
                    {
                        if (nodeLst.Item(0).InnerText.Length > 1)
                        {
                            // Both the date and the start time come from the same Start value. The
                            // second parse yields the same DateTime as the first.
                            DateTime iDate = Convert.ToDateTime(nodeLst.Item(0).InnerText);
                            Text = Text + "Date: " + iDate.ToShortDateString() + "  ";
                            iDate = Convert.ToDateTime(nodeLst.Item(0).InnerText);
                            Text = Text + "Starttime: " + iDate.ToShortTimeString() + "  ";
                        }
                    }
                    // Only the time of End is shown, on the assumption that it falls on the start
                    // date.
                    nodeLst = root.SelectNodes("/Appointment/End");
                    if (nodeLst.Count > 0)
                    {
                        if (nodeLst.Item(0).InnerText.Length > 1)
                        {
                            DateTime iDate = Convert.ToDateTime(nodeLst.Item(0).InnerText);
                            Text = Text + "Endtime: " + iDate.ToShortTimeString() + " ";
                        }
                    }
                }

                nodeLst = root.SelectNodes("/Appointment/Location");
                if (nodeLst.Count > 0)
                {
                    if (nodeLst.Item(0).InnerText.Length > 1)
                    {
                        Text = Text + "Location: " + nodeLst.Item(0).InnerText + " ";
                    }
                }

                Text = Text + "\n";

                // The appointment body is handled exactly as the task body, with its own fallback
                // message.
                nodeLst = root.SelectNodes("/Appointment/Body");

                if (nodeLst.Count > 0 && nodeLst.Item(0).InnerText.Length > 1)
                {
                    string iBody = "";
                    for (int i = 0; i < nodeLst.Count; i++)
                    {
                        var myNode = nodeLst.Item(i);
                        iBody = iBody + myNode.InnerText;
                    }
                    iBody = iBody.Replace("\n \n", " ");
                    iBody = iBody.Replace("\n\n", " ");
                    iBody = iBody.Replace('\n', ' ');
                    string nodeText = ServerUtilities.UnescapeHtmlText(iBody.TrimStart(null));

                    if (nodeText.Length > 240)
                    {
                        Text = Text + nodeText.Substring(0, 240);
                    }
                    else
                    {
                        if (nodeText.Length > 120)
                        {
                            Text = Text + nodeText.Substring(0, 120);
                        }
                        else
                        {
                            Text = Text + nodeText;
                        }
                    }
                }
                else
                {
                    Text = Text + "No description for Appointment!";
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/PPT");
            if (nodeLst.Count > 0)
            {
                string ComputerNameSerial;
                ComputerNameSerial = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/PPT/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    string MailSubjectExpl;
                    MailSubjectExpl = nodeLst.Item(0).InnerText;
                    // Unlike the other branches, the mail subject here ends without a newline, so
                    // "Slides:" follows on the same line.
                    Text = Text + "  Attachment to Mail: " + MailSubjectExpl + "";
                }
                else
                {
                    nodeLst = root.SelectNodes("/PPT/_g10_props/ImportedFrom");
                    if (ComputerNameSerial.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/PPT/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/PPT/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    // The file name ends with two spaces instead of a newline, giving for example
                    // "File: docs\talk.ppt  Slides: 3".
                    Text = Text + ThePath + "  ";
                }

                // Each Slide element under TheText adds its text and increments the slide count.
                // The count is written before the body.
                nodeLst = root.SelectNodes("/PPT/TheText/Slide");
                string S1 = "";
                int Slides = 0;
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    var slideNode = nodeLst.Item(i);
                    S1 = S1 + slideNode.InnerText;
                    Slides++;
                }

                Text = Text + "Slides: " + Slides + "";
                Text = Text + "\n";

                S1 = S1.Replace("\n \n", " ");
                S1 = S1.Replace("\n\n", " ");
                S1 = S1.Replace('\n', ' ');
                string nodeText = ServerUtilities.UnescapeHtmlText(S1.TrimStart(null));

                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/xml");
            if (nodeLst.Count > 0)
            {
                string ComputerNameSerial;
                ComputerNameSerial = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/xml/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    string MailSubjectExpl;
                    MailSubjectExpl = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubjectExpl + "\n";
                }
                else
                {
                    nodeLst = root.SelectNodes("/xml/_g10_props/ImportedFrom");
                    if (ComputerNameSerial.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/xml/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/xml/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + ThePath + "";
                    Text = Text + "\n";
                }

                // The body comes from XmlTextExtractor.ExtractDocumentText over the whole document
                // rather than from one fixed element, so the _g10_props values can also appear in
                // it.
                string xText = XmlTextExtractor.ExtractDocumentText(doc, true);
                xText = xText.Replace("\n \n", " ");
                xText = xText.Replace("\n\n", " ");
                xText = xText.Replace('\n', ' ');
                string nodeText = ServerUtilities.UnescapeHtmlText(xText.TrimStart(null));

                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/PDF");
            if (nodeLst.Count > 0)
            {
                string ComputerNameSerial;
                ComputerNameSerial = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/PDF/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    string MailSubjectExpl;
                    MailSubjectExpl = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubjectExpl + "\n";
                }
                else
                {
                    nodeLst = root.SelectNodes("/PDF/_g10_props/ImportedFrom");
                    if (ComputerNameSerial.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/PDF/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/PDF/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + ThePath + "";
                    Text = Text + "\n";
                }
                nodeLst = root.SelectNodes("/PDF/_g10_props/LastWrite");
                // PDF text is read from TheBody elements, not TheText.
                nodeLst = root.SelectNodes("/PDF/TheBody");
                string SBody = "";
                string nodeText;
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    var bodyNode = nodeLst.Item(i);
                    SBody = SBody + bodyNode.InnerText;
                }
                SBody = SBody.Replace("\n \n", " ");
                SBody = SBody.Replace("\n\n", " ");
                SBody = SBody.Replace('\n', ' ');
                nodeText = ServerUtilities.UnescapeHtmlText(SBody.TrimStart(null));

                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/Text");
            if (nodeLst.Count > 0)
            {
                string ComputerNameSerial;
                ComputerNameSerial = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/Text/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    string MailSubjectExpl;
                    MailSubjectExpl = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubjectExpl + "\n";
                }
                else
                {
                    nodeLst = root.SelectNodes("/Text/_g10_props/ImportedFrom");
                    if (ComputerNameSerial.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                    {
                        Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                    }
                    nodeLst = root.SelectNodes("/Text/_g10_props/Directory");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + "File: " + ThePath + "\\";
                    nodeLst = root.SelectNodes("/Text/_g10_props/FileName");
                    ThePath = nodeLst.Item(0).InnerText;
                    Text = Text + ThePath + "";
                    Text = Text + "\n";
                }
                nodeLst = root.SelectNodes("/Text/_g10_props/LastWrite");
                // Plain-text items read TheText like Word items.
                nodeLst = root.SelectNodes("/Text/TheText");
                string SBody = "";
                string nodeText;
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    var textNode = nodeLst.Item(i);
                    SBody = SBody + textNode.InnerText;
                }
                SBody = SBody.Replace("\n \n", " ");
                SBody = SBody.Replace("\n\n", " ");
                SBody = SBody.Replace('\n', ' ');
                nodeText = ServerUtilities.UnescapeHtmlText(SBody.TrimStart(null));

                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            nodeLst = root.SelectNodes("/html");
            if (nodeLst.Count > 0)
            {
                string ComputerNameSerial;
                ComputerNameSerial = System.Windows.Forms.SystemInformation.ComputerName;
                nodeLst = root.SelectNodes("/html/_g10_props/MailSubject");
                if (nodeLst.Count > 0)
                {
                    string MailSubjectExpl;
                    MailSubjectExpl = nodeLst.Item(0).InnerText;
                    Text = Text + "  Attachment to Mail: " + MailSubjectExpl + "\n";
                }
                else
                {
                    // Unlike the other file branches, each property is read only when present, so
                    // a missing ImportedFrom, Directory or FileName leaves that piece out instead
                    // of throwing.
                    nodeLst = root.SelectNodes("/html/_g10_props/ImportedFrom");
                    if (nodeLst.Count > 0)
                    {
                        if (ComputerNameSerial.ToLower() != nodeLst.Item(0).InnerText.ToLower())
                        {
                            Text = Text + "PC: " + nodeLst.Item(0).InnerText + "  ";
                        }
                    }
                    else
                    {
                        Text = Text + "";
                    }
                    nodeLst = root.SelectNodes("/html/_g10_props/Directory");
                    if (nodeLst.Count > 0)
                    {
                        ThePath = nodeLst.Item(0).InnerText;
                        Text = Text + "File: " + ThePath + "\\";
                    }
                    else
                    {
                        Text = Text + "";
                    }
                    nodeLst = root.SelectNodes("/html/_g10_props/FileName");
                    if (nodeLst.Count > 0)
                    {
                        ThePath = nodeLst.Item(0).InnerText;
                        // The header's newline is written only together with FileName. Without it,
                        // the body text follows the header on the same line.
                        Text = Text + ThePath + "\n";
                    }
                    else
                    {
                        Text = Text + "";
                    }
                    Text = Text + "";
                }

                nodeLst = root.SelectNodes("/html/TheText");
                string nodeText = "";
                for (int i = 0; i < nodeLst.Count; i++)
                {
                    var htmlNode = nodeLst.Item(i);
                    nodeText = nodeText + htmlNode.InnerText;
                }
                nodeText = nodeText.Replace("\n \n", " ");
                nodeText = nodeText.Replace("\n\n", " ");
                nodeText = nodeText.Replace('\n', ' ');
                nodeText = ServerUtilities.UnescapeHtmlText(nodeText.TrimStart(null));

                if (nodeText.Length > 240)
                {
                    Text = Text + nodeText.Substring(0, 240);
                }
                else
                {
                    if (nodeText.Length > 120)
                    {
                        Text = Text + nodeText.Substring(0, 120);
                    }
                    else
                    {
                        Text = Text + nodeText;
                    }
                }

                return Text;

            }

            // Reached when the root name matches none of the branches, or for a Note with an empty
            // first Body, and returns the empty string.
            return Text;
        }

        public static char[] WordBreakChars = { ' ', '?', '-' };
        /// <summary>
        /// SentenceEndChars and SentenceTerminators hold the same three characters, while
        /// WordBreakChars has '?' in common with them.
        /// </summary>
        public static char[] SentenceEndChars = { '.', '?', '!' };
        public static char[] SentenceTerminators = { '.', '?', '!' };

        /// <summary>
        /// Being a struct, an IndexedTerm is copied on assignment, so changing a copy's Position or
        /// Length leaves the original unchanged.
        /// </summary>
        public struct IndexedTerm
        {
            public string Label;
            public int Position;
            public int Length;
            public Int16 Kind;
        }

    }

}

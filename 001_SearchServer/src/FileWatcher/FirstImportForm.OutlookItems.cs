/*
 * Exports items from an Outlook MAPI folder tree to the search server, or only lists what an
 * export would touch. ImportFolderItems fetches a folder's items by position and picks one of five
 * branches by the folder's default item type. In import mode each item becomes an XML .xtxt file
 * plus a key=value .xtxt.ipi file in the temp directory; saved attachments are uploaded, then the
 * pair is handed to ImportItemFile. ItemUnc builds the key under which each item is recorded in
 * currentEntry.ImportedFiles, and that list decides whether an item is new, changed or skipped.
 * The method recurses into subfolders, extending a slash-separated folder path, and returns early
 * once AppSettings.isCancelled is set.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DalbeLia.SearchServer;

namespace BrameRia.FileWatcher
{
    public partial class FirstImportForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles one folder, then optionally its subfolders. With doImport false it only appends
        /// a readable line per candidate item to WorkingList; with doImport true it exports each
        /// candidate. A mail is a candidate only when its key is missing from
        /// currentEntry.ImportedFiles. Contacts, notes, tasks and appointments are also candidates
        /// when already listed but modified after currentEntry.LastFileCheck, compared in UTC.
        /// folderPath uses "/" between levels, e.g. "Inbox/Projects", and becomes part of every
        /// key; subFolders is expected to be the Folders collection of folder so the recursion
        /// walks the right tree.
        /// </summary>
        private void ImportFolderItems(Outlook.MAPIFolder folder, bool doImport, bool includeSubfolders, Outlook.Folders subFolders, string folderPath)
        {

            // Holds the temp paths of the attachments actually saved for the current item. It is
            // cleared per item before filling; afterwards each path is uploaded and its file
            // deleted.
            System.Collections.ArrayList Attachments = new System.Collections.ArrayList();
            // Reused for every item. Each import branch rebuilds it from a fresh temp name, so no
            // path carries over from one item to the next.
            string tempFile = "";

            // The loop runs on the form's own thread, so Application.DoEvents is called around the
            // slow Outlook calls to let the form repaint and handle input. AppSettings.isCancelled
            // is read after each pump inside the loop.
            System.Windows.Forms.Application.DoEvents();
            Outlook.Items outlookItems = folder.Items;
            System.Windows.Forms.Application.DoEvents();
            // Progress runs over item positions 1..Count, matching the 1-based indexing of the
            // Outlook Items collection. The bar is reset for every folder, including each
            // recursive subfolder call, so it shows progress within the current folder only.
            fileProgress.Maximum = outlookItems.Count;
            fileProgress.Minimum = 1;
            // Declared outside the loop and overwritten each iteration; only the variable matching
            // the folder's default item type is used.
            Outlook.MailItem mailItem = null;
            Outlook.ContactItem contactItem = null;
            Outlook.NoteItem noteItem = null;
            Outlook.TaskItem taskItem = null;
            Outlook.AppointmentItem appointmentItem = null;
            // Items are fetched by position i from 1 through Count inclusive, and Count is read
            // again on every check of the loop condition.
            for (int i = 1; i <= outlookItems.Count; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                // Cancellation leaves this folder at once and also skips the subfolder recursion
                // at the end, so the whole recursive walk unwinds without touching further items.
                if (AppSettings.isCancelled)
                {
                    return;
                }

                // The branch is chosen by the folder's DefaultItemType, not by the class of the
                // item itself, so an item of another kind stored in a mail folder fails the cast
                // below.
                if (folder.DefaultItemType == Outlook.OlItemType.olMailItem)
                {
                    try
                    {
                        // A failing fetch or cast is logged with the form's Name and the item is
                        // skipped with continue; the remaining items of the folder still run.
                        mailItem = (Outlook.MailItem)outlookItems.Item(i);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    catch (Exception exc)
                    {
                        AppSettings.WriteLog("" + this.Name + " " + exc.Message);
                        continue;
                    }
                    // Scan mode for mail: an item is listed only when its key is missing from
                    // ImportedFiles. A mail already imported is never listed again, whatever its
                    // modification time.
                    if (doImport == false)
                    {
                        string id = mailItem.EntryID;
                        string key = ItemUnc(folderPath, id);
                        if (currentEntry.ImportedFiles.IndexOf(key) < 0)
                        {
                            // The WorkingList line shows folder path, sender and received time,
                            // giving a readable preview entry rather than a key.
                            WorkingList.Add(folderPath + " From:" + mailItem.SenderName + " Received:" + mailItem.ReceivedTime);
                        }
                    }
                    else
                    {
                        // Keeps Value strictly below Maximum: when i reaches Maximum, Maximum
                        // grows by one first. For a folder of 5 items, i = 5 raises Maximum to 6
                        // and Value becomes 5. Here progress is set before the ImportedFiles
                        // check, so already imported mails also advance the bar.
                        if (i == fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = i;
                        // GetTempFileName creates an empty file with a unique name; it is deleted
                        // at once and only its directory and name are reused. The new path is
                        // directory + 14-digit received timestamp (yyyyMMddHHmmss) + EntryID +
                        // original temp file name, so each item's files are unique and carry its
                        // ID.
                        tempFile = Path.GetTempFileName();
                        File.Delete(tempFile);
                        string entryId = mailItem.EntryID;
                        string itemUnc = ItemUnc(folderPath, entryId);
                        // slashIndex comes from the original temp path. The rebuilt path keeps the
                        // same directory prefix, so the same index still separates directory from
                        // file name afterwards.
                        int slashIndex = tempFile.LastIndexOf(Path.DirectorySeparatorChar);
                        string timeStamp = mailItem.ReceivedTime.ToString("yyyyMMddHHmmss");
                        // attachmentBase is the bare file name of the rebuilt path. Saved
                        // attachments are named tempFile + "_" + n, so their file names are
                        // attachmentBase + "_" + n, which is exactly the name written into the
                        // Attachment lines of the info file.
                        string attachmentBase = timeStamp + entryId + tempFile.Substring(slashIndex + 1);
                        tempFile = tempFile.Substring(0, slashIndex + 1) + timeStamp + entryId + tempFile.Substring(slashIndex + 1);

                        // The key's slot in tmpToDeleteList is overwritten with an empty string
                        // instead of being removed, so all other positions keep their indexes.
                        // This happens before the ImportedFiles check, so it also applies to mails
                        // that are then passed over.
                        int tmpIndex = tmpToDeleteList.IndexOf(itemUnc);
                        if (tmpIndex > -1)
                        {
                            tmpToDeleteList[tmpIndex] = "";
                        }


                        // Only mails whose key is not yet in ImportedFiles are exported; others
                        // simply fall through to the next iteration without any file work.
                        if (currentEntry.ImportedFiles.IndexOf(itemUnc) < 0)
                        {
                            // processedCount counts exported items across all folders and
                            // branches; it drives the log-box clearing every 100 items.
                            AppSettings.processedCount++;

                            // An exception while reading, writing or sending this mail is caught
                            // at the end of this block and logged, and the loop moves on to the
                            // next item.
                            try
                            {
                                // logLine is built up front so the same text can be shown in
                                // logBox once the item has been handed off.
                                String logLine = folderPath + " From:" + mailItem.SenderName + " Received:" + mailItem.ReceivedTime;

                                StringBuilder xml = new StringBuilder();
                                // info becomes the .xtxt.ipi file: one key=value pair per line,
                                // each ended by ";\n", for example "Type=OlMail;". ImportItemFile
                                // sends this file together with the XML file.
                                StringBuilder info = new StringBuilder();
                                info.Append("ImportedFrom=" + System.Windows.Forms.SystemInformation.ComputerName + ";\n");
                                // Only the mail info carries Datetime, the local time of the
                                // export on this machine.
                                info.Append("Datetime=" + DateTime.Now.ToString() + ";\n");
                                info.Append("Type=OlMail;\n");
                                info.Append("Modus=Import;\n");
                                String id = mailItem.EntryID;
                                info.Append("TheID=" + id + ";\n");
                                info.Append("Extension=xtxt;\n");
                                // For mail, LastWrite is the local LastModificationTime while
                                // LastWriteUTC is the received time converted to UTC, so the two
                                // keys come from different Outlook properties.
                                DateTime utcTime = mailItem.ReceivedTime; utcTime = utcTime.ToUniversalTime();
                                info.Append("LastWrite=" + mailItem.LastModificationTime.ToString() + ";\n");
                                info.Append("LastWriteUTC=" + utcTime.ToString() + ";\n");
                                // mailUnc is the folder part of the item key:
                                // \\ComputerName\currentFolderId\ followed by folderPath with "/"
                                // turned into "\" and a trailing "\". For folderPath
                                // "Inbox/Projects" it ends in "\Inbox\Projects\"; ItemUnc returns
                                // the same string with the EntryID appended.
                                string mailUnc = "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\";
                                info.Append("MailUNC=" + mailUnc + ";\n");

                                // Archiv is written from currentEntry.NotifyEmail and Versions
                                // from currentEntry.NotifySound; exactly one true or false line is
                                // written for each.
                                if (currentEntry.NotifyEmail == true)
                                {
                                    info.Append("Archiv=true;\n");
                                }
                                else
                                {
                                    info.Append("Archiv=false;\n");
                                }

                                if (currentEntry.NotifySound == true)
                                {
                                    info.Append("Versions=true;\n");
                                }
                                else
                                {
                                    info.Append("Versions=false;\n");
                                }


                                // The XML is built by string concatenation. Text fields pass
                                // through XmlEscaper.Escape so markup characters in them cannot
                                // break the document, while dates and the size are written as
                                // formatted values.
                                xml.Append("<Mail type=\"7\">");
                                xml.Append("<SenderName>" + XmlEscaper.Escape(mailItem.SenderName) + "</SenderName>");
                                // Recipients is 1-based; each recipient yields one To element
                                // holding "Name (Address)", so three recipients give three To
                                // elements.
                                for (int recipientIndex = 1; recipientIndex <= mailItem.Recipients.Count; recipientIndex++)
                                {
                                    Outlook.Recipient recipient = mailItem.Recipients.Item(recipientIndex);
                                    xml.Append("<To>" + XmlEscaper.Escape(recipient.Name + " (" + recipient.Address + ")") + "</To>");
                                }
                                // CC and BCC are written as the single strings Outlook returns,
                                // not split per recipient like the To elements.
                                xml.Append("<CC>" + XmlEscaper.Escape(mailItem.CC) + "</CC>");
                                xml.Append("<BCC>" + XmlEscaper.Escape(mailItem.BCC) + "</BCC>");
                                xml.Append("<Subject>" + XmlEscaper.Escape(mailItem.Subject) + "</Subject>");
                                xml.Append("<ReceivedTime>" + mailItem.ReceivedTime + "</ReceivedTime>");
                                xml.Append("<ReceivedDate>" + mailItem.ReceivedTime.ToString("yyyyMMdd") + "</ReceivedDate>");
                                xml.Append("<ReceivedTime2>" + mailItem.ReceivedTime.ToString("hhmmss") + "</ReceivedTime2>");
                                xml.Append("<Size>" + mailItem.Size.ToString() + "</Size>");
                                xml.Append("<Body>" + XmlEscaper.Escape(mailItem.Body) + "</Body>");
                                // Cleared per item because the list is shared by the whole loop;
                                // otherwise the previous item's attachment paths would be uploaded
                                // again.
                                Attachments.Clear();
                                // The Attachment wrapper is written whenever Outlook reports at
                                // least one attachment, even if every one is later skipped.
                                if (mailItem.Attachments.Count > 0)
                                {
                                    xml.Append("<Attachment>");
                                    // Attachments is 1-based, and the index n names the saved file
                                    // tempFile_n, so names follow Outlook's order with gaps where
                                    // an attachment is skipped.
                                    for (int attachmentIndex = 1; attachmentIndex <= mailItem.Attachments.Count; attachmentIndex++)
                                    {
                                        try
                                        {
                                            Outlook.Attachment file = mailItem.Attachments.Item(attachmentIndex);
                                            // Attachments whose file name contains no dot are
                                            // skipped entirely. ".url" files are skipped
                                            // case-insensitively, so "Link.URL" is excluded too.
                                            // fileExt keeps the leading dot, e.g. ".pdf".
                                            int dotIndex = file.FileName.LastIndexOf('.');
                                            if (dotIndex > -1)
                                            {
                                                string fileExt = file.FileName.Substring(dotIndex);
                                                if (fileExt.ToLower() != ".url")
                                                {
                                                    xml.Append("<File>" + XmlEscaper.Escape(file.FileName) + "</File>");
                                                    // The info line is "Attachment=original
                                                    // name|attachmentBase_n|extension;", e.g.
                                                    // "Attachment=report.pdf|<base>_2|.pdf;" for the
                                                    // second attachment, pairing the visible name with
                                                    // the uploaded file name.
                                                    info.Append("Attachment=" + file.FileName + "|" + attachmentBase + "_" + attachmentIndex + "|" + fileExt + ";\n");
                                                    file.SaveAsFile(tempFile + "_" + attachmentIndex);
                                                    // Only files that exist after SaveAsFile are queued
                                                    // for upload and later deletion.
                                                    if (File.Exists(tempFile + "_" + attachmentIndex))
                                                    {
                                                        Attachments.Add(tempFile + "_" + attachmentIndex);
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            // A failure on one attachment is logged and the loop
                                            // continues with the next, so one unreadable
                                            // attachment does not stop the mail.
                                            System.Console.WriteLine("Attachment speichern hat nicht geklappt!");
                                            AppSettings.WriteLog("" + this.Name + " Fehler beim Attachment speichern.");
                                        }
                                    }
                                    xml.Append("</Attachment>");
                                }
                                xml.Append("</Mail>");
                                // The XML and info files go to tempFile + ".xtxt" and tempFile +
                                // ".xtxt.ipi"; ImportItemFile expects exactly these two suffixes
                                // on the same base path. Each writer is closed before the next
                                // step so the files are complete when they are read.
                                StreamWriter writer = new StreamWriter(tempFile + ".xtxt");
                                writer.Write(xml.ToString());
                                writer.Close();
                                writer = new StreamWriter(tempFile + ".xtxt.ipi");
                                writer.Write(info.ToString());
                                writer.Close();
                                // The key is recorded before the hand-off and removed again
                                // further down when ImportItemFile reports failure, so a failed
                                // mail stays unknown and is retried on a later run.
                                currentEntry.ImportedFiles.Add(itemUnc);

                                // Attachments are uploaded before the item files. Each local copy
                                // is deleted right after its upload; a failed delete is only
                                // written to the console.
                                for (int uploadIndex = 0; uploadIndex < Attachments.Count; uploadIndex++)
                                {
                                    serverConnection.UploadFileForImport((string)Attachments[uploadIndex], false, false);
                                    try
                                    {
                                        File.Delete((string)Attachments[uploadIndex]);
                                    }
                                    catch (Exception exc)
                                    {
                                        System.Console.WriteLine(" Attachment nicht löschbar: " + exc.Message);
                                    }
                                }

                                // On a false result the key leaves ImportedFiles again. The local
                                // .xtxt and .ipi files are deleted in either case.
                                if (!ImportItemFile(tempFile)) currentEntry.ImportedFiles.Remove(itemUnc);
                                System.IO.File.Delete(tempFile + ".xtxt");
                                System.IO.File.Delete(tempFile + ".xtxt.ipi");



                                // At every 100th exported item (processedCount 100, 200, …) logBox
                                // is emptied before the new line is added, which keeps its text
                                // from growing without limit.
                                if (AppSettings.processedCount % 100 == 0)
                                {
                                    logBox.Text = "";
                                }
                                // New lines are prepended, so the newest entry stays on top; mails
                                // with saved attachments also show how many were saved.
                                if (Attachments.Count > 0)
                                {
                                    logBox.Text = logLine + "  (Attachments: " + Attachments.Count + ")   ...." + resourceManager.GetString("FirstImport.Imported") + "\n" + logBox.Text;
                                }
                                else
                                {
                                    logBox.Text = logLine + "   ...." + resourceManager.GetString("FirstImport.Imported") + "\n" + logBox.Text;
                                }

                                // Refresh repaints the box at once, since the loop keeps the
                                // thread busy until the folder is done.
                                logBox.Refresh();

                            }
                            catch (Exception exc)
                            {
                                System.Console.WriteLine("Fehler beim auslesen der Mail:" + exc.Message);
                                AppSettings.WriteLog("" + this.Name + " Fehler beim auslesen der Mail:" + exc.Message);
                            }

                        }
                    }
                }


                // Contacts, notes, tasks and appointments share one pattern: they are scanned or
                // exported when the key is new, or when the key is known but the item was modified
                // after currentEntry.LastFileCheck.
                if (folder.DefaultItemType == Outlook.OlItemType.olContactItem)
                {
                    try
                    {
                        contactItem = (Outlook.ContactItem)outlookItems.Item(i);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    catch (Exception exc)
                    {
                        AppSettings.WriteLog("" + this.Name + " " + exc.Message);
                        continue;
                    }

                    // Scan mode lists a contact when its key is unknown, or when it is known and
                    // its LastModificationTime in UTC is later than LastFileCheck; both cases add
                    // the same line to WorkingList.
                    if (doImport == false)
                    {
                        string id = contactItem.EntryID;
                        string key = ItemUnc(folderPath, id);
                        if (currentEntry.ImportedFiles.IndexOf(key) >= 0)
                        {
                            if (currentEntry.LastFileCheck < contactItem.LastModificationTime.ToUniversalTime())
                            {
                                WorkingList.Add(folder.Name + " Contact:" + contactItem.FullName + " " + contactItem.CompanyName);
                            }
                        }
                        else
                        {
                            WorkingList.Add(folder.Name + " Contact:" + contactItem.FullName + " " + contactItem.CompanyName);
                        }
                    }
                    else
                    {
                        // Same temp-name scheme as for mail, but the timestamp comes from
                        // LastModificationTime, so each change of a contact gives a different file
                        // name.
                        tempFile = Path.GetTempFileName();
                        File.Delete(tempFile);
                        int slashIndex = tempFile.LastIndexOf(Path.DirectorySeparatorChar);
                        string timeStamp = contactItem.LastModificationTime.ToString("yyyyMMddHHmmss");
                        string entryId = contactItem.EntryID;
                        string itemUnc = ItemUnc(folderPath, entryId);
                        tempFile = tempFile.Substring(0, slashIndex + 1) + timeStamp + entryId + tempFile.Substring(slashIndex + 1);

                        // The key's slot in tmpToDeleteList is blanked, as for mail, before
                        // deciding whether the contact is exported.
                        int tmpIndex = tmpToDeleteList.IndexOf(itemUnc);
                        if (tmpIndex > -1)
                        {
                            tmpToDeleteList[tmpIndex] = "";
                        }



                        // An already imported contact goes on to re-export only when modified
                        // after LastFileCheck; otherwise continue skips it before the counter or
                        // the progress bar are touched.
                        if (currentEntry.ImportedFiles.IndexOf(itemUnc) >= 0)
                        {
                            if (currentEntry.LastFileCheck < contactItem.LastModificationTime.ToUniversalTime())
                            {
                                //changed
                            }
                            else
                            {
                                continue;
                            }
                        }
                        AppSettings.processedCount++;
                        // Same rule as for mail: Maximum grows by one when i reaches it, so Value
                        // never equals Maximum.
                        if (i == fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = i;



                        // Errors anywhere in building or sending the contact are logged and the
                        // loop continues with the next item.
                        try
                        {
                            String logLine = folder.Name + " Contact:" + contactItem.FullName + " " + contactItem.CompanyName;
                            StringBuilder xml = new StringBuilder();
                            StringBuilder info = new StringBuilder();
                            info.Append("ImportedFrom=" + System.Windows.Forms.SystemInformation.ComputerName + ";\n");
                            info.Append("Type=Contact;\n");
                            info.Append("Modus=Import;\n");
                            info.Append("TheID=" + entryId + ";\n");
                            info.Append("Extension=xtxt;\n");
                            info.Append("LastWrite=" + contactItem.LastModificationTime.ToString() + ";\n");
                            DateTime utcTime = contactItem.LastModificationTime; utcTime = utcTime.ToUniversalTime();
                            info.Append("LastWriteUTC=" + utcTime.ToString() + ";\n");
                            string mailUnc = "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\";
                            info.Append("MailUNC=" + mailUnc + ";\n");
                            info.Append("name=" + timeStamp + entryId + tempFile.Substring(slashIndex + 1) + ";\n");
                            if (currentEntry.NotifyEmail == true)
                            {
                                info.Append("Archiv=true;\n");
                            }
                            else
                            {
                                info.Append("Archiv=false;\n");
                            }
                            if (currentEntry.NotifySound == true)
                            {
                                info.Append("Versions=true;\n");
                            }
                            else
                            {
                                info.Append("Versions=false;\n");
                            }




                            // Every contact field is written even when empty, so each contact XML
                            // has the same fixed set of elements.
                            xml.Append("<Contact type=\"7\">");
                            xml.Append("<Subject>" + XmlEscaper.Escape(contactItem.Subject) + "</Subject>");
                            xml.Append("<Title>" + XmlEscaper.Escape(contactItem.Title) + "</Title>");
                            xml.Append("<FirstName>" + XmlEscaper.Escape(contactItem.FirstName) + "</FirstName>");
                            xml.Append("<LastName>" + XmlEscaper.Escape(contactItem.LastName) + "</LastName>");
                            xml.Append("<HomeTelephone>" + XmlEscaper.Escape(contactItem.HomeTelephoneNumber) + "</HomeTelephone>");
                            xml.Append("<MobileTelephone>" + XmlEscaper.Escape(contactItem.MobileTelephoneNumber) + "</MobileTelephone>");
                            xml.Append("<BusinessTelephone>" + XmlEscaper.Escape(contactItem.BusinessTelephoneNumber) + "</BusinessTelephone>");
                            xml.Append("<CarTelephone>" + XmlEscaper.Escape(contactItem.CarTelephoneNumber) + "</CarTelephone>");
                            xml.Append("<Email1>" + XmlEscaper.Escape(contactItem.Email1Address) + "</Email1>");
                            xml.Append("<Email2>" + XmlEscaper.Escape(contactItem.Email2Address) + "</Email2>");
                            xml.Append("<Email3>" + XmlEscaper.Escape(contactItem.Email3Address) + "</Email3>");
                            xml.Append("<WebPage>" + XmlEscaper.Escape(contactItem.WebPage) + "</WebPage>");
                            xml.Append("<CompanyName>" + XmlEscaper.Escape(contactItem.CompanyName) + "</CompanyName>");
                            xml.Append("<BusinessAddressStreet>" + XmlEscaper.Escape(contactItem.BusinessAddressStreet) + "</BusinessAddressStreet>");
                            xml.Append("<BusinessAddressPostalCode>" + XmlEscaper.Escape(contactItem.BusinessAddressPostalCode) + "</BusinessAddressPostalCode>");
                            xml.Append("<BusinessAddressCity>" + XmlEscaper.Escape(contactItem.BusinessAddressCity) + "</BusinessAddressCity>");
                            xml.Append("<BusinessAddressCountry>" + XmlEscaper.Escape(contactItem.BusinessAddressCountry) + "</BusinessAddressCountry>");
                            xml.Append("<BusinessFax>" + XmlEscaper.Escape(contactItem.BusinessFaxNumber) + "</BusinessFax>");
                            xml.Append("<BusinessHomePage>" + XmlEscaper.Escape(contactItem.BusinessHomePage) + "</BusinessHomePage>");
                            xml.Append("<HomeAddress>" + XmlEscaper.Escape(contactItem.HomeAddress) + "</HomeAddress>");
                            xml.Append("<HomeFaxNumber>" + XmlEscaper.Escape(contactItem.HomeFaxNumber) + "</HomeFaxNumber>");
                            xml.Append("<Body>" + XmlEscaper.Escape(contactItem.Body) + "</Body>");


                            xml.Append("</Contact>");
                            StreamWriter writer = new StreamWriter(tempFile + ".xtxt");
                            writer.Write(xml.ToString());
                            writer.Close();
                            writer = new StreamWriter(tempFile + ".xtxt.ipi");
                            writer.Write(info.ToString());
                            writer.Close();

                            // Unlike the mail branch, the key is not recorded before the hand-off;
                            // the result decides it below.
                            bool uploaded = ImportItemFile(tempFile);

                            System.IO.File.Delete(tempFile + ".xtxt");
                            System.IO.File.Delete(tempFile + ".xtxt.ipi");


                            // The key is added only when ImportItemFile succeeded and the key is
                            // not yet present. A changed contact that was already listed and a
                            // failed hand-off both take the else branch and show the "Updated"
                            // text.
                            if (uploaded && currentEntry.ImportedFiles.IndexOf(itemUnc) < 0)
                            {
                                currentEntry.ImportedFiles.Add(itemUnc);

                                logBox.Text = logLine + "   ...." + resourceManager.GetString("FirstImport.Imported") + "\n" + logBox.Text;
                                logBox.Refresh();
                            }
                            else
                            {
                                logBox.Text = logLine + "   ...." + resourceManager.GetString("FirstImport.Updated") + "\n" + logBox.Text;
                                logBox.Refresh();
                            }

                            // This clearing runs after the new line was prepended, so at
                            // processedCount 100, 200, … the box ends up empty.
                            if (AppSettings.processedCount % 100 == 0)
                            {
                                logBox.Text = "";
                            }
                        }
                        catch (Exception exc)
                        {
                            System.Console.WriteLine("Fehler beim Auslesen des Kontaktes:" + exc.Message);
                            AppSettings.WriteLog("" + this.Name + " Fehler beim Auslesen des Kontaktes:" + exc.Message);
                        }
                    }
                }

                // Notes follow the same new-or-changed rule as contacts, with only subject and
                // body exported.
                if (folder.DefaultItemType == Outlook.OlItemType.olNoteItem)
                {
                    try
                    {
                        noteItem = (Outlook.NoteItem)outlookItems.Item(i);
                    }
                    catch (Exception exc)
                    {
                        AppSettings.WriteLog("" + this.Name + " " + exc.Message);
                        continue;
                    }
                    if (doImport == false)
                    {

                        string id = noteItem.EntryID;
                        string key = ItemUnc(folderPath, id);
                        string subject = noteItem.Subject;
                        // Only the first 20 characters of the subject go into the listed line; a
                        // 35-character subject is cut to 20, a shorter one is used as it is.
                        if (noteItem.Subject.Length > 20)
                        {
                            subject = subject.Substring(0, 20);
                        }
                        if (currentEntry.ImportedFiles.IndexOf(key) >= 0)
                        {

                            if (currentEntry.LastFileCheck < noteItem.LastModificationTime.ToUniversalTime())
                            {
                                WorkingList.Add(folder.Name + " Note:" + subject);


                            }
                        }
                        else
                        {
                            WorkingList.Add(folder.Name + " Note:" + subject);

                        }

                    }
                    else
                    {
                        // Same temp-name scheme as for contacts, timestamped with
                        // LastModificationTime.
                        tempFile = Path.GetTempFileName();
                        File.Delete(tempFile);
                        int slashIndex = tempFile.LastIndexOf(Path.DirectorySeparatorChar);
                        string timeStamp = noteItem.LastModificationTime.ToString("yyyyMMddHHmmss");
                        string entryId = noteItem.EntryID;
                        string itemUnc = ItemUnc(folderPath, entryId);
                        tempFile = tempFile.Substring(0, slashIndex + 1) + timeStamp + entryId + tempFile.Substring(slashIndex + 1);
                        int tmpIndex = tmpToDeleteList.IndexOf(itemUnc);
                        if (tmpIndex > -1)
                        {
                            tmpToDeleteList[tmpIndex] = "";
                        }



                        // Known and unchanged notes are skipped with continue; changed ones fall
                        // through to re-export.
                        if (currentEntry.ImportedFiles.IndexOf(itemUnc) >= 0)
                        {
                            if (currentEntry.LastFileCheck < noteItem.LastModificationTime.ToUniversalTime())
                            {
                                //changed
                            }
                            else
                            {
                                continue;
                            }

                        }
                        AppSettings.processedCount++;

                        if (i == fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = i;
                        // The same 20-character cut is applied to the subject shown in logBox.
                        String subject1 = noteItem.Subject;
                        if (noteItem.Subject.Length > 20)
                        {
                            subject1 = subject1.Substring(0, 20);
                        }
                        String logLine = folder.Name + " Note:" + subject1;

                        StringBuilder xml = new StringBuilder();
                        StringBuilder info = new StringBuilder();
                        info.Append("ImportedFrom=" + System.Windows.Forms.SystemInformation.ComputerName + ";\n");
                        info.Append("Type=Note;\n");
                        info.Append("Modus=Import;\n");
                        info.Append("TheID=" + entryId + ";\n");
                        info.Append("Extension=xtxt;\n");
                        info.Append("LastWrite=" + noteItem.LastModificationTime.ToString() + ";\n");
                        DateTime utcTime = noteItem.LastModificationTime; utcTime = utcTime.ToUniversalTime();
                        info.Append("LastWriteUTC=" + utcTime.ToString() + ";\n");
                        info.Append("name=" + timeStamp + entryId + tempFile.Substring(slashIndex + 1) + ";\n");
                        string mailUnc = "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\";
                        info.Append("MailUNC=" + mailUnc + ";\n");
                        if (currentEntry.NotifyEmail == true)
                        {
                            info.Append("Archiv=true;\n");
                        }
                        else
                        {
                            info.Append("Archiv=false;\n");
                        }
                        if (currentEntry.NotifySound == true)
                        {
                            info.Append("Versions=true;\n");
                        }
                        else
                        {
                            info.Append("Versions=false;\n");
                        }



                        // The note XML holds only Subject and Body, both escaped.
                        xml.Append("<Note type=\"7\">");
                        xml.Append("<Subject>" + XmlEscaper.Escape(noteItem.Subject.ToString()) + "</Subject>");
                        xml.Append("<Body>" + XmlEscaper.Escape(noteItem.Body.ToString()) + "</Body>");
                        xml.Append("</Note>");
                        StreamWriter writer = new StreamWriter(tempFile + ".xtxt");
                        writer.Write(xml.ToString());
                        writer.Close();
                        writer = new StreamWriter(tempFile + ".xtxt.ipi");
                        writer.Write(info.ToString());
                        writer.Close();

                        // The outcome rule matches contacts; here the status texts are fixed
                        // German strings rather than resource lookups.
                        bool uploaded = ImportItemFile(tempFile);

                        System.IO.File.Delete(tempFile + ".xtxt");
                        System.IO.File.Delete(tempFile + ".xtxt.ipi");
                        if (uploaded && currentEntry.ImportedFiles.IndexOf(itemUnc) < 0)
                        {
                            currentEntry.ImportedFiles.Add(itemUnc);

                            logBox.Text = logLine + "   .... importiert.\n" + logBox.Text;

                            logBox.Refresh();
                        }
                        else
                        {
                            logBox.Text = logLine + "   .... aktualisiert!\n" + logBox.Text;
                            logBox.Refresh();
                        }

                    }
                }

                // Tasks follow the note pattern, adding more properties and attachments handled as
                // for mail.
                if (folder.DefaultItemType == Outlook.OlItemType.olTaskItem)
                {
                    try
                    {
                        taskItem = (Outlook.TaskItem)outlookItems.Item(i);
                    }
                    catch (Exception exc)
                    {
                        AppSettings.WriteLog("" + this.Name + " " + exc.Message);
                        continue;
                    }
                    if (doImport == false)
                    {

                        string id = taskItem.EntryID;
                        string key = ItemUnc(folderPath, id);
                        string subject = taskItem.Subject;
                        if (taskItem.Subject.Length > 20)
                        {
                            subject = subject.Substring(0, 20);
                        }
                        if (currentEntry.ImportedFiles.IndexOf(key) >= 0)
                        {
                            if (currentEntry.LastFileCheck < taskItem.LastModificationTime.ToUniversalTime())
                            {
                                WorkingList.Add(folder.Name + " Task:" + subject);


                            }
                        }
                        else
                        {
                            WorkingList.Add(folder.Name + " Task:" + subject);

                        }

                    }
                    else
                    {
                        tempFile = Path.GetTempFileName();
                        File.Delete(tempFile);
                        int slashIndex = tempFile.LastIndexOf(Path.DirectorySeparatorChar);
                        string timeStamp = taskItem.LastModificationTime.ToString("yyyyMMddHHmmss");
                        string entryId = taskItem.EntryID;
                        string itemUnc = ItemUnc(folderPath, entryId);
                        // attachmentBase is taken from the bare rebuilt file name, as for mail, so
                        // Attachment lines match the uploaded file names.
                        string attachmentBase = timeStamp + entryId + tempFile.Substring(slashIndex + 1);
                        tempFile = tempFile.Substring(0, slashIndex + 1) + timeStamp + entryId + tempFile.Substring(slashIndex + 1);

                        int tmpIndex = tmpToDeleteList.IndexOf(itemUnc);
                        if (tmpIndex > -1)
                        {
                            tmpToDeleteList[tmpIndex] = "";
                        }



                        // Known and unchanged tasks are skipped; changed ones are exported again.
                        if (currentEntry.ImportedFiles.IndexOf(itemUnc) >= 0)
                        {
                            if (currentEntry.LastFileCheck < taskItem.LastModificationTime.ToUniversalTime())
                            {
                                //changed
                            }
                            else
                            {
                                continue;
                            }

                        }
                        AppSettings.processedCount++;

                        if (i == fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = i;
                        String subject1 = taskItem.Subject;
                        if (taskItem.Subject.Length > 20)
                        {
                            subject1 = subject1.Substring(0, 20);
                        }
                        String logLine = folder.Name + " Task:" + subject1;


                        StringBuilder xml = new StringBuilder();
                        StringBuilder info = new StringBuilder();
                        info.Append("ImportedFrom=" + System.Windows.Forms.SystemInformation.ComputerName + ";\n");
                        info.Append("Type=Task;\n");
                        info.Append("Modus=Import;\n");
                        info.Append("TheID=" + entryId + ";\n");
                        info.Append("Extension=xtxt;\n");
                        info.Append("LastWrite=" + taskItem.LastModificationTime.ToString() + ";\n");
                        DateTime utcTime = taskItem.LastModificationTime; utcTime = utcTime.ToUniversalTime();
                        info.Append("LastWriteUTC=" + utcTime.ToString() + ";\n");
                        info.Append("name=" + timeStamp + entryId + tempFile.Substring(slashIndex + 1) + ";\n");
                        string mailUnc = "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\";
                        info.Append("MailUNC=" + mailUnc + ";\n");
                        if (currentEntry.NotifyEmail == true)
                        {
                            info.Append("Archiv=true;\n");
                        }
                        else
                        {
                            info.Append("Archiv=false;\n");
                        }
                        if (currentEntry.NotifySound == true)
                        {
                            info.Append("Versions=true;\n");
                        }
                        else
                        {
                            info.Append("Versions=false;\n");
                        }


                        // Each task property is wrapped in its own try with an empty catch, so a
                        // property that throws only drops its own element and the rest of the XML
                        // is still built.
                        xml.Append("<Task type=\"7\">");
                        try { xml.Append("<Subject>" + XmlEscaper.Escape(taskItem.Subject.ToString()) + "</Subject>"); }
                        catch { }
                        try { xml.Append("<Body>" + XmlEscaper.Escape(taskItem.Body.ToString()) + "</Body>"); }
                        catch { }
                        // If reading a recipient throws partway, the To elements already appended
                        // stay and the remaining ones are dropped.
                        try
                        {
                            for (int recipientIndex = 1; recipientIndex <= taskItem.Recipients.Count; recipientIndex++)
                            {
                                Outlook.Recipient recipient = taskItem.Recipients.Item(recipientIndex);
                                xml.Append("<To>" + XmlEscaper.Escape(recipient.Name + " (" + recipient.Address + ")") + "</To>");
                            }
                        }
                        catch { }
                        try { xml.Append("<Categories>" + XmlEscaper.Escape(taskItem.Categories.ToString()) + "</Categories>"); }
                        catch { }
                        try { xml.Append("<Companies>" + XmlEscaper.Escape(taskItem.Companies.ToString()) + "</Companies>"); }
                        catch { }
                        try { xml.Append("<ContactNames>" + XmlEscaper.Escape(taskItem.ContactNames.ToString()) + "</ContactNames>"); }
                        catch { }
                        try { xml.Append("<ConversationTopic>" + XmlEscaper.Escape(taskItem.ConversationTopic.ToString()) + "</ConversationTopic>"); }
                        catch { }
                        try { xml.Append("<Delegator>" + XmlEscaper.Escape(taskItem.Delegator.ToString()) + "</Delegator>"); }
                        catch { }
                        try { xml.Append("<Status>" + XmlEscaper.Escape(taskItem.Status.ToString()) + "</Status>"); }
                        catch { }
                        try { xml.Append("<Mileage>" + XmlEscaper.Escape(taskItem.Mileage.ToString()) + "</Mileage>"); }
                        catch { }
                        try { xml.Append("<Owner>" + XmlEscaper.Escape(taskItem.Owner.ToString()) + "</Owner>"); }
                        catch { }
                        try { xml.Append("<Role>" + XmlEscaper.Escape(taskItem.Role.ToString()) + "</Role>"); }
                        catch { }
                        try { xml.Append("<SchedulePlusPriority>" + XmlEscaper.Escape(taskItem.SchedulePlusPriority.ToString()) + "</SchedulePlusPriority>"); }
                        catch { }
                        // StartDate and DateCompleted are written only when their short date
                        // string differs from the fixed literal "01.01.4501"; the comparison is
                        // done on text in the current culture's short date format.
                        try { if (taskItem.StartDate.ToShortDateString() != "01.01.4501") { xml.Append("<StartDate>" + XmlEscaper.Escape(taskItem.StartDate.ToString()) + "</StartDate>"); } }
                        catch { }
                        try { xml.Append("<PercentComplete>" + XmlEscaper.Escape(taskItem.PercentComplete.ToString()) + "</PercentComplete>"); }
                        catch { }
                        try { if (taskItem.DateCompleted.ToShortDateString() != "01.01.4501") { xml.Append("<DateCompleted>" + XmlEscaper.Escape(taskItem.DateCompleted.ToString()) + "</DateCompleted>"); } }
                        catch { }
                        // Cleared per item, as in the mail branch, before any attachment is saved.
                        Attachments.Clear();
                        // An exception from the attachment collection itself is swallowed; files
                        // already queued are still uploaded below.
                        try
                        {
                            if (taskItem.Attachments.Count > 0)
                            {
                                xml.Append("<Attachment>");
                                for (int attachmentIndex = 1; attachmentIndex <= taskItem.Attachments.Count; attachmentIndex++)
                                {
                                    try
                                    {
                                        Outlook.Attachment file = taskItem.Attachments.Item(attachmentIndex);
                                        int dotIndex = file.FileName.LastIndexOf('.');
                                        if (dotIndex > -1)
                                        {
                                            string fileExt = file.FileName.Substring(dotIndex);
                                            if (fileExt.ToLower() != ".url")
                                            {

                                                xml.Append("<File>" + XmlEscaper.Escape(file.FileName) + "</File>");
                                                // Same Attachment info line as for mail, naming the
                                                // uploaded file attachmentBase_n.
                                                info.Append("Attachment=" + file.FileName + "|" + attachmentBase + "_" + attachmentIndex + "|" + fileExt + ";\n");
                                                file.SaveAsFile(tempFile + "_" + attachmentIndex);
                                                if (File.Exists(tempFile + "_" + attachmentIndex))
                                                {
                                                    Attachments.Add(tempFile + "_" + attachmentIndex);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        System.Console.WriteLine("Attachment speichern hat nicht geklappt!");
                                        AppSettings.WriteLog("" + this.Name + " Fehler beim Attachment speichern.");
                                    }
                                }
                                xml.Append("</Attachment>");
                            }
                        }
                        catch { }
                        xml.Append("</Task>");
                        // The two files are written and closed before the upload, as the hand-off
                        // reads them from disk.
                        StreamWriter writer = new StreamWriter(tempFile + ".xtxt");
                        writer.Write(xml.ToString());
                        writer.Close();
                        writer = new StreamWriter(tempFile + ".xtxt.ipi");
                        writer.Write(info.ToString());
                        writer.Close();

                        // Attachments go up before the item files and each local copy is removed
                        // right after its upload.
                        for (int uploadIndex = 0; uploadIndex < Attachments.Count; uploadIndex++)
                        {
                            serverConnection.UploadFileForImport((string)Attachments[uploadIndex], false, false);
                            try
                            {
                                File.Delete((string)Attachments[uploadIndex]);
                            }
                            catch (Exception exc)
                            {
                                System.Console.WriteLine(" Attachment nicht löschbar: " + exc.Message);
                            }
                        }

                        // The temp files are deleted after the hand-off whatever the result.
                        bool uploaded = ImportItemFile(tempFile);

                        System.IO.File.Delete(tempFile + ".xtxt");
                        System.IO.File.Delete(tempFile + ".xtxt.ipi");
                        // Key added only on success of a new task; changed tasks and failed
                        // hand-offs show the "updated" text instead.
                        if (uploaded && currentEntry.ImportedFiles.IndexOf(itemUnc) < 0)
                        {
                            currentEntry.ImportedFiles.Add(itemUnc);

                            logBox.Text = logLine + "   .... importiert.\n" + logBox.Text;

                            logBox.Refresh();
                        }
                        else
                        {
                            logBox.Text = logLine + "   .... aktualisiert!\n" + logBox.Text;
                            logBox.Refresh();
                        }
                    }
                }

                // Appointments follow the task pattern, with calendar fields and attachments.
                if (folder.DefaultItemType == Outlook.OlItemType.olAppointmentItem)
                {
                    try
                    {
                        appointmentItem = (Outlook.AppointmentItem)outlookItems.Item(i);
                    }
                    catch (Exception exc)
                    {
                        AppSettings.WriteLog("" + this.Name + " " + exc.Message);
                        continue;
                    }
                    if (doImport == false)
                    {

                        string id = appointmentItem.EntryID;
                        string key = ItemUnc(folderPath, id);
                        string subject = appointmentItem.Subject;
                        if (appointmentItem.Subject.Length > 20)
                        {
                            subject = subject.Substring(0, 20);
                        }
                        if (currentEntry.ImportedFiles.IndexOf(key) >= 0)
                        {
                            if (currentEntry.LastFileCheck < appointmentItem.LastModificationTime.ToUniversalTime())
                            {
                                WorkingList.Add(folder.Name + " Appointment:" + subject);

                            }
                        }
                        else
                        {
                            WorkingList.Add(folder.Name + " Appointment:" + subject);

                        }

                    }
                    else
                    {
                        tempFile = Path.GetTempFileName();
                        File.Delete(tempFile);
                        int slashIndex = tempFile.LastIndexOf(Path.DirectorySeparatorChar);
                        string timeStamp = appointmentItem.LastModificationTime.ToString("yyyyMMddHHmmss");
                        string entryId = appointmentItem.EntryID;
                        string itemUnc = ItemUnc(folderPath, entryId);

                        // attachmentBase is the bare rebuilt file name, used in the Attachment
                        // info lines.
                        string attachmentBase = timeStamp + entryId + tempFile.Substring(slashIndex + 1);
                        tempFile = tempFile.Substring(0, slashIndex + 1) + timeStamp + entryId + tempFile.Substring(slashIndex + 1);

                        int tmpIndex = tmpToDeleteList.IndexOf(itemUnc);
                        if (tmpIndex > -1)
                        {
                            tmpToDeleteList[tmpIndex] = "";
                        }



                        // Known and unchanged appointments are skipped; changed ones are exported
                        // again.
                        if (currentEntry.ImportedFiles.IndexOf(itemUnc) >= 0)
                        {
                            if (currentEntry.LastFileCheck < appointmentItem.LastModificationTime.ToUniversalTime())
                            {
                                //changed
                            }
                            else
                            {
                                continue;
                            }

                        }
                        AppSettings.processedCount++;
                        if (i == fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = i;
                        String subject1 = appointmentItem.Subject;
                        if (appointmentItem.Subject.Length > 20)
                        {
                            subject1 = subject1.Substring(0, 20);
                        }
                        String logLine = folder.Name + " Appointment:" + subject1;

                        StringBuilder xml = new StringBuilder();
                        StringBuilder info = new StringBuilder();
                        info.Append("ImportedFrom=" + System.Windows.Forms.SystemInformation.ComputerName + ";\n");
                        info.Append("Type=Appointment;\n");
                        info.Append("Modus=Import;\n");
                        info.Append("TheID=" + entryId + ";\n");
                        info.Append("Extension=xtxt;\n");
                        info.Append("LastWrite=" + appointmentItem.LastModificationTime.ToString() + ";\n");
                        DateTime utcTime = appointmentItem.LastModificationTime; utcTime = utcTime.ToUniversalTime();
                        info.Append("LastWriteUTC=" + utcTime.ToString() + ";\n");
                        info.Append("name=" + timeStamp + entryId + tempFile.Substring(slashIndex + 1) + ";\n");
                        string mailUnc = "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\";
                        info.Append("MailUNC=" + mailUnc + ";\n");
                        if (currentEntry.NotifyEmail == true)
                        {
                            info.Append("Archiv=true;\n");
                        }
                        else
                        {
                            info.Append("Archiv=false;\n");
                        }
                        if (currentEntry.NotifySound == true)
                        {
                            info.Append("Versions=true;\n");
                        }
                        else
                        {
                            info.Append("Versions=false;\n");
                        }




                        // As for tasks, each optional property sits in its own try so one failing
                        // property only drops its own element.
                        xml.Append("<Appointment type=\"7\">");
                        try { xml.Append("<Subject>" + XmlEscaper.Escape(appointmentItem.Subject.ToString()) + "</Subject>"); }
                        catch { }
                        try { xml.Append("<Body>" + XmlEscaper.Escape(appointmentItem.Body.ToString()) + "</Body>"); }
                        catch { }
                        try
                        {
                            for (int recipientIndex = 1; recipientIndex <= appointmentItem.Recipients.Count; recipientIndex++)
                            {
                                Outlook.Recipient recipient = appointmentItem.Recipients.Item(recipientIndex);
                                xml.Append("<To>" + XmlEscaper.Escape(recipient.Name + " (" + recipient.Address + ")") + "</To>");
                            }
                        }
                        catch { }
                        try { xml.Append("<Categories>" + XmlEscaper.Escape(appointmentItem.Categories.ToString()) + "</Categories>"); }
                        catch { }
                        try { xml.Append("<Companies>" + XmlEscaper.Escape(appointmentItem.Companies.ToString()) + "</Companies>"); }
                        catch { }
                        try { xml.Append("<ConversationTopic>" + XmlEscaper.Escape(appointmentItem.ConversationTopic.ToString()) + "</ConversationTopic>"); }
                        catch { }
                        try { xml.Append("<CreationTime>" + XmlEscaper.Escape(appointmentItem.CreationTime.ToString()) + "</CreationTime>"); }
                        catch { }
                        // All-day events get a Date element from Start plus an AllDayEvent
                        // element; other appointments get separate Start and End elements, each
                        // skipped when its short date string matches the fixed literal.
                        if (appointmentItem.AllDayEvent == true)
                        {
                            try { if (appointmentItem.Start.ToShortDateString() != "01.01.4501") { xml.Append("<Date>" + XmlEscaper.Escape(appointmentItem.Start.ToString()) + "</Date>"); } }
                            catch { }
                            try { xml.Append("<AllDayEvent>" + XmlEscaper.Escape(appointmentItem.AllDayEvent.ToString()) + "</AllDayEvent>"); }
                            catch { }
                        }
                        else
                        {
                            try { if (appointmentItem.Start.ToShortDateString() != "01.01.4501") { xml.Append("<Start>" + XmlEscaper.Escape(appointmentItem.Start.ToString()) + "</Start>"); } }
                            catch { }
                            try { if (appointmentItem.End.ToShortDateString() != "01.01.4501") { xml.Append("<End>" + XmlEscaper.Escape(appointmentItem.End.ToString()) + "</End>"); } }
                            catch { }
                        }
                        try { xml.Append("<Location>" + XmlEscaper.Escape(appointmentItem.Location.ToString()) + "</Location>"); }
                        catch { }
                        try { xml.Append("<Mileage>" + XmlEscaper.Escape(appointmentItem.Mileage.ToString()) + "</Mileage>"); }
                        catch { }
                        try { xml.Append("<NetMeetingOrganizerAlias>" + XmlEscaper.Escape(appointmentItem.NetMeetingOrganizerAlias.ToString()) + "</NetMeetingOrganizerAlias>"); }
                        catch { }
                        try { xml.Append("<Organizer>" + XmlEscaper.Escape(appointmentItem.Organizer.ToString()) + "</Organizer>"); }
                        catch { }
                        try { xml.Append("<RequiredAttendees>" + XmlEscaper.Escape(appointmentItem.RequiredAttendees.ToString()) + "</RequiredAttendees>"); }
                        catch { }
                        try { xml.Append("<Resources>" + XmlEscaper.Escape(appointmentItem.Resources.ToString()) + "</Resources>"); }
                        catch { }
                        // Cleared per item so earlier appointments' files are not uploaded again.
                        Attachments.Clear();
                        try
                        {
                            if (appointmentItem.Attachments.Count > 0)
                            {
                                xml.Append("<Attachment>");
                                for (int attachmentIndex = 1; attachmentIndex <= appointmentItem.Attachments.Count; attachmentIndex++)
                                {
                                    try
                                    {
                                        Outlook.Attachment file = appointmentItem.Attachments.Item(attachmentIndex);
                                        int dotIndex = file.FileName.LastIndexOf('.');
                                        if (dotIndex > -1)
                                        {
                                            string fileExt = file.FileName.Substring(dotIndex);
                                            if (fileExt.ToLower() != ".url")
                                            {

                                                xml.Append("<File>" + XmlEscaper.Escape(file.FileName) + "</File>");
                                                info.Append("Attachment=" + file.FileName + "|" + attachmentBase + "_" + attachmentIndex + "|" + fileExt + ";\n");
                                                file.SaveAsFile(tempFile + "_" + attachmentIndex);
                                                if (File.Exists(tempFile + "_" + attachmentIndex))
                                                {
                                                    Attachments.Add(tempFile + "_" + attachmentIndex);
                                                }
                                                System.Console.WriteLine("Attachment speichern hat nicht geklappt");
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        System.Console.WriteLine("Attachment speichern hat nicht geklappt!");
                                        AppSettings.WriteLog("" + this.Name + " Fehler beim Attachment speichern.");
                                    }
                                }
                                xml.Append("</Attachment>");
                            }
                        }
                        catch { }
                        xml.Append("</Appointment>");
                        // Both files are written and closed before attachments and item files are
                        // sent.
                        StreamWriter writer = new StreamWriter(tempFile + ".xtxt");
                        writer.Write(xml.ToString());
                        writer.Close();
                        writer = new StreamWriter(tempFile + ".xtxt.ipi");
                        writer.Write(info.ToString());
                        writer.Close();

                        // Attachments are uploaded first and each local copy is deleted right
                        // after its upload.
                        for (int uploadIndex = 0; uploadIndex < Attachments.Count; uploadIndex++)
                        {
                            serverConnection.UploadFileForImport((string)Attachments[uploadIndex], false, false);
                            try
                            {
                                File.Delete((string)Attachments[uploadIndex]);
                            }
                            catch (Exception exc)
                            {
                                System.Console.WriteLine(" Attachment nicht löschbar: " + exc.Message);
                            }
                        }

                        bool uploaded = ImportItemFile(tempFile);

                        System.IO.File.Delete(tempFile + ".xtxt");
                        System.IO.File.Delete(tempFile + ".xtxt.ipi");
                        // The key is recorded only for a new appointment whose hand-off succeeded;
                        // every other case shows the "updated" text.
                        if (uploaded && currentEntry.ImportedFiles.IndexOf(itemUnc) < 0)
                        {
                            currentEntry.ImportedFiles.Add(itemUnc);
                            logBox.Text = logLine + "   .... importiert.\n" + logBox.Text;
                            logBox.Refresh();
                        }
                        else
                        {
                            logBox.Text = logLine + "   .... aktualisiert!\n" + logBox.Text;
                            logBox.Refresh();
                        }
                    }
                }
            }
            // The recursion reuses doImport and includeSubfolders and appends "/" plus the
            // subfolder name to the path, so keys of nested items contain the whole path, e.g.
            // "Inbox/Projects/Old".
            if (includeSubfolders == true)
            {
                //Subfolder was also selected - open it
                Outlook.MAPIFolder subFolder = subFolders.GetFirst();
                // GetFirst and GetNext walk the Folders collection; GetNext returns null after the
                // last folder, ending the loop. Each subfolder's own Folders collection is passed
                // down, so the walk reaches every depth.
                while (subFolder != null)
                {
                    ImportFolderItems(subFolder, doImport, includeSubfolders, subFolder.Folders, folderPath + "/" + subFolder.Name);
                    subFolder = subFolders.GetNext();
                }
            }
        }

        // der Schlüssel, unter dem ein Outlook-Eintrag in ImportedFiles des Watch-Eintrags steht
        private string ItemUnc(string folderPath, string entryId)
        {
            // For computer "PC1", currentFolderId "7", folderPath "Inbox/Projects" and entryId
            // "ABC" this gives \\PC1\7\Inbox\Projects\ABC. The same string is looked up in
            // ImportedFiles and tmpToDeleteList, so both depend on computer name, folder ID and
            // path staying the same between runs.
            return "\\\\" + System.Windows.Forms.SystemInformation.ComputerName + "\\" + currentFolderId + "\\" + folderPath.Replace("/", "\\") + "\\" + entryId;
        }

        // im Client (RedDog) geht der Eintrag wie die Dateien per FTP mit seiner .ipi zum Server
        private bool ImportItemFile(string tempFile)
        {
            // When serverConnection is not Settings.ServerLink, both files are uploaded through
            // it, XML first. The && stops after a failed XML upload, so the .ipi is then not sent;
            // success means both calls returned 0.
            if (serverConnection != Settings.ServerLink)
            {
                return serverConnection.UploadFileForImport(tempFile + ".xtxt", false, false) == 0
                    && serverConnection.UploadFileForImport(tempFile + ".xtxt.ipi", false, false) == 0;
            }
            else
            {
                // Otherwise the files go straight to searchContext.ImportFile, the .ipi path
                // before the .xtxt path, with empty strings for the other arguments; its outcome
                // is not checked and the method reports true.
                searchContext.ImportFile("", tempFile + ".xtxt.ipi", tempFile + ".xtxt", "", "");
            }
            return true;
        }
    }
}

/*
 * Decides which context-menu items to show for a search result and carries out the actions those
 * items start: opening the file or Outlook item, opening its folder, replying or forwarding,
 * mailing the file, and launching follow-up searches. Each handler maps the selected tree node's
 * Tag through hitIndexes to a result index, fetches the AttachmentRecord from ResultLookup, and
 * reads named elements out of the record's Description with XmlText. Most handlers briefly switch
 * AppState.Connection's selected index to the record's ParentIndex to ask IsServerLocal, then put
 * the previous index back. The local flag chooses between using the stored path or Outlook entry
 * ID directly and downloading an archived copy over FTP into a temp file listed in tempFiles. The
 * two search handlers build a query string, hand it over through
 * ContactFilter.QueryBuilderQueryTextBox.Tag, and call OnSearchClick while autoSaveEnabled is
 * raised.
 */
namespace BrameRia.RedDog
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    using Outlook = global::Outlook;

    public partial class SearchForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the context menu items that fit the given record.
        /// </summary>
        private void ShowAttachmentMenus(AttachmentRecord record)
        {
            // Stays false for saved results, so they never get the local-only items such as
            // cutCommand or the local contact and note layouts.
            bool isLocal = false;
            string extension = "";
            // Saved results skip the connection lookup and build the extension from the record's
            // Tag. For example, Tag "PDF" gives ".pdf".
            if (!this.hasSavedResults)
            {
                // The connection's selected index is shared with the rest of the form. It is
                // swapped to the record's ParentIndex only so that IsServerLocal answers for the
                // server the record came from. It is then restored so the form's own selection is
                // unchanged.
                int previousIndex = AppState.Connection.GetSelectedIndex();
                AppState.Connection.SetSelectedIndex(record.ParentIndex);
                isLocal = AppState.Connection.IsServerLocal();
                AppState.Connection.SetSelectedIndex(previousIndex);
                extension = XmlText.ExtractXmlElement("Extension", record.Description);
            }
            else
            {
                isLocal = false;
                extension = "." + record.Tag.ToLower();
            }
            // Resets every item before the switch turns some back on. Without this, items shown
            // for the previously clicked record would stay visible. Of the items it resets, only
            // menuOpenFile stays visible, which is what an extension matching no case ends up
            // with.
            HideAllMenus();
            // An extension that is empty or just "." falls back to the text after the last dot in
            // FileName. For example, "report.final.doc" gives ".doc". A file name with no dot
            // leaves "", which matches no case.
            if (extension.Length < 2)
            {
                string fileName = XmlText.ExtractXmlElement("FileName", record.Description);
                int dotIndex = fileName.LastIndexOf(".");
                extension = dotIndex >= 0 ? fileName.Substring(dotIndex) : "";
            }
            // Its length splits the document case below. Three characters or fewer gives the
            // plain-file layout. A longer value gives the attachment layout, and OpenAttachment
            // uses such a name as the file path.
            string attachmentName = XmlText.UnescapeXml(XmlText.ExtractXmlElement("AttachmentName", record.Description));
            // The value is lower-cased before comparing, so ".PDF" and ".pdf" select the same
            // case.
            switch (extension.ToLower())
            {
                case ".doc":
                case ".xls":
                case ".rtf":
                case ".pdf":
                case ".ppt":
                case ".xml":
                case ".txt":
                case ".htm":
                case ".html":
                    // Live results get the full document layout, and copyCommand, menuOpenFolder
                    // and exitCommand are shown in both sub-branches. Saved results fall through
                    // to the short layout at the end of this case.
                    if (!this.hasSavedResults)
                    {
                        this.menuOpenFile.Visible = false;
                        this.menuOpenExternal.Visible = false;
                        this.menuOpenFolder.Visible = true;
                        this.exitCommand.Visible = true;
                        this.copyCommand.Visible = true;
                        // Plain-file layout: cutCommand appears only when the record's server is
                        // local, and menuViewItem is offered.
                        if (attachmentName.Length <= 3)
                        {
                            if (isLocal)
                            {
                                this.cutCommand.Visible = true;
                            }
                            this.menuViewItem.Visible = true;
                            this.menuShowItem.Visible = true;
                            this.menuMailSend.Visible = true;
                            this.menuSearchSender.Visible = false;
                            this.boldCommand.Visible = false;
                            this.italicCommand.Visible = false;
                            this.fitPageCommand.Visible = false;
                            this.menuForwardMail.Visible = false;
                            this.findCommand.Visible = false;
                            this.forwardMailCommand.Visible = false;
                            this.fontCommand.Visible = false;
                            this.colorCommand.Visible = false;
                            return;
                        }
                        // Attachment layout: menuOpenItemPath replaces menuViewItem, and
                        // cutCommand stays hidden even for local servers.
                        this.cutCommand.Visible = false;
                        this.menuOpenItemPath.Visible = true;
                        this.menuViewItem.Visible = false;
                        this.menuShowItem.Visible = true;
                        this.menuMailSend.Visible = true;
                        this.menuSearchSender.Visible = false;
                        this.boldCommand.Visible = false;
                        this.italicCommand.Visible = false;
                        this.fitPageCommand.Visible = false;
                        this.menuForwardMail.Visible = false;
                        this.findCommand.Visible = false;
                        this.forwardMailCommand.Visible = false;
                        this.fontCommand.Visible = false;
                        this.colorCommand.Visible = false;
                        return;
                    }
                    // Saved results only hide menuOpenFile and add the two formatting commands.
                    // Everything else keeps the reset state from HideAllMenus.
                    this.menuOpenFile.Visible = false;
                    this.alignRightCommand.Visible = true;
                    this.bulletCommand.Visible = true;
                    return;

                // Unlike the other labels, this one has no leading dot. The Tag form and the
                // FileName fallback always produce a string starting with ".", so only an
                // Extension element of exactly "xtxt" reaches this case.
                case "xtxt":
                    {
                        // Type names the kind of Outlook item and is compared lower-cased. Any
                        // value other than contact, note, task or appointment, and any record on a
                        // non-local server, keeps the mail-style set shown just below.
                        string itemType = XmlText.ExtractXmlElement("Type", record.Description);
                        this.menuOpenFile.Visible = false;
                        this.menuOpenExternal.Visible = false;
                        this.menuOpenFolder.Visible = true;
                        this.exitCommand.Visible = true;
                        // Copying is offered only when the record's server is local.
                        if (isLocal)
                        {
                            this.copyCommand.Visible = true;
                        }
                        this.cutCommand.Visible = false;
                        this.menuViewItem.Visible = false;
                        this.menuShowItem.Visible = true;
                        this.menuMailSend.Visible = false;
                        this.menuSearchSender.Visible = false;
                        this.boldCommand.Visible = true;
                        this.italicCommand.Visible = true;
                        this.fitPageCommand.Visible = true;
                        this.menuForwardMail.Visible = true;
                        this.findCommand.Visible = true;
                        this.forwardMailCommand.Visible = true;
                        // A local contact swaps the mail actions for font, color, alignLeft and
                        // menuShowDetails. This branch does not return, but the later checks need
                        // a different Type, so none of them can fire after it.
                        if (itemType.ToLower() == "contact" && isLocal)
                        {
                            this.fitPageCommand.Visible = false;
                            this.menuForwardMail.Visible = false;
                            this.findCommand.Visible = false;
                            this.forwardMailCommand.Visible = false;
                            this.fontCommand.Visible = true;
                            this.colorCommand.Visible = true;
                            this.alignLeftCommand.Visible = true;
                            this.menuShowDetails.Visible = true;
                            this.boldCommand.Visible = false;
                            this.italicCommand.Visible = false;
                        }
                        // Local notes, tasks and appointments all end with the same minimal menu:
                        // menuOpenFolder, exitCommand and copyCommand, with every item action
                        // hidden.
                        if (itemType.ToLower() == "note" && isLocal)
                        {
                            this.menuShowItem.Visible = false;
                            this.fitPageCommand.Visible = false;
                            this.menuForwardMail.Visible = false;
                            this.findCommand.Visible = false;
                            this.forwardMailCommand.Visible = false;
                            this.fontCommand.Visible = false;
                            this.colorCommand.Visible = false;
                            this.alignLeftCommand.Visible = false;
                            this.menuShowDetails.Visible = false;
                            this.boldCommand.Visible = false;
                            this.italicCommand.Visible = false;
                            this.alignCenterCommand.Visible = false;
                            return;
                        }
                        if (itemType.ToLower() == "task" && isLocal)
                        {
                            this.menuShowItem.Visible = false;
                            this.fitPageCommand.Visible = false;
                            this.menuForwardMail.Visible = false;
                            this.findCommand.Visible = false;
                            this.forwardMailCommand.Visible = false;
                            this.fontCommand.Visible = false;
                            this.colorCommand.Visible = false;
                            this.alignLeftCommand.Visible = false;
                            this.menuShowDetails.Visible = false;
                            this.boldCommand.Visible = false;
                            this.italicCommand.Visible = false;
                            this.alignCenterCommand.Visible = false;
                            return;
                        }
                        // Unlike the note and task branches this one does not return itself, but
                        // it reaches the same return straight after.
                        if (itemType.ToLower() == "appointment" && isLocal)
                        {
                            this.menuShowItem.Visible = false;
                            this.fitPageCommand.Visible = false;
                            this.menuForwardMail.Visible = false;
                            this.findCommand.Visible = false;
                            this.forwardMailCommand.Visible = false;
                            this.fontCommand.Visible = false;
                            this.colorCommand.Visible = false;
                            this.alignLeftCommand.Visible = false;
                            this.menuShowDetails.Visible = false;
                            this.boldCommand.Visible = false;
                            this.italicCommand.Visible = false;
                            this.alignCenterCommand.Visible = false;
                        }
                        return;
                    }
            }
        }

        /// <summary>
        /// Resets the context menu items to their default visibility.
        /// </summary>
        private void HideAllMenus()
        {
            // Baseline state shared by every call of ShowAttachmentMenus: menuOpenFile is visible
            // and every other item listed here is hidden. This includes menuSeparatorA and
            // indentCommand, which ShowAttachmentMenus does not set again.
            this.menuOpenFile.Visible = true;
            this.menuOpenExternal.Visible = false;
            this.menuOpenFolder.Visible = false;
            this.exitCommand.Visible = false;
            this.copyCommand.Visible = false;
            this.cutCommand.Visible = false;
            this.menuViewItem.Visible = false;
            this.menuShowItem.Visible = false;
            this.menuMailSend.Visible = false;
            this.menuOpenItemPath.Visible = false;
            this.menuSearchSender.Visible = false;
            this.boldCommand.Visible = false;
            this.italicCommand.Visible = false;
            this.menuShowDetails.Visible = false;
            this.fitPageCommand.Visible = false;
            this.menuForwardMail.Visible = false;
            this.findCommand.Visible = false;
            this.forwardMailCommand.Visible = false;
            this.fontCommand.Visible = false;
            this.colorCommand.Visible = false;
            this.alignLeftCommand.Visible = false;
            this.alignCenterCommand.Visible = false;
            this.alignRightCommand.Visible = false;
            this.bulletCommand.Visible = false;
            this.menuSeparatorA.Visible = false;
            this.indentCommand.Visible = false;
        }

        /// <summary>
        /// Forwards a tree selection to OpenSelectedNode, passing itemTree as the source control.
        /// </summary>
        private void OnTreeNodeSelected(object sender, System.EventArgs e)
        {
            this.OpenSelectedNode(this.itemTree, e);
        }

        /// <summary>
        /// Opens the selected attachment or Outlook item.
        /// </summary>
        private void OpenAttachment(object sender, System.EventArgs e)
        {
            string directory = "";
            string fileName = "";
            string filePath = "";
            string itemId = "";
            string itemType = "";
            string attachmentName = "";
            bool isLocal = false;

            // The node's Tag indexes hitIndexes, whose entry is the result index for ResultLookup.
            // Both values must be boxed ints or the casts throw. A null SelectedNode also throws
            // here.
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            if (!this.hasSavedResults)
            {
                // Read while the record's ParentIndex is selected; the previous selection is put
                // back straight after.
                isLocal = AppState.Connection.IsServerLocal();
                AppState.Connection.SetSelectedIndex(selectedIndex);
                // Directory and FileName are unescaped and joined with a backslash. For example,
                // "C:\Docs" and "a.pdf" give "C:\Docs\a.pdf". An AttachmentName longer than three
                // characters replaces that path entirely.
                directory = XmlText.UnescapeXml(XmlText.ExtractXmlElement("Directory", record.Description));
                fileName = XmlText.UnescapeXml(XmlText.ExtractXmlElement("FileName", record.Description));
                filePath = directory + @"\" + fileName;
                // The length of the ID decides the branch below. Under 3 characters means a file
                // is opened; over 3 means an Outlook item is opened. An ID of exactly 3 characters
                // takes neither branch.
                itemId = XmlText.ExtractXmlElement("TheID", record.Description);
                itemType = XmlText.ExtractXmlElement("Type", record.Description);
                attachmentName = XmlText.UnescapeXml(XmlText.ExtractXmlElement("AttachmentName", record.Description));
                if (attachmentName.Length > 3)
                {
                    filePath = attachmentName;
                }
            }
            else
            {
                isLocal = false;
                // Saved results carry a complete path in Name, handed straight to Process.Start so
                // the shell opens it with the default program.
                filePath = record.Name;
                Process.Start(filePath);
                return;
            }
            // File branch. A local file that exists opens in place. A local path that does not
            // exist opens nothing, because the Outlook branch needs an ID over 3 characters.
            // Non-local records download the archived copy instead.
            if ((filePath.Length > 3) && (itemId.Length < 3))
            {
                if (File.Exists(filePath))
                {
                    if (isLocal)
                    {
                        Process.Start(filePath);
                        return;
                    }
                }
                if (!isLocal)
                {
                    try
                    {
                        AppState.Connection.ConnectFTPServer();
                        // GetTempFileName creates an empty .tmp file. It is deleted, and its name
                        // is reused with the attachment's extension so the shell picks the
                        // matching program. For example, "tmp1A2B.tmp" with "a.pdf" becomes
                        // "tmp1A2B.pdf".
                        string tempPath = Path.GetTempFileName();
                        File.Delete(tempPath);
                        int lastDocId = resultIndex;
                        int dotIndex = fileName.LastIndexOf('.');
                        string fileExtension = dotIndex >= 0 ? fileName.Substring(dotIndex) : "";
                        tempPath = tempPath.Replace(".tmp", fileExtension);
                        // The renamed path can already exist from an earlier run, so it is removed
                        // before downloading into it.
                        if (File.Exists(tempPath))
                        {
                            File.Delete(tempPath);
                        }
                        int docId = lastDocId;
                        // The archive name is the result index, then "_org", then the extension.
                        // For example, index 42 with ".pdf" gives "42_org.pdf".
                        string archiveName = docId.ToString() + "_org" + fileExtension;
                        bool fileFromServerArchive = AppState.Connection.GetFileFromServerArchive(archiveName, tempPath, false);
                        // The FTP connection is closed only after a successful download.
                        if (fileFromServerArchive)
                        {
                            AppState.Connection.CloseFTPServer();
                        }
                        if (fileFromServerArchive)
                        {
                            // The downloaded copy is recorded in tempFiles before it is opened.
                            this.tempFiles.Add(tempPath);
                            Process.Start(tempPath);
                            return;
                        }
                        // Reached only when GetFileFromServerArchive returns false. The message
                        // text comes from the form's resources.
                        MessageBox.Show(resources.GetString("frmSearchDlgXP.ErrorWhileDownload"));
                    }
                    catch (Exception exception)
                    {
                        // Any exception during connect, download or open is logged with the form's
                        // Name and not rethrown, so the menu action just ends.
                        AppState.WriteLog(base.Name + " " + exception.Message);
                    }
                }
            }
            if (itemId.Length > 3)
            {
                // Outlook items open only for records whose server is local. Each type starts an
                // Outlook Application and looks the item up by entry ID in the MAPI namespace
                // without a store ID. If the item is not of the expected type, the cast throws.
                if (isLocal)
                {
                    if (itemType.ToLower() == "contact")
                    {
                        Outlook.Application contactApplication = new Outlook.ApplicationClass();
                        Outlook.NameSpace contactNamespace = contactApplication.GetNamespace("MAPI");
                        Outlook.ContactItem contact = null;
                        contact = (Outlook.ContactItem)contactNamespace.GetItemFromID(itemId, null);
                        contact.Display(false);
                        return;
                    }
                    if (itemType.ToLower() == "note")
                    {
                        Outlook.Application noteApplication = new Outlook.ApplicationClass();
                        Outlook.NameSpace noteNamespace = noteApplication.GetNamespace("MAPI");
                        Outlook.NoteItem note = null;
                        note = (Outlook.NoteItem)noteNamespace.GetItemFromID(itemId, null);
                        // A note is displayed modally, so Save runs only after the user closes the
                        // note window.
                        note.Display(true);
                        note.Save();
                        return;
                    }
                    if (itemType.ToLower() == "task")
                    {
                        Outlook.Application taskApplication = new Outlook.ApplicationClass();
                        Outlook.NameSpace taskNamespace = taskApplication.GetNamespace("MAPI");
                        Outlook.TaskItem task = null;
                        task = (Outlook.TaskItem)taskNamespace.GetItemFromID(itemId, null);
                        task.Display(false);
                        return;
                    }
                    if (itemType.ToLower() == "appointment")
                    {
                        Outlook.Application appointmentApplication = new Outlook.ApplicationClass();
                        Outlook.NameSpace appointmentNamespace = appointmentApplication.GetNamespace("MAPI");
                        Outlook.AppointmentItem appointment = null;
                        appointment = (Outlook.AppointmentItem)appointmentNamespace.GetItemFromID(itemId, null);
                        appointment.Display(false);
                        return;
                    }
                    // Any Type other than the four named ones is treated as a mail item.
                    Outlook.Application mailApplication = new Outlook.ApplicationClass();
                    Outlook.NameSpace mailNamespace = mailApplication.GetNamespace("MAPI");
                    Outlook.MailItem mail = null;
                    mail = (Outlook.MailItem)mailNamespace.GetItemFromID(itemId, null);
                    mail.Display(false);
                }
            }
        }

        /// <summary>
        /// Opens the folder of the selected attachment in Explorer.
        /// </summary>
        private void OpenAttachmentFolder(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            // Directories of two characters or fewer are ignored. Double quotes are stripped and
            // the whole path is wrapped in quotes, so a path with spaces reaches explorer as one
            // argument.
            string path = XmlText.ExtractXmlElement("Directory", record.Description);
            if (path.Length > 2)
            {
                Process.Start("explorer", "\"" + path.Replace("\"", "") + "\"");
            }
        }

        /// <summary>
        /// Opens the Outlook item that a mail attachment record points to. The entry ID comes from
        /// MailAttachment, and AttachmentParent chooses the item type in the same way
        /// OpenAttachment uses Type. It acts only when the ID is longer than 3 characters and the
        /// record's server is local; unrecognised parent types are opened as mail.
        /// </summary>
        private void OpenMailAttachment(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            bool isLocal = AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.UnescapeXml(XmlText.ExtractXmlElement("MailAttachment", record.Description));
            string parentType = XmlText.UnescapeXml(XmlText.ExtractXmlElement("AttachmentParent", record.Description));
            if (itemId.Length > 3 && isLocal)
            {
                if (parentType.ToLower() == "contact")
                {
                    Outlook.Application contactApplication = new Outlook.ApplicationClass();
                    Outlook.NameSpace contactNamespace = contactApplication.GetNamespace("MAPI");
                    Outlook.ContactItem contact = null;
                    contact = (Outlook.ContactItem)contactNamespace.GetItemFromID(itemId, null);
                    contact.Display(false);
                    return;
                }
                if (parentType.ToLower() == "note")
                {
                    Outlook.Application noteApplication = new Outlook.ApplicationClass();
                    Outlook.NameSpace noteNamespace = noteApplication.GetNamespace("MAPI");
                    Outlook.NoteItem note = null;
                    note = (Outlook.NoteItem)noteNamespace.GetItemFromID(itemId, null);
                    // Modal display, so the note is saved only after its window closes.
                    note.Display(true);
                    note.Save();
                    return;
                }
                if (parentType.ToLower() == "task")
                {
                    Outlook.Application taskApplication = new Outlook.ApplicationClass();
                    Outlook.NameSpace taskNamespace = taskApplication.GetNamespace("MAPI");
                    Outlook.TaskItem task = null;
                    task = (Outlook.TaskItem)taskNamespace.GetItemFromID(itemId, null);
                    task.Display(false);
                    return;
                }
                if (parentType.ToLower() == "appointment")
                {
                    Outlook.Application appointmentApplication = new Outlook.ApplicationClass();
                    Outlook.NameSpace appointmentNamespace = appointmentApplication.GetNamespace("MAPI");
                    Outlook.AppointmentItem appointment = null;
                    appointment = (Outlook.AppointmentItem)appointmentNamespace.GetItemFromID(itemId, null);
                    appointment.Display(false);
                    return;
                }
                Outlook.Application mailApplication = new Outlook.ApplicationClass();
                Outlook.NameSpace mailNamespace = mailApplication.GetNamespace("MAPI");
                Outlook.MailItem mail = null;
                mail = (Outlook.MailItem)mailNamespace.GetItemFromID(itemId, null);
                mail.Display(false);
            }
        }

        /// <summary>
        /// Opens an unsent reply to the mail whose entry ID is in TheID. It needs an ID longer than
        /// 2 characters and a local server. The looked-up item must be a MailItem or the cast
        /// throws.
        /// </summary>
        private void ReplyToMail(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            bool isLocal = AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            if (itemId.Length > 2 && isLocal)
            {
                Outlook.Application application = new Outlook.ApplicationClass();
                Outlook.NameSpace mapi = application.GetNamespace("MAPI");
                Outlook.MailItem mail = null;
                Outlook.MailItem reply = null;
                mail = (Outlook.MailItem)mapi.GetItemFromID(itemId, null);
                reply = mail.Reply();
                reply.Display(false);
            }
        }

        /// <summary>
        /// Same lookup and checks as ReplyToMail, but the draft replies to all recipients of the
        /// original mail.
        /// </summary>
        private void ReplyAllToMail(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            bool isLocal = AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            if (itemId.Length > 2 && isLocal)
            {
                Outlook.Application application = new Outlook.ApplicationClass();
                Outlook.NameSpace mapi = application.GetNamespace("MAPI");
                Outlook.MailItem mail = null;
                Outlook.MailItem reply = null;
                mail = (Outlook.MailItem)mapi.GetItemFromID(itemId, null);
                reply = mail.ReplyAll();
                reply.Display(false);
            }
        }

        /// <summary>
        /// Same lookup and checks as ReplyToMail, but opens a forward draft for the user to
        /// address.
        /// </summary>
        private void ForwardMail(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            bool isLocal = AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            if (itemId.Length > 2 && isLocal)
            {
                Outlook.Application application = new Outlook.ApplicationClass();
                Outlook.NameSpace mapi = application.GetNamespace("MAPI");
                Outlook.MailItem mail = null;
                Outlook.MailItem forward = null;
                mail = (Outlook.MailItem)mapi.GetItemFromID(itemId, null);
                forward = mail.Forward();
                forward.Display(false);
            }
        }

        /// <summary>
        /// Opens a new mail draft with the selected file attached. The path is built as in
        /// OpenAttachment: Directory plus FileName, replaced by an AttachmentName longer than three
        /// characters. Local records attach that path directly. Non-local records first download
        /// the archived copy into a temp file and attach that copy.
        /// </summary>
        private void SendAttachmentByMail(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            bool isLocal = AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string directory = XmlText.UnescapeXml(XmlText.ExtractXmlElement("Directory", record.Description));
            string fileName = XmlText.UnescapeXml(XmlText.ExtractXmlElement("FileName", record.Description));
            string filePath = directory + @"\" + fileName;
            string attachmentName = XmlText.UnescapeXml(XmlText.ExtractXmlElement("AttachmentName", record.Description));
            if (attachmentName.Length > 3)
            {
                filePath = attachmentName;
            }
            if (isLocal)
            {
                Outlook.Application application = new Outlook.ApplicationClass();
                application.GetNamespace("MAPI");
                Outlook.MailItem mail = (Outlook.MailItem)application.CreateItem(Outlook.OlItemType.olMailItem);
                // The recipient is left empty for the user to fill in, and the file name becomes
                // the subject.
                mail.To = "";
                mail.Subject = fileName;
                object attachmentType = 1;
                // The last argument is the display name, so the attachment shows as the original
                // file name rather than its path.
                mail.Attachments.Add(filePath, attachmentType, 1, fileName);
                mail.Display(false);
            }
            if (!isLocal)
            {
                AppState.Connection.ConnectFTPServer();
                // Same temp-file and archive-name scheme as in OpenAttachment. For example, index
                // 7 with "a.xls" downloads "7_org.xls" into a temp path ending ".xls".
                string tempPath = Path.GetTempFileName();
                File.Delete(tempPath);
                int lastDocId = resultIndex;
                int dotIndex = fileName.LastIndexOf('.');
                string fileExtension = dotIndex >= 0 ? fileName.Substring(dotIndex) : "";
                tempPath = tempPath.Replace(".tmp", fileExtension);
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }
                int docId = lastDocId;
                string archiveName = docId.ToString() + "_org" + fileExtension;
                bool fileFromServerArchive = AppState.Connection.GetFileFromServerArchive(archiveName, tempPath, false);
                if (fileFromServerArchive)
                {
                    AppState.Connection.CloseFTPServer();
                }
                if (fileFromServerArchive)
                {
                    this.tempFiles.Add(tempPath);
                    Outlook.Application archiveApplication = new Outlook.ApplicationClass();
                    archiveApplication.GetNamespace("MAPI");
                    Outlook.MailItem archiveMail = (Outlook.MailItem)archiveApplication.CreateItem(Outlook.OlItemType.olMailItem);
                    archiveMail.To = "";
                    archiveMail.Subject = fileName;
                    object archiveAttachmentType = 1;
                    // The temp copy is attached under the original file name, so the recipient
                    // does not see the temp name.
                    archiveMail.Attachments.Add(tempPath, archiveAttachmentType, 1, fileName);
                    archiveMail.Display(false);
                    return;
                }
                // Shown only when the archive download returns false; no draft is opened in that
                // case.
                MessageBox.Show(resources.GetString("frmSearchDlgXP.ErrorWhileDownload"));
            }
        }

        /// <summary>
        /// Starts a mail to a contact, looked up by TheID with no local-server or ID-length check.
        /// Email1Address is used unless it is under 2 characters, in which case Email2Address is
        /// tried. If neither address reaches 2 characters, nothing opens.
        /// </summary>
        private void EmailContact(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            Outlook.Application application = new Outlook.ApplicationClass();
            Outlook.NameSpace mapi = application.GetNamespace("MAPI");
            Outlook.ContactItem contact = null;
            contact = (Outlook.ContactItem)mapi.GetItemFromID(itemId, null);
            string email = contact.Email1Address.ToString();
            if (email.Length < 2)
            {
                email = contact.Email2Address.ToString();
            }
            if (email.Length >= 2)
            {
                // The contact is closed discarding changes before the draft opens, and the draft
                // is addressed only to the chosen address.
                contact.Close(Outlook.OlInspectorClose.olDiscard);
                Outlook.MailItem mail = (Outlook.MailItem)application.CreateItem(Outlook.OlItemType.olMailItem);
                mail.To = email;
                mail.Display(false);
            }
        }

        /// <summary>
        /// Looks up the contact by TheID, opens a mail draft that carries it as a vCard, then
        /// closes the contact without saving. Like EmailContact, it does not check the server or
        /// the ID length.
        /// </summary>
        private void ForwardContactAsVcard(object sender, System.EventArgs e)
        {
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            Outlook.Application application = new Outlook.ApplicationClass();
            Outlook.NameSpace mapi = application.GetNamespace("MAPI");
            Outlook.ContactItem contact = null;
            contact = (Outlook.ContactItem)mapi.GetItemFromID(itemId, null);
            Outlook.MailItem mail = contact.ForwardAsVcard();
            mail.Display(false);
            contact.Close(Outlook.OlInspectorClose.olDiscard);
        }

        private void SearchBySender(object sender, System.EventArgs e)
        {
            // The wait cursor covers the contact lookup and the search and is reset at the end.
            this.Cursor = Cursors.WaitCursor;
            char[] separator = new char[] { ';', ':', '?', '!', ' ', '\t', '\n', '\r', ',', '(', ')', '[', ']', '{', '}' };
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string itemId = XmlText.ExtractXmlElement("TheID", record.Description);
            Outlook.Application application = new Outlook.ApplicationClass();
            Outlook.NameSpace mapi = application.GetNamespace("MAPI");
            Outlook.ContactItem contact = null;
            contact = (Outlook.ContactItem)mapi.GetItemFromID(itemId, null);
            string email = contact.Email1Address;
            string fullName = contact.LastNameAndFirstName;
            // The name is split on punctuation and whitespace, and only parts longer than 2
            // characters become terms. For example, "Alpha, Bo" splits into "Alpha", "" and "Bo",
            // so only "Alpha" is kept.
            string[] nameParts = fullName.Split(separator);
            string senderTerms = "";
            int termCount = 0;
            for (int i = 0; i < nameParts.Length; i++)
            {
                if (nameParts[i].Length > 2)
                {
                    if (termCount > 0)
                    {
                        senderTerms = senderTerms + " and ";
                    }
                    // Terms are joined with " and ", so every kept name part must match the sender
                    // name. For example: "Sendername=Alpha and Sendername=Gamma".
                    senderTerms = senderTerms + "Sendername=" + nameParts[i];
                    termCount++;
                }
            }
            // The name terms are grouped and combined with OR against the address as sender name
            // and as recipient. For example: "select rootparent where ((Sendername=Alpha) or
            // sendername=E) or to=E", where E is Email1Address.
            string query = "select rootparent where ((" + senderTerms + ") or sendername=" + email + ") or to=" + email;
            contact.Close(Outlook.OlInspectorClose.olDiscard);
            this.autoSaveEnabled = true;
            // The query is passed to OnSearchClick through the Tag of the query box, with
            // autoSaveEnabled raised. Both are reset afterwards so later searches started by other
            // means do not reuse them.
            this.ContactFilter.QueryBuilderQueryTextBox.Tag = query;
            this.OnSearchClick(null, null);
            this.ContactFilter.QueryBuilderQueryTextBox.Tag = "";
            this.autoSaveEnabled = false;
            this.Cursor = Cursors.Default;
        }

        private void SearchBySubject(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // Also splits on '-' and '.', which the sender search does not.
            char[] separator = new char[] { ';', ':', '?', '!', ' ', '\t', '\n', '\r', ',', '(', ')', '[', ']', '{', '}', '-', '.' };
            int resultIndex = (int)this.hitIndexes[(int)this.itemTree.SelectedNode.Tag];
            AttachmentRecord record = (AttachmentRecord)ResultLookup.GetByIndex(resultIndex);
            int selectedIndex = AppState.Connection.GetSelectedIndex();
            AppState.Connection.SetSelectedIndex(record.ParentIndex);
            AppState.Connection.IsServerLocal();
            AppState.Connection.SetSelectedIndex(selectedIndex);
            string subject = XmlText.ExtractXmlElement("Subject", record.Description);
            // First pass: keep words longer than 2 characters, joined with spaces. For example,
            // "Re: Q3-report.final" gives "report final", because "Re" and "Q3" are too short.
            string[] words = subject.Split(separator);
            string terms = "";
            int termCount = 0;
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length > 2)
                {
                    if (termCount > 0)
                    {
                        terms = terms + " ";
                    }
                    terms = terms + words[i];
                    termCount++;
                }
            }
            string joinedWords = terms;
            bool changed = false;
            // NormalizeQuery runs on the joined words. Its result is split again and re-filtered,
            // since normalising can change the words or their lengths.
            string normalized = this.NormalizeQuery(joinedWords, out changed, false);
            words = normalized.Split(separator);
            termCount = 0;
            terms = "";
            for (int i = 0; i < words.Length; i++)
            {
                if (words[i].Length > 2)
                {
                    if (termCount > 0)
                    {
                        terms = terms + " and ";
                    }
                    // Every kept word becomes a Subject term joined with " and ". For example,
                    // "report final" gives "Subject=report and Subject=final".
                    terms = terms + "Subject=" + words[i];
                    termCount++;
                }
            }
            string query = "select rootparent where " + terms;
            this.autoSaveEnabled = true;
            // Passed to OnSearchClick the same way as in SearchBySender, with the query and
            // autoSaveEnabled reset once the search returns.
            this.ContactFilter.QueryBuilderQueryTextBox.Tag = query;
            this.OnSearchClick(null, null);
            this.ContactFilter.QueryBuilderQueryTextBox.Tag = "";
            this.autoSaveEnabled = false;
            this.Cursor = Cursors.Default;
        }
    }
}

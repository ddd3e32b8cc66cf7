/*
 * Runs the path-selection and import step of a tabbed wizard form. The user adds folder paths, or
 * mailbox folder paths with an "email:" prefix, to the shared ImportRegistry.watchEntries list and
 * ticks them on or off. RunImport then walks every enabled entry. For each folder file it writes a
 * temporary key=value descriptor and passes both to an AutoImporter. Mailbox folders go through
 * ImportOutlookFolder. For both, previously imported items that have vanished are reported to the
 * server for removal, then the index is built and settings and registry are saved. Both list boxes
 * mirror registry order by index, isLoading guards check events during rebuilds, and
 * btnConfirm.Tag chooses what RunImport does.
 */
namespace BrameRia.FileWatcher
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Management;
    using System.Resources;
    using System.Windows.Forms;

    public partial class FirstImportForm : Form
    {
        /// <summary>
        /// Toggles Enabled on the registry entry at the clicked row, so lstImportJobs must hold
        /// entries in the same order as ImportRegistry.watchEntries. The handler flips the stored
        /// value rather than reading e.NewValue. The check mark and Enabled therefore stay in step
        /// only if programmatic check changes happen while isLoading is true, as AddPath arranges.
        /// The changed entry is written back into the same slot with SetByIndex.
        /// </summary>
        private void OnPathItemChecked(object sender, ItemCheckEventArgs e)
        {
            int index = e.Index;
            if (!this.isLoading)
            {
                ImportRegistry.WatchEntry entry = (ImportRegistry.WatchEntry) ImportRegistry.watchEntries.GetByIndex(index);
                entry.Enabled = !entry.Enabled;
                ImportRegistry.watchEntries.SetByIndex(index, entry);
            } 
        }

        /// <summary>
        /// Validates the typed path against existing entries, adds it as a mailbox entry (type 1)
        /// or a folder entry (type 0), then rebuilds both list boxes from the registry.
        /// </summary>
        private void AddPath(object sender, EventArgs e)
        {
            string path = this.pathTextBox.Text;
            // An empty text box adds nothing and leaves the lists untouched.
            if (path == "") { return; }
            for (int i = 0; i < ImportRegistry.watchEntries.Count; i++) {
                ImportRegistry.WatchEntry entry = (ImportRegistry.WatchEntry) ImportRegistry.watchEntries.GetByIndex(i);
                // Appending a backslash to both sides still matches only identical strings,
                // compared case-sensitively. An exact duplicate therefore ends the method before
                // anything is added or rebuilt.
                if (entry.PathToWatch + @"\" == path + @"\") {
                    Console.WriteLine("Volltreffer schon drin !");
                    return;
                } 
                // Plain substring test: with an existing "C:\Data\Mail" and a new "C:\Data", row i
                // of lstJobNames gets a hint appended. Row i is assumed to show entry i.
                if (entry.PathToWatch.IndexOf(path) > -1) {
                    Console.WriteLine("Treffer bei " + path + " in " + entry.PathToWatch);
                    string label = (string) this.lstJobNames.Items[i];
                    label = label + "    ( evtl. durch die Einstellung \"Inklusive Unterordner\" bei anderen Pfaden unnötig! )";
                    this.lstJobNames.Items[i] = label;
                } 
                // The trailing backslash keeps "C:\Database" from counting as inside "C:\Data". A
                // new "C:\Data\Mail" under an existing "C:\Data" that has ExploreSubStructure set
                // is rejected. Rows checked earlier in this loop may already carry the hint when
                // this return happens.
                if ((path.IndexOf(entry.PathToWatch + @"\") > -1) && entry.ExploreSubStructure) {
                    Console.WriteLine("Treffer bei " + entry.PathToWatch + " in " + path);
                    return;
                } 
            } 
            // The length check makes Substring(0, 6) safe, and ToLower makes the prefix
            // case-insensitive. Backslashes become '/' because RunImport's mailbox branch splits
            // item names on '/'. The key is checked again after this change because the loop above
            // compared the raw text.
            if ((path.Length > 5) && (path.Substring(0, 6).ToLower() == "email:")) {
                path = path.Replace(@"\", "/");
                if (ImportRegistry.watchEntries.IndexOfKey(path) > -1) { return; }
                ImportRegistry.AddEntry(path, 1);
                this.isLoading = true;
                this.lstImportJobs.SelectedIndex = this.lstImportJobs.Items.Add(path, true);
                this.isLoading = false;
                this.lstJobNames.Items.Add(path);
            }
            else if (Directory.Exists(path)) {
                ImportRegistry.AddEntry(path, 0);
                this.isLoading = true;
                this.lstImportJobs.SelectedIndex = this.lstImportJobs.Items.Add(path, true);
                this.isLoading = false;
                this.lstJobNames.Items.Add(path);
            } else {
                MessageBox.Show(this.resourceManager.GetString("FirstImport.ThePath") + path + this.resourceManager.GetString("FirstImport.DoesntExists"), "FileWatcher");
            } 
            // The rebuild makes row order match watchEntries index order, which OnPathItemChecked
            // and OnPathListSelectedIndexChanged rely on. It also replaces any hint labels set
            // above with plain paths. isLoading is held around each checked Add so
            // OnPathItemChecked ignores check events raised while loading.
            this.lstJobNames.Items.Clear();
            this.lstImportJobs.Items.Clear();
            for (int j = 0; j < ImportRegistry.watchEntries.Count; j++) {
                ImportRegistry.WatchEntry entry = (ImportRegistry.WatchEntry) ImportRegistry.watchEntries.GetByIndex(j);
                this.lstJobNames.Items.Add(entry.PathToWatch);
                this.isLoading = true;
                this.lstImportJobs.SelectedIndex = this.lstImportJobs.Items.Add(entry.PathToWatch, entry.Enabled);
                this.isLoading = false;
            } 
        }

        private void OnAddPathClick(object sender, EventArgs e)
        {
            this.AddPath(null, null);
        }

        /// <summary>
        /// Keeps the checkbox list's selection on the same row as the name list, which works
        /// because both are filled in registry order.
        /// </summary>
        private void OnPathListSelectedIndexChanged(object sender, EventArgs e)
        {
            this.lstImportJobs.SelectedIndex = this.lstJobNames.SelectedIndex;
        }

        /// <summary>
        /// RunImport reads overallProgress and fileProgress throughout, so the caller's bars are
        /// stored before the run starts.
        /// </summary>
        public void SetProgressBars(object sender, EventArgs e, ProgressBar overall, ProgressBar file)
        {
            this.overallProgress = overall;
            this.fileProgress = file;
            this.RunImport(null, null);
        }

        /// <summary>
        /// Either hands the work to a server or runs the whole local import. The local path covers
        /// scanning, importing, the removal sweep, index building and saving, and it leaves the
        /// form closed. The UI is kept alive by Application.DoEvents calls rather than a worker
        /// thread.
        /// </summary>
        public void RunImport(object sender, EventArgs e)
        {
            // im Client (RedDog): die Dateien per FTP mit .ipi zum Server, der sie dann selbst importiert
            if (this.serverConnection != DalbeLia.SearchServer.Settings.ServerLink) {
                // When serverConnection is not the Settings.ServerLink instance, the counter is
                // reset, RunFirstImport does the transfer and the server is told to start its
                // auto-importer. Nothing below runs in that case.
                AppSettings.processedCount = 0;
                this.RunFirstImport(sender, e);
                this.serverConnection.ResetServerParameter();
                this.serverConnection.AddServerParameter("cmd", "_g10startautoimporter");
                this.serverConnection.HttpAutoRequest(this.serverConnection.GetServerCall());
                return;
            }
            // A new AutoImporter is created, initialised and opened for this run. `now` is taken
            // before Open, so the reported duration includes opening, importing and indexing.
            this.btnCancel.Enabled = true;
            IsImportInProgress = true;
            this.searchContext = new DalbeLia.SearchServer.AutoImporter();
            this.searchContext.Initialize();
            DateTime now = DateTime.Now;
            this.searchContext.Open();
            // The connection's selected index is saved here, forced to 0 during the run and
            // restored near the end.
            int selectedIndex = this.serverConnection.GetSelectedIndex();
            bool interrupted = false;
            // Tag 1 and Tag 3 run the import. Tag 3 also keeps the log across entries and skips
            // the final summary. Any other Tag value goes to the else branch, which saves and
            // closes.
            if ((Convert.ToInt32(this.btnConfirm.Tag) == 1) || (Convert.ToInt32(this.btnConfirm.Tag) == 3)) {
                AppSettings.processedCount = 0;
                AppSettings.errorCount = 0;
                this.serverConnection.SetSelectedIndex(0);
                this.logBox.Text = "";
                if (Convert.ToInt32(this.btnConfirm.Tag) == 3) { this.logBox.Text = this.resourceManager.GetString("FirstImport.IndexUpdateStarting"); this.logBox.Refresh(); Application.DoEvents(); }
                // Logs in only if the current login is not OK, so repeated runs reuse an existing
                // session.
                if (!this.serverConnection.IsServerLoginOK()) {
                    this.serverConnection.ServerAutoLogin();
                }
                // Navigation and browse buttons are disabled because the DoEvents calls inside the
                // loop let clicks through while the import is running.
                this.Cursor = Cursors.WaitCursor;
                this.btnBrowseFolder.Enabled = false;
                this.fileProgress.Visible = true;
                this.overallProgress.Visible = true;
                this.overallProgress.Enabled = true;
                this.fileProgress.Enabled = true;
                this.btnConfirm.Enabled = false;
                this.backButton.Enabled = false;
                this.btnNextStep.Enabled = false;
                // The FTP connection opened here is closed after the entry loop only when the run
                // was not interrupted.
                this.serverConnection.ConnectFTPServer();
                this.overallProgress.Minimum = 0;
                this.overallProgress.Value = 0;
                // With 3 entries Maximum is 4 and Value runs 1 to 3, so it stays in range. The
                // guard below raises Maximum if the entry count grows during the loop.
                this.overallProgress.Maximum = ImportRegistry.watchEntries.Count + 1;
                for (int i = 0; i < ImportRegistry.watchEntries.Count; i++) {
                    this.currentIndex = i;
                    this.currentEntry = (ImportRegistry.WatchEntry) ImportRegistry.watchEntries.GetByIndex(i);
                    if ((i + 1) > this.overallProgress.Maximum) {
                        this.overallProgress.Maximum++;
                    }
                    this.overallProgress.Value = i + 1;
                    // Disabled entries do no work but are still written back unchanged at the end
                    // of the iteration.
                    if (this.currentEntry.Enabled) {
                        if (this.currentEntry.WatchType == 0) {
                            try
                            {
                                string entryPath = this.currentEntry.PathToWatch;
                                // The root is upper-cased ("c:\docs" gives "C:\") before checking
                                // that the drive exists. A missing drive leads to the notice
                                // branch, whose continue skips this entry's write-back.
                                string driveRoot = Path.GetPathRoot(entryPath).ToUpper();
                                if (DalbeLia.SearchServer.ServerUtilities.DriveExists(driveRoot))
                                {
                                    // WorkingList is cleared so the loop below sees only what
                                    // ScanFolder gathers for this entry. The extension filter and
                                    // the subfolder flag come from the entry.
                                    this.WorkingList.Clear();

                                    string extensionFilter = this.BuildExtensionFilter(this.currentEntry);
                                    this.ScanFolder(this.currentEntry.PathToWatch, true, this.currentEntry.ExploreSubStructure, extensionFilter);

                                    // Each entry starts with an empty log except in Tag 3 mode,
                                    // where lines accumulate across entries.
                                    if (Convert.ToInt32(this.btnConfirm.Tag) != 3) { this.logBox.Text = ""; }
                                    this.fileProgress.Minimum = 0;
                                    // The outer try around each file keeps one failing file from
                                    // stopping the loop; its error is only logged.
                                    for (int j = 0; j < this.WorkingList.Count; j++)
                                    {
                                        bool succeeded = true;
                                        try
                                        {
                                            Application.DoEvents();
                                            // The counter rises before any work, so the summary's
                                            // imported count includes files that later failed.
                                            AppSettings.processedCount++;
                                            // Maximum is Count - 1 and Value is j, which runs from
                                            // 0 to Count - 1, so it always fits. With one file,
                                            // Maximum and Value are both 0.
                                            this.fileProgress.Maximum = this.WorkingList.Count - 1;
                                            if (j > this.fileProgress.Maximum) {
                                                this.fileProgress.Maximum++;
                                            }
                                            this.fileProgress.Value = j;
                                            string displayName = (string)this.WorkingList[j];
                                            this.logBox.Refresh();
                                            string ipiFile = "";
                                            string sourceFile = "";
                                            try
                                            {
                                                sourceFile = (string)this.WorkingList[j];
                                                FileInfo fileInfo = new FileInfo(sourceFile);

                                                DateTime dcreate     = fileInfo.CreationTimeUtc;
                                                DateTime dlwtl       = fileInfo.LastWriteTime;
                                                DateTime dlwutc      = fileInfo.LastWriteTimeUtc;
                                                string extension     = fileInfo.Extension;

                                                string actualfile    = fileInfo.Name;
                                                // Names over 210 characters keep their first 60
                                                // characters, drop characters 60 to 99, and keep the
                                                // rest. A 250-character name becomes 60 + 150 = 210
                                                // characters.
                                                if (actualfile.Length > 210)
                                                    actualfile = actualfile.Substring(0, 60) + actualfile.Substring(100);
                                                string actualdir     = fileInfo.DirectoryName;

                                                // GetTempFileName creates an empty, uniquely named
                                                // file, which becomes the descriptor for this one
                                                // source file.
                                                ipiFile = System.IO.Path.GetTempFileName(); //unique TempFile

                                                System.IO.StreamWriter sw =
                                                    new System.IO.StreamWriter(ipiFile);
                                                // Each line is Key=value; with a trailing semicolon.
                                                // Created comes from the UTC creation time and
                                                // LastWrite from local time. Dates use
                                                // DateTime.ToString, so their format follows the
                                                // current culture.
                                                sw.WriteLine("ImportedFrom=" + SystemInformation.ComputerName + ";");
                                                sw.WriteLine("Type=Office;");
                                                sw.WriteLine("Modus=Import;");
                                                sw.WriteLine("Created=" + dcreate.ToString() + ";");
                                                sw.WriteLine("LastWrite=" + dlwtl.ToString() + ";");
                                                sw.WriteLine("LastWriteUTC=" + dlwutc.ToString() + ";");
                                                sw.WriteLine("Directory=" + actualdir + ";");
                                                sw.WriteLine("FileName=" + actualfile + ";");
                                                // The UNC form of the path is written next to the
                                                // local directory and file name.
                                                string fileonlink = BrameRia.Fileshares.FileShareHelper.ConvertLocalPathToUNCPath(sourceFile);
                                                sw.WriteLine("FileUNC=" + fileonlink + ";");
                                                sw.WriteLine("Extension=" + extension + ";");
                                                // The entry's NotifyEmail flag is written as Archiv
                                                // and its NotifySound flag as Versions.
                                                if (this.currentEntry.NotifyEmail) {
                                                    sw.WriteLine("Archiv=true;");
                                                }
                                                else {
                                                    sw.WriteLine("Archiv=false;");
                                                }
                                                if (this.currentEntry.NotifySound)
                                                {
                                                    sw.WriteLine("Versions=true;");
                                                }
                                                else
                                                {
                                                    sw.WriteLine("Versions=false;");
                                                }
                                                // The writer is closed so the descriptor is complete
                                                // before ImportFile reads it.
                                                sw.Close();
                                            }
                                            catch (Exception ex)
                                            {
                                                // A descriptor failure sets succeeded to false, so
                                                // ImportFile is skipped. The file is still logged as
                                                // done below.
                                                AppSettings.WriteLog("FirstImport:Read Ipi " + ex.Message + "\n" + ex.Source);
                                                succeeded = false;
                                            }
                                            if (succeeded)
                                            {
                                                try
                                                {
                                                    // The temp descriptor is deleted once ImportFile
                                                    // returns. The source path is added to ImportedFiles
                                                    // only if absent, so re-runs do not duplicate it.
                                                    // This list later drives the removal sweep.
                                                    this.searchContext.ImportFile("", ipiFile, sourceFile, "", "");
                                                    File.Delete(ipiFile);
                                                    if (this.currentEntry.ImportedFiles.IndexOf(sourceFile) < 0)
                                                    {
                                                        if (succeeded)
                                                        {
                                                            this.currentEntry.ImportedFiles.Add(sourceFile);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    AppSettings.WriteLog("FirstImport:Real Import " + ex.Message + "\n" + ex.Source);
                                                    succeeded = false;
                                                }
                                            }

                                            // New lines go on top. "Done" is written whether or
                                            // not the import succeeded.
                                            this.logBox.Text = displayName + "  .... " +
                                                this.resourceManager.GetString("FirstImport.Done") +
                                                " \n" + this.logBox.Text;
                                            this.logBox.Refresh();
                                            Application.DoEvents();
                                            // The log is emptied whenever j is a multiple of 100,
                                            // including j = 0. The box therefore holds at most
                                            // about 100 file lines.
                                            if ((j % 100) == 0) {
                                                this.logBox.Text = "";
                                            }
                                            // Cancellation is checked after every file. The flag
                                            // is reset, the entry's timestamp is set and the
                                            // registry saved, then the file loop ends. The
                                            // interrupted check below also leaves the entry loop,
                                            // so this entry's write-back and the FTP close are
                                            // skipped.
                                            if (AppSettings.isCancelled) {
                                                AppSettings.isCancelled = false;
                                                this.logBox.Text = this.resourceManager.GetString("FirstImport.ImportInterrupted") + "\n";
                                                this.currentEntry.LastFileCheck = DateTime.Now.ToUniversalTime();
                                                this.currentEntry.CheckAfterStart = true;
                                                ImportRegistry.Save();
                                                interrupted = true;
                                                break;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            AppSettings.WriteLog("FirstImport:Import single file " + ex.Message + "\n" + ex.Source);
                                        }
                                    }
                                    if (interrupted)
                                    {
                                        break;
                                    }
                                    // The check time is set in UTC only after the entry's whole
                                    // file list has been processed.
                                    this.currentEntry.LastFileCheck = DateTime.Now.ToUniversalTime();
                                    this.currentEntry.CheckAfterStart = true;
                                    ManagementObject logicalDisk = null;
                                    bool canCheckFiles = true;
                                    string driveType = "";
                                    try
                                    {
                                        // Looks up the logical disk for the first two characters
                                        // of the path, for example "C:". DriveType 2 is a
                                        // removable disk and 5 a compact disc, and both turn the
                                        // sweep off. Any failure in the lookup also turns it off.
                                        logicalDisk = new ManagementObject("win32_logicaldisk.deviceid=\"" + this.currentEntry.PathToWatch.Substring(0, 2) + "\"");
                                        logicalDisk.Get();
                                        driveType = logicalDisk["DriveType"].ToString();
                                    }
                                    catch
                                    {
                                        canCheckFiles = false;
                                    }
                                    if (canCheckFiles && (driveType == "5"))
                                    {
                                        canCheckFiles = false;
                                    }
                                    if (canCheckFiles && (driveType == "2"))
                                    {
                                        canCheckFiles = false;
                                    }

                                    try
                                    {
                                        // The removal sweep runs only when the entry's LogErrors
                                        // flag is set and the drive is one that can be checked.
                                        if (this.currentEntry.LogErrors)
                                        {
                                            if (canCheckFiles)
                                            {
                                                for (int k = 0; k < this.currentEntry.ImportedFiles.Count; k++)
                                                {
                                                    try
                                                    {
                                                        string importedFile = (string)this.currentEntry.ImportedFiles[k];
                                                        string computerName = SystemInformation.ComputerName;
                                                        // A recorded file that no longer exists is reported
                                                        // with deletebyarchiv, the computer name and its
                                                        // full path. It is then dropped from ImportedFiles,
                                                        // and k-- makes the item shifted into slot k get
                                                        // checked next. With [a, b, c] and a missing, b
                                                        // moves to slot 0 and k returns to 0.
                                                        if (!File.Exists(importedFile))
                                                        {
                                                            string fileName = importedFile;
                                                            if (!this.serverConnection.IsServerLoginOK())
                                                            {
                                                                this.serverConnection.ServerAutoLogin();
                                                            }
                                                            this.serverConnection.ResetServerError();
                                                            this.serverConnection.ResetServerParameter();
                                                            this.serverConnection.AddServerParameter("cmd", "deletebyarchiv");
                                                            this.serverConnection.AddServerParameter("computer", computerName);
                                                            this.serverConnection.AddServerParameter("filename", fileName);
                                                            this.serverConnection.HttpAutoRequest(this.serverConnection.GetServerCall());
                                                            this.logBox.Text = fileName + "  .... " + this.resourceManager.GetString("FirstImport.Deleted") + "\n" + this.logBox.Text;
                                                            this.logBox.Refresh();
                                                            this.currentEntry.ImportedFiles.RemoveAt(k);
                                                            k--;
                                                            // errorCount counts these removals; the summary
                                                            // reports it as the number of deleted files.
                                                            AppSettings.errorCount++;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        AppSettings.WriteLog("FirstImport:Delete Single File " + ex.Message + "\n" + ex.Source);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        AppSettings.WriteLog("FirstImport:Delete Schleife " + ex.Message + "\n" + ex.Source);
                                    }
                                }
                                else
                                {
                                    // Shown when the entry's drive root does not exist. The log
                                    // notes the ignored path, and continue moves to the next entry
                                    // without writing this one back.
                                    TimedMessageBox driveDlg = new TimedMessageBox(this.resourceManager.GetString("FirstImport.Harddisc") + driveRoot + this.resourceManager.GetString("FirstImport.PathIgnored"), this.resourceManager.GetString("FirstImport.Notice"), "", 15);
                                    driveDlg.ShowDialog();
                                    this.logBox.Text = this.resourceManager.GetString("FirstImport.PathIgnored2") + entryPath + this.resourceManager.GetString("FirstImport.PathIgnored21") + "\n" + this.logBox.Text;
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                AppSettings.WriteLog("FirstImport:File Schleife " + ex.Message + "\n" + ex.Source);
                            }
                        }

                        // A type 0 entry also reaches this test, but it fails for it. Substring(6)
                        // strips the "email:" prefix, so "email:Inbox/Projects" becomes
                        // "Inbox/Projects".
                        if (this.currentEntry.WatchType == 1) {
                            string outlookFolder = this.currentEntry.PathToWatch.Substring(6);
                            this.WorkingList.Clear();
                            // A mailbox folder that cannot be found is announced and skipped, and
                            // the entry is not written back.
                            if (!this.HasOutlookFolder(outlookFolder)) {
                                TimedMessageBox rDlg = new TimedMessageBox(this.resourceManager.GetString("FirstImport.OutlookIgnored1") + outlookFolder + this.resourceManager.GetString("FirstImport.OutlookIgnored11"), this.resourceManager.GetString("FirstImport.Notice"), "", 15);
                                rDlg.ShowDialog();
                                continue;
                            } else {
                                if (Convert.ToInt32(this.btnConfirm.Tag) != 3) { this.logBox.Text = ""; }
                                this.logBox.Refresh();
                                bool isFirstImport = true;
                                // tmpToDeleteList starts as a snapshot of ImportedFiles taken
                                // before the import. Whatever is still in it after
                                // ImportOutlookFolder is treated as gone below.
                                tmpToDeleteList.Clear();
                                for (int k = 0; k < this.currentEntry.ImportedFiles.Count; k++) {
                                    string importedFile = (string)this.currentEntry.ImportedFiles[k];
                                    tmpToDeleteList.Add(importedFile);
                                }
                                this.fileProgress.Value = this.fileProgress.Minimum;
                                bool imported = this.ImportOutlookFolder(outlookFolder, this.currentEntry.WatchType, this.currentEntry.ExploreSubStructure, isFirstImport);
                                // Handled like cancellation in the file branch, except that this
                                // break leaves the entry loop at once.
                                if (AppSettings.isCancelled) {
                                    AppSettings.isCancelled = false;
                                    this.logBox.Text = this.resourceManager.GetString("FirstImport.ImportInterrupted") + "\n";
                                    this.currentEntry.LastFileCheck = DateTime.Now.ToUniversalTime();
                                    this.currentEntry.CheckAfterStart = true;
                                    ImportRegistry.Save();
                                    interrupted = true;
                                    break;
                                }
                                // The check time is set only when ImportOutlookFolder reports
                                // success; a failure goes only to the console.
                                if (imported) {
                                    this.currentEntry.LastFileCheck = DateTime.Now.ToUniversalTime();
                                    this.currentEntry.CheckAfterStart = true;
                                }
                                else
                                {
                                    Console.WriteLine("Fehler bei : " + outlookFolder);
                                }
                                if (this.currentEntry.LogErrors) {
                                    // Items of two characters or fewer are skipped. The server
                                    // receives only the text after the last '/', so
                                    // "email:Inbox/Projects/Report" is sent as "Report". The item
                                    // is then removed from ImportedFiles by value.
                                    for (int k = 0; k < tmpToDeleteList.Count; k++) {
                                        string pendingFile = (string)tmpToDeleteList[k];
                                        if (pendingFile.Length > 2) {
                                            string computerName = SystemInformation.ComputerName;
                                            int index = pendingFile.LastIndexOf('/');
                                            string fileName = pendingFile.Substring(index + 1);
                                            if (!this.serverConnection.IsServerLoginOK()) {
                                                this.serverConnection.ServerAutoLogin();
                                            }
                                            this.serverConnection.ResetServerError();
                                            this.serverConnection.ResetServerParameter();
                                            this.serverConnection.AddServerParameter("cmd", "deletebyarchiv");
                                            this.serverConnection.AddServerParameter("computer", computerName);
                                            this.serverConnection.AddServerParameter("filename", fileName);
                                            this.serverConnection.HttpAutoRequest(this.serverConnection.GetServerCall());
                                            this.logBox.Text = fileName + "  .... deleted! \n" + this.logBox.Text;
                                            this.logBox.Refresh();
                                            int position = this.currentEntry.ImportedFiles.IndexOf(pendingFile);
                                            this.currentEntry.ImportedFiles.RemoveAt(position);
                                            AppSettings.errorCount++;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Stores the possibly changed entry, with its ImportedFiles, LastFileCheck and
                    // CheckAfterStart, back in its registry slot.
                    ImportRegistry.watchEntries.SetByIndex(i, this.currentEntry);
                }

                // After a complete pass the FTP link is closed, the UI restored and the registry
                // saved. An interrupted run saved the registry when it stopped.
                if (!interrupted) {
                    this.serverConnection.CloseFTPServer();
                    this.btnBrowseFolder.Enabled = true;
                    this.fileProgress.Visible = false;
                    this.overallProgress.Visible = false;
                    this.Cursor = Cursors.Default;
                    ImportRegistry.Save();
                }
            } else {
                // For a Tag other than 1 or 3, the registry is saved, the button is reset to its
                // start state (Tag 1), and the form closes without importing.
                ImportRegistry.Save();

                this.btnConfirm.Tag = 1;
                this.btnConfirm.Text = this.resourceManager.GetString("FirstImport.StartImportBtnText");
                base.Close();

                IsImportInProgress = false;
                return;
            }

            // After a full pass the index is built with Cancel disabled, so indexing cannot be
            // interrupted, and settings are saved. Only Tag 1 shows the summary.
            if (!interrupted) {
                this.Cursor = Cursors.WaitCursor;
                this.fileProgress.Visible = true;
                this.fileProgress.Enabled = true;
                this.fileProgress.Minimum = 0;
                this.fileProgress.Maximum = 2;
                this.fileProgress.Value = 1;
                this.fileProgress.Visible = false;
                this.overallProgress.Visible = false;
                this.logLineCount = 0;
                this.logBox.Text = "";
                this.statusTextBox.Text = this.resourceManager.GetString("FirstImport.StartIndexing");
                this.btnCancel.Enabled = false;
                this.searchContext.BuildIndex();
                this.logBox.Text = this.resourceManager.GetString("FirstImport.Saving") + " .....\n" + this.logBox.Text;
                this.logBox.Refresh();
                Application.DoEvents();
                DalbeLia.SearchServer.Settings.SaveAll(false);
                this.btnCancel.Enabled = true;
                this.indexingLabel.Visible = false;

                this.logBox.Text = this.resourceManager.GetString("FirstImport.ImportComplete") + "\n" + this.logBox.Text;
                this.logBox.Refresh();
                if (Convert.ToInt32(this.btnConfirm.Tag) == 1) {
                    this.fileProgress.Visible = false;
                    this.overallProgress.Visible = false;
                    string summary = this.resourceManager.GetString("FirstImport.ImportDone1") + "\n\n" +
                        AppSettings.processedCount.ToString() + this.resourceManager.GetString("FirstImport.ImportDoneFilesImported") + "\n\n" +
                        AppSettings.errorCount.ToString() + this.resourceManager.GetString("FirstImport.ImportDoneFilesDeleted");
                    string tn = this.resourceManager.GetString("FirstImport.ImportDoneName");
                    DateTime tnow = DateTime.Now;
                    // Elapsed time is measured from the moment taken before the importer was
                    // opened, so it includes indexing and saving.
                    TimeSpan needtime = tnow.Subtract(now);
                    summary = summary + "\n\nNeeded time: " + needtime.ToString();
                    Form rDlg = new MessageDialog(this.resourceManager.GetString("FirstImport.ImportDoneHeader"), summary, false, tn);
                    rDlg.ShowDialog();
                }
            }

            // An interrupted run still builds the index and saves settings, so files imported
            // before the cancel are indexed.
            if (interrupted || AppSettings.isCancelled) {
                this.searchContext.BuildIndex();
                this.logBox.Text = this.resourceManager.GetString("FirstImport.Saving") + " .....\n" + this.logBox.Text;
                this.logBox.Refresh();
                Application.DoEvents();
                DalbeLia.SearchServer.Settings.SaveAll(false);
            }
            // Resets the progress bars, log counter, cancel flag and cursor. The button becomes
            // Tag 2 with the Close text.
            this.fileProgress.Minimum = 0;
            this.fileProgress.Maximum = 2;
            this.fileProgress.Value = 1;
            this.logLineCount = 0;
            AppSettings.isCancelled = false;
            this.fileProgress.Visible = false;
            this.overallProgress.Visible = false;
            this.Cursor = Cursors.Default;
            this.btnConfirm.Tag = 2;
            this.btnConfirm.Text = this.resourceManager.GetString("FirstImport.Close");
            this.btnConfirm.Enabled = true;
            this.backButton.Enabled = true;
            this.btnConfirm.Refresh();
            this.btnCancel.Enabled = false;
            this.importedFileCount = 0;
            // Restores the selected index saved before it was forced to 0.
            this.serverConnection.SetSelectedIndex(selectedIndex);
            // The imported total is recounted from every entry; entries holding 3 and 5 paths give
            // 8.
            for (int k = 0; k < ImportRegistry.watchEntries.Count; k++) {
                ImportRegistry.WatchEntry entry = (ImportRegistry.WatchEntry) ImportRegistry.watchEntries.GetByIndex(k);
                this.importedFileCount += entry.ImportedFiles.Count;
            }
            IsImportInProgress = false;
            // Tag was set to 2 just above, so this branch saves the registry, returns the button
            // to Tag 1 with its start text and closes the form.
            if (Convert.ToInt32(this.btnConfirm.Tag) == 2) {
                ImportRegistry.Save();

                this.btnConfirm.Tag = 1;
                this.btnConfirm.Text = this.resourceManager.GetString("FirstImport.StartImportBtnText");
                base.Close();

                IsImportInProgress = false;
            }
        }

        /// <summary>
        /// While an import runs, any tab click snaps back to tab currentStep - 1, so step 2 is
        /// shown on tab 1. Otherwise currentStep is set one below the clicked tab's step number
        /// before GoToNextStep, or one above it before GoToPreviousStep. A click on the current tab
        /// does nothing.
        /// </summary>
        private void OnTabMouseClick(object sender, MouseEventArgs e)
        {
            if (IsImportInProgress) {
                this.tabControl.SelectedIndex = this.currentStep - 1;
            } else {
                if (this.tabControl.SelectedIndex > (this.currentStep - 1)) {
                    this.currentStep = this.tabControl.SelectedIndex;
                    this.GoToNextStep(null, null);
                }
                if (this.tabControl.SelectedIndex < (this.currentStep - 1)) {
                    this.currentStep = this.tabControl.SelectedIndex + 2;
                    this.GoToPreviousStep(null, null);
                }
            } 
        }

        /// <summary>
        /// Repaints the form and pumps pending messages so the window stays responsive during long
        /// work.
        /// </summary>
        private void OnRefreshTick(object sender, EventArgs e)
        {
            this.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Prepends the status text to the log, newest first. Once more than 200 lines have been
        /// added, the log is emptied before the next line goes in.
        /// </summary>
        private void AppendStatusLine(object sender, EventArgs e)
        {
            if (this.logLineCount > 200) {
                this.logBox.Text = "";
                this.logLineCount = 0;
            }
            this.logBox.Text = this.statusTextBox.Text + "\n" + this.logBox.Text;
            this.logBox.Refresh();
            this.logLineCount++;
        }

        private void OnHelpClick(object sender, EventArgs e) {
            string startInfo = "";
            // A "de" language code, in any case, opens the German help page; any other code opens
            // the English one. The page path is under the application's startup folder.
            if (this.languageCode.ToLower() == "de") {
                startInfo = Application.StartupPath + @"\de\help\FileWatcher\FileWatcher.htm";
                Process.Start(startInfo);
            } else {
                startInfo = Application.StartupPath + @"\en\help\FileWatcher\FileWatcher.htm";
                Process.Start(startInfo);
            }
        }

        private void ResetCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void SetWaitCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
        }

        private void OnNoOp(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads chkNotifyEmail: unchecking it also unchecks chkNotifySound, and checking it ticks
        /// both chkNotifySound and archiveCheckBox.
        /// </summary>
        private void OnSubfoldersCheckChanged(object sender, EventArgs e)
        {
            if (!this.chkNotifyEmail.Checked) {
                this.chkNotifySound.Checked = false;
            }
            if (this.chkNotifyEmail.Checked) {
                this.chkNotifySound.Checked = true;
                this.archiveCheckBox.Checked = true;
            }
        }

        private void OnTabSelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage,
                        Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            // When tab 3 becomes selected, the stored statusText is copied into lblStepOne and
            // repainted at once.
            if (this.tabControl.SelectedIndex == 3) {
                this.lblStepOne.Text = this.statusText;
                this.lblStepOne.Refresh();
            }
        }
    }
}

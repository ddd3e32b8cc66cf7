/*
 * Runs a first-import wizard over the watch entries held in ImportRegistry.watchEntries and then
 * imports them. RunFirstImport walks the entries by position. For a folder entry (WatchType 0) it
 * fills WorkingList through ScanFolder, writes a ".ipi" metadata file beside each file, and
 * uploads the file and then the metadata through serverConnection. It records successful uploads
 * in ImportedFiles and sends "deletebyarchiv" requests for recorded files that no longer exist.
 * For WatchType 1 it passes the path, minus its six-character prefix, to ImportOutlookFolder. The
 * wizard handlers keep currentStep and tabControl.SelectedIndex in step, with the tab index equal
 * to currentStep - 1 after each move, and selectedIndex names the entry whose settings the
 * checkboxes show. SaveEntrySettings and LoadEntrySettings copy values between those controls and
 * an entry, and ImportRegistry.Save persists the changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;
using BrameRia.Fileshares;
using DalbeLia.SearchServer;

namespace BrameRia.FileWatcher
{
	public partial class FirstImportForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// Works directly on the form's controls and only repaints through Refresh, so it needs the
		/// form's thread and blocks input until every entry is done; the cursor, buttons and
		/// progress bars it changes at the start are set back at the end.
		/// </summary>
		public void RunFirstImport(object sender, System.EventArgs e)
		{

            // CHECK DIRECTORY
            logBox.Text = "";
            // A failed login check is only written to the console; the import goes on either way.
            if (!serverConnection.IsServerLoginOK())
            {
                System.Console.WriteLine("Nicht angemeldet???");
            }
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            btnBrowseFolder.Enabled = false;

            // PROGRESSBAR
            fileProgress.Visible = true;
            overallProgress.Visible = true;
            overallProgress.Enabled = true; fileProgress.Enabled = true;

            // FTP Server
            serverConnection.ConnectFTPServer();

            // PROGRESSBAR
            overallProgress.Minimum = 0;
            overallProgress.Value = 0;
            // One more step than there are entries, so the bar stops one short of full; with 3
            // entries Maximum is 4 and Value ends at 3.
            overallProgress.Maximum = ImportRegistry.watchEntries.Count + 1;

            for (int wc = 0; wc < ImportRegistry.watchEntries.Count; wc++) 
            {

                // PROGRESSBAR 1
                this.currentIndex = wc;
                // CHECK DIRECTORIES

                currentEntry = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(wc);

                // PROGRESSBAR 1
                if (wc + 1 > overallProgress.Maximum)
                {
                    // With Maximum at Count + 1 and wc + 1 at most Count, this only grows the bar
                    // if the entry count rose after Maximum was set.
                    overallProgress.Maximum = overallProgress.Maximum + 1;
                }
                overallProgress.Value = wc + 1;

                if (currentEntry.WatchType == 0) // NORMAL
                {
                    // WorkingList is shared form state; clearing it first keeps the previous
                    // entry's files out of this entry's upload loop, which expects full file paths
                    // in it once ScanFolder returns.
                    WorkingList.Clear();
                    String CleanDirOwn = BuildExtensionFilter(currentEntry);
                    ScanFolder(currentEntry.PathToWatch, true, currentEntry.ExploreSubStructure, CleanDirOwn);

                    // all in WorkingList

                    logBox.Text = "";
                    fileProgress.Minimum = 0;

                    for (int wccheck = 0; wccheck < WorkingList.Count; wccheck++)
                    {
                        // Counts every file attempted, whatever the upload result; the counter is
                        // not reset in this method, so the total in the closing message includes
                        // any earlier value.
                        AppSettings.processedCount++;

                        // PROGRESSBAR 2
                        fileProgress.Maximum = WorkingList.Count - 1;
                        if (wccheck > fileProgress.Maximum)
                        {
                            fileProgress.Maximum = fileProgress.Maximum + 1;
                        }
                        fileProgress.Value = wccheck;

                        string tnam = (string)WorkingList[wccheck];
                        logBox.Refresh();

                        // Werte holen und Datei anlegen
                        String itemFileName = (String)WorkingList[wccheck];
                        // The UNC form of the path goes only into the metadata file; the upload
                        // itself uses the local path.
                        String pathUNC = FileShareHelper.ConvertLocalPathToUNCPath(itemFileName);


                        System.IO.FileInfo ffinfo001 = new System.IO.FileInfo(itemFileName);

                        DateTime mtime001 = ffinfo001.LastWriteTimeUtc;
                        // Fourteen digits of UTC last-write time, used to give the metadata file a
                        // name unique to this version of the file.
                        string lwt = mtime001.ToString("yyyyMMddHHmmss");

                        DateTime mtimec001 = ffinfo001.CreationTimeUtc;
                        DateTime LastWriteTime001 = ffinfo001.LastWriteTime;
                        DateTime LastWriteTimeUTC001 = ffinfo001.LastWriteTimeUtc;
                        string extension001 = ffinfo001.Extension;
                        string name001 = ffinfo001.Name;
                        string dir001 = ffinfo001.DirectoryName;
                        // The metadata file sits in the same folder as the source: for
                        // "report.pdf" it is "<stamp>report.pdf.ipi", so the folder must be
                        // writable; an existing file of that name is overwritten.
                        string impfilename001 = dir001 + @"\" + lwt + name001 + ".ipi";

                        // The metadata file name without folder and without ".ipi", handed along
                        // with the data file upload.
                        string ffi = lwt + name001;

                        System.IO.StreamWriter swo = new System.IO.StreamWriter(impfilename001);
                        swo.WriteLine("ImportedFrom=" + SystemInformation.ComputerName + ";");
                        swo.WriteLine("Type=Office;");
                        swo.WriteLine("Modus=Import;");
                        // These DateTime values go through ToString() with the current culture's
                        // format; Created and LastWriteUTC are UTC values, LastWrite is local
                        // time.
                        swo.WriteLine("Created=" + mtimec001.ToString() + ";");
                        swo.WriteLine("LastWrite=" + LastWriteTime001.ToString() + ";");
                        swo.WriteLine("LastWriteUTC=" + LastWriteTimeUTC001.ToString() + ";");
                        swo.WriteLine("FileUNC=" + pathUNC + ";");
                        swo.WriteLine("Directory=" + dir001 + ";");
                        swo.WriteLine("FileName=" + name001 + ";");
                        swo.WriteLine("Extension=" + extension001 + ";");
                        // Must be closed before the upload reads the file and before the delete
                        // below, or both would find it still open.
                        swo.Close();

                        //UPLOAD
                        int importResult_f = serverConnection.UploadFileForImport(itemFileName, false, false, ffi);
                        // The metadata file is uploaded only if the data upload returned 0;
                        // otherwise importResult_i takes the data file's code, so a data result of
                        // 3 skips the second upload and logs 3.
                        int importResult_i = (importResult_f != 0) ? importResult_f : serverConnection.UploadFileForImport(impfilename001, false, false);

                        // Only the data upload decides whether the path is recorded, so a file
                        // whose metadata upload failed still counts as imported.
                        if (importResult_f == 0)
                        {
                            currentEntry.ImportedFiles.Add(itemFileName);
                        }
                        // The metadata file is removed whatever either upload returned, so no
                        // ".ipi" stays behind in the watched folder.
                        System.IO.File.Delete(impfilename001);
                        if (importResult_i == 0)
                        {
                            // New lines are put in front, so the newest result is at the top of
                            // the log.
                            logBox.Text = tnam + "  .... " + resourceManager.GetString("FirstImport.Done") + "\n" + logBox.Text;
                        }
                        else
                        {
                            logBox.Text = tnam + "  .... " + resourceManager.GetString("FirstImport.Error") + " (" + importResult_i.ToString() + "-" + resourceManager.GetString("FirstImport.PlainCopy") + ")!!!!! \n" + logBox.Text;
                        }
                        logBox.Refresh();
                        // Dirckeck Clear nach X Files
                        if ((wccheck % 100) == 0)
                        {
                            logBox.Text = "";
                        }
                    } // for wccheck
                    // Letzte Prüfung am/Ergebnis
                    currentEntry.LastFileCheck = System.DateTime.Now.ToUniversalTime();
                    currentEntry.CheckAfterStart = true;
                    // gelöschte Dateien aus dem Index des Servers nehmen
                    for (int wcdel = currentEntry.ImportedFiles.Count - 1; wcdel >= 0; wcdel--)
                    {
                        // Missing files are reported to the server only when the entry's LogErrors
                        // flag is set.
                        if (currentEntry.LogErrors && !System.IO.File.Exists((String)currentEntry.ImportedFiles[wcdel]))
                        {
                            // The parameter set is shared connection state, so it is reset before
                            // each request; the request's result is not checked and the path is
                            // dropped from ImportedFiles either way.
                            serverConnection.ResetServerParameter();
                            serverConnection.AddServerParameter("cmd", "deletebyarchiv");
                            serverConnection.AddServerParameter("computer", SystemInformation.ComputerName);
                            serverConnection.AddServerParameter("filename", (String)currentEntry.ImportedFiles[wcdel]);
                            serverConnection.HttpAutoRequest(serverConnection.GetServerCall());
                            currentEntry.ImportedFiles.RemoveAt(wcdel);
                        }
                    }

                } // if watchtype=0=normal

                if (currentEntry.WatchType == 1)
                {     // /O/ShareFolder
                    // Drops the first six characters of the path, the length of the "EMail:"
                    // prefix that GoToNextStep puts before mailbox folder names; a shorter path
                    // makes Substring throw.
                    String watchDir = currentEntry.PathToWatch.Substring(6, currentEntry.PathToWatch.Length - 6);
                    WorkingList.Clear();

                    logBox.Text = "";
                    logBox.Refresh();

                    // Passed to ImportOutlookFolder as its last argument.
                    bool silentErrorCheck = true;

                    // PROGRESSBAR
                    if (1 > fileProgress.Maximum)
                    {
                        fileProgress.Maximum = fileProgress.Maximum + 1;
                    }
                    // A mailbox entry counts as a single step on the file bar; Maximum is raised
                    // first if it was 0 so that Value 1 is in range.
                    fileProgress.Value = 1;

                    // CheckOutlook Dirs
                    bool checkOutlookDirs = ImportOutlookFolder(watchDir, currentEntry.WatchType, currentEntry.ExploreSubStructure, silentErrorCheck);

                    // LastFileCheck and CheckAfterStart change only on success; a failure leaves
                    // the entry looking as if no first import ran.
                    if (checkOutlookDirs)
                    {
                        currentEntry.LastFileCheck = System.DateTime.Now;
                        currentEntry.CheckAfterStart = true;
                    }
                    else
                    {
                        System.Console.WriteLine("Fehler bei : " + watchDir);
                    }

                }
                // Bearbeitetes Element wieder in OriginalListe speichern
                ImportRegistry.watchEntries.SetByIndex(wc, currentEntry);
            } // for wc


            // FTP Close
            serverConnection.CloseFTPServer();

            // Layout Buttons wieder auf Ist
            btnPrepareImport.Visible = true;
            // Sets back the layout changed at the start of the method.
            btnBrowseFolder.Enabled = true;
            fileProgress.Visible = false;
            overallProgress.Visible = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;


            // Files
            ImportRegistry.Save();
            // The count shown is AppSettings.processedCount, which counts files attempted, not
            // files that uploaded without error.
            System.Windows.Forms.MessageBox.Show(resourceManager.GetString("FirstImport.ImportDone") + "\n\n" + AppSettings.processedCount.ToString()+" "+resourceManager.GetString("FirstImport.PrepareForImportServer"), resourceManager.GetString("FirstImport.ImportMessageHeader"), MessageBoxButtons.OK);

		}


        /// <summary>
        /// Remove and prepare only make sense with at least one watch entry, so both buttons follow
        /// the entry count.
        /// </summary>
        private void UpdateButtonStates(object sender, System.EventArgs e)
        {
            if (ImportRegistry.watchEntries.Count == 0)
            {
                btnRemoveImport.Enabled = false;
                btnPrepareImport.Enabled = false;
            }
            else
            {
                btnRemoveImport.Enabled = true;
                btnPrepareImport.Enabled = true;
            }
        }

        /// <summary>
        /// Refresh repaints at once; Application.DoEvents then handles queued messages, which can
        /// run other event handlers of this form before it returns.
        /// </summary>
        private void RefreshAndPumpMessages(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        private void RefreshAfterTabChange(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        private void RefreshAfterPageChange(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        /// <summary>
        /// Does not touch e.Cancel, so closing goes ahead after the repaint.
        /// </summary>
        private void RefreshOnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        private void RefreshAfterScroll(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        private void RefreshAfterSelection(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        /// <summary>
        /// Repaints only and handles no queued messages, unlike the handlers that also call
        /// DoEvents.
        /// </summary>
        private void RefreshOnly(object sender, System.EventArgs e)
        {
            this.Refresh();
        }

        private void RefreshOnActivated(object sender, System.EventArgs e)
        {
            this.Refresh(); Application.DoEvents();
        }

        private void RefreshOnResize(object sender, System.EventArgs e)
        {
            this.Refresh();
        }

        private void RefreshOnPaint(object sender, System.EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Puts the wizard back on step 1, where the tab index is currentStep - 1, so 0, and Back
        /// is disabled because GoToPreviousStep has no branch for step 1.
        /// </summary>
        private void ResetToFirstStep(object sender, System.EventArgs e)
        {
            lblStepOne.Text = stepOneText;
            tabSecondary.TabPages[0].Selected = true;
            docTypesPage.BringToFront();
            currentStep = 1;
            tabControl.SelectedIndex = currentStep - 1;
            backButton.Enabled = false;
            btnNextStep.Enabled = true;
            btnConfirm.Enabled = false;

            if (ImportRegistry.watchEntries.Count > 0)
            {
                lstImportJobs.SelectedIndex = 0;
                String status = importStatusTwo;
                // Singular or plural wording is picked by count; with 3 entries and
                // importedFileCount 1 the text gets "From", 3, the several-directories string,
                // then 1 and the one-file string, and a count of 0 also takes the singular form.
                if (ImportRegistry.watchEntries.Count <= 1)
                {
                    status = status + resourceManager.GetString("FirstImport.From") + ImportRegistry.watchEntries.Count + resourceManager.GetString("FirstImport.OneDirectory");
                }
                else
                {
                    status = status + resourceManager.GetString("FirstImport.From") + ImportRegistry.watchEntries.Count + resourceManager.GetString("FirstImport.MoreDirectory");
                }
                if (importedFileCount <= 1)
                {
                    status = status + importedFileCount + resourceManager.GetString("FirstImport.OneFile");
                }
                else
                {
                    status = status + importedFileCount + resourceManager.GetString("FirstImport.MoreFile");
                }
                status = status + importStatusDetail;
                lblAdvanced.Text = status;
            }
            else
            {
                lblAdvanced.Text = importStatusOne;
            }

            // The sound option shows only when AppSettings.currentIndex is above 2; the mail
            // filter is shown above 3 but not hidden again here.
            if (AppSettings.currentIndex > 2)
            {
                chkNotifySound.Visible = true;
            }
            else
            {
                chkNotifySound.Visible = false;
            }
            if (AppSettings.currentIndex > 3)
            {
                chkFilterMail.Visible = true;
            }
            // GoToPreviousStep sets the same value when it leaves step 4.
            btnConfirm.Tag = 1;

            // Styles four pages of tabControl and three of tabSecondary by fixed index, so those
            // pages must exist or the indexers throw.
            Crownwood.DotNetMagic.Common.ThemeColorHelper themeColors = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
            this.BackColor = themeColors.BaseColor();
            tabControl.BackColor = themeColors.BaseColor();
            tabControl.TabPages[0].SelectBackColor = themeColors.BaseColor1();
            tabControl.TabPages[1].SelectBackColor = themeColors.BaseColor1();
            tabControl.TabPages[2].SelectBackColor = themeColors.BaseColor1();
            tabControl.TabPages[3].SelectBackColor = themeColors.BaseColor1();
            tabControl.TabPages[0].BackColor = themeColors.BaseColor1();
            tabControl.TabPages[1].BackColor = themeColors.BaseColor1();
            tabControl.TabPages[2].BackColor = themeColors.BaseColor1();
            tabControl.TabPages[3].BackColor = themeColors.BaseColor1();
            tabSecondary.BackColor = themeColors.BaseColor();
            tabSecondary.TabPages[0].SelectBackColor = themeColors.BaseColor1();
            tabSecondary.TabPages[1].SelectBackColor = themeColors.BaseColor1();
            tabSecondary.TabPages[2].SelectBackColor = themeColors.BaseColor1();
            tabSecondary.TabPages[0].BackColor = themeColors.BaseColor1();
            tabSecondary.TabPages[1].BackColor = themeColors.BaseColor1();
            tabSecondary.TabPages[2].BackColor = themeColors.BaseColor1();
            pnlLog.BackColor = themeColors.BaseColor();
        }

        /// <summary>
        /// Empties only pendingFiles and the job name list; the registry and lstImportJobs keep
        /// their entries.
        /// </summary>
        private void ClearWatchLists()
        {
            pendingFiles.Clear();
            lstJobNames.Items.Clear();
        }

        /// <summary>
        /// Sets the shared cancel flag and handles queued messages before disabling the button,
        /// then saves the registry so entry state reached so far is kept.
        /// </summary>
        private void CancelImport(object sender, System.EventArgs e)
        {
            AppSettings.isCancelled = true;
            Application.DoEvents();
            btnCancel.Enabled = false;
            ImportRegistry.Save();
            Application.DoEvents();
        }

        /// <summary>
        /// Moves forward one step; each branch sets the tab index to the current step before
        /// incrementing it, so after the move the tab index is again currentStep - 1.
        /// </summary>
        private void GoToNextStep(object sender, System.EventArgs e)
        {
            if (currentStep == 1)
            {
                lblStepOne.Text = stepTwoText;
                tabControl.SelectedIndex = currentStep;
                backButton.Enabled = true;
                btnNextStep.Enabled = true;
                btnConfirm.Enabled = false;


                // With existing job names the first is selected; otherwise default sources are
                // offered first.
                if (lstJobNames.Items.Count > 0)
                {
                    lstJobNames.SelectedIndex = 0;
                }
                else
                {
                    // Stadardeintrage PAth und 
                    // Filter, etc
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    String pstd;
                    pstd = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    // Each assignment replaces the text box contents, and the final SelectedIndex
                    // = 0 requires lstJobNames to have an item by then, or ListBox throws
                    // ArgumentOutOfRangeException.
                    pathTextBox.Text = pstd;
                    pstd = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    pathTextBox.Text = pstd;

                    // Outlook CheckBox
                    System.Collections.ArrayList area = new System.Collections.ArrayList();
                    // Mailbox folder names are fetched only when the server options allow it;
                    // otherwise the list stays empty and the loop below is skipped.
                    if (Settings.ServerOptions.OutlookSupport != 0)
                    {
                        area = GetOutlookFolderNames();
                    }
                    for (int k = 0; k < area.Count; k++)
                    {
                        pstd = (string)area[k];
                        // The "EMail:" prefix marks a mailbox folder; RunFirstImport strips these
                        // six characters again.
                        pathTextBox.Text = "EMail:" + pstd;
                    }


                    lstJobNames.SelectedIndex = 0; // damit der erste auch aktiviert wird

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
                currentStep++;
                return;
            }

            if (currentStep == 2)
            {
                lblStepOne.Text = stepThreeText;
                tabControl.SelectedIndex = currentStep;
                backButton.Enabled = true;
                btnNextStep.Enabled = true;
                btnConfirm.Enabled = false;
                currentStep++;

                return;
            }

            if (currentStep == 3)
            {
                // Watch des Active Eintrag updaten
                if (selectedIndex > -1)
                {
                    ImportRegistry.WatchEntry watchtoupdate123 = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(selectedIndex);
                    watchtoupdate123 = SaveEntrySettings(selectedIndex, watchtoupdate123);
                }

                ImportRegistry.Save();
                lblStepOne.Text = statusText;
                tabControl.SelectedIndex = currentStep;
                backButton.Enabled = true;
                btnNextStep.Enabled = false;
                btnConfirm.Enabled = true;
                currentStep++;
            }
        }

        /// <summary>
        /// Moves back one step and keeps the tab index at currentStep - 1; step 1 has no branch
        /// because Back is disabled there.
        /// </summary>
        private void GoToPreviousStep(object sender, System.EventArgs e)
        {
            if (currentStep == 2)
            {
                lblStepOne.Text = stepOneText;
                currentStep--;
                tabControl.SelectedIndex = currentStep - 1;
                backButton.Enabled = false;
                btnNextStep.Enabled = true;
                btnConfirm.Enabled = false;
                return;
            }

            if (currentStep == 3)
            {
                lblStepOne.Text = stepTwoText;
                currentStep--;
                tabControl.SelectedIndex = currentStep - 1;
                backButton.Enabled = true;
                btnNextStep.Enabled = true;
                btnConfirm.Enabled = false;
                // Puts the job name list on the same entry as the import job list, since both
                // lists hold entries in registry order.
                lstJobNames.SelectedIndex = lstImportJobs.SelectedIndex;
                return;
            }

            if (currentStep == 4)
            {
                lblStepOne.Text = stepThreeText;
                currentStep--;
                tabControl.SelectedIndex = currentStep - 1;
                backButton.Enabled = true;
                btnNextStep.Enabled = true;
                btnConfirm.Enabled = false;
                // Leaving the summary step restores the Confirm button's start text and its Tag
                // value.
                btnConfirm.Text = resourceManager.GetString("FirstImport.StartImportBtnText");
                btnConfirm.Tag = 1;
            }
        }


        /// <summary>
        /// Creates the path dialog once and reuses it afterwards; pathTextBox is passed by
        /// reference, and the dialog opens non-modal with the current path filled in.
        /// </summary>
        private void ShowPreviewDialog(object sender, System.EventArgs e)
        {
            if (watcherService == null)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                watcherService = new SelectPathForm(ref pathTextBox, languageCode, resourceManager);
            }
            watcherService.SelectedPathBox.Text = pathTextBox.Text;
            watcherService.Show();
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Removes the selected entry after asking, optionally asks the server to drop every file
        /// recorded for it, then reselects the first remaining entry and saves the registry.
        /// </summary>
        private void DeleteSelectedWatch(object sender, System.EventArgs e)
        {

            int RemoveIndex = selectedIndex;
            if (RemoveIndex < 0)
            {
                return;
            }

            if (RemoveIndex > -1)
            {
                ImportRegistry.WatchEntry watchtoupdate = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(RemoveIndex);

                DialogResult dgr = DialogResult.Yes;
                System.Management.ManagementObject diskObject = null;

                bool warnclear = true;
                String NetworkIndicator = "";

                try
                {
                    // Queries WMI for the drive named by the path's first two characters, such as
                    // "C:" from "C:\Docs"; a UNC path gives "\\", a mailbox path gives "EM", and
                    // the failing query is caught, leaving NetworkIndicator empty.
                    diskObject = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"" + watchtoupdate.PathToWatch.Substring(0, 2) + "\"");
                    diskObject.Get();
                    NetworkIndicator = diskObject["DriveType"].ToString();
                }
                catch
                {
                    warnclear = false;
                }
                if (warnclear)
                {
                    if (NetworkIndicator == "5")
                    {
                        warnclear = false;
                    }
                }
                if (warnclear)
                {
                    if (NetworkIndicator == "2")
                    {
                        warnclear = false;
                    }
                }

                // DriveType "5" or "2" selects the DeleteWatchParts2 wording and always asks; any
                // other value, or a failed query, selects DeleteWatchParts3.
                if ((NetworkIndicator == "5") || (NetworkIndicator == "2"))
                {
                    String toq1 = resourceManager.GetString("FirstImport.DeleteWatchParts1");
                    toq1 = toq1 + watchtoupdate.PathToWatch;
                    toq1 = toq1 + resourceManager.GetString("FirstImport.DeleteWatchParts2");
                    String toq2 = resourceManager.GetString("FirstImport.DeleteWatchCaption");
                    dgr = System.Windows.Forms.MessageBox.Show(toq1, toq2,
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button3);
                    // A YesNo box returns Yes or No, so this check never returns early; answering
                    // No skips the server deletions but the entry is still removed below.
                    if (dgr == DialogResult.Cancel || (dgr == DialogResult.None))
                    {
                        return;
                    }

                }
                else
                {
                    String toq1 = resourceManager.GetString("FirstImport.DeleteWatchParts1");
                    toq1 = toq1 + watchtoupdate.PathToWatch;
                    toq1 = toq1 + resourceManager.GetString("FirstImport.DeleteWatchParts3");
                    String toq2 = resourceManager.GetString("FirstImport.DeleteWatchCaption");

                    Console.WriteLine(watchtoupdate.ImportedFiles.Count);
                    // An entry with no recorded files is removed without asking, since there is
                    // nothing to delete on the server.
                    if (watchtoupdate.ImportedFiles.Count < 1)
                    {
                        dgr = System.Windows.Forms.DialogResult.Yes;
                    }
                    else
                    {
                        dgr = System.Windows.Forms.MessageBox.Show(toq1, toq2,
                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button3);
                        if (dgr == DialogResult.Cancel || (dgr == DialogResult.None))
                        {
                            return;
                        }

                    }
                }

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                if (dgr == DialogResult.Yes)
                {
                    // delete per Archiv

                    String cn = System.Windows.Forms.SystemInformation.ComputerName;

                    // Sends one "deletebyarchiv" request per recorded file and logs in again
                    // before each request if needed; every failing request shows its own message
                    // box.
                    for (int tj = 0; tj < watchtoupdate.ImportedFiles.Count; tj++)
                    {

                        String eF = (String)watchtoupdate.ImportedFiles[tj];

                        if (watchtoupdate.WatchType == 0) // NORMAL
                        {
                            if (!serverConnection.IsServerLoginOK())
                            {
                                serverConnection.ServerAutoLogin();
                            }

                            serverConnection.ResetServerError();
                            serverConnection.ResetServerParameter();
                            serverConnection.AddServerParameter("cmd", "deletebyarchiv");
                            serverConnection.AddServerParameter("computer", cn);
                            serverConnection.AddServerParameter("filename", eF);
                            serverConnection.HttpAutoRequest(serverConnection.GetServerCall());
                            if (serverConnection.IsServerError())
                            {
                                String rm456 = serverConnection.BuildServerErrorString();
                                System.Windows.Forms.MessageBox.Show(resourceManager.GetString("FirstImport.ConnectError")+"\n\n"+rm456);
                            }

                        }
                        if (watchtoupdate.WatchType == 1) // Outlook
                        {
                            // ALL OUTLOOK DIRS
                            if (!serverConnection.IsServerLoginOK())
                            {
                                serverConnection.ServerAutoLogin();
                            }
                            serverConnection.ResetServerError();
                            serverConnection.ResetServerParameter();
                            serverConnection.AddServerParameter("cmd", "deletebyarchiv");
                            serverConnection.AddServerParameter("computer", cn);
                            // Mailbox entries are sent with "Outlook\" before the stored name;
                            // folder entries send the path as recorded.
                            serverConnection.AddServerParameter("filename", @"Outlook\" + eF);
                            serverConnection.HttpAutoRequest(serverConnection.GetServerCall());
                            if (serverConnection.IsServerError())
                            {
                                System.Windows.Forms.MessageBox.Show(resourceManager.GetString("FirstImport.ConnectError"));
                            }

                        }

                    }


                } // ende YES

                // The list boxes are cut at the same position as the registry, which relies on all
                // three holding entries in the same order.
                selectedIndex = 0;
                ImportRegistry.watchEntries.RemoveAt(RemoveIndex);


                if (ImportRegistry.watchEntries.Count < 1)
                {
                    this.lstImportJobs.Items.Clear();
                    this.lstJobNames.Items.Clear();
                    selectedIndex = -1;

                }
                else
                {
                    // ein vorhandener muss dran sein
                    this.lstImportJobs.Items.RemoveAt(RemoveIndex);
                    this.lstJobNames.Items.RemoveAt(RemoveIndex);
                    ImportRegistry.WatchEntry ewd = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(0);
                    // Entry 0's values are loaded before index 0 is selected, so if
                    // OnWatchSelectionChanged fires it saves entry 0's own settings back into
                    // entry 0 and not the deleted entry's.
                    LoadEntrySettings(ewd);
                    lstImportJobs.SelectedIndex = 0;
                    lstJobNames.SelectedIndex = 0;
                    selectedIndex = 0;

                }
                ImportRegistry.Save();
            } // IF Selected IDnex >- 1

            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Refresh();
        }


        /// <summary>
        /// Copies every checkbox into the entry, stores it back at CIndex and returns it;
        /// HasSizeLimit has no control and becomes false on each save, and chkFilterImages is not
        /// stored.
        /// </summary>
        ImportRegistry.WatchEntry SaveEntrySettings(int CIndex, ImportRegistry.WatchEntry UDCin)
        {
            UDCin.ExploreSubStructure = chkRecursive.Checked;
            UDCin.IncludeSubfolders = chkIncludeSubfolders.Checked;
            UDCin.WatchDOC = chkLookForDoc.Checked;
            UDCin.WatchPDF = chkLookForPdf.Checked;
            UDCin.WatchPPT = chkLookForPpt.Checked;
            UDCin.WatchXLS = chkLookForXls.Checked;
            UDCin.DeleteAfterImport = chkDeleteAfterImport.Checked;
            UDCin.Archive = archiveCheckBox.Checked;
            UDCin.Encrypt = chkEncrypt.Checked;
            UDCin.LogErrors = chkLogErrors.Checked;
            UDCin.AutoStart = chkAutoStart.Checked;
            UDCin.FilterArchives = chkFilterArchives.Checked;
            UDCin.FilterMail = chkFilterMail.Checked;
            UDCin.FilterDocs = chkFilterDocs.Checked;
            UDCin.HasSizeLimit = false;
            UDCin.NotifyEmail = chkNotifyEmail.Checked;
            UDCin.NotifySound = chkNotifySound.Checked;
            ImportRegistry.watchEntries.SetByIndex(CIndex, UDCin);

            return UDCin;
        }

        /// <summary>
        /// Shows an entry in the controls; it sets every control SaveEntrySettings reads, so a load
        /// followed by a save leaves the entry unchanged apart from HasSizeLimit.
        /// </summary>
        private void LoadEntrySettings(ImportRegistry.WatchEntry UDCin)
        {
            lblJobName.Text = "";
            chkRecursive.Checked = UDCin.ExploreSubStructure;
            chkIncludeSubfolders.Checked = UDCin.IncludeSubfolders;
            chkLookForDoc.Checked = UDCin.WatchDOC;
            chkLookForPdf.Checked = UDCin.WatchPDF;
            chkLookForPpt.Checked = UDCin.WatchPPT;
            chkLookForXls.Checked = UDCin.WatchXLS;
            chkDeleteAfterImport.Checked = UDCin.DeleteAfterImport;
            archiveCheckBox.Checked = UDCin.Archive;
            chkEncrypt.Checked = UDCin.Encrypt;
            chkLogErrors.Checked = UDCin.LogErrors;
            chkAutoStart.Checked = UDCin.AutoStart;
            chkFilterArchives.Checked = UDCin.FilterArchives;
            chkFilterMail.Checked = UDCin.FilterMail;
            chkFilterDocs.Checked = UDCin.FilterDocs;
            chkFilterImages.Checked = false;
            chkNotifyEmail.Checked = UDCin.NotifyEmail;
            chkNotifySound.Checked = UDCin.NotifySound;

            // An entry without a completed first import shows the no-import text and keeps
            // btnCancel2 enabled; otherwise the last check time is shown.
            if (!UDCin.CheckAfterStart)
            {
                btnCancel2.Enabled = true;
                lblStatusTwo.Text = resourceManager.GetString("FirstImport.LastImport");
                lblStatusOne.Text = resourceManager.GetString("FirstImport.NoFirstImport");
            }
            else
            {
                btnCancel2.Enabled = false;
                lblStatusTwo.Text = resourceManager.GetString("FirstImport.LastImport");
                lblStatusOne.Text = UDCin.LastFileCheck.ToString();
            }

            // Folder entries enable every option; chkNotifySound is enabled only when
            // AppSettings.currentIndex is above 2 and is otherwise left as it was.
            if (UDCin.WatchType == 0) // NORMAL
            {
                chkLookForDoc.Enabled = true;
                chkLookForPdf.Enabled = true;
                chkLookForPpt.Enabled = true;
                chkLookForXls.Enabled = true;
                chkDeleteAfterImport.Enabled = true;
                archiveCheckBox.Enabled = true;
                chkEncrypt.Enabled = true;
                chkLogErrors.Enabled = true;
                chkFilterArchives.Enabled = true;
                chkFilterMail.Enabled = true;
                chkFilterDocs.Enabled = true;
                chkFilterImages.Enabled = true;
                chkNotifyEmail.Enabled = true;
                if (AppSettings.currentIndex > 2)
                {
                    chkNotifySound.Enabled = true;
                }
            }

            // Mailbox entries disable the file type, delete and filter options, which the mailbox
            // import in RunFirstImport does not pass on; any other WatchType changes no Enabled
            // state.
            if (UDCin.WatchType == 1) // Outlook
            {
                chkLookForDoc.Enabled = false;
                chkLookForPdf.Enabled = false;
                chkLookForPpt.Enabled = false;
                chkLookForXls.Enabled = false;
                chkDeleteAfterImport.Enabled = false;
                archiveCheckBox.Enabled = true;
                chkEncrypt.Enabled = true;
                chkLogErrors.Enabled = true;
                chkFilterArchives.Enabled = false;
                chkFilterMail.Enabled = false;
                chkFilterDocs.Enabled = false;
                chkFilterImages.Enabled = false;
                chkNotifyEmail.Enabled = true;
                if (AppSettings.currentIndex > 2)
                {
                    chkNotifySound.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Saves the controls into the previously shown entry before loading the new one; in the
        /// other order, switching from entry 0 to entry 2 would write entry 2's values into entry
        /// 0.
        /// </summary>
        private void OnWatchSelectionChanged(object sender, System.EventArgs e)
        {
            ImportRegistry.WatchEntry ewd;
            int SelectedUdcIndex = lstImportJobs.SelectedIndex;
            // A cleared selection changes nothing, so selectedIndex keeps pointing at the last
            // entry shown.
            if (SelectedUdcIndex == -1)
            {
                return;
            }
            if (selectedIndex > -1)
            {
                ewd = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(selectedIndex);
                ewd = SaveEntrySettings(selectedIndex, ewd);
            }
            ewd = (ImportRegistry.WatchEntry)ImportRegistry.watchEntries.GetByIndex(SelectedUdcIndex);
            LoadEntrySettings(ewd);

            selectedIndex = SelectedUdcIndex;

        }

    } // Class
} // Namespace

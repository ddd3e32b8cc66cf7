/*
 * Runs a batch import of the file paths in FileImportForm.WorkingList while showing progress, and
 * writes a timestamped protocol file. When the shared word store already holds words, RunImport
 * first spills them to a numbered temp wordlist and renames the main .wdc and .wdl files to .bdc
 * and .bdl. It then hands each file to ImportFile, which picks an importer by extension and may
 * archive the original. The store is spilled again whenever its update counter exceeds
 * MaxCacheSize; after the loop the remaining words are spilled, all temp lists are merged and
 * saved, and the renamed files are deleted. State is shared through
 * DalbeLia.SearchServer.Settings, ImportConfig.LastError and the static LogPath.
 */
namespace DalbeLia.Importer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class ImportProgressForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set by RunImport to the protocol file path; every AppendToLog call in a run writes
        /// there.
        /// </summary>
        public static string LogPath = "";

        private System.Windows.Forms.TextBox txtFilename;

        private System.Windows.Forms.Label lblDoing;

        private System.Windows.Forms.Label lblTitle;

        private System.Windows.Forms.ProgressBar prgBar;

        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.CheckBox chkShowError;

        public ImportProgressForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Releases the component container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the progress bar, file name box, status label, title and the check
        /// box that decides whether import errors are also shown in a message box.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DalbeLia.Importer.ImportProgressForm));

            this.prgBar = new System.Windows.Forms.ProgressBar();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.lblDoing = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.chkShowError = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();

            this.prgBar.Location = new System.Drawing.Point(16, 120);
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(368, 24);
            this.prgBar.TabIndex = 0;

            this.txtFilename.Location = new System.Drawing.Point(16, 80);
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.Size = new System.Drawing.Size(376, 20);
            this.txtFilename.TabIndex = 1;
            this.txtFilename.Text = "Filename";

            this.lblDoing.Location = new System.Drawing.Point(16, 56);
            this.lblDoing.Name = "lblDoing";
            this.lblDoing.Size = new System.Drawing.Size(256, 16);
            this.lblDoing.TabIndex = 2;
            this.lblDoing.Text = "Whats going on";

            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(104, 8);
            this.lblTitle.Name = "label1";
            this.lblTitle.Size = new System.Drawing.Size(240, 24);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Import is running, please wait!";

            this.chkShowError.Location = new System.Drawing.Point(280, 56);
            this.chkShowError.Name = "chkShowError";
            this.chkShowError.Size = new System.Drawing.Size(144, 16);
            this.chkShowError.TabIndex = 4;
            this.chkShowError.Text = "Show Error Messages";

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 165);
            this.Controls.Add(this.chkShowError);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblDoing);
            this.Controls.Add(this.txtFilename);
            this.Controls.Add(this.prgBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FileImportWorking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileImportWorking";
            this.Load += new System.EventHandler(this.FileImportWorking_Load);
            this.ResumeLayout(false);
        }

        private void FileImportWorking_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Opens the file in append mode, creating it if absent, then writes one line and closes it
        /// again on each call, so entries already written stay on disk if the run stops later.
        /// </summary>
        private void AppendToLog(string path, string text)
        {
            System.IO.StreamWriter writer = new System.IO.StreamWriter(path, true);
            writer.WriteLine(text);
            writer.Close();
        }

        /// <summary>
        /// Imports every path in FileImportForm.WorkingList, reporting progress on this form and in
        /// the protocol file. createStoplist enables a stoplist pass after a tenth of the files,
        /// and archiveOriginals is passed on to ImportFile for each file.
        /// </summary>
        public void RunImport(bool createStoplist, bool archiveOriginals)
        {
            string importError = "";
            string separators;
            int wordCount, stoplistAt, logInterval, fileIndex, slot;
            double stoplistRatio;
            string elapsedText, logFile, logLine, fileName, action;
            int dotIndex;
            string extension, errorText;
            int mergeSlot;
            string totalTime, totalLine;

            // The bar's Value is set to the current index, so it reaches Count - 1 at most.
            this.prgBar.Maximum = FileImportForm.WorkingList.Count;
            string protocolFile = "";
            string databaseName = "";

            protocolFile = ImportConfig.WorkingDirectory + DalbeLia.SearchServer.Settings.SavePath + "_G10ImportPrtk.txt";
            databaseName = DalbeLia.SearchServer.Settings.SavePath;

            // With more than one word already in the store, that content is saved to a numbered
            // temp wordlist so the final merge includes it.
            wordCount = DalbeLia.SearchServer.Settings.WordlistStore.GetTotalCount();

            if (wordCount > 1)
            {
                this.lblDoing.Text = "Saving temp-wordlist. Please wait.";
                this.Refresh();
                DalbeLia.SearchServer.Settings.WordlistStore.SaveWordlistCopy(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath + "_" + DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter.ToString(), false, ".wdl");
                // Incrementing the counter after each save keeps temp file names distinct: after
                // SavePath_n.wdl is written, the next save uses n + 1.
                DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter++;
                DalbeLia.SearchServer.Settings.WordlistStore.TheG10CounterForUpdate = 0;

                DalbeLia.SearchServer.Settings.WordlistStore.ClearAll();

                // The merge at the end writes a new list and then deletes these renamed .bdc and
                // .bdl files.
                if (System.IO.File.Exists(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".wdc"))
                {
                    System.IO.File.Move(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".wdc", DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdc");
                }

                if (System.IO.File.Exists(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".wdl"))
                {
                    System.IO.File.Move(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".wdl", DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdl");
                }

                DalbeLia.SearchServer.Settings.WordlistStore.glb_WordSwap = false;
                System.GC.Collect();
            }
            else
            {
                DalbeLia.SearchServer.Settings.WordlistStore.glb_WordSwap = false;
            }

            PerformanceTimer totalTimer = new PerformanceTimer();
            PerformanceTimer stepTimer = new PerformanceTimer();
            int stepCount = 0;
            totalTimer.Start();

            LogPath = protocolFile;

            this.AppendToLog(LogPath, " ----  Start File System Import: " + System.DateTime.Now.ToString() + "-------");
            this.AppendToLog(LogPath, " Database: " + databaseName);

            this.AppendToLog(LogPath, " Number of files to import:" + FileImportForm.WorkingList.Count.ToString());
            this.AppendToLog(LogPath, " Import numbers: " + DalbeLia.SearchServer.Settings.IsStopRequested.ToString());
            this.AppendToLog(LogPath, " Words with length < " + DalbeLia.SearchServer.Settings.MaxRetries.ToString() + " where ignored");
            this.AppendToLog(LogPath, " Stopwords where imported: " + DalbeLia.SearchServer.Settings.IsMailSent.ToString());
            this.AppendToLog(LogPath, " Create stopwordlist while importing: " + createStoplist.ToString());
            separators = "";

            // Frames each separator as >x< so that spaces and other blanks remain visible in the
            // log.
            for (stoplistAt = 0; stoplistAt < DalbeLia.SearchServer.Settings.WordSeparators.Length; stoplistAt++)
            {
                separators = separators + " >" + DalbeLia.SearchServer.Settings.WordSeparators[stoplistAt].ToString() + "<";
            }

            this.AppendToLog(LogPath, " Word seperators: " + separators);

            // Both marks are a tenth of the file count by integer division. With 250 files both
            // are 25, so the stoplist pass runs before file 25 and progress is logged at 0, 25, 50
            // and so on. With fewer than 10 files both are 0, so the stoplist pass runs before the
            // first file and every file is logged.
            stoplistAt = FileImportForm.WorkingList.Count / 10;
            logInterval = FileImportForm.WorkingList.Count / 10;

            for (fileIndex = 0; fileIndex < FileImportForm.WorkingList.Count; fileIndex++)
            {
                // When the update counter passes MaxCacheSize, the current words are spilled to
                // the next temp file and all 256 word buckets are emptied, which keeps memory
                // bounded during long runs.
                if (DalbeLia.SearchServer.Settings.WordlistStore.TheG10CounterForUpdate > DalbeLia.SearchServer.Settings.MaxCacheSize)
                {
                    this.lblDoing.Text = "Saving temp-wordlist. Please wait.";
                    this.Refresh();
                    DalbeLia.SearchServer.Settings.WordlistStore.SaveWordlistCopy(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath + "_" + DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter.ToString(), false, ".wdl");
                    DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter++;
                    DalbeLia.SearchServer.Settings.WordlistStore.TheG10CounterForUpdate = 0;
                    for (slot = 0; slot < 256; slot++)
                    {
                        DalbeLia.SearchServer.Settings.WordlistStore.arrWords[slot].Clear();
                    }

                    System.GC.Collect();
                    DalbeLia.SearchServer.Settings.IsPreloadEnabled = false;
                }

                if (fileIndex == stoplistAt)
                {
                    if (createStoplist)
                    {
                        this.lblDoing.Text = "Calculating Stoplist ....  Please wait";
                        this.lblDoing.Refresh();

                        // WriteStoplist receives the 0.50 ratio; the written .sls list is then
                        // reloaded into a cleared Stoplist, and RemoveStopwords is applied to the
                        // words collected so far.
                        stoplistRatio = 0.50;
                        DalbeLia.SearchServer.Settings.WordlistStore.WriteStoplist(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath, stoplistRatio);
                        DalbeLia.SearchServer.Settings.WordlistStore.Stoplist.Clear();
                        DalbeLia.SearchServer.Settings.WordlistStore.LoadStoplist(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath, ".sls", false);
                        DalbeLia.SearchServer.Settings.WordlistStore.RemoveStopwords();
                    }
                }

                // Testing logInterval == 0 first avoids a modulo by zero when there are fewer than
                // 10 files.
                if (logInterval == 0 || fileIndex % logInterval == 0)
                {
                    elapsedText = "";

                    // The first log line writes the table header instead of an elapsed time. Later
                    // lines report the time since the previous log line, because stepTimer
                    // restarts after each one.
                    if (stepCount > 0)
                    {
                        stepTimer.Stop();
                        elapsedText = ImportHelpers.FormatElapsedTime(stepTimer.ElapsedSeconds);
                    }
                    else
                    {
                        this.AppendToLog(LogPath, " ");
                        this.AppendToLog(LogPath, " Number\tTime\t\t\tMem\t\tNeeded time:");
                    }

                    stepCount++;

                    logFile = LogPath;
                    logLine = " " + fileIndex.ToString() + "\t" + System.DateTime.Now.ToString() + "\t" + ImportHelpers.GetMemoryUsage() + "\t\t" + elapsedText;

                    this.AppendToLog(logFile, logLine);

                    stepTimer.Start();
                }

                this.prgBar.Value = fileIndex;

                fileName = (string)FileImportForm.WorkingList[fileIndex];
                action = "import";

                dotIndex = fileName.LastIndexOf(".");

                // Paths without a dot are skipped entirely: no progress text, no import and no log
                // entry.
                if (dotIndex >= 0)
                {
                    // Lowercased so that ImportFile's case labels match .PDF as well as .pdf.
                    extension = fileName.Substring(dotIndex).ToLower();
                    this.txtFilename.Text = fileName;

                    importError = "";

                    switch (action)
                    {
                        case "delete":
                            {
                                this.lblDoing.Text = "Deleting...." + fileIndex.ToString() + " / " + FileImportForm.WorkingList.Count.ToString();
                                this.Refresh();

                                break;
                            }
                        case "change":
                            {
                                this.lblDoing.Text = "Changing...." + fileIndex.ToString() + " / " + FileImportForm.WorkingList.Count.ToString();
                                this.Refresh();

                                break;
                            }
                        case "import":
                            {
                                this.lblDoing.Text = "Importing ....  " + fileIndex.ToString() + " / " + FileImportForm.WorkingList.Count.ToString() + "  [" + DalbeLia.SearchServer.Settings.WordlistStore.TheG10CounterForUpdate.ToString() + "]";
                                this.Refresh();

                                // An exception is logged here instead of stopping the run.
                                // importError then stays empty, so the entries below record the
                                // file as imported.
                                try
                                {
                                    importError = this.ImportFile(fileName, extension, archiveOriginals);
                                }
                                catch (System.Exception ex)
                                {
                                    separators = "The file " + fileName + " generated an Exception:\n" + ex.Message + "\n" + ex.Source + "\n";
                                    this.AppendToLog(LogPath, separators);
                                }

                                // Results longer than two characters count as errors; shorter ones
                                // count as success.
                                if (importError.Length > 2 && this.chkShowError.Checked)
                                {
                                    MessageBox.Show(this, "The file " + fileName + " generated an error:\n" + importError, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                                if (importError.Length > 2)
                                {
                                    this.AppendToLog(LogPath, fileIndex.ToString() + ": Error:\n The file " + fileName + " generated an error:\n" + importError);
                                }
                                else
                                {
                                    this.AppendToLog(LogPath, fileIndex.ToString() + ": The file " + fileName + " imported\n");
                                }

                                break;
                            }
                    }

                    // Error results get a second log entry here, after the switch.
                    if (importError.Length > 2)
                    {
                        errorText = "The file " + fileName + " generated an error:\n" + importError + "\n";
                        this.AppendToLog(LogPath, errorText);
                    }
                }
            }

            // Closing phase: the words gathered since the last spill go to one more temp file. All
            // temp wordlists are then merged into the main list and saved, and the .bdl and .bdc
            // files renamed at the start are deleted.
            if (DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter > -1)
            {
                this.lblDoing.Text = "Saving last temp-wordlist. Please wait.";
                this.Refresh();
                DalbeLia.SearchServer.Settings.WordlistStore.SaveWordlistCopy(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath + "_" + DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter.ToString(), false, ".wdl");
                DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter++;
                DalbeLia.SearchServer.Settings.WordlistStore.TheG10CounterForUpdate = 0;

                for (mergeSlot = 0; mergeSlot < 256; mergeSlot++)
                {
                    DalbeLia.SearchServer.Settings.WordlistStore.arrWords[mergeSlot].Clear();
                }

                System.GC.Collect();
                DalbeLia.SearchServer.Settings.IsPreloadEnabled = true;

                stepTimer.Stop();
                this.lblDoing.Text = "Merging temp-wordlist. Please wait.";
                this.Refresh();

                this.AppendToLog(LogPath, " ");
                this.AppendToLog(LogPath, " Start merge: " + System.DateTime.Now.ToString());
                this.AppendToLog(LogPath, " Memory used: " + ImportHelpers.GetMemoryUsage());

                stepTimer.Start();

                // The sound list is cleared before the merge and saved after it, and glb_WordSwap
                // is set to true for the merge after being false during the import loop.
                DalbeLia.SearchServer.Settings.WordlistStore.Sound.arrSoundList.Clear();
                DalbeLia.SearchServer.Settings.WordlistStore.glb_WordSwap = true;

                DalbeLia.SearchServer.Settings.WordlistStore.MergeWordlists(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath, ".wdl", null);
                DalbeLia.SearchServer.Settings.WordlistStore.SaveWordlist(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath, false, false);

                if (System.IO.File.Exists(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdl"))
                {
                    System.IO.File.Delete(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdl");
                }

                if (System.IO.File.Exists(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdc"))
                {
                    System.IO.File.Delete(DalbeLia.SearchServer.Settings.DataFolder + DalbeLia.SearchServer.Settings.SavePath + ".bdc");
                }

                DalbeLia.SearchServer.Settings.WordlistStore.Sound.SaveSoundList(DalbeLia.SearchServer.Settings.DataFolder, DalbeLia.SearchServer.Settings.SavePath);

                stepTimer.Stop();
                this.AppendToLog(LogPath, " End merge: " + System.DateTime.Now.ToString() + " needed time for merge: " + ImportHelpers.FormatElapsedTime(stepTimer.ElapsedSeconds));

                // Once the merge is saved, the dirty flags are cleared and the counter returns to
                // 0, so the next run's temp files start again at _0.
                DalbeLia.SearchServer.Settings.WordlistStore.glb_WordlistHasToBeSaved = false;
                DalbeLia.SearchServer.Settings.IsSoundlistDirty = false;

                System.GC.Collect();
                this.AppendToLog(LogPath, " Memory used: " + ImportHelpers.GetMemoryUsage());

                DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter = 0;
            }

            // Reset again outside the block, so the counter is 0 whether or not the block ran.
            DalbeLia.SearchServer.Settings.WordlistStore.glb_TheG10MergeCounter = 0;

            totalTimer.Stop();

            totalTime = ImportHelpers.FormatElapsedTime(totalTimer.ElapsedSeconds);
            // For example, 125.5 elapsed seconds gives Needed time:125.50 seconds, followed by the
            // FormatElapsedTime text.
            totalLine = "Needed time:" + string.Format("{0:F2}", totalTimer.ElapsedSeconds) + " seconds  = " + totalTime;

            this.AppendToLog(LogPath, "");
            this.AppendToLog(LogPath, totalLine);
            this.AppendToLog(LogPath, "");
            this.AppendToLog(LogPath, " ----  End " + System.DateTime.Now.ToString() + " ------");
        }

        /// <summary>
        /// Chooses an importer by the lowercased extension, runs it on one file and returns its
        /// result text; an extension without a case returns an empty string. Each importer object
        /// is closed and disposed right after its single use.
        /// </summary>
        private string ImportFile(string filePath, string extension, bool archiveOriginal)
        {
            string result = "";
            // Cleared first so that a value left by the previous file cannot trigger archiving for
            // this one; the code below reads whatever the importer leaves here.
            ImportConfig.LastError = "";

            DocReader docReader;
            ExcelImportForm excelForm;
            PowerPointImportForm powerPointForm;
            XmlFileReader xmlReader;
            PdfImportForm pdfForm;
            TxtImportForm txtForm;
            EMailImportForm mailForm;
            HtmlImportForm htmlForm;
            string handleText;
            double handleValue;
            bool isNumber;
            int handle;
            int slashIndex;
            string folder;
            string name;
            string originalExtension, archiveName;

            switch (extension)
            {
                case ".doc":
                    {
                        docReader = new DocReader();

                        result = docReader.ImportFile(filePath);

                        docReader.Close();
                        docReader.Dispose();

                        break;
                    }
                case ".xls":
                    {
                        excelForm = new ExcelImportForm();

                        result = excelForm.ImportSingleFile(filePath);

                        excelForm.Close();
                        excelForm.Dispose();

                        break;
                    }
                case ".ppt":
                    {
                        powerPointForm = new PowerPointImportForm();

                        result = powerPointForm.ImportSingleFile(filePath);

                        powerPointForm.Close();
                        powerPointForm.Dispose();

                        break;
                    }
                case ".xml":
                    {
                        xmlReader = new XmlFileReader();

                        result = xmlReader.ImportFile(filePath);

                        xmlReader.Close();
                        xmlReader.Dispose();

                        break;
                    }
                case ".pdf":
                    {
                        pdfForm = new PdfImportForm();

                        result = pdfForm.ImportFile(filePath);

                        pdfForm.Close();
                        pdfForm.Dispose();

                        break;
                    }
                case ".txt":
                    {
                        txtForm = new TxtImportForm();

                        result = txtForm.ImportTextAndGetResult(filePath);

                        txtForm.Close();
                        txtForm.Dispose();

                        break;
                    }
                case ".xtxt":
                    {
                        mailForm = new EMailImportForm();

                        result = mailForm.ImportFileAndGetLog(filePath);

                        mailForm.Close();
                        mailForm.Dispose();

                        break;
                    }
                case ".htm":
                case ".html":
                    {
                        htmlForm = new HtmlImportForm();

                        result = htmlForm.ImportHtmlText(filePath);

                        htmlForm.Close();
                        htmlForm.Dispose();

                        break;
                    }
            }


            if (ImportConfig.LastError.Length > 0)
            {
                // Archiving needs all three conditions: a non-empty LastError, a result of at most
                // two characters, and archiveOriginal.
                if (result.Length < 3)
                    if (archiveOriginal)
                    {
                        // The handle comes from the NewHandle tag in LastError. A value that does
                        // not parse skips archiving, and a fractional one is truncated by the int
                        // cast, so 57.9 becomes 57.
                        handleText = ServerClient.ExtractTag("NewHandle", ImportConfig.LastError);
                        handleValue = 0;
                        isNumber = double.TryParse(handleText, System.Globalization.NumberStyles.Any, null, out handleValue);

                        if (isNumber)
                        {
                            handle = (int)handleValue;

                            // Splits at the last backslash: C:\docs\a.pdf with handle 57 gives
                            // folder C:\docs\, name a.pdf and archive name 57_org.pdf. Without a
                            // backslash the index is -1, so the folder is empty and the name is
                            // the whole path.
                            slashIndex = filePath.LastIndexOf("\\");

                            folder = filePath.Substring(0, slashIndex + 1);
                            name = filePath.Substring(slashIndex + 1);
                            originalExtension = extension;
                            archiveName = handle.ToString() + "_org" + originalExtension;

                            ServerClient.ArchiveFile(folder, name, archiveName, false, false);
                        }
                    }
            }
            else
            {
                // Reached whenever LastError is empty after the import.
                System.Console.WriteLine("Error bei : {0}", filePath);
            }



            return result;
        }
    }
}

/*
 * Imports exported e-mail files (.xtxt) into the server, one request per file. The browse button
 * stores the chosen paths in ImportConfig.Attributes, keyed by index, and importButton_Click works
 * through them in that order. For each file it strips the XML declaration and archives every
 * attachment named in a File element that lies inside the sibling Attachment folder. It then wraps
 * the remaining XML in the insert envelope, validates it, and either sends it through ServerClient
 * or writes it to a batch file. Files that go through without a ServerClient error are deleted,
 * and errors gather in errorList and the summary in ImportConfig.ImportMsg. State passes through
 * the static ImportConfig and ServerClient members and the static counters below, so only one
 * import should run at a time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DalbeLia.Importer
{
    public class EMailImportForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button exportFileButton;
        private System.Windows.Forms.TextBox exportFileTextBox;
        private System.Windows.Forms.TextBox errorTextBox;
        private System.Windows.Forms.CheckBox structureCheckBox;
        private System.Windows.Forms.TextBox sleepTextBox;
        private OpenFileDialog importFileDialog;
        private System.Windows.Forms.TextBox packetSizeTextBox;
        private System.Windows.Forms.CheckBox exportCheckBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.TextBox counterAllTextBox;
        private System.Windows.Forms.CheckBox dataCheckBox;
        private System.Windows.Forms.CheckBox structRelationCheckBox;
        private System.Windows.Forms.TextBox counterTextBox;
        private System.Windows.Forms.TextBox infoTabTextBox;
        private System.Windows.Forms.RichTextBox resultRichTextBox;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.TextBox dbNameTextBox;
        private OpenFileDialog exportFileDialog;
        private Container components = null;
        /// <summary>
        /// Holds one entry per recorded error, keyed by the record text. SortedList.Add throws on a
        /// duplicate key, and the per-file catch in importButton_Click would then catch that.
        /// </summary>
        private SortedList errorList = new SortedList();
        /// <summary>
        /// Parsed from sleepTextBox at the start of every import.
        /// </summary>
        public static double sleepSeconds = 0;
        public static System.Text.StringBuilder ImportMsg = new System.Text.StringBuilder();
        /// <summary>
        /// failedCount and addedCount are reset at the start of each import; wrongXmlCount and
        /// processedFileCount are never reset here, so they add up across imports for the life of
        /// the process.
        /// </summary>
        public static int failedCount = 0;
        public static int addedCount = 0; // Records read
        public static int wrongXmlCount = 0;
        public static int processedFileCount = 0;

        public EMailImportForm()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Pairs with EMailImportForm_VisibleChanged, which shows the same console form.
            ImportConsoleForm.CProp.Hide();

            if (disposing) //Need to release any resources?
            {
                if (this.components != null) //Is a object In the list?
                {
                    this.components.Dispose(); //Release all objects in list
                }
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EMailImportForm));
            this.stopButton = new System.Windows.Forms.Button();
            this.exportFileButton = new System.Windows.Forms.Button();
            this.exportFileTextBox = new System.Windows.Forms.TextBox();
            this.errorTextBox = new System.Windows.Forms.TextBox();
            this.structureCheckBox = new System.Windows.Forms.CheckBox();
            this.sleepTextBox = new System.Windows.Forms.TextBox();
            this.importFileDialog = new OpenFileDialog();
            this.packetSizeTextBox = new System.Windows.Forms.TextBox();
            this.exportCheckBox = new System.Windows.Forms.CheckBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.counterAllTextBox = new System.Windows.Forms.TextBox();
            this.dataCheckBox = new System.Windows.Forms.CheckBox();
            this.structRelationCheckBox = new System.Windows.Forms.CheckBox();
            this.counterTextBox = new System.Windows.Forms.TextBox();
            this.infoTabTextBox = new System.Windows.Forms.TextBox();
            this.resultRichTextBox = new System.Windows.Forms.RichTextBox();
            this.importButton = new System.Windows.Forms.Button();
            this.dbNameTextBox = new System.Windows.Forms.TextBox();
            this.exportFileDialog = new OpenFileDialog();
            this.SuspendLayout();
            // 
            // cmdBreak
            // 
            this.stopButton.Location = new System.Drawing.Point(24, 40);
            this.stopButton.Name = "cmdBreak";
            this.stopButton.Size = new System.Drawing.Size(96, 24);
            this.stopButton.TabIndex = 42;
            this.stopButton.Text = "Stop Import";
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            // 
            // cmdExportFile
            // 
            this.exportFileButton.Location = new System.Drawing.Point(376, 312);
            this.exportFileButton.Name = "cmdExportFile";
            this.exportFileButton.Size = new System.Drawing.Size(72, 24);
            this.exportFileButton.TabIndex = 40;
            this.exportFileButton.Text = "....Browse";
            this.exportFileButton.Click += new System.EventHandler(this.exportFileButton_Click);
            // 
            // txtExportFile
            // 
            this.exportFileTextBox.Location = new System.Drawing.Point(24, 312);
            this.exportFileTextBox.Name = "txtExportFile";
            this.exportFileTextBox.Size = new System.Drawing.Size(344, 20);
            this.exportFileTextBox.TabIndex = 39;
            this.exportFileTextBox.Text = "";
            // 
            // txtError
            // 
            this.errorTextBox.Enabled = false;
            this.errorTextBox.Font = new System.Drawing.Font("Tahoma", 8F);
            this.errorTextBox.ForeColor = System.Drawing.Color.Red;
            this.errorTextBox.Location = new System.Drawing.Point(520, 72);
            this.errorTextBox.Name = "txtError";
            this.errorTextBox.RightToLeft = RightToLeft.No;
            this.errorTextBox.Size = new System.Drawing.Size(72, 20);
            this.errorTextBox.TabIndex = 35;
            this.errorTextBox.Text = "0";
            this.errorTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // chkStructure
            // 
            this.structureCheckBox.Checked = true;
            this.structureCheckBox.CheckState = CheckState.Checked;
            this.structureCheckBox.Location = new System.Drawing.Point(144, 40);
            this.structureCheckBox.Name = "chkStructure";
            this.structureCheckBox.Size = new System.Drawing.Size(80, 16);
            this.structureCheckBox.TabIndex = 32;
            this.structureCheckBox.Text = "Structure";
            this.structureCheckBox.Visible = false;
            // 
            // txtSleep
            // 
            this.sleepTextBox.Enabled = false;
            this.sleepTextBox.Location = new System.Drawing.Point(520, 48);
            this.sleepTextBox.Name = "txtSleep";
            this.sleepTextBox.Size = new System.Drawing.Size(72, 20);
            this.sleepTextBox.TabIndex = 31;
            this.sleepTextBox.Text = "0.08";
            this.sleepTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // txtPaketsize
            // 
            this.packetSizeTextBox.Location = new System.Drawing.Point(288, 72);
            this.packetSizeTextBox.Name = "txtPaketsize";
            this.packetSizeTextBox.RightToLeft = RightToLeft.No;
            this.packetSizeTextBox.Size = new System.Drawing.Size(56, 20);
            this.packetSizeTextBox.TabIndex = 41;
            this.packetSizeTextBox.Text = "8192";
            this.packetSizeTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // chkExport
            // 
            this.exportCheckBox.Location = new System.Drawing.Point(464, 312);
            this.exportCheckBox.Name = "chkExport";
            this.exportCheckBox.Size = new System.Drawing.Size(152, 16);
            this.exportCheckBox.TabIndex = 38;
            this.exportCheckBox.Text = "Export to Xml-Batch-File";
            this.exportCheckBox.CheckedChanged += new System.EventHandler(this.exportCheckBox_CheckedChanged);
            // 
            // cmdFiledia
            // 
            this.browseButton.Location = new System.Drawing.Point(520, 8);
            this.browseButton.Name = "cmdFiledia";
            this.browseButton.Size = new System.Drawing.Size(72, 24);
            this.browseButton.TabIndex = 37;
            this.browseButton.Text = "....Browse";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // txtCounterAll
            // 
            this.counterAllTextBox.Enabled = false;
            this.counterAllTextBox.Location = new System.Drawing.Point(440, 72);
            this.counterAllTextBox.Name = "txtCounterAll";
            this.counterAllTextBox.RightToLeft = RightToLeft.No;
            this.counterAllTextBox.Size = new System.Drawing.Size(72, 20);
            this.counterAllTextBox.TabIndex = 36;
            this.counterAllTextBox.Text = "0";
            this.counterAllTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // chkData
            // 
            this.dataCheckBox.Checked = true;
            this.dataCheckBox.CheckState = CheckState.Checked;
            this.dataCheckBox.Location = new System.Drawing.Point(368, 40);
            this.dataCheckBox.Name = "chkData";
            this.dataCheckBox.Size = new System.Drawing.Size(64, 16);
            this.dataCheckBox.TabIndex = 34;
            this.dataCheckBox.Text = "Data";
            // 
            // chkStructRelation
            // 
            this.structRelationCheckBox.Checked = true;
            this.structRelationCheckBox.CheckState = CheckState.Checked;
            this.structRelationCheckBox.Location = new System.Drawing.Point(240, 40);
            this.structRelationCheckBox.Name = "chkStructRelation";
            this.structRelationCheckBox.Size = new System.Drawing.Size(96, 16);
            this.structRelationCheckBox.TabIndex = 33;
            this.structRelationCheckBox.Text = "StructRelation";
            this.structRelationCheckBox.Visible = false;
            // 
            // txtCounter
            // 
            this.counterTextBox.Enabled = false;
            this.counterTextBox.Location = new System.Drawing.Point(360, 72);
            this.counterTextBox.Name = "txtCounter";
            this.counterTextBox.RightToLeft = RightToLeft.No;
            this.counterTextBox.Size = new System.Drawing.Size(72, 20);
            this.counterTextBox.TabIndex = 30;
            this.counterTextBox.Text = "0";
            this.counterTextBox.TextAlign = HorizontalAlignment.Center;
            // 
            // txtInfoTab
            // 
            this.infoTabTextBox.Location = new System.Drawing.Point(24, 72);
            this.infoTabTextBox.Name = "txtInfoTab";
            this.infoTabTextBox.Size = new System.Drawing.Size(256, 20);
            this.infoTabTextBox.TabIndex = 29;
            this.infoTabTextBox.Text = "";
            // 
            // rtBox
            // 
            this.resultRichTextBox.Location = new System.Drawing.Point(24, 104);
            this.resultRichTextBox.Name = "rtBox";
            this.resultRichTextBox.Size = new System.Drawing.Size(568, 200);
            this.resultRichTextBox.TabIndex = 28;
            this.resultRichTextBox.Text = "";
            // 
            // cmdImport2
            // 
            this.importButton.Location = new System.Drawing.Point(24, 8);
            this.importButton.Name = "cmdImport2";
            this.importButton.Size = new System.Drawing.Size(96, 24);
            this.importButton.TabIndex = 27;
            this.importButton.Text = "Start Import";
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // txtDBName
            // 
            this.dbNameTextBox.Location = new System.Drawing.Point(144, 8);
            this.dbNameTextBox.Name = "txtDBName";
            this.dbNameTextBox.Size = new System.Drawing.Size(360, 20);
            this.dbNameTextBox.TabIndex = 26;
            this.dbNameTextBox.Text = "";
            // 
            // EMailImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(632, 349);
            this.Controls.Add(this.exportFileButton);
            this.Controls.Add(this.exportFileTextBox);
            this.Controls.Add(this.errorTextBox);
            this.Controls.Add(this.structureCheckBox);
            this.Controls.Add(this.sleepTextBox);
            this.Controls.Add(this.packetSizeTextBox);
            this.Controls.Add(this.exportCheckBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.counterAllTextBox);
            this.Controls.Add(this.dataCheckBox);
            this.Controls.Add(this.structRelationCheckBox);
            this.Controls.Add(this.counterTextBox);
            this.Controls.Add(this.infoTabTextBox);
            this.Controls.Add(this.resultRichTextBox);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.dbNameTextBox);
            this.Controls.Add(this.stopButton);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EMailImport";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "EMail Import";
            this.VisibleChanged += new System.EventHandler(this.EMailImportForm_VisibleChanged);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Clearing Attributes first makes a new selection replace the previous one instead of
        /// adding to it.
        /// </summary>
        private void browseButton_Click(object sender, System.EventArgs e)
        {
            string filter = "EMail-Export-File (*.xtxt)|*.xtxt";
            ImportConfig.Attributes.Clear();
            this.importFileDialog.Filter = filter;
            // The path is built by plain concatenation, so WorkingDirectory must end with a
            // separator for this to point into its EMailExport subfolder.
            this.importFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "EMailExport\\Data\\";
            importFileDialog.Multiselect = true;
            importFileDialog.ShowDialog();
            string[] values = this.importFileDialog.FileNames;
            for (int i = 0; i < values.Length; i++)
            {
                ImportConfig.Attributes.Add(i, values[i]);
            }
            // A cancelled dialog returns no file names, leaving the count at 0, so the else branch
            // also runs then and shows the Multiselect text.
            if (ImportConfig.Attributes.Count == 1)
            {
                this.dbNameTextBox.Text = importFileDialog.FileName;
            }
            else
            {
                this.dbNameTextBox.Text = "Multiselect !! ";
            }
        }

        private void exportFileButton_Click(object sender, System.EventArgs e)
        {
            string filter = "XML-File (*.xml)|*.xml";
            this.exportFileDialog.Filter = filter;
            this.exportFileDialog.InitialDirectory = ImportConfig.WorkingDirectory + "XMLBatch\\";
            this.exportFileDialog.DefaultExt = "xml";
            // Lets the user type the name of a batch file that does not exist yet.
            this.exportFileDialog.CheckFileExists = false;
            this.exportFileDialog.ShowDialog();
            // The chosen path is read back as ImportConfig.ConfigText when the import starts.
            this.exportFileTextBox.Text = exportFileDialog.FileName;
        }

        private void stopButton_Click(object sender, System.EventArgs e)
        {
            // Only read inside the import loop after Application.DoEvents, which is the only point
            // where this click can be handled during an import.
            ImportConfig.IsImportStopped = true;
        }

        /// <summary>
        /// Runs the same import as the button for a single file without user input and returns the
        /// collected errors as key/value text pairs, or an empty string if there were none.
        /// </summary>
        public string ImportFileAndGetLog(string fileName)
        {
            string str = "";

            ImportConfig.Attributes.Clear();
            ImportConfig.Attributes.Add(0, fileName);
            ImportConfig.Props[0].IsChecked = true;
            ImportConfig.Props[1].IsChecked = true;
            ImportConfig.Props[2].IsChecked = true;
            ImportConfig.Props[3].IsChecked = true;
            // The handler ignores sender and e, so nulls are accepted; it clears Attributes and
            // the export settings when it finishes.
            importButton_Click(null, null);

            for( int i = 0; i < errorList.Count; i++ )
            {
                str += errorList.GetKey(i) + "\n" + errorList.GetByIndex(i) + "\n";
            }
            return str;
        }

        /// <summary>
        /// Runs on the UI thread, and the loop below processes each selected file in its own try
        /// block so that one bad file does not stop the rest.
        /// </summary>
        private void importButton_Click(object sender, System.EventArgs e)
        {
            PerformanceTimer timer = new PerformanceTimer();
            this.errorList.Clear();
            this.Cursor = Cursors.WaitCursor;
            EMailImportForm.failedCount = 0;
            EMailImportForm.addedCount = 0; // Records read
            // Declared outside the file loop, so it numbers records across every file of this
            // import and labels the error entries.
            int ok2 = 0;    // Records read pro Datei
            ServerClient.GetMethodCount = 0;    // Request Get
            ImportConfig.IsImportStopped = false;    // Import cancled/interupted
            ServerClient.PostMethodCount = 0;    // Request Post
            ImportConfig.ImportMsg = null;
            ImportConfig.ImportMsg = new System.Text.StringBuilder();
            // double.Parse and int.Parse throw on non-numeric text before any file is touched, and
            // nothing in this method catches that.
            sleepSeconds = double.Parse(this.sleepTextBox.Text);
            this.resultRichTextBox.Text = "";
            ServerClient.PacketSize = int.Parse(this.packetSizeTextBox.Text);
            timer.Start();
            ServerClient.ClearError();
            ImportMsg = null;
            ImportMsg = new System.Text.StringBuilder();
            TimeSpan Now1 = System.DateTime.Now.TimeOfDay;
            ImportConfig.ConfigText = this.exportFileTextBox.Text;   //Export File
            ImportConfig.IsSilent = exportCheckBox.Checked; // Export to XML-File?

            // The batch file is opened only when a path was given and the export box is ticked.
            if ((ImportConfig.ConfigText.Length > 0) && ImportConfig.IsSilent)
            {
                ImportHelpers.BeginExport();
            }
            int i;
            for (i = 0; i < ImportConfig.Attributes.Count; i++)
            {
                EMailImportForm.processedFileCount += 1;
                string fileName = ImportConfig.Attributes.GetByIndex(i).ToString();

                // Removes the file name, then the parent folder below, and appends Attachment. For
                // example, C:\W\EMailExport\Data\a.xtxt becomes C:\W\EMailExport\Attachment\. When
                // no separator is found, Math.Max turns -1 into 0, so the result is an empty
                // string.
                string fileNameAtt = fileName.Substring(0, Math.Max(0, fileName.LastIndexOf(Path.DirectorySeparatorChar)));
                fileNameAtt = fileNameAtt.Substring(0, Math.Max(0, fileNameAtt.LastIndexOf(Path.DirectorySeparatorChar))) + "\\Attachment\\";

                string str = "";
                string str2 = "";

                ImportConfig.FileNames.Clear();
                ImportConfig.ImportMsg.Append("\n**************\nImport for EMail-File: " + ImportConfig.Attributes.GetByIndex(i).ToString() + " started.\n\n");
                try
                {
                    string fileXml = ImportHelpers.ReadFileText(fileName);
                    fileXml.ToCharArray();

                    //remove doc declaration line
                    int declarationEnd = fileXml.IndexOf("?>");
                    // Drops everything up to and including the first "?>". For example, <?xml
                    // version="1.0"?><Mail> becomes <Mail>, so only the body is embedded in the
                    // envelope built below.
                    if (declarationEnd > 0)
                    {
                        fileXml = fileXml.Substring(declarationEnd + 2);
                    }

                    // With Data unticked, the file is neither sent nor deleted.
                    if (dataCheckBox.Checked)
                    {
                        //file attachments
                        string strTagName = "Attachment";
                        // Parsen Attachment
                        int tagStart = (fileXml.IndexOf("<" + strTagName + ">"));
                        int tagEnd = (fileXml.IndexOf("</" + strTagName + ">"));
                        if (tagStart > 0)
                        {
                            // Adds the name length plus 2 for the angle brackets: 10 + 2 = 12, the
                            // length of <Attachment>, so the substring starts at the element
                            // content.
                            tagStart = tagStart + strTagName.Length + 2;
                            // Requires a closing tag after the opening one; otherwise Substring
                            // throws and the outer catch skips this file.
                            string fileXmlAttach = fileXml.Substring(tagStart, tagEnd - tagStart);

                            strTagName = "File";
                            // Parsen Attachment File
                            tagStart = fileXmlAttach.IndexOf("<" + strTagName + ">");
                            // Walks the File elements one at a time, cutting the consumed part off
                            // fileXmlAttach after each one so that the next IndexOf finds the
                            // following element.
                            while (tagStart > -1)
                            {
                                tagStart = tagStart + strTagName.Length + 2;
                                tagEnd = (fileXmlAttach.IndexOf("</" + strTagName + ">"));
                                string str6 = fileXmlAttach.Substring(tagStart, tagEnd - tagStart);

                                // FileNames acts as a set, so a name listed twice is added once.
                                int index = ImportConfig.FileNames.IndexOfKey(str6);
                                if (index < 0)
                                {
                                    ImportConfig.FileNames.Add(str6, null);
                                }
                                // IsInsideFolder rejects names such as ..\x.doc that resolve
                                // outside the Attachment folder. Only files that pass this check
                                // and exist are archived.
                                if (IsInsideFolder(fileNameAtt, str6) && File.Exists(fileNameAtt + str6))
                                {
                                    //Copy File to the archive
                                    ServerClient.ArchiveFile(fileNameAtt, str6, str6, false, true);
                                }
                                else
                                {
                                    System.Console.WriteLine(" Upload File not found: " + (fileNameAtt + str6));
                                }

                                // Skips past </File>, whose length is the name length plus 3 (4 +
                                // 3 = 7).
                                fileXmlAttach = fileXmlAttach.Substring(tagEnd + strTagName.Length + 3);
                                tagStart = fileXmlAttach.IndexOf("<" + strTagName + ">");
                            }
                        }
                        
                        // Parsen Data
                        string aa = ImportConfig.BuildInsertXml(fileName, 7, "", "");
                        str2 = ImportConfig.InsertDataStart + aa;
                        str2 += fileXml;
                        str2 += ImportConfig.InsertDataEnd;
                        // The final request is XmlHeader, InsertDataStart, the BuildInsertXml
                        // result, the file body, InsertDataEnd and XmlFooter, in that order.
                        str2 = ImportConfig.XmlHeader + str2 + ImportConfig.XmlFooter;

                        // parsen des XML-Document
                        str2 = HtmlConverter.ReplaceSpecialChars(str2);
                        bool flg = HtmlConverter.IsValidXml(str2);
                        // An invalid document skips sending and deletion, so the file stays on
                        // disk. The console message shows the count before it is incremented.
                        if (!flg)
                        {
                            System.Console.WriteLine("Falscher XML-String " + EMailImportForm.wrongXmlCount.ToString() + "/" + EMailImportForm.processedFileCount.ToString());
                            EMailImportForm.wrongXmlCount += 1;
                            timer.Stop();
                            continue;
                        }

                        // Clears the previous file's parameters so they are not sent again with
                        // this request.
                        ServerClient.ClearQuestionParameters();

                        ServerClient.AddQuestionParameter("xml", str2);
                        ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);

                        string ikc = "";
                        ok2++;

                        try
                        {
                            // Writes to the batch file only when both IsCancelled and IsSilent are
                            // set; otherwise the request goes to the server.
                            if (ImportConfig.IsCancelled && ImportConfig.IsSilent)
                            {
                                //Export-Batchfile schreiben
                                ImportConfig.LogWriter.WriteLine(str2);
                            }
                            else
                            {
                                //Send the XML-String to the Kernel
                                ImportConfig.LastError = ServerClient.SendQuestion(ServerClient.ServerUrl);
                                // Counts a request as added once SendQuestion returns without
                                // throwing.
                                EMailImportForm.addedCount++; // Execution successfull
                            }
                        }
                        catch (Exception exc)
                        {
                            string format = @"Import: Caught an exception at Record {0}/{1}:
{2}
{3}";
                            Console.WriteLine(format, ok2.ToString(), addedCount.ToString(), exc.Message, str2);
                            // Records the exception but does not count it as failed; failedCount
                            // only changes in the HasError check below.
                            errorList.Add("\n\n Record:" + ok2.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + ikc + str2);
                        }

                        //Fehlerbehandlung
                        if (ServerClient.HasError())
                        {   // Error // Display Error code and description
                            // Records only the first 150 characters of the request to keep the
                            // entry short.
                            errorList.Add("Record:" + ok2.ToString() + "\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + ikc+ str2.Substring(0,150) + "...\n");
                            failedCount++; //Error Counter increment
                            this.errorTextBox.Text = (failedCount).ToString();
                            this.errorTextBox.Refresh();
                        }
                        else
                        {
                            // A file with no reported error is deleted so that it is not imported
                            // twice; this also happens on the batch-export branch.
                            System.IO.File.Delete(fileName);
                        }

                        // Pumps pending UI messages so that a Stop click can set IsImportStopped.
                        // The break then leaves the file loop and skips the remaining files.
                        Application.DoEvents();
                        if (ImportConfig.IsImportStopped)
                        {
                            break;
                        }
                        ImportConfig.FileNames.Clear(); //Delete attachment File-list
                    }
                    timer.Stop();
                    this.resultRichTextBox.Text = str;
                    // errorList is not cleared between files, so entries from earlier files are
                    // appended again after each later one.
                    for (int j = 0; j < errorList.Count; j++)
                    {
                        ImportConfig.ImportMsg.Append(errorList.GetKey(j) + "\n" + errorList.GetByIndex(j) + "\n");
                    }
                }
                catch (Exception exc)
                {
                    Console.WriteLine("Oooops. Caught an exception:\n{0}", exc.Message);
                    ImportConfig.ImportMsg.Append(String.Format("Oooops. Caught an exception:\n{0}", exc.Message));
                }
            }
            ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
            ImportConfig.ImportMsg.Append("Records added:" + addedCount + "\n");
            ImportConfig.ImportMsg.Append("Failed Records:" + failedCount + "\n");
            ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount + "\n");
            ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount + "\n");
            ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount + "\n");
            ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount + "\n");
            ImportConfig.ImportMsg.Append("Needed time:" + String.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");

            // Closes the batch file opened by BeginExport; here this depends on
            // ImportConfig.IsCancelled.
            if (ImportConfig.IsCancelled)
            {
                //Close XML-Batch-File
                ImportHelpers.EndExport();
            }
            // Resets the export settings and the file selection, so the next import needs a new
            // browse.
            this.exportCheckBox.Checked = false;
            ImportConfig.IsSilent = false; // Export to XML -File?
            this.resultRichTextBox.Text = ImportConfig.ImportMsg.ToString();
            this.dbNameTextBox.Text = "";
            ImportConfig.Attributes.Clear();
            this.exportFileTextBox.Text = "";   //Export File
            this.Cursor = Cursors.Default;
        }

        private void exportCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Checks whether baseFolder + name resolves to a path under baseFolder, comparing full
        /// paths without regard to case. For example, base C:\E\Attachment\ with name ..\x.doc
        /// gives C:\E\x.doc, which does not start with the base, so the result is false.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string name)
        {
            try
            {
                string basePath = Path.GetFullPath(baseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    // The trailing separator stops a sibling folder such as C:\E\AttachmentX from
                    // matching C:\E\Attachment.
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(baseFolder + name);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Path.GetFullPath throws on malformed paths, and those names count as outside the
                // folder.
                return false;
            }
        }

        private void EMailImportForm_VisibleChanged(object sender, System.EventArgs e)
        {
            // Runs on every visibility change, including when the form is hidden, so the console
            // form is shown then too.
            ImportConsoleForm.CProp.Show();
        }
    }
}

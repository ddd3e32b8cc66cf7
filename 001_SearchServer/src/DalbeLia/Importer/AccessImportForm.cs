/*
 * Reads one or more Access .mdb files through OLE DB and sends their table layouts, relationships
 * and rows to a search server as XML requests, with a report of the results. The Browse button
 * fills ImportConfig.Attributes with file paths, and Start Import runs uni_Import. For each
 * database, uni_Import lists the tables and then runs the structure, relation and data steps in
 * that order, followed by an InsertRefresh command. Every request is built the same way: clear the
 * ServerClient parameters, add "xml" and "cmd", then send it, or write it to
 * ImportConfig.LogWriter when both IsCancelled and IsSilent are set. In transform mode,
 * ImportTableStructure registers tables and columns in StructNode, and ImportTransformedData and
 * the recursive BuildRelatedXml read them back to nest related rows. Failures collect in errorList
 * and end up in the report shown in rtBox.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Text;


namespace DalbeLia.Importer {
    /// <summary>
    /// This Windows Application-programm convert a Access-Database to the 
    /// Data-Search-Engine.
    /// </summary>
    public class AccessImportForm : System.Windows.Forms.Form {

        /// <summary>
        /// Parsed from the hidden txtSleep box (default "0.08") at the start of each import, using
        /// the invariant culture so the dot is read as a decimal point on any locale; this form
        /// only writes it.
        /// </summary>
        public static double SleepSeconds = 0;
        /// <summary>
        /// Replaced by a new empty builder at the start of each import; the report text itself is
        /// collected in ImportConfig.ImportMsg.
        /// </summary>
        public static System.Text.StringBuilder ImportMsg = new System.Text.StringBuilder();
        /// <summary>
        /// Set to the path of the database being imported; passed to ImportConfig.BuildInsertXml
        /// for every data request.
        /// </summary>
        public static string CurrentDatabase = "";
        /// <summary>
        /// Holds the same path as CurrentDatabase and forms the first segment of the unique-key
        /// value "path|table|field=value" built in ImportTableData.
        /// </summary>
        public static string CurrentDatabaseCopy = "";
        /// <summary>
        /// Set before each table's data import in normal mode; forms the middle segment of the
        /// unique-key value.
        /// </summary>
        public static string CurrentTableName = "";
        public static string PendingSource = "";
        /// <summary>
        /// Set to true before TableSelectForm is shown to pick key fields for a table.
        /// </summary>
        public static bool UniqueKeyPending = false;
        /// <summary>
        /// Counts every row read across all tables and databases in one run, including rows whose
        /// request failed; reset by uni_Import and shown in txtCounterAll.
        /// </summary>
        public static int RecordsAdded = 0;
        /// <summary>
        /// Counts requests for which ServerClient.HasError reported a server error; mirrored into
        /// txtError after each failure.
        /// </summary>
        public static int FailedRecordCount = 0;
        /// <summary>
        /// Has two uses, and each filler clears it first. CollectTableNames maps table name to
        /// database path, and CollectFieldNames maps column name to an empty string. Either way it
        /// is filled just before a TableSelectForm dialog is shown.
        /// </summary>
        public static System.Collections.SortedList FieldNames = new System.Collections.SortedList();
        /// <summary>
        /// Keys are read as column names by ImportTableData (unique-key columns) and as table names
        /// by the transform data loop in uni_Import; cleared before each selection dialog.
        /// </summary>
        public static System.Collections.SortedList SelectedKeys = new System.Collections.SortedList();
        /// <summary>
        /// Keys combine table name, record number or a running count, and error text, so repeated
        /// failures get distinct keys; values hold the request that failed. SortedList orders
        /// entries by key text, not by time.
        /// </summary>
        private System.Collections.SortedList errorList = new System.Collections.SortedList();
        private System.Windows.Forms.TextBox txtDBName;
        private System.Windows.Forms.RichTextBox rtBox;
        private System.Windows.Forms.TextBox txtInfoTab;
        private System.Windows.Forms.TextBox txtCounter;
        private System.Windows.Forms.TextBox txtCounterAll;
        private System.Windows.Forms.CheckBox chkStructure;
        private System.Windows.Forms.CheckBox chkStructureRelation;
        private System.Windows.Forms.CheckBox chkData;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.TextBox txtSleep;
        private System.Windows.Forms.OpenFileDialog _openFileDia;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.CheckBox chkExport;
        private System.Windows.Forms.TextBox txtExportFile;
        private System.Windows.Forms.Button cmdExportFile;
        private System.Windows.Forms.TextBox txtPaketsize;
        private System.Windows.Forms.Button cmdFiledia;
        private System.Windows.Forms.Button cmdBreak;
        private System.Windows.Forms.OpenFileDialog saveFileDialog1;
        private System.Windows.Forms.CheckBox chkChangeRelation;
        private System.Windows.Forms.CheckBox chkUniKey;

        private System.ComponentModel.Container components = null;
        public AccessImportForm() {

            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // Hides the shared console form along with this one; it is shown again from
            // AccessImport_VisibleChanged.
            if( disposing ) {
                ((Control)ImportConsoleForm.CProp).Hide();

                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Forms Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AccessImportForm));
            this.txtDBName = new System.Windows.Forms.TextBox();
            this.cmdBreak = new System.Windows.Forms.Button();
            this.rtBox = new System.Windows.Forms.RichTextBox();
            this.txtInfoTab = new System.Windows.Forms.TextBox();
            this.txtCounter = new System.Windows.Forms.TextBox();
            this.txtSleep = new System.Windows.Forms.TextBox();
            this.chkStructure = new System.Windows.Forms.CheckBox();
            this.chkStructureRelation = new System.Windows.Forms.CheckBox();
            this.chkData = new System.Windows.Forms.CheckBox();
            this.txtError = new System.Windows.Forms.TextBox();
            this.txtCounterAll = new System.Windows.Forms.TextBox();
            this._openFileDia = new System.Windows.Forms.OpenFileDialog();
            this.cmdFiledia = new System.Windows.Forms.Button();
            this.chkExport = new System.Windows.Forms.CheckBox();
            this.txtExportFile = new System.Windows.Forms.TextBox();
            this.cmdExportFile = new System.Windows.Forms.Button();
            this.txtPaketsize = new System.Windows.Forms.TextBox();
            this.cmdImport = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.chkChangeRelation = new System.Windows.Forms.CheckBox();
            this.chkUniKey = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtDBName
            // 
            this.txtDBName.Location = new System.Drawing.Point(128, 8);
            this.txtDBName.Name = "txtDBName";
            this.txtDBName.Size = new System.Drawing.Size(384, 20);
            this.txtDBName.TabIndex = 1;
            this.txtDBName.Text = "";
            // 
            // cmdBreak
            // 
            this.cmdBreak.Location = new System.Drawing.Point(16, 40);
            this.cmdBreak.Name = "cmdBreak";
            this.cmdBreak.Size = new System.Drawing.Size(96, 24);
            this.cmdBreak.TabIndex = 25;
            this.cmdBreak.Text = "Stop Import";
            this.cmdBreak.Click += new System.EventHandler(this.cmdBreak_Click);
            // 
            // rtBox
            // 
            this.rtBox.Location = new System.Drawing.Point(32, 128);
            this.rtBox.Name = "rtBox";
            this.rtBox.Size = new System.Drawing.Size(568, 200);
            this.rtBox.TabIndex = 3;
            this.rtBox.Text = "";
            // 
            // txtInfoTab
            // 
            this.txtInfoTab.Location = new System.Drawing.Point(32, 96);
            this.txtInfoTab.Name = "txtInfoTab";
            this.txtInfoTab.Size = new System.Drawing.Size(320, 20);
            this.txtInfoTab.TabIndex = 5;
            this.txtInfoTab.Text = "";
            // 
            // txtCounter
            // 
            this.txtCounter.Enabled = false;
            this.txtCounter.Location = new System.Drawing.Point(368, 96);
            this.txtCounter.Name = "txtCounter";
            this.txtCounter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCounter.Size = new System.Drawing.Size(72, 20);
            this.txtCounter.TabIndex = 11;
            this.txtCounter.Text = "0";
            this.txtCounter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtSleep
            // 
            this.txtSleep.Enabled = false;
            this.txtSleep.Location = new System.Drawing.Point(528, 72);
            this.txtSleep.Name = "txtSleep";
            this.txtSleep.Size = new System.Drawing.Size(72, 20);
            this.txtSleep.TabIndex = 12;
            this.txtSleep.Text = "0.08";
            this.txtSleep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSleep.Visible = false;
            // 
            // chkStructure
            // 
            this.chkStructure.Checked = true;
            this.chkStructure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStructure.Location = new System.Drawing.Point(128, 36);
            this.chkStructure.Name = "chkStructure";
            this.chkStructure.Size = new System.Drawing.Size(80, 16);
            this.chkStructure.TabIndex = 13;
            this.chkStructure.Text = "Structure";
            // 
            // chkStructureRelation
            // 
            this.chkStructureRelation.Checked = true;
            this.chkStructureRelation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStructureRelation.Location = new System.Drawing.Point(224, 36);
            this.chkStructureRelation.Name = "chkStructRelation";
            this.chkStructureRelation.Size = new System.Drawing.Size(96, 16);
            this.chkStructureRelation.TabIndex = 14;
            this.chkStructureRelation.Text = "StructRelation";
            // 
            // chkData
            // 
            this.chkData.Checked = true;
            this.chkData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkData.Location = new System.Drawing.Point(352, 36);
            this.chkData.Name = "chkData";
            this.chkData.Size = new System.Drawing.Size(64, 16);
            this.chkData.TabIndex = 15;
            this.chkData.Text = "Data";
            // 
            // txtError
            // 
            this.txtError.Enabled = false;
            this.txtError.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtError.ForeColor = System.Drawing.Color.Red;
            this.txtError.Location = new System.Drawing.Point(528, 96);
            this.txtError.Name = "txtError";
            this.txtError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtError.Size = new System.Drawing.Size(72, 20);
            this.txtError.TabIndex = 16;
            this.txtError.Text = "0";
            this.txtError.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtCounterAll
            // 
            this.txtCounterAll.Enabled = false;
            this.txtCounterAll.Location = new System.Drawing.Point(448, 96);
            this.txtCounterAll.Name = "txtCounterAll";
            this.txtCounterAll.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCounterAll.Size = new System.Drawing.Size(72, 20);
            this.txtCounterAll.TabIndex = 17;
            this.txtCounterAll.Text = "0";
            this.txtCounterAll.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cmdFiledia
            // 
            this.cmdFiledia.Location = new System.Drawing.Point(528, 6);
            this.cmdFiledia.Name = "cmdFiledia";
            this.cmdFiledia.Size = new System.Drawing.Size(72, 24);
            this.cmdFiledia.TabIndex = 19;
            this.cmdFiledia.Text = "....Browse";
            this.cmdFiledia.Click += new System.EventHandler(this.cmdFiledia_Click);
            // 
            // chkExport
            // 
            this.chkExport.Location = new System.Drawing.Point(480, 341);
            this.chkExport.Name = "chkExport";
            this.chkExport.Size = new System.Drawing.Size(112, 16);
            this.chkExport.TabIndex = 20;
            this.chkExport.Text = "Export to Xml-File";
            this.chkExport.CheckedChanged += new System.EventHandler(this.chkExport_CheckedChanged);
            // 
            // txtExportFile
            // 
            this.txtExportFile.Location = new System.Drawing.Point(32, 336);
            this.txtExportFile.Name = "txtExportFile";
            this.txtExportFile.Size = new System.Drawing.Size(344, 20);
            this.txtExportFile.TabIndex = 21;
            this.txtExportFile.Text = "";
            // 
            // cmdExportFile
            // 
            this.cmdExportFile.Location = new System.Drawing.Point(384, 336);
            this.cmdExportFile.Name = "cmdExportFile";
            this.cmdExportFile.Size = new System.Drawing.Size(72, 24);
            this.cmdExportFile.TabIndex = 22;
            this.cmdExportFile.Text = "....Browse";
            this.cmdExportFile.Click += new System.EventHandler(this.cmdExportFile_Click);
            // 
            // txtPaketsize
            // 
            this.txtPaketsize.Enabled = false;
            this.txtPaketsize.Location = new System.Drawing.Point(464, 72);
            this.txtPaketsize.Name = "txtPaketsize";
            this.txtPaketsize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPaketsize.Size = new System.Drawing.Size(56, 20);
            this.txtPaketsize.TabIndex = 23;
            this.txtPaketsize.Text = "8192";
            this.txtPaketsize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPaketsize.Visible = false;
            this.txtPaketsize.TextChanged += new System.EventHandler(this.txtPaketsize_TextChanged);
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(16, 8);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(96, 24);
            this.cmdImport.TabIndex = 2;
            this.cmdImport.Text = "Start Import";
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // chkChangeRelation
            // 
            this.chkChangeRelation.Font = new System.Drawing.Font("Tahoma", 8f, System.Drawing.FontStyle.Bold);
            this.chkChangeRelation.Location = new System.Drawing.Point(128, 64);
            this.chkChangeRelation.Name = "chkChangeRelation";
            this.chkChangeRelation.Size = new System.Drawing.Size(304, 16);
            this.chkChangeRelation.TabIndex = 26;
            this.chkChangeRelation.Text = "Transform  \"Struct-Relation\"  to  \"Data-Relation\"";
            // 
            // chkUniKey
            // 
            this.chkUniKey.Location = new System.Drawing.Point(436, 37);
            this.chkUniKey.Name = "chkUniKey";
            this.chkUniKey.Size = new System.Drawing.Size(152, 16);
            this.chkUniKey.TabIndex = 27;
            this.chkUniKey.Text = "Unique Key to Property";
            // 
            // AccessImportForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(632, 381);
            this.Controls.Add(this.chkUniKey);
            this.Controls.Add(this.chkChangeRelation);
            this.Controls.Add(this.cmdBreak);
            this.Controls.Add(this.txtPaketsize);
            this.Controls.Add(this.cmdExportFile);
            this.Controls.Add(this.txtExportFile);
            this.Controls.Add(this.chkExport);
            this.Controls.Add(this.cmdFiledia);
            this.Controls.Add(this.txtCounterAll);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.chkData);
            this.Controls.Add(this.chkStructureRelation);
            this.Controls.Add(this.chkStructure);
            this.Controls.Add(this.txtSleep);
            this.Controls.Add(this.txtCounter);
            this.Controls.Add(this.txtInfoTab);
            this.Controls.Add(this.rtBox);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.txtDBName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccessImport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Access Import";
            this.VisibleChanged += new System.EventHandler(this.AccessImport_VisibleChanged);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// VisibleChanged fires both when the form is shown and when it is hidden, so the console
        /// form is shown in both cases.
        /// </summary>
        private void AccessImport_VisibleChanged(object sender, System.EventArgs e) {
            ((Control)ImportConsoleForm.CProp).Show();
        }

        /// <summary>
        /// Runs the whole import synchronously on the UI thread. The export controls are disabled
        /// for the run, and the screen stays responsive only through the Application.DoEvents calls
        /// in the data loops.
        /// </summary>
        private void cmdImport_Click(object sender, System.EventArgs e1) {
            this.Cursor = Cursors.WaitCursor;
            this.chkExport.Enabled = false;
            this.cmdExportFile.Enabled = false;

            // In transform mode the user first picks the tables to import. Names from all selected
            // databases are gathered into FieldNames, and the modal dialog's choice is left in
            // SelectedKeys, which uni_Import's data step then walks.
            if(chkChangeRelation.Checked) {
                CollectTableNames();
                SelectedKeys.Clear();
                TableSelectForm frm_RF = new TableSelectForm();
                frm_RF.ShowDialog();
            }

            // Re-enabling the export controls afterwards relies on uni_Import catching its own
            // per-database exceptions; an exception escaping it would skip these lines.
            uni_Import();
            this.Cursor = Cursors.Default;
            this.chkExport.Enabled = true;
            this.cmdExportFile.Enabled = true;
        }

        /// <summary>
        /// Clears the previous selection, then stores the chosen paths under integer keys 0..n-1,
        /// so GetByIndex returns them in selection order.
        /// </summary>
        private void cmdFiledia_Click(object sender, System.EventArgs e1) {
            string strFilter = "Access-Database (*.mdb)|*.mdb";
            ImportConfig.Attributes.Clear();

            _openFileDia.Filter = strFilter;
            // The path is built by plain concatenation, so ImportConfig.WorkingDirectory has to
            // end with a directory separator.
            _openFileDia.InitialDirectory = ImportConfig.WorkingDirectory + "mdbs\\";
            _openFileDia.Multiselect = true;
            _openFileDia.ShowDialog();
            string[] selFiles = _openFileDia.FileNames;
                        
            for(int i = 0; i < selFiles.Length; i++) {
                ImportConfig.Attributes.Add(i, selFiles[i]);
            }

            // With exactly one file its full path is shown; any other count, including none, shows
            // the multiselect placeholder.
            if(ImportConfig.Attributes.Count == 1){
                this.txtDBName.Text = _openFileDia.FileName; 
            }
            else{
                this.txtDBName.Text = "Multiselect !! "; 
            }
        }
        /// <summary>
        /// An OpenFileDialog acts as a save dialog here. CheckFileExists is false so a new file
        /// name can be typed, and DefaultExt adds ".xml" when no extension is given.
        /// </summary>
        private void cmdExportFile_Click(object sender, System.EventArgs e1) {
            string strFilter = "XML-File (*.xml)|*.xml";
            saveFileDialog1.Filter = strFilter;
            saveFileDialog1.InitialDirectory = ImportConfig.WorkingDirectory + "XMLBatch\\";
            saveFileDialog1.DefaultExt = "xml";
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.ShowDialog();
            this.txtExportFile.Text = saveFileDialog1.FileName;             
        }

        private void chkExport_CheckedChanged(object sender, System.EventArgs e1) {
        }
        /// <summary>
        /// int.Parse throws a FormatException on text that is not a number; the box is disabled and
        /// hidden by default, so normally it keeps "8192".
        /// </summary>
        private void txtPaketsize_TextChanged(object sender, System.EventArgs e1) {
            ServerClient.PacketSize = int.Parse(this.txtPaketsize.Text);
        }
        /// <summary>
        /// Only sets the flag. The row loops in ImportTableData and ImportTransformedData check it
        /// after Application.DoEvents, so the import stops after the current row's request; the
        /// structure and relation steps do not check it. uni_Import clears the flag when a new run
        /// starts.
        /// </summary>
        private void cmdBreak_Click(object sender, System.EventArgs e1) {
            ImportConfig.IsImportStopped = true;
        }

        /// <summary>
        /// The restriction array is {catalog, schema, table name, table type}, so only schema rows
        /// whose type is "TABLE" are returned; callers read the table name from column index 2. The
        /// connection is opened and closed here, so it has to be closed on entry.
        /// </summary>
        public System.Data.DataTable GetTableList(System.Data.OleDb.OleDbConnection conn) {
            System.Data.DataTable schemaTable;
            conn.Open();
            schemaTable = conn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] {null, null, null, "TABLE"});
            conn.Close();
            return schemaTable;
        }

        /// <summary>
        /// Sends one StructRelation request per row of the relationship table. Columns are read by
        /// position: indexes 3 to 6 fill the name, object name, column and referenced column, and
        /// every other column only overwrites fieldValue. Returns aliasOfTable, which stays 0;
        /// uni_Import ignores the result.
        /// </summary>
        public int ImportStructRelations(System.Data.OleDb.OleDbConnection conn) {
            string strTable = "MSySRelationships";
            string selStr = "SELECT * FROM " + strTable;
            string strSql = "";
            string strVal = "";
            string fieldValue = "";
            int counter = 0;

            System.Data.DataSet aDataSet = new System.Data.DataSet();
            aDataSet.Tables.Add(strTable);

            System.Data.OleDb.OleDbConnection strConn = conn;
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(selStr, strConn);
            System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);

            // The connection is closed in finally even when Fill fails. The exception then
            // propagates to uni_Import, which skips the remaining steps for this database.
            strConn.Open();
            int aliasOfTable = 0;
            try {
                dataAdapter.Fill(aDataSet, strTable);
            } finally {
                strConn.Close();
            }

            try {
                System.Data.DataColumnCollection dataColumnCollection = aDataSet.Tables[strTable].Columns;
                int aColumnCounter = 0;
                aColumnCounter = dataColumnCollection.Count;
                string szName = "";
                string szObjName = "";
                string szColumn = "";
                string szRColumn = "";

                System.Data.DataRowCollection dataRowCollection = aDataSet.Tables[strTable].Rows;
                // The sz variables are declared outside the row loop, so a table with fewer than
                // seven columns keeps values from the previous row for the missing positions.
                foreach(DataRow aDataRow in dataRowCollection) {
                    for(int ii = 0; ii < aColumnCounter; ii++) {
                        switch(ii) {
                            case 0:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                            case 1:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                            case 2:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                            case 3:
                                szName =  aDataRow[ii].ToString();
                                break;
                            case 4:
                                szObjName = aDataRow[ii].ToString();
                                break;
                            case 5: 
                                szColumn =  aDataRow[ii].ToString();
                                break;
                            case 6:
                                szRColumn = aDataRow[ii].ToString();
                                break;
                            case 7:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                            default:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                        }
                    }

                    strVal = ImportConfig.InsertStructRelationStart;
                    strVal += "<StructRelation>";

                    // Example: szObjName "Orders", szName "CustID", szRColumn "Customers" and
                    // szColumn "ID" produce <From>Orders.CustID</From><To>Customers.ID</To>.
                    strVal = strVal + "<From>" + szObjName + "." + szName + "</From>";
                    strVal = strVal + "<To>" + szRColumn + "." + szColumn + "</To>";

                    strVal += "</StructRelation>";
                    strVal += ImportConfig.InsertStructRelationEnd;
                    // Parameters are cleared before each request so values from the previous
                    // request are not sent again.
                    ServerClient.ClearQuestionParameters();
                    ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + strVal + ImportConfig.XmlFooter);
                    ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertStructRelationName);

                    ImportConfig.ImportMsg.Append("\nRelation " + szObjName + "." + szName + " to " + szRColumn + "." + szColumn + " added.\n");

                    // In export mode the XML body goes to the log writer without XmlHeader and
                    // XmlFooter; otherwise it is posted to the server.
                    try {
                        if((ImportConfig.IsCancelled == true) && (ImportConfig.IsSilent == true)) {
                            ImportConfig.LogWriter.WriteLine(strVal);
                        } else {
                            ServerClient.SendQuestion(ServerClient.ServerUrl);
                        }
                    } catch(Exception eb01) {
                        System.Console.WriteLine("Import: Caught an exception:\n{0}\n{1}",eb01.Message, strVal);
                        errorList.Add(strTable + "\n\n StructRelation:" + errorList.Count.ToString() + "\n" + ServerClient.GetErrorText(),"\nImport Request:\n" + strSql + strVal);
                    }

                    // The server error state is checked even when SendQuestion threw nothing.
                    // Including errorList.Count in the key keeps repeated failures from colliding
                    // in the SortedList.
                    if(ServerClient.HasError() == true) {
                        errorList.Add(strTable + "\n\n StructRelation:" + errorList.Count.ToString() + "\nServer Error:\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strSql + strVal);
                        FailedRecordCount++;
                        txtError.Text = FailedRecordCount.ToString();
                        txtError.Refresh();
                    }
                }
            } catch(Exception exc) {
                Console.WriteLine("Oooops. Caught an exception:\n{0}\n{1}\n{2}\n{3}", exc.Message, aliasOfTable, counter, strSql);
            }
            return aliasOfTable;
        }

        /// <summary>
        /// Reads the same relationship table as ImportStructRelations but maps columns 0 to 7 by
        /// position and hands them to StructNode.LinkNodes instead of sending a request. fieldValue
        /// holds the last column beyond index 7 and carries over between rows. uni_Import calls
        /// this after the structure step, which registers the StructNode entries in transform mode.
        /// The return value stays 0.
        /// </summary>
        public int ImportTransformedRelations(System.Data.OleDb.OleDbConnection conn) {
            string strTable = "MSySRelationships";
            string selStr = "SELECT * FROM " + strTable;
            string strSql = "";
            int counter = 0;

            System.Data.DataSet aDataSet = new System.Data.DataSet();
            aDataSet.Tables.Add(strTable);

            System.Data.OleDb.OleDbConnection strConn = conn;
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(selStr, strConn);
            System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(cmd);


            strConn.Open();
            int aliasOfTable = 0;
            try {
                dataAdapter.Fill(aDataSet, strTable);
            } finally {
                strConn.Close();
            }

            try {
                System.Data.DataColumnCollection dataColumnCollection = aDataSet.Tables[strTable].Columns;
                int aColumnCounter = 0;
                aColumnCounter = dataColumnCollection.Count;

                string szName = "";
                string szRelation = "";
                string szObjName = "";
                string szPrimObjName = "";
                string szColumn = "";
                string szPrimColumn = "";
                string szRColumn = "";
                string szRPrimColumn = "";
                string fieldValue = "";

                System.Data.DataRowCollection dataRowCollection = aDataSet.Tables[strTable].Rows;
                foreach(DataRow aDataRow in dataRowCollection) {
                    for(int ii = 0; ii < aColumnCounter; ii++) {
                        switch(ii) {
                            case 0:
                                szName =  aDataRow[ii].ToString();
                                break;
                            case 1:
                                szRelation = aDataRow[ii].ToString();
                                break;
                            case 2:
                                szObjName = aDataRow[ii].ToString();
                                break;
                            case 3: 
                                szPrimObjName = aDataRow[ii].ToString();
                                break;
                            case 4:
                                szColumn = aDataRow[ii].ToString();
                                break;
                            case 5:
                                szPrimColumn = aDataRow[ii].ToString();
                                break;
                            case 6: 
                                szRColumn =  aDataRow[ii].ToString();
                                break;
                            case 7:
                                szRPrimColumn = aDataRow[ii].ToString();
                                break;
                            default:
                                fieldValue = aDataRow[ii].ToString();
                                break;
                        }
                    }
                    StructNode.LinkNodes(szName, szRelation, szObjName, szPrimObjName, szColumn, szPrimColumn, szRColumn, szRPrimColumn, fieldValue, false);

                    ImportConfig.ImportMsg.Append("\nRelation " + szColumn + "." + szPrimObjName + " to " + szRColumn + "." + szPrimColumn + " added.\n");

                }
            } catch(Exception exc) {
                Console.WriteLine("Oooops. Caught an exception:\n{0}\n{1}\n{2}\n{3}", exc.Message, aliasOfTable, counter, strSql);
            }
            return aliasOfTable;
        }

        /// <summary>
        /// Builds the table list for the transform selection dialog from every selected database. A
        /// table name found in several databases keeps the path of the first one, because of the
        /// Contains check. Example: a.mdb and b.mdb both holding "Orders" give FieldNames["Orders"]
        /// = the a.mdb path.
        /// </summary>
        public void CollectTableNames() {
            FieldNames.Clear();
            for(int i = 0; i < ImportConfig.Attributes.Count; i++) {
                string sConn = "Provider=Microsoft.Jet.OLEDB.4.0;";
                string dbp = ImportConfig.Attributes.GetByIndex(i).ToString();
                // Forward slashes in the stored path are turned into backslashes before being used
                // as the Jet data source.
                sConn += "Data Source=" + dbp.Replace("/", @"\");
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(sConn);

                System.Data.DataTable dataTable = this.GetTableList(conn);
                {
                    string tableName;
                    for(int ii = 0; ii < dataTable.Rows.Count; ii++) {
                        tableName = dataTable.Rows[ii].ItemArray[2].ToString();
                        if(!FieldNames.Contains(tableName)) {
                            FieldNames.Add(tableName, dbp);
                        }
                    }
                }
                // GetTableList has already closed the connection; Close on a closed
                // OleDbConnection does nothing.
                conn.Close();
            }
            // Prints the collected table names to the console in SortedList key order.
            for(int i = 0; i < FieldNames.Count; i++) {
                System.Console.WriteLine(FieldNames.GetKey(i).ToString());
            }        
        }

        /// <summary>
        /// Fills FieldNames with the column names of one table for the key-selection dialog. The
        /// result of Read is not checked, and the names come from the reader's metadata, so an
        /// empty table still yields its columns. The connection must be closed on entry and is
        /// closed again at the end.
        /// </summary>
        public void CollectFieldNames(System.Data.OleDb.OleDbConnection conn, string tablename) {
            FieldNames.Clear();
            string fn = "";
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = "SELECT * FROM [" + tablename + "]"; 
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            reader.Read();
            for(short index = 0; index < reader.FieldCount; index++) {
                
                fn = reader.GetName(index).ToString();
                reader.GetFieldType(index);

                FieldNames.Add(fn, "");
            }
            reader.Close();
            conn.Close();
        }

        /// <summary>
        /// Sends one request per row in the form &lt;table
        /// Type="0"&gt;&lt;field&gt;value&lt;/field&gt;...&lt;/table&gt;. Values are XML-escaped;
        /// field and table names are inserted as they are. DBNull values become empty text through
        /// ToString. Returns the number of rows read, including failed ones.
        /// </summary>
        public int ImportTableData(System.Data.OleDb.OleDbConnection conn, string tableName, string db_Name, string whereValue) {
            string strFdV = "";
            string strFN = "";
            string strVal = "";
            int Counter = 0;
            string uniVa = "";

            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            txtInfoTab.Text = tableName;
            txtInfoTab.Refresh();

            conn.Open();
            cmd.Connection = conn;
            // whereValue is appended verbatim as the SQL condition; uni_Import always passes an
            // empty string here.
            if(whereValue.Length > 0) {
                cmd.CommandText = "SELECT * FROM [" + tableName + "] where " + whereValue;
            } else {
                cmd.CommandText = "SELECT * FROM [" + tableName + "]";
            }

            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            while(reader.Read()) {
                Counter++;
                RecordsAdded++;
                // The counter boxes are updated only on every 100th row, so while a table runs
                // they can lag behind by up to 99 rows; at row 250 they still show 200.
                if((Counter % 100) == 0) {
                    txtCounter.Text = Counter.ToString();
                    txtCounterAll.Text = RecordsAdded.ToString();
                    txtCounter.Refresh();
                }
                strVal = "";
                uniVa = "";
                strVal = strVal + "<" + tableName + " Type=\"0\">";

                for(short index = 0; index < reader.FieldCount; index++) {
                    strFdV = reader.GetValue(index).ToString();
                    strFN = reader.GetName(index).ToString();
                    strVal = strVal + "<" + strFN + ">" + ServerClient.EscapeXml(strFdV) + "</" + strFN + ">";
                    // When a column name matches a key chosen in the dialog, uniVa becomes
                    // "field=value". If several chosen columns are present, the last one in column
                    // order wins.
                    for(int j = 0; j < SelectedKeys.Count; j++) {
                        if(strFN == (string)SelectedKeys.GetKey(j)) {
                            uniVa = strFN + "=" + strFdV;
                        }
                    }
                }

                strVal = strVal + "</" + tableName + ">";

                string aliasOfTable;
                // Example: database x.mdb, table Customers, chosen key ID and a row with ID 17
                // give "x.mdb|Customers|ID=17", which is passed to BuildInsertXml with the "SQL"
                // marker. Without the option, both trailing arguments are empty.
                if(chkUniKey.Checked) {
                    uniVa = CurrentDatabaseCopy + "|" + CurrentTableName + "|" + uniVa;
                    aliasOfTable = ImportConfig.BuildInsertXml(CurrentDatabase, 0, "SQL", uniVa);
                } else {
                    uniVa = "";
                    aliasOfTable = ImportConfig.BuildInsertXml(CurrentDatabase, 0, "", "");
                }

                strVal = ImportConfig.InsertDataStart + aliasOfTable + strVal + ImportConfig.InsertDataEnd;

                ServerClient.ClearQuestionParameters();
                ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + strVal + ImportConfig.XmlFooter);
                ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);

                // This URL text is only used to label error entries; the request itself goes
                // through the parameters set above.
                string strXML = ServerClient.ServerUrl + "?cmd=" + ImportConfig.InsertDataName;

                try {
                    if((ImportConfig.IsCancelled == true) && (ImportConfig.IsSilent == true)) {
                        ImportConfig.LogWriter.WriteLine(strVal);
                    } else {
                        ServerClient.SendQuestion(ServerClient.ServerUrl);
                    }
                } catch(Exception eb01) {
                    System.Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}", Counter.ToString(), RecordsAdded.ToString(), eb01.Message, strVal);
                    errorList.Add(tableName + "\n\n Record:" + Counter.ToString() + "\n" + ServerClient.GetErrorText(),"\nImport Request:\n" + strXML + strVal);
                }

                if(ServerClient.HasError() == true) {
                    string tempStr = "";
                    // Keeps error entries short: a 200-character request is logged as its first
                    // 150 characters plus "...", and a request of 151 characters or fewer is
                    // logged whole.
                    if(strVal.Length > 151) {
                        tempStr = strVal.Substring(0, 150);
                    } else {
                        tempStr = strVal;
                    }
                    errorList.Add(tableName + "\n\n Record:" + Counter.ToString() + "\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strXML + tempStr + "...\n");
                    FailedRecordCount++;
                    txtError.Text = FailedRecordCount.ToString();
                    txtError.Refresh();
                }

                // Lets pending UI events run, including a Stop Import click. break leaves the
                // loop, and the reader and connection are still closed below.
                Application.DoEvents();
                if(ImportConfig.IsImportStopped == true) {
                    break;
                }
            }
            this.Refresh();
            reader.Close();
            conn.Close();
            ImportConfig.ImportMsg.Append("Table:" + tableName + " Records:" + Counter.ToString() + " added.\n");
            return Counter;
        }

        /// <summary>
        /// Returns the XML for all rows of tableName that match whereValue, with related rows
        /// nested recursively through the foreign keys registered in StructNode. It opens its own
        /// connection on db_Name, so it works while the caller's reader is still open. The sTout
        /// argument is not read. When no row matches, the result is an empty string.
        /// </summary>
        public string BuildRelatedXml(string tableName, string db_Name, string whereValue, string sTout) {
            string sFdV = "";
            string sFN = "";
            string sVal = "";
            string sTemp = "";
            string sConn = "Provider=Microsoft.Jet.OLEDB.4.0;";
            sConn += "Data Source=" + db_Name.Replace(@"/", @"\");
            System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(sConn);
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

            conn.Open();
            cmd.Connection = conn;
            if(whereValue.Length > 0) {
                cmd.CommandText = "SELECT * FROM [" + tableName + "] where " + whereValue;
            } else {
                cmd.CommandText = "SELECT * FROM [" + tableName + "]";
            }
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();

            while(reader.Read()) {
                sTemp = sTemp + "<" + tableName + " type=\"1\">";
                // The table must have been registered by ImportTableStructure in transform mode;
                // the returned index selects its StructNode in arrStruc.
                int iA = StructNode.FindNodeIndex(tableName);
                StructNode strucx = (StructNode)StructNode.arrStruc[iA];

                for(short i = 0; i < reader.FieldCount; i++) {
                    sFdV = reader.GetValue(i).ToString();
                    sFN = reader.GetName(i).ToString();
                    sTemp = sTemp + "<" + sFN + ">" + ServerClient.EscapeXml(sFdV) + "</" + sFN + ">";

                    int in1 = StructNode.FindVariantIndex(iA, sFN);
                    StructVariant strucVarD = (StructVariant)strucx.StructVariantD[in1];

                    // ForeignKeys holds "node.variant" index pairs separated by ';' or ' '. The
                    // final token is skipped (Length - 1) because a trailing separator leaves an
                    // empty entry. Example: "2.4;" splits into "2.4" and "", so only node 2,
                    // variant 4 is followed.
                    if(strucVarD.ForeignKeys.Length > 0) {
                        char[] tchar = {';', ' '};
                        string[] tempNICarr = strucVarD.ForeignKeys.Split(tchar);
                        for(int k = 0; k < tempNICarr.Length - 1; k++) {
                            string tempNIC = tempNICarr[k];
                            char[] tchar2 = {'.'};
                            string[] struc_var_idx = tempNIC.Split(tchar2);

                            int struct_x_Index = int.Parse(struc_var_idx[0]);
                            int struct_var_Index = int.Parse(struc_var_idx[1]);
                            StructNode strucxN = (StructNode)StructNode.arrStruc[struct_x_Index];
                            StructVariant strucVarD2 = (StructVariant)strucxN.StructVariantD[struct_var_Index];
                            string prop_table_name = strucxN.NodeName;
                            Type valueTypeT = strucVarD2.VariantType;
                            string star = valueTypeT.ToString();
                            string strTV = "";
                            // String keys are quoted with single quotes doubled, so O'Brien
                            // becomes KeyName='O''Brien'; other types are compared unquoted, as in
                            // KeyName=17.
                            if(star == "System.String") {
                                strTV = strucVarD2.KeyName + "='" + ServerClient.EscapeXml(sFdV).Replace("'", "''") + "'";
                            } else {
                                strTV = strucVarD2.KeyName + "=" + ServerClient.EscapeXml(sFdV);
                            }

                            // The nested rows are appended inside the current row's element,
                            // directly after the field that references them.
                            sVal = BuildRelatedXml(prop_table_name, db_Name, strTV, sTemp);
                            sTemp += sVal;
                        }
                    }
                }

                // sTemp builds up across rows, so every matching row of the table is returned as
                // consecutive elements.
                sTemp = sTemp + "</" + tableName + ">";
            }
            conn.Close();

            return sTemp;
        }

         /// <summary>
         /// Transform-mode version of ImportTableData. The alias XML is built once with type 1 and
         /// reused for every row. After each field that has foreign keys, the matching rows from
         /// the referenced tables, fetched by BuildRelatedXml, are embedded, so one request carries
         /// a row together with its related data. Returns the number of rows read.
         /// </summary>
         public int ImportTransformedData(System.Data.OleDb.OleDbConnection conn, string tableName, string db_Name, string whereValue) {
            string strFdV = "";
            string strFN = "";
            string strVal = "";
            int Counter = 0;

            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
            txtInfoTab.Text = tableName;
            txtInfoTab.Refresh();

            string sOut = ImportConfig.BuildInsertXml(CurrentDatabase, 1, "", "");
            conn.Open();
            cmd.Connection = conn;
            if(whereValue.Length > 0) {
                cmd.CommandText = "SELECT * FROM [" + tableName + "] where " + whereValue;
            } else {
                cmd.CommandText = "SELECT * FROM [" + tableName + "]";
            }
         
            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            while(reader.Read()) {
                Counter++;
                RecordsAdded++;
                // Any number modulo 1 is 0, so the counter boxes are refreshed on every row here.
                if((Counter % 1) == 0) {
                    txtCounter.Text = Counter.ToString();
                    txtCounterAll.Text = RecordsAdded.ToString();
                    txtCounter.Refresh();
                }
                strVal = ImportConfig.InsertDataStart + sOut;
                strVal = strVal + "<" + tableName + " Type=\"1\">";

                int iA = StructNode.FindNodeIndex(tableName);
                StructNode strucx = (StructNode)StructNode.arrStruc[iA];

                for(short index = 0; index < reader.FieldCount; index++) {
                    strFdV = reader.GetValue(index).ToString();
                    strFN = reader.GetName(index).ToString();
                    strVal = strVal + "<" + strFN + ">" + ServerClient.EscapeXml(strFdV) + "</" + strFN + ">";
                    int in1 = StructNode.FindVariantIndex(iA, strFN);
                    StructVariant strucVarD = (StructVariant)strucx.StructVariantD[in1];
                    
                    if(strucVarD.ForeignKeys.Length > 0) {
                        char[] tchar = {';', ' '};
                        string[] tempNICarr = strucVarD.ForeignKeys.Split(tchar);
                        for(int k = 0; k < tempNICarr.Length - 1; k++) {
                            string tempNIC = tempNICarr[k];
                            char[] tchar2 = {'.'};
                            string[] struc_var_idx = tempNIC.Split(tchar2);

                            int struct_x_Index = int.Parse(struc_var_idx[0]);
                            int struct_var_Index = int.Parse(struc_var_idx[1]);
                            StructNode strucxN = (StructNode)StructNode.arrStruc[struct_x_Index];
                            StructVariant strucVarD2 = (StructVariant)strucxN.StructVariantD[struct_var_Index];
                            string prop_table_name = strucxN.NodeName;
                            Type valueTypeT = strucVarD2.VariantType;
                            string star = valueTypeT.ToString();
                            string strTV = "";
                            // Builds the filter for the referenced table's key column with the
                            // same quoting rule as BuildRelatedXml; for example a Customers.ID of
                            // 17 gives "ID=17".
                            if(star == "System.String") {
                                strTV = strucVarD2.KeyName + "='" + ServerClient.EscapeXml(strFdV).Replace("'", "''") + "'";
                            } else {
                                strTV = strucVarD2.KeyName + "=" + ServerClient.EscapeXml(strFdV);
                            }

                            string tempVal = BuildRelatedXml(prop_table_name, db_Name, strTV, "");
                            if(tempVal != null) {
                                strVal = strVal + tempVal;
                            }
                        }
                    }
                }

                strVal = strVal + "</" + tableName + ">";
                strVal += ImportConfig.InsertDataEnd;
                ServerClient.ClearQuestionParameters();
                ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + strVal + ImportConfig.XmlFooter);
                ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertDataName);
                string strXML = ServerClient.ServerUrl + "?cmd=" + ImportConfig.InsertDataName;

                try {
                    if((ImportConfig.IsCancelled == true) && (ImportConfig.IsSilent == true)) {
                        ImportConfig.LogWriter.WriteLine(strVal);
                    } else {
                        ServerClient.SendQuestion(ServerClient.ServerUrl);
                    }
                } catch(Exception eb01) {
                    System.Console.WriteLine("Import: Caught an exception at Record {0}/{1}:\n{2}\n{3}", Counter.ToString(), RecordsAdded.ToString(), eb01.Message, strVal);
                    errorList.Add(tableName + "\n\n Record:" + Counter.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strXML + strVal);
                }

                if(ServerClient.HasError() == true) {
                    errorList.Add(tableName + "\n\n Record:" + Counter.ToString() + "\n" + ServerClient.GetErrorText() + " :\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strXML + (strVal.Length > 150 ? strVal.Substring(0, 150) : strVal) + "...\n");
                    FailedRecordCount++;
                    txtError.Text = FailedRecordCount.ToString();
                    txtError.Refresh();
                }

                Application.DoEvents();
                if(ImportConfig.IsImportStopped == true) {
                    break;
                }
            }
            this.Refresh();
            reader.Close();
            conn.Close();
            ImportConfig.ImportMsg.Append("Table:" + tableName + " Records:" + Counter.ToString() + " added.\n");
            return Counter;
        }

        /// <summary>
        /// Sends one structure request per table that lists each column as an empty element, e.g.
        /// &lt;Orders&gt;&lt;ID&gt;&lt;/ID&gt;&lt;Name&gt;&lt;/Name&gt;&lt;/Orders&gt;. Column
        /// names come from reader metadata, so empty tables work too. With defStruc, the table and
        /// each column's name and .NET type are registered in StructNode, where the transform steps
        /// later look them up. Returns Counter, which stays 0.
        /// </summary>
        public int ImportTableStructure(System.Data.OleDb.OleDbConnection conn, string tableName, bool defStruc) {
            string strVal = "";
            string fieldName = "";
            int Counter = 0;
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();

            txtInfoTab.Text = tableName;
            txtInfoTab.Refresh();

            conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = "SELECT * FROM [" + tableName + "]";

            System.Data.OleDb.OleDbDataReader reader = cmd.ExecuteReader();
            // The result of Read is not used; only the schema of the result set is needed.
            reader.Read();
            strVal = ImportConfig.InsertStructStart;
            strVal = strVal + "<" + tableName + ">";
            ImportConfig.ImportMsg.Append("Table:" + tableName + "\n");

            int aCounter = 0;
            if(defStruc) {
                // AddNode returns the index of the new node; every AddVariant call for this
                // table's columns refers to that index.
                aCounter = StructNode.AddNode(1, 1, false, "ja", 1, tableName, tableName, false);
            }

            for(short i = 0; i < reader.FieldCount; i++) {
                fieldName = reader.GetName(i).ToString();
                Type F1 = reader.GetFieldType(i);

                strVal = strVal + "<" + fieldName + "></" + fieldName + ">";
                ImportConfig.ImportMsg.Append("     Field:" + fieldName + "\n");

                if(defStruc) {
                    StructNode.AddVariant(aCounter, fieldName, F1);
                }
            }
            strVal = strVal + "</" + tableName + ">";
            strVal += ImportConfig.InsertStructEnd;
            ServerClient.ClearQuestionParameters();
            ServerClient.AddQuestionParameter("cmd", ImportConfig.InsertStructName);
            ServerClient.AddQuestionParameter("xml", ImportConfig.XmlHeader + strVal + ImportConfig.XmlFooter);
            string strXML = ServerClient.ServerUrl + "?cmd=" + ImportConfig.InsertStructName;

            try {
                if((ImportConfig.IsCancelled == true) && (ImportConfig.IsSilent == true)) {
                    ImportConfig.LogWriter.WriteLine(strVal);
                } else {
                    ServerClient.SendQuestion(ServerClient.ServerUrl);
                }
            } catch(Exception eb01) {
                Console.WriteLine("Import: Caught an exception :\n{0}\n{1}", eb01.Message, strVal);
                errorList.Add(tableName + "\n\n Record:" + Counter.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strXML + strVal);
            }

            if(ServerClient.HasError() == true) {
                errorList.Add(tableName + "\n\n Struct:" + Counter.ToString() + "\n" + ServerClient.GetErrorText(), "\nImport Request:\n" + strXML + strVal);
                FailedRecordCount++;
                txtError.Text = FailedRecordCount.ToString();
                txtError.Refresh();
            }

            Application.DoEvents();
            this.Refresh();
            reader.Close();
            conn.Close();
            return Counter;
        }

        /// <summary>
        /// Runs a complete import of every path in ImportConfig.Attributes. All counters, flags,
        /// the error list and the report are reset first, so each run reports only its own results.
        /// The hidden sleep and packet-size boxes are parsed here, and bad text in either throws
        /// before any database is opened.
        /// </summary>
        private void uni_Import() {
            PerformanceTimer timer = new PerformanceTimer();
            errorList.Clear();
            FailedRecordCount = 0;
            RecordsAdded = 0;
            ServerClient.GetMethodCount = 0;
            ImportConfig.IsImportStopped = false;
            ServerClient.PostMethodCount = 0;
            ImportConfig.ImportMsg = null;
            ImportConfig.ImportMsg = new System.Text.StringBuilder();

            SleepSeconds = double.Parse(txtSleep.Text, System.Globalization.CultureInfo.InvariantCulture);
            rtBox.Text = "";
            ServerClient.PacketSize = int.Parse(this.txtPaketsize.Text);
            timer.Start();
            ServerClient.ClearError();
            ImportMsg = null;
            ImportMsg = new System.Text.StringBuilder();

            int Counter = 0;

            ImportConfig.ConfigText = this.txtExportFile.Text;
            ImportConfig.IsSilent = this.chkExport.Checked;
            // Export to a file starts only when a file name is given and the export box is
            // checked. The senders write to the log only when IsCancelled is also set.
            if((ImportConfig.ConfigText.Length > 0) && (ImportConfig.IsSilent)) {
                ImportHelpers.BeginExport();
            }

            // Each database gets its own connection and its own try block, so an exception in one
            // database is reported and the loop moves on to the next one.
            for(int ii = 0; ii < ImportConfig.Attributes.Count; ii++) {
                string sConn = "Provider=Microsoft.Jet.OLEDB.4.0;";
                string dbp = ImportConfig.Attributes.GetByIndex(ii).ToString();
                CurrentDatabase = dbp;
                CurrentDatabaseCopy = dbp;
                sConn += "Data Source=" + dbp.Replace("/", @"\");
                System.Data.OleDb.OleDbConnection conn = new System.Data.OleDb.OleDbConnection(sConn);
                string temp = "";
                ImportConfig.ImportMsg.Append("\n**************\nImport for Database: " + dbp + " started.\n\n");

                try {
                    System.Data.DataTable dataTable = this.GetTableList(conn);
                    string tableName;

                    // When the transform option is on, the structure step also registers each
                    // table in StructNode, which ImportTransformedRelations and
                    // ImportTransformedData depend on.
                    if(chkStructure.Checked == true) {
                        ImportConfig.ImportMsg.Append("\n--------------------------\nImport the Structure:\n\n");
                        for(int i = 0; i < dataTable.Rows.Count; i++) {
                            tableName = dataTable.Rows[i].ItemArray[2].ToString();
                            ImportConfig.ImportMsg.Append("\n");

                            Counter += ImportTableStructure(conn, tableName, chkChangeRelation.Checked);
                        }
                    }
                    // Without the transform option, relations are sent to the server as
                    // StructRelation requests; with it, they are only linked locally in
                    // StructNode.
                    if(chkStructureRelation.Checked == true) {
                        if(chkChangeRelation.Checked == false) {
                            ImportConfig.ImportMsg.Append("\n--------------------------\nImport the StructureRelation:\n\n");
                            ImportStructRelations(conn);
                        } else {
                            ImportTransformedRelations(conn);
                        }
                    }
                    if(chkData.Checked == true) {
                        ImportConfig.ImportMsg.Append("\n--------------------------\nImport the Data:\n\n");
                        // In normal mode every table is imported. With the unique-key option, a
                        // dialog per table lets the user choose key columns, and these reach
                        // ImportTableData through SelectedKeys.
                        if(!chkChangeRelation.Checked) {
                            for(int i = 0; i < dataTable.Rows.Count; i++) {
                                tableName = dataTable.Rows[i].ItemArray[2].ToString();
                                CurrentTableName = tableName;
                                SelectedKeys.Clear();
                                if(chkUniKey.Checked) {
                                    UniqueKeyPending = true;
                                    CollectFieldNames(conn, tableName);
                                    TableSelectForm frm_RF01 = new TableSelectForm();
                                    frm_RF01.ShowDialog();
                                }

                                Counter += ImportTableData(conn, tableName, dbp, "");
                            }
                        } else {
                            // In transform mode only the tables picked in cmdImport_Click are
                            // imported, and the same selected names are used for every database in
                            // the loop.
                            for(int i = 0; i < SelectedKeys.Count; i++) {
                                tableName = SelectedKeys.GetKey(i).ToString();
                                Counter += ImportTransformedData(conn, tableName, dbp, "");
                            }
                        }
                    }
                    
                    // Sent once per database after its steps, whichever steps were checked. A
                    // failure here is only written to the console.
                    ServerClient.ClearQuestionParameters();
                    ServerClient.AddQuestionParameter("cmd", "InsertRefresh");

                    try {
                        ServerClient.SendQuestion(ServerClient.ServerUrl);
                    } catch(Exception eb01) {
                        Console.WriteLine("Import: Caught an exception at Refresh \n{0}",eb01.Message);
                    }

                    timer.Stop();
                    rtBox.Text = temp;
                    // Error entries are copied into the report in SortedList key order.
                    for(int i = 0; i < errorList.Count; i++) {
                        ImportConfig.ImportMsg.Append(errorList.GetKey(i).ToString() + "\n" + errorList.GetByIndex(i).ToString() + "\n");
                    }
                } catch(Exception exc) {
                    Console.WriteLine("Oooops. Caught an exception:\n{0}", exc.Message);
                    ImportConfig.ImportMsg.Append(string.Format("Oooops. Caught an exception:\n{0}", exc.Message));
                }
                conn.Close();
            }
            // The summary totals cover all databases of this run, because the counters are reset
            // only at the start.
            ImportConfig.ImportMsg.Append("\n--------------------------\nImport Results:\n");
            ImportConfig.ImportMsg.Append("Records added:" +  RecordsAdded+ "\n");
            ImportConfig.ImportMsg.Append("Failed Records:" + FailedRecordCount + "\n");
            ImportConfig.ImportMsg.Append("Post Method:" + ServerClient.PostMethodCount +  "\n");
            ImportConfig.ImportMsg.Append("Post Method TryAgain:" + ServerClient.PostRetryCount +  "\n");
            ImportConfig.ImportMsg.Append("Get Method:" + ServerClient.GetMethodCount +"\n");
            ImportConfig.ImportMsg.Append("Get Method TryAgain:" + ServerClient.GetRetryCount +  "\n");
            ImportConfig.ImportMsg.Append("Needed time:" + string.Format("{0:F4}", timer.ElapsedSeconds.ToString()) + " seconds\n");

            // Finishes the export file that BeginExport started, when the IsCancelled flag is set.
            if(ImportConfig.IsCancelled == true) {
                ImportHelpers.EndExport();
            }
            // Resets the UI and clears the file list, so the next run needs a fresh file
            // selection.
            this.chkExport.Checked = false; 
            ImportConfig.IsSilent = false;
            rtBox.Text = ImportConfig.ImportMsg.ToString();

            txtDBName.Text = "";
            ImportConfig.Attributes.Clear();
            this.txtExportFile.Text = "";
        }
    }
}

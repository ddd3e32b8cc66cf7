/*
 * A Windows Forms dialog that collects file paths under a chosen folder whose extensions match the
 * ticked type boxes, then hands off to an import progress form. "Check" builds a
 * semicolon-separated extension list into static activeExtensions, empties static WorkingList and
 * fills it by recursive directory walk. "Import documents" clears the static indexes, runs
 * ImportProgressForm.RunImport with the stoplist and archive options, then empties WorkingList.
 * The Import button starts disabled, is enabled by Check and disabled again after an import, so
 * Check must precede each import.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DalbeLia.Importer
{
	/// <summary>
	/// Summary description for FileImport.
	/// </summary>
  public class FileImportForm : System.Windows.Forms.Form
  {
    private System.Windows.Forms.TreeView fileTree;
    private System.Windows.Forms.TreeNode rootNode;
    private System.Windows.Forms.Button btnCheckDirectory;
    private System.Windows.Forms.Button btnGetXml;
    private System.Windows.Forms.TextBox txtPath;
    private System.Windows.Forms.Label lblPath;
    private System.Windows.Forms.CheckBox chkDoc;
    private System.Windows.Forms.CheckBox chkXls;
    private System.Windows.Forms.CheckBox chkPpt;
    private System.Windows.Forms.CheckBox chkPdf;
    private System.Windows.Forms.CheckBox chkMdb;
    private System.Windows.Forms.CheckBox chkTxt;
    private System.Windows.Forms.CheckBox chkXml;
    private System.Windows.Forms.GroupBox grpImportTypes;
    private System.Windows.Forms.Button btnImport;
    private System.Windows.Forms.CheckBox chkHtml;
    private System.Windows.Forms.Button btnExpandAll;
    private System.Windows.Forms.Button btnBrowse;
    private System.Windows.Forms.CheckBox chkShowTree;
    private System.Windows.Forms.CheckBox chkCreateStoplist;
    private System.Windows.Forms.Label lblFound;
    private System.Windows.Forms.Label lblStep1;
    private System.Windows.Forms.Label lblStep2;
    private System.Windows.Forms.Label lblStep3;
    private System.Windows.Forms.Label lblStep1Text;
    private System.Windows.Forms.Label lblStep2Text;
    private System.Windows.Forms.Label lblStep3Text;
    private System.Windows.Forms.Label lblStep4;
    private System.Windows.Forms.Label lblStep4Text;
    private System.Windows.Forms.CheckBox chkFilesToArchive;
    private System.Windows.Forms.CheckBox chkXtxt;

    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Semicolon-terminated extension list, e.g. ".doc;.pdf;"; activeExtensions is the copy
    /// CollectFiles matches against.
    /// </summary>
    public static string extensionFilter = "";
    public static string activeExtensions = "";
    public static System.Collections.SortedList nodeIndex = new System.Collections.SortedList();
    public static System.Collections.SortedList fileIndex = new System.Collections.SortedList();
    public static System.Collections.SortedList docIndex = new System.Collections.SortedList();
    public static System.Collections.SortedList archiveIndex = new System.Collections.SortedList();
    /// <summary>
    /// Full paths gathered by CollectFiles; cleared at the start of Check and again after an import
    /// finishes.
    /// </summary>
    public static System.Collections.ArrayList WorkingList = new System.Collections.ArrayList();
    public static string selectedPath = "";
    public static string pendingPath = "";
    public static string lastMessage = "";
    public static bool expanded = false;
    private System.Xml.XmlDocument statusDocument = new System.Xml.XmlDocument();

    public FileImportForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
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
    /// The tree view, Save Status button, Expand All button and Show Tree box start hidden, the
    /// Access box starts disabled, and the Word and archive boxes start ticked.
    /// </summary>
    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FileImportForm));

      fileTree = new System.Windows.Forms.TreeView();
      btnGetXml = new System.Windows.Forms.Button();
      btnCheckDirectory = new System.Windows.Forms.Button();
      txtPath = new System.Windows.Forms.TextBox();
      lblPath = new System.Windows.Forms.Label();
      grpImportTypes = new System.Windows.Forms.GroupBox();
      chkXtxt = new System.Windows.Forms.CheckBox();
      chkHtml = new System.Windows.Forms.CheckBox();
      chkXml = new System.Windows.Forms.CheckBox();
      chkTxt = new System.Windows.Forms.CheckBox();
      chkMdb = new System.Windows.Forms.CheckBox();
      chkPdf = new System.Windows.Forms.CheckBox();
      chkPpt = new System.Windows.Forms.CheckBox();
      chkXls = new System.Windows.Forms.CheckBox();
      chkDoc = new System.Windows.Forms.CheckBox();
      btnImport = new System.Windows.Forms.Button();
      btnExpandAll = new System.Windows.Forms.Button();
      btnBrowse = new System.Windows.Forms.Button();
      chkShowTree = new System.Windows.Forms.CheckBox();
      chkCreateStoplist = new System.Windows.Forms.CheckBox();
      lblFound = new System.Windows.Forms.Label();
      lblStep1 = new System.Windows.Forms.Label();
      lblStep2 = new System.Windows.Forms.Label();
      lblStep3 = new System.Windows.Forms.Label();
      lblStep1Text = new System.Windows.Forms.Label();
      lblStep2Text = new System.Windows.Forms.Label();
      lblStep3Text = new System.Windows.Forms.Label();
      lblStep4 = new System.Windows.Forms.Label();
      lblStep4Text = new System.Windows.Forms.Label();
      chkFilesToArchive = new System.Windows.Forms.CheckBox();
      grpImportTypes.SuspendLayout();
      SuspendLayout();
      // 
      // treeView1
      // 
      fileTree.ImageIndex = -1;
      fileTree.Location = new System.Drawing.Point(8, 152);
      fileTree.Name = "treeView1";
      fileTree.SelectedImageIndex = -1;
      fileTree.Size = new System.Drawing.Size(16, 16);
      fileTree.TabIndex = 0;
      fileTree.Visible = false;
      // 
      // btnGetXML
      // 
      btnGetXml.Enabled = false;
      btnGetXml.Location = new System.Drawing.Point(16, 120);
      btnGetXml.Name = "btnGetXML";
      btnGetXml.Size = new System.Drawing.Size(32, 16);
      btnGetXml.TabIndex = 5;
      btnGetXml.Text = "Save Status";
      btnGetXml.Visible = false;
      btnGetXml.Click += new System.EventHandler(btnGetXml_Click);
      // 
      // btnCheckDirectory
      // 
      btnCheckDirectory.Location = new System.Drawing.Point(312, 368);
      btnCheckDirectory.Name = "btnCheckDirectory";
      btnCheckDirectory.Size = new System.Drawing.Size(75, 24);
      btnCheckDirectory.TabIndex = 1;
      btnCheckDirectory.Text = "Check";
      btnCheckDirectory.Click += new System.EventHandler(btnCheckDirectory_Click);
      // 
      // textBox1
      // 
      txtPath.Location = new System.Drawing.Point(56, 16);
      txtPath.Name = "textBox1";
      txtPath.Size = new System.Drawing.Size(328, 20);
      txtPath.TabIndex = 3;
      txtPath.Text = "c:\\";
      // 
      // label1
      // 
      lblPath.Location = new System.Drawing.Point(8, 16);
      lblPath.Name = "label1";
      lblPath.Size = new System.Drawing.Size(48, 23);
      lblPath.TabIndex = 6;
      lblPath.Text = "Path";
      // 
      // grpImportTypes
      // 
      grpImportTypes.Controls.Add(chkXtxt);
      grpImportTypes.Controls.Add(chkHtml);
      grpImportTypes.Controls.Add(chkXml);
      grpImportTypes.Controls.Add(chkTxt);
      grpImportTypes.Controls.Add(chkMdb);
      grpImportTypes.Controls.Add(chkPdf);
      grpImportTypes.Controls.Add(chkPpt);
      grpImportTypes.Controls.Add(chkXls);
      grpImportTypes.Controls.Add(chkDoc);
      grpImportTypes.Location = new System.Drawing.Point(400, 43);
      grpImportTypes.Name = "grpImportTypes";
      grpImportTypes.Size = new System.Drawing.Size(176, 253);
      grpImportTypes.TabIndex = 7;
      grpImportTypes.TabStop = false;
      grpImportTypes.Text = "Import Types";
      grpImportTypes.Enter += new System.EventHandler(grpImportTypes_Enter);
      // 
      // chkxtxt
      // 
      chkXtxt.Location = new System.Drawing.Point(16, 144);
      chkXtxt.Name = "chkxtxt";
      chkXtxt.Size = new System.Drawing.Size(152, 24);
      chkXtxt.TabIndex = 8;
      chkXtxt.Text = "*.xtxt / G10 Email Import";
      // 
      // chkhtml
      // 
      chkHtml.Location = new System.Drawing.Point(16, 192);
      chkHtml.Name = "chkhtml";
      chkHtml.Size = new System.Drawing.Size(144, 24);
      chkHtml.TabIndex = 7;
      chkHtml.Text = "*.html; *htm / Web-File";
      // 
      // chkxml
      // 
      chkXml.Location = new System.Drawing.Point(16, 168);
      chkXml.Name = "chkxml";
      chkXml.Size = new System.Drawing.Size(152, 24);
      chkXml.TabIndex = 6;
      chkXml.Text = "*.xml / Xml-Struct";
      // 
      // chktxt
      // 
      chkTxt.Location = new System.Drawing.Point(16, 120);
      chkTxt.Name = "chktxt";
      chkTxt.Size = new System.Drawing.Size(112, 24);
      chkTxt.TabIndex = 5;
      chkTxt.Text = "*.txt / Ansi-Text";
      // 
      // chkmdb
      // 
      chkMdb.Enabled = false;
      chkMdb.Location = new System.Drawing.Point(16, 216);
      chkMdb.Name = "chkmdb";
      chkMdb.Size = new System.Drawing.Size(112, 24);
      chkMdb.TabIndex = 4;
      chkMdb.Text = "*.mdb / Access";
      // 
      // chkpdf
      // 
      chkPdf.Location = new System.Drawing.Point(16, 96);
      chkPdf.Name = "chkpdf";
      chkPdf.Size = new System.Drawing.Size(152, 24);
      chkPdf.TabIndex = 3;
      chkPdf.Text = "*.pdf / Adobe Acrobat";
      // 
      // chkppt
      // 
      chkPpt.Location = new System.Drawing.Point(16, 72);
      chkPpt.Name = "chkppt";
      chkPpt.Size = new System.Drawing.Size(152, 24);
      chkPpt.TabIndex = 2;
      chkPpt.Text = "*.ppt / PowerPoint";
      // 
      // chkxls
      // 
      chkXls.BackColor = System.Drawing.SystemColors.Control;
      chkXls.Location = new System.Drawing.Point(16, 48);
      chkXls.Name = "chkxls";
      chkXls.Size = new System.Drawing.Size(112, 24);
      chkXls.TabIndex = 1;
      chkXls.Text = "*.xls / Excel";
      // 
      // chkDoc
      // 
      chkDoc.Checked = true;
      chkDoc.CheckState = System.Windows.Forms.CheckState.Checked;
      chkDoc.Location = new System.Drawing.Point(16, 24);
      chkDoc.Name = "chkDoc";
      chkDoc.Size = new System.Drawing.Size(112, 24);
      chkDoc.TabIndex = 0;
      chkDoc.Text = "*.doc / Word";
      // 
      // btnImport
      // 
      btnImport.Enabled = false;
      btnImport.Location = new System.Drawing.Point(144, 368);
      btnImport.Name = "btnImport";
      btnImport.Size = new System.Drawing.Size(160, 24);
      btnImport.TabIndex = 8;
      btnImport.Text = "Import documents";
      btnImport.Click += new System.EventHandler(btnImport_Click);
      // 
      // btnExpandall
      // 
      btnExpandAll.Location = new System.Drawing.Point(400, 304);
      btnExpandAll.Name = "btnExpandall";
      btnExpandAll.Size = new System.Drawing.Size(144, 24);
      btnExpandAll.TabIndex = 9;
      btnExpandAll.Text = "Expand All";
      btnExpandAll.Visible = false;
      btnExpandAll.Click += new System.EventHandler(btnExpandAll_Click);
      // 
      // btnBrowse
      // 
      btnBrowse.Location = new System.Drawing.Point(400, 15);
      btnBrowse.Name = "btnBrowse";
      btnBrowse.Size = new System.Drawing.Size(144, 23);
      btnBrowse.TabIndex = 10;
      btnBrowse.Text = "Browse  .......";
      btnBrowse.Click += new System.EventHandler(btnBrowse_Click);
      // 
      // chkShowTree
      // 
      chkShowTree.Location = new System.Drawing.Point(8, 344);
      chkShowTree.Name = "chkShowTree";
      chkShowTree.Size = new System.Drawing.Size(144, 16);
      chkShowTree.TabIndex = 11;
      chkShowTree.Text = "Show Tree";
      chkShowTree.Visible = false;
      // 
      // chkCreateSoundlist
      // 
      chkCreateStoplist.Location = new System.Drawing.Point(416, 352);
      chkCreateStoplist.Name = "chkCreateSoundlist";
      chkCreateStoplist.Size = new System.Drawing.Size(184, 16);
      chkCreateStoplist.TabIndex = 12;
      chkCreateStoplist.Text = "Create Stoplist while importing";
      // 
      // lblFound
      // 
      lblFound.Location = new System.Drawing.Point(8, 374);
      lblFound.Name = "lblFound";
      lblFound.Size = new System.Drawing.Size(120, 16);
      lblFound.TabIndex = 13;
      lblFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      lblStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep1.Location = new System.Drawing.Point(56, 40);
      lblStep1.Name = "label2";
      lblStep1.Size = new System.Drawing.Size(48, 64);
      lblStep1.TabIndex = 14;
      lblStep1.Text = "1";
      lblStep1.Click += new System.EventHandler(lblStep1_Click);
      // 
      // label3
      // 
      lblStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep2.Location = new System.Drawing.Point(56, 120);
      lblStep2.Name = "label3";
      lblStep2.Size = new System.Drawing.Size(56, 64);
      lblStep2.TabIndex = 15;
      lblStep2.Text = "2";
      // 
      // label4
      // 
      lblStep3.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep3.Location = new System.Drawing.Point(56, 192);
      lblStep3.Name = "label4";
      lblStep3.Size = new System.Drawing.Size(56, 64);
      lblStep3.TabIndex = 16;
      lblStep3.Text = "3";
      // 
      // label5
      // 
      lblStep1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep1Text.Location = new System.Drawing.Point(128, 48);
      lblStep1Text.Name = "label5";
      lblStep1Text.Size = new System.Drawing.Size(256, 64);
      lblStep1Text.TabIndex = 17;
      lblStep1Text.Text = "Select the Path you want to use for the import. \"Browse\" button at the top.";
      lblStep1Text.Click += new System.EventHandler(lblStep1Text_Click);
      // 
      // label6
      // 
      lblStep2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep2Text.Location = new System.Drawing.Point(128, 128);
      lblStep2Text.Name = "label6";
      lblStep2Text.Size = new System.Drawing.Size(256, 56);
      lblStep2Text.TabIndex = 18;
      lblStep2Text.Text = "Select the document types you want to import in the selected path on the right side.";
      // 
      // label7
      // 
      lblStep3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep3Text.Location = new System.Drawing.Point(128, 200);
      lblStep3Text.Name = "label7";
      lblStep3Text.Size = new System.Drawing.Size(256, 64);
      lblStep3Text.TabIndex = 19;
      lblStep3Text.Text = "Select the \"Check\" button, to find the number of documents for the import.";
      // 
      // label8
      // 
      lblStep4.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep4.Location = new System.Drawing.Point(56, 272);
      lblStep4.Name = "label8";
      lblStep4.Size = new System.Drawing.Size(56, 64);
      lblStep4.TabIndex = 20;
      lblStep4.Text = "4";
      // 
      // label9
      // 
      lblStep4Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lblStep4Text.Location = new System.Drawing.Point(120, 280);
      lblStep4Text.Name = "label9";
      lblStep4Text.Size = new System.Drawing.Size(256, 64);
      lblStep4Text.TabIndex = 21;
      lblStep4Text.Text = "Select the \"Import documents\" button to start the import. ";
      // 
      // chkFilesToArchiv
      // 
      chkFilesToArchive.Checked = true;
      chkFilesToArchive.CheckState = System.Windows.Forms.CheckState.Checked;
      chkFilesToArchive.Location = new System.Drawing.Point(416, 376);
      chkFilesToArchive.Name = "chkFilesToArchiv";
      chkFilesToArchive.Size = new System.Drawing.Size(120, 16);
      chkFilesToArchive.TabIndex = 22;
      chkFilesToArchive.Text = "Files to archiv";
      // 
      // FileImport
      // 
      AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      ClientSize = new System.Drawing.Size(600, 405);
      Controls.Add(chkFilesToArchive);
      Controls.Add(lblStep4Text);
      Controls.Add(lblStep4);
      Controls.Add(lblStep3Text);
      Controls.Add(lblStep2Text);
      Controls.Add(lblStep1Text);
      Controls.Add(lblStep3);
      Controls.Add(lblStep2);
      Controls.Add(lblStep1);
      Controls.Add(lblFound);
      Controls.Add(chkCreateStoplist);
      Controls.Add(chkShowTree);
      Controls.Add(btnBrowse);
      Controls.Add(btnExpandAll);
      Controls.Add(btnImport);
      Controls.Add(grpImportTypes);
      Controls.Add(lblPath);
      Controls.Add(btnGetXml);
      Controls.Add(txtPath);
      Controls.Add(btnCheckDirectory);
      Controls.Add(fileTree);
      Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      Name = "FileImport";
      StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      Text = "File System Import";
      grpImportTypes.ResumeLayout(false);
      ResumeLayout(false);

    }

    /// <summary>
    /// Extensions are appended in a fixed order regardless of click order; ticking Word and HTML
    /// gives ".doc;.html;.htm;".
    /// </summary>
    private void BuildExtensionFilter()
    {
      extensionFilter = "";
      if (chkDoc.Checked) extensionFilter += ".doc;";
      if (chkMdb.Checked) extensionFilter += ".mdb;";
      if (chkPdf.Checked) extensionFilter += ".pdf;";
      if (chkPpt.Checked) extensionFilter += ".ppt;";
      if (chkTxt.Checked) extensionFilter += ".txt;";
      if (chkXtxt.Checked) extensionFilter += ".xtxt;";
      if (chkXls.Checked) extensionFilter += ".xls;";
      if (chkXml.Checked) extensionFilter += ".xml;";
      if (chkHtml.Checked) extensionFilter += ".html;.htm;";
      activeExtensions = extensionFilter;
    }
    /// <summary>
    /// With includeRoot true the files of path itself are scanned, then each subdirectory's files
    /// are scanned here and the recursion passes false, so every directory's files are added
    /// exactly once.
    /// </summary>
    public static void CollectFiles(string path, bool includeRoot)
    {
      if (includeRoot)
      {
        foreach (string file in Directory.GetFiles(path, "*.*"))
        {
          int l = file.LastIndexOf(".");
          string ext = "";
          if (l > -1) ext = file.Substring(l).ToLower();
          // Both delimiters must surround the extension, so ".htm" cannot match inside ".html;"
          // and a leading ";" lets the first entry match. "Report.PDF" yields ".pdf" and matches
          // ";.pdf;". A name without a dot yields "", and ";;" never occurs, so such files are
          // skipped.
          if ((";" + activeExtensions).IndexOf(";" + ext + ";") > -1)
          {
            WorkingList.Add(file);
          }
        }

      }
      foreach (string directory in Directory.GetDirectories(path))
      {
        // A subdirectory that denies access is skipped with its whole subtree; errors on the
        // starting path itself are not caught and reach the caller.
        try {
        foreach (string file in Directory.GetFiles(directory, "*.*"))
        {
          int l = file.LastIndexOf(".");
          string ext = "";
          if (l > -1) ext = file.Substring(l).ToLower();
          if ((";" + activeExtensions).IndexOf(";" + ext + ";") > -1)
          {
            WorkingList.Add(file);
          }
        }
        CollectFiles(directory, false);
        } catch (UnauthorizedAccessException) { }
      }
    }
    /// <summary>
    /// Rebuilds the filter from the current boxes and rescans from the typed path, replacing any
    /// earlier results.
    /// </summary>
    private void btnCheckDirectory_Click(object sender, System.EventArgs e)
    {
      string directory = txtPath.Text;
      selectedPath = txtPath.Text;
      WorkingList.Clear();
      BuildExtensionFilter();
      CollectFiles(directory, true);
      Cursor = Cursors.Default;
      btnImport.Enabled = true;
      lblFound.Text = WorkingList.Count.ToString() + " files found!";
    }
    /// <summary>
    /// Derives the status file name from the typed path. For "d:\data\x" the drive is "d", the
    /// remainder "\data\x" becomes "data_x.xml", giving WorkingDirectory +
    /// "FileSystemStatus\d_data_x.xml". A path without a colon is prefixed "c_".
    /// </summary>
    private void btnGetXml_Click(object sender, System.EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      DirectoryInfo pi = new DirectoryInfo(txtPath.Text);
      string path = txtPath.Text;
      int pos = path.IndexOf(":");
      string drive = "";
      string filename = "";
      if (pos > 0)
      {
        drive = path.Substring(0, 1);
        path = path.Substring(2);
        filename = ImportConfig.WorkingDirectory + "FileSystemStatus\\" + drive + "_" + ToStatusFileName(path);
      }
      else
      {
        filename = ImportConfig.WorkingDirectory + "FileSystemStatus\\c_" + ToStatusFileName(path);
      }
      statusDocument.Save(filename);
      Cursor = Cursors.Default;
    }
    /// <summary>
    /// For a path without a colon, drops the first character (the leading backslash), turns
    /// backslashes into underscores and appends ".xml".
    /// </summary>
    private string ToStatusFileName(string e)
    {
      int pos = e.IndexOf(":");
      if (pos != -1)
      {
        e.Remove(0, 2);
        e.Replace(@"\", "_");
      }
      else
      {
        e = e.Remove(0, 1);
        e = e.Replace(@"\", "_");
      }
      e += ".xml";
      return e;
    }
    private void grpImportTypes_Enter(object sender, System.EventArgs e)
    {

    }

    /// <summary>
    /// The static expanded flag tracks the toggle state, and the button caption shows the next
    /// action.
    /// </summary>
    private void btnExpandAll_Click(object sender, System.EventArgs e)
    {
      if (!expanded)
      {
        expanded = true;
        fileTree.ExpandAll();
        btnExpandAll.Text = "Collapse All";
      }
      else
      {
        fileTree.CollapseAll();
        expanded = false;
        btnExpandAll.Text = "Expand All";
      }
    }

    /// <summary>
    /// The picker opens at the current path; only an OK result overwrites the text box.
    /// </summary>
    private void btnBrowse_Click(object sender, System.EventArgs e)
    {
      SelectPathForm folderBrowserDialog = new SelectPathForm();
      folderBrowserDialog.SelectedPath = txtPath.Text;
      if (DialogResult.OK == folderBrowserDialog.ShowDialog())
      {
        string folder = folderBrowserDialog.SelectedPath;
        txtPath.Text = folder;
      }
    }

    /// <summary>
    /// The indexes are cleared before the run so results from an earlier import do not mix in.
    /// RunImport is called synchronously while the progress form is shown, and the form closes only
    /// after it returns.
    /// </summary>
    private void btnImport_Click(object sender, System.EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      fileTree.Nodes.Clear();
      nodeIndex.Clear();
      fileIndex.Clear();
      docIndex.Clear();
      archiveIndex.Clear();
      btnGetXml.Enabled = true;
      btnImport.Enabled = false;
      ImportProgressForm f = new ImportProgressForm();
      f.Show();
      f.RunImport(chkCreateStoplist.Checked, chkFilesToArchive.Checked);
      f.Close();
      // Emptying the list means a further import needs a new Check, which also re-enables the
      // button.
      WorkingList.Clear();
      Cursor = Cursors.Default;
      lblFound.Text = "Docs imported";
    }

    private void lblStep1Text_Click(object sender, System.EventArgs e)
    {

    }

    private void lblStep1_Click(object sender, System.EventArgs e)
    {

    }
  }
}

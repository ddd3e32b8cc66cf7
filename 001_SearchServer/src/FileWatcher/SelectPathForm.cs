/*
 * A dialog for picking one folder at a time, either from the local drives or from the Outlook MAPI
 * folder tree, shown in a single TreeView. The constructor fills the tree with drives. Expanding a
 * drive or folder node replaces its placeholder child with the real subdirectories, and selecting
 * a node copies its path into SelectedPathBox. The radio buttons rebuild the same tree from drives
 * or from mail folders, and mail picks get an "EMail:" prefix. The OK button copies
 * SelectedPathBox into the caller's ParentPathBox; closing blanks both boxes and hides the form,
 * and allowDispose decides whether Dispose does anything.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Management;
using System.Windows.Forms;
using Outlook;
namespace BrameRia.FileWatcher
{
    public class SelectPathForm : Form
    {
        private System.Resources.ResourceManager resourceManager;
        private TreeView folderTree;
        public TextBox SelectedPathBox;
        private Button okButton;
        private Button closeButton;
        private IContainer components;
        private ImageList driveFolderImages;
        private RadioButton fileSystemRadio;
        private RadioButton mailSystemRadio;
        /// <summary>
        /// Last node picked by a click in the tree or found by SelectPathInTree; AfterSelect and
        /// SelectPathInTree both overwrite it.
        /// </summary>
        private TreeNode currentNode;
        private Panel bottomPanel;
        private ToolTip toolTip;
        private Button cancelButton;
        private Panel headerPanel;
        private Label stepLabel;
        private GroupBox fileSystemGroup;
        private GroupBox mailSystemGroup;
        public TextBox ParentPathBox;
        private Label headlineLabel;
        private Button germanButton;
        private Button englishButton;
        private Label hintLabel;
        private Label chooseFileLabel;
        private Label chooseMailLabel;
        private Label selectedLabel;
        private string language = "";
        /// <summary>
        /// Back colour given to mail folders that may not be chosen; AfterSelect compares a node's
        /// BackColor against this value to refuse the pick.
        /// </summary>
        private Color forbiddenColor = Color.Salmon;
        /// <summary>
        /// Closing sets this to false, after which Dispose returns at once and releases nothing.
        /// </summary>
        private bool allowDispose = true;
        /// <summary>
        /// Pairs the two CheckedChanged events a radio switch raises, so the tree is rebuilt once
        /// per switch rather than twice.
        /// </summary>
        private int radioChangeCount = 0;
        /// <summary>
        /// Keeps the caller's text box so that OK and Close can write the result back into it.
        /// InitializeComponent must run first, because ApplyLanguage, LoadDrives and the
        /// SelectedPathBox assignment all use the controls it creates.
        /// </summary>
        public SelectPathForm(ref TextBox parentPath, string Language, System.Resources.ResourceManager RM)
        {
            language = Language;
            resourceManager = RM;
            ParentPathBox = parentPath;
            InitializeComponent();
            Icon icon;
            if (System.Windows.Forms.Application.ProductName.ToLower() == "searchserver")
            {
                icon = new Icon(System.Windows.Forms.Application.StartupPath + @"\G10.ico");
                this.Text = "SearchServer - BrameRia";
            }
            else
            {
                icon = new Icon(System.Windows.Forms.Application.StartupPath + @"\RedDog.ico");
                this.Text = "RedDog - BrameRia";
            }
            this.Icon = icon;
            // ApplyLanguage also sets this.Text from the resources, replacing the title chosen
            // just above.
            ApplyLanguage();
            SelectedPathBox.Text = parentPath.Text;
            LoadDrives();
            allowDispose = true;
        }

        /// <summary>
        /// Clears the tree and AppSettings.fileIndex, then asks for the type of each logical drive;
        /// a drive whose type lookup throws is treated as type 4. Drives are added only when
        /// AppSettings.currentIndex is at least 3 or the type is 3. The type also serves as the
        /// node's image index. Each drive gets a "dummy" child so the tree shows an expand glyph,
        /// and BeforeExpand replaces that child with real folders.
        /// </summary>
        private void LoadDrives()
        {
            int driveType = -1;
            folderTree.Nodes.Clear();
            folderTree.ImageList = driveFolderImages;
            // Images 6 and 7 are the defaults for folder nodes, which are created without an image
            // index of their own.
            folderTree.ImageIndex = 6;
            folderTree.SelectedImageIndex = 7;
            AppSettings.fileIndex.Clear();
            TreeNode node;
            String[] drives =
            Directory.GetLogicalDrives();
            foreach (String drive in drives)
            {
                try
                {
                    DalbeLia.SearchServer.ServerUtilities.GetDriveTypeName(drive, out driveType);
                }
                catch
                {
                    driveType = 4;
                }
                if (AppSettings.currentIndex >= 3 || driveType == 3)
                {
                    AppSettings.fileIndex.Add(drive.ToUpper(), driveType);
                    node = new TreeNode
                    (drive, driveType, driveType, new TreeNode[0]);
                    folderTree.Nodes.Add(node);
                    node.Nodes.Add(new TreeNode("dummy"));
                }
            }
        }
        /// <summary>
        /// An empty value means the current directory. A value starting with "email:" (any case) is
        /// ignored and leaves the box unchanged. Anything else is expanded by GetFullPath, which
        /// may throw; SelectedPathBox_Leave catches that. The tree is only synced while the form is
        /// visible.
        /// </summary>
        public string SelectedPath
        {
            set
            {
                if (value == "")
                    SelectedPathBox.Text = Directory.GetCurrentDirectory();
                else
                    if (value.ToLower().StartsWith("email:"))
                        return;
                    else
                        SelectedPathBox.Text = System.IO.Path.GetFullPath(value);
                if (Visible) SelectPathInTree(folderTree, SelectedPathBox.Text);
            }
        }
        /// <summary>
        /// Walks the tree from the drives down, one level at a time, to the node that matches path,
        /// and selects it. A node matches when its upper-cased FullPath equals the target, or is a
        /// prefix of it followed by the separator. The separator check stops "C:\\WIN" from
        /// matching "C:\\WINDOWS". Calling Expand on a matched node fires BeforeExpand, which loads
        /// the next level for the following pass. The method returns true only when the full path
        /// was reached.
        /// </summary>
        private bool SelectPathInTree(TreeView treeView, string path)
        {
            try
            {
                path = System.IO.Path.GetFullPath(path);
            }
            catch (System.Exception ex)
            {
                AppSettings.WriteLog(Name + " " + ex.Message);
                return false;
            }
            // Drive nodes are named like "C:\", so a child's FullPath is "C:\" + "\" + "temp" =
            // "C:\\temp"; doubling the separator after the root makes "C:\temp" match that form.
            path = path.Substring(0, 3) + treeView.PathSeparator + path.Substring(3);
            treeView.BeginUpdate();
            path = path.ToUpper();
            // Trims a trailing separator. For example "C:\" becomes "C:\\" above and then "C:\"
            // here, which equals the drive node's FullPath.
            if (path.EndsWith(treeView.PathSeparator))
                path = path.Substring(0, path.Length - 1);
            TreeNodeCollection nodes = folderTree.Nodes;
            foreach (TreeNode n in nodes)
                n.Collapse();

            bool found;
            string nodePath = "";
            do
            {
                found = false;
                foreach (TreeNode node in nodes)
                {
                    nodePath = node.FullPath.ToUpper();
                    if (path == nodePath || path.StartsWith(nodePath + treeView.PathSeparator))
                    {
                        node.Expand();
                        currentNode = node;
                        nodes = node.Nodes;
                        found = true;
                        break;
                    }
                }
            } while (found && nodePath != path);
            // When no level matched, this selects whatever node was current before. Setting
            // SelectedNode fires AfterSelect, which rewrites SelectedPathBox from that node.
            if (currentNode != null)
            {
                currentNode.Collapse();
                folderTree.SelectedNode = currentNode;
            }
            treeView.EndUpdate();
            return found;
        }

        /// <summary>
        /// Turns a tree path back into a file path by removing the extra separator after the root
        /// ("C:\\temp" at index 3 gives "C:\temp"). It then replaces the node's children,
        /// placeholder included, with one node per subdirectory. The GetDirectories call on the
        /// parent is not guarded here, so its exceptions reach BeforeExpand after the children have
        /// already been cleared.
        /// </summary>
        private void LoadSubDirectories(TreeNode parentNode)
        {
            string uu = parentNode.FullPath;
            if (uu.Length > Path.GetPathRoot(uu).Length) uu = uu.Remove(Path.GetPathRoot(uu).Length, 1);
            DirectoryInfo i = new DirectoryInfo(uu);
            parentNode.Nodes.Clear();

            TreeNode nd;
            int it;
            string key;
            string[] sa;
            foreach (string dir in System.IO.Directory.GetDirectories(uu))
            {
                nd = new TreeNode();
                try
                {
                    it = dir.LastIndexOf(Path.DirectorySeparatorChar);
                    key = dir.Substring(it + 1);
                    nd = new TreeNode(key);
                    parentNode.Nodes.Add(nd);
                    // Reads one level deeper only to decide whether the child needs a placeholder
                    // for its expand glyph. A folder that cannot be read makes this throw, and the
                    // catch below drops its node.
                    sa = Directory.GetDirectories(dir);
                    if (sa.Length > 0)
                    {
                        nd.Nodes.Add(new TreeNode("dummy"));
                    }
                }
                catch (System.Exception ex)
                {
                    AppSettings.WriteLog(Name + " " + ex.Message);
                    parentNode.Nodes.Remove(nd);
                    Console.WriteLine("Fehler aufgetreten (Search Dirs) :" + ex.Message + " wird entfernt!");
                }
            }
        }

        /// <summary>
        /// Releases the designer components only while allowDispose is true; once Closing has run,
        /// this override does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!allowDispose) return;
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
        /// Designer layout. Its German texts are replaced by ApplyLanguage. The drive and folder
        /// images come from the form's resources. Both radio buttons share one CheckedChanged
        /// handler, and the tree's BeforeExpand, AfterSelect and VisibleChanged events are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager
            resources = new System.Resources.ResourceManager(typeof(SelectPathForm));
            this.folderTree = new System.Windows.Forms.TreeView();
            this.SelectedPathBox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.selectedLabel = new System.Windows.Forms.Label();
            this.driveFolderImages = new System.Windows.Forms.ImageList(this.components);
            this.fileSystemRadio = new System.Windows.Forms.RadioButton();
            this.mailSystemRadio = new System.Windows.Forms.RadioButton();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.headerPanel = new System.Windows.Forms.Panel();
            this.stepLabel = new System.Windows.Forms.Label();
            this.headlineLabel = new System.Windows.Forms.Label();
            this.fileSystemGroup = new System.Windows.Forms.GroupBox();
            this.chooseFileLabel = new System.Windows.Forms.Label();
            this.mailSystemGroup = new System.Windows.Forms.GroupBox();
            this.chooseMailLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.germanButton = new System.Windows.Forms.Button();
            this.englishButton = new System.Windows.Forms.Button();
            this.bottomPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.fileSystemGroup.SuspendLayout();
            this.mailSystemGroup.SuspendLayout();
            this.SuspendLayout();
            //
            // treeView1
            //
            this.folderTree.AllowDrop = true;
            this.folderTree.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right;
            this.folderTree.ImageIndex = -1;
            this.folderTree.Indent = 19;
            this.folderTree.ItemHeight = 16;
            this.folderTree.Location = new System.Drawing.Point(8, 272);
            this.folderTree.Name = "treeView1";
            this.folderTree.SelectedImageIndex = -1;
            this.folderTree.Size = new System.Drawing.Size(616, 184);
            this.folderTree.TabIndex = 0;
            this.folderTree.VisibleChanged += new System.EventHandler(this.folderTree_VisibleChanged);
            this.folderTree.AfterSelect += new TreeViewEventHandler(folderTree_AfterSelect);
            this.folderTree.BeforeExpand += new TreeViewCancelEventHandler(folderTree_BeforeExpand);
            //
            // textBox1
            //
            this.SelectedPathBox.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right;
            this.SelectedPathBox.BackColor = System.Drawing.Color.White;
            this.SelectedPathBox.Enabled = false;
            this.SelectedPathBox.Location = new System.Drawing.Point(80, 465);
            this.SelectedPathBox.Name = "textBox1";
            this.SelectedPathBox.Size = new System.Drawing.Size(544, 20);
            this.SelectedPathBox.TabIndex = 1;
            this.SelectedPathBox.Text = "";
            this.SelectedPathBox.Leave += new System.EventHandler(this.SelectedPathBox_Leave);
            //
            // bOK
            //
            this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.okButton.BackColor = System.Drawing.SystemColors.Control;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatStyle = FlatStyle.System;
            this.okButton.ImeMode = ImeMode.NoControl;
            this.okButton.Location = new System.Drawing.Point(424, 8);
            this.okButton.Name = "bOK";
            this.okButton.Size = new System.Drawing.Size(96, 24);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Übernehmen";
            this.toolTip.SetToolTip(this.okButton, "Selektiertes Verzeichnis übernehmen und weitere Verzeichnisse auswählen.");
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // bAbbruch
            //
            this.closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.closeButton.BackColor = System.Drawing.SystemColors.Control;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.FlatStyle = FlatStyle.System;
            this.closeButton.ImeMode = ImeMode.NoControl;
            this.closeButton.Location = new System.Drawing.Point(528, 8);
            this.closeButton.Name = "bAbbruch";
            this.closeButton.Size = new System.Drawing.Size(96, 24);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Beenden";
            this.toolTip.SetToolTip(this.closeButton, "Auswahl Dialog beenden.");
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            //
            // lbSelected
            //
            this.selectedLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.selectedLabel.ImeMode = ImeMode.NoControl;
            this.selectedLabel.Location = new System.Drawing.Point(8, 465);
            this.selectedLabel.Name = "lbSelected";
            this.selectedLabel.Size = new System.Drawing.Size(64, 24);
            this.selectedLabel.TabIndex = 4;
            this.selectedLabel.Text = "Ausgewählt";
            this.selectedLabel.TextAlign = ContentAlignment.MiddleCenter;
            //
            // imageDrivesFolders
            //
            this.driveFolderImages.ImageSize = new System.Drawing.Size(16, 16);
            this.driveFolderImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDrivesFolders.ImageStream")));
            this.driveFolderImages.TransparentColor = System.Drawing.Color.Transparent;
            //
            // rdnFileSystem
            //
            this.fileSystemRadio.Checked = true;
            this.fileSystemRadio.FlatStyle = FlatStyle.System;
            this.fileSystemRadio.ImeMode = ImeMode.NoControl;
            this.fileSystemRadio.Location = new System.Drawing.Point(16, 160);
            this.fileSystemRadio.Name = "rdnFileSystem";
            this.fileSystemRadio.Size = new System.Drawing.Size(90, 16);
            this.fileSystemRadio.TabIndex = 6;
            this.fileSystemRadio.TabStop = true;
            this.fileSystemRadio.Text = "Dateisystem";
            this.fileSystemRadio.CheckedChanged += new System.EventHandler(this.SystemRadio_CheckedChanged);
            //
            // rdnMailSystem
            //
            this.mailSystemRadio.FlatStyle = FlatStyle.System;
            this.mailSystemRadio.ImeMode = ImeMode.NoControl;
            this.mailSystemRadio.Location = new System.Drawing.Point(15, 216);
            this.mailSystemRadio.Name = "rdnMailSystem";
            this.mailSystemRadio.Size = new System.Drawing.Size(95, 16);
            this.mailSystemRadio.TabIndex = 7;
            this.mailSystemRadio.Text = "E-Mail System";
            this.mailSystemRadio.CheckedChanged += new System.EventHandler(this.SystemRadio_CheckedChanged);
            //
            // panBottom
            //
            this.bottomPanel.BackColor = System.Drawing.SystemColors.Control;
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Controls.Add(this.closeButton);
            this.bottomPanel.Controls.Add(this.okButton);
            this.bottomPanel.Dock = DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 493);
            this.bottomPanel.Name = "panBottom";
            this.bottomPanel.Size = new System.Drawing.Size(632, 40);
            this.bottomPanel.TabIndex = 8;
            //
            // BtnCancel
            //
            this.cancelButton.BackColor = System.Drawing.SystemColors.Control;
            this.cancelButton.FlatStyle = FlatStyle.System;
            this.cancelButton.ImeMode = ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(8, 8);
            this.cancelButton.Name = "BtnCancel";
            this.cancelButton.Size = new System.Drawing.Size(96, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Abbrechen";
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            //
            // panel1
            //
            this.headerPanel.BackColor = System.Drawing.Color.White;
            this.headerPanel.Controls.Add(this.englishButton);
            this.headerPanel.Controls.Add(this.germanButton);
            this.headerPanel.Controls.Add(this.stepLabel);
            this.headerPanel.Controls.Add(this.headlineLabel);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "panel1";
            this.headerPanel.Size = new System.Drawing.Size(632, 80);
            this.headerPanel.TabIndex = 9;
            //
            // lbStep
            //
            this.stepLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.stepLabel.ImeMode = ImeMode.NoControl;
            this.stepLabel.Location = new System.Drawing.Point(40, 48);
            this.stepLabel.Name = "lbStep";
            this.stepLabel.Size = new System.Drawing.Size(416, 23);
            this.stepLabel.TabIndex = 1;
            this.stepLabel.Text = "Sie können aus zwei Bereichen Verzeichnisse auswählen";
            //
            // lbHeadline
            //
            this.headlineLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.headlineLabel.ImeMode = ImeMode.NoControl;
            this.headlineLabel.Location = new System.Drawing.Point(8, 16);
            this.headlineLabel.Name = "lbHeadline";
            this.headlineLabel.Size = new System.Drawing.Size(224, 32);
            this.headlineLabel.TabIndex = 0;
            this.headlineLabel.Text = "Verzeichnis Auswahl";
            //
            // gbFileSystem
            //
            this.fileSystemGroup.Controls.Add(this.chooseFileLabel);
            this.fileSystemGroup.FlatStyle = FlatStyle.System;
            this.fileSystemGroup.Location = new System.Drawing.Point(8, 160);
            this.fileSystemGroup.Name = "gbFileSystem";
            this.fileSystemGroup.Size = new System.Drawing.Size(616, 45);
            this.fileSystemGroup.TabIndex = 10;
            this.fileSystemGroup.TabStop = false;
            //
            // lbChooseFile
            //
            this.chooseFileLabel.ImeMode = ImeMode.NoControl;
            this.chooseFileLabel.Location = new System.Drawing.Point(8, 20);
            this.chooseFileLabel.Name = "lbChooseFile";
            this.chooseFileLabel.Size = new System.Drawing.Size(592, 16);
            this.chooseFileLabel.TabIndex = 0;
            this.chooseFileLabel.Text = "Wählen Sie ein Verzeichnis von Ihrer Festplatte aus.";
            //
            // gbMailSystem
            //
            this.mailSystemGroup.Controls.Add(this.chooseMailLabel);
            this.mailSystemGroup.FlatStyle = FlatStyle.System;
            this.mailSystemGroup.Location = new System.Drawing.Point(8, 216);
            this.mailSystemGroup.Name = "gbMailSystem";
            this.mailSystemGroup.Size = new System.Drawing.Size(616, 45);
            this.mailSystemGroup.TabIndex = 11;
            this.mailSystemGroup.TabStop = false;
            //
            // lbChooseMail
            //
            this.chooseMailLabel.ImeMode = ImeMode.NoControl;
            this.chooseMailLabel.Location = new System.Drawing.Point(8, 20);
            this.chooseMailLabel.Name = "lbChooseMail";
            this.chooseMailLabel.Size = new System.Drawing.Size(528, 16);
            this.chooseMailLabel.TabIndex = 1;
            this.chooseMailLabel.Text = "Wählen Sie einen Verzeichnisordner aus Ihrem E-Mail System aus.";
            //
            // lbHint
            //
            this.hintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.hintLabel.ImeMode = ImeMode.NoControl;
            this.hintLabel.Location = new System.Drawing.Point(8, 88);
            this.hintLabel.Name = "lbHint";
            this.hintLabel.Size = new System.Drawing.Size(616, 64);
            this.hintLabel.TabIndex = 12;
            this.hintLabel.Text = "Sie treffen Ihre Auswahl durch Markieren der auszuwählenden Pfade. Nach jedem Pfad, der in die Suche einbezogen werden soll, betätigen Sie die Übernehmen-Taste. Je nach der Einstellung auf der folgenden Seite werden etwaige Unterverzeichnisse automatisch mit ausgewählt oder nicht in die Suche einbezogen.";
            //
            // button1
            //
            this.germanButton.Location = new System.Drawing.Point(552, 8);
            this.germanButton.Name = "button1";
            this.germanButton.Size = new System.Drawing.Size(32, 23);
            this.germanButton.TabIndex = 2;
            this.germanButton.Text = "de";
            this.germanButton.Visible = false;
            this.germanButton.Click += new System.EventHandler(this.germanButton_Click);
            //
            // button2
            //
            this.englishButton.ImeMode = ImeMode.NoControl;
            this.englishButton.Location = new System.Drawing.Point(592, 8);
            this.englishButton.Name = "button2";
            this.englishButton.Size = new System.Drawing.Size(32, 23);
            this.englishButton.TabIndex = 3;
            this.englishButton.Text = "en";
            this.englishButton.Visible = false;
            this.englishButton.Click += new System.EventHandler(this.englishButton_Click);
            //
            // SelectPath
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(632, 533);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.mailSystemRadio);
            this.Controls.Add(this.fileSystemRadio);
            this.Controls.Add(this.selectedLabel);
            this.Controls.Add(this.SelectedPathBox);
            this.Controls.Add(this.folderTree);
            this.Controls.Add(this.mailSystemGroup);
            this.Controls.Add(this.fileSystemGroup);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPath";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "  RedDog - BrameRia";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectPathForm_Closing);
            this.Load += new System.EventHandler(this.SelectPathForm_Load);
            this.bottomPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.fileSystemGroup.ResumeLayout(false);
            this.mailSystemGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// In mail mode the node's raw FullPath gets the "EMail:" prefix, unless the node carries
        /// forbiddenColor, in which case a message is shown and the box is left alone. In file mode
        /// the path is converted as in LoadSubDirectories; for example "C:\\temp\x" becomes
        /// "C:\temp\x", while a drive node such as "C:\" is kept as it is.
        /// </summary>
        private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string str1 = e.Node.FullPath;
            if (mailSystemRadio.Checked)
            {
                if (e.Node.BackColor == forbiddenColor)
                {
                    MessageBox.Show(resourceManager.GetString("SelectPath.Forbidden"));
                }
                else
                {
                    SelectedPathBox.Text = "EMail:" + str1;
                }
            }
            if (fileSystemRadio.Checked)
            {
                if (str1.Length > Path.GetPathRoot(str1).Length) str1 = str1.Remove(Path.GetPathRoot(str1).Length, 1).Replace(folderTree.PathSeparator, Path.DirectorySeparatorChar.ToString());
                SelectedPathBox.Text = str1;
            }
            currentNode = e.Node;
        }

        /// <summary>
        /// Loads subfolders lazily only in file mode; the mail tree is built in full by
        /// LoadMailFolders. On failure the error is logged and EndUpdate is still called, so the
        /// tree does not stay frozen with updates suspended.
        /// </summary>
        private void folderTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (fileSystemRadio.Checked)
            {
                try
                {
                    folderTree.BeginUpdate();
                    LoadSubDirectories(e.Node);
                    folderTree.EndUpdate();
                    if (mailSystemRadio.Checked) return;
                }
                catch (System.Exception ex)
                {
                    AppSettings.WriteLog(Name + " " + ex.Message);
                    folderTree.EndUpdate();
                    Console.WriteLine("");
                }
            }
        }
        /// <summary>
        /// Sends typed text through the SelectedPath setter so that it is normalised and the tree
        /// follows it; GetFullPath errors are only logged.
        /// </summary>
        private void SelectedPathBox_Leave(object sender, EventArgs e)
        {
            try
            {
                SelectedPath = SelectedPathBox.Text;
            }
            catch (System.Exception ex)
            {
                AppSettings.WriteLog(Name + " " + ex.Message);
            }
        }
        /// <summary>
        /// Syncs the tree with the box whenever the tree is shown or hidden, which happens when the
        /// form first appears.
        /// </summary>
        private void folderTree_VisibleChanged(object sender, EventArgs e)
        {
            SelectPathInTree(folderTree, SelectedPathBox.Text);
        }

        /// <summary>
        /// Opens Outlook through COM and lists the top-level folders of the MAPI namespace. If that
        /// fails, it shows a message and returns with the tree left empty. The folders are sorted
        /// by name, and a node is made only for folders whose default item type is mail, contact,
        /// note, task or post; other types are skipped. A failure on one folder shows a message,
        /// and the loop goes on with the next one.
        /// </summary>
        private void LoadMailFolders()
        {
            folderTree.Nodes.Clear();
            folderTree.ImageList = driveFolderImages;
            folderTree.ImageIndex = 6;
            folderTree.SelectedImageIndex = 7;
            TreeNode  node;
            MAPIFolder folder = null;
            Folders folders = null;
            _Application outlookApp = null;
            try
            {
                outlookApp = new ApplicationClass();
                folders = outlookApp.GetNamespace("MAPI").Folders;
                folder = folders.GetFirst();
            }
            catch
            {
                MessageBox.Show(resourceManager.GetString("SelectPath.NoMailSysFound"));
                return;
            }
            SortedList sortedList = new SortedList();

            int i, i2;
            while (folder != null)
            {
                // Duplicate names get numeric suffixes in the sort key only, for example
                // "Mailbox", "Mailbox_1", "Mailbox_2"; each node still shows folder.Name.
                i = sortedList.IndexOfKey(folder.Name);
                if (i < 0)
                    sortedList.Add(folder.Name, folder);
                else
                {
                    i2 = 1; i = sortedList.IndexOfKey(folder.Name + "_" + i2.ToString());
                    while (i > -1)
                    {
                        i2++;
                        i = sortedList.IndexOfKey(folder.Name + "_" + i2.ToString());
                    }
                    sortedList.Add(folder.Name + "_" + i2.ToString(), folder);
                }
                folder = folders.GetNext();
            }
            for (i = 0; i < sortedList.Count; i++)
            {
                folder = (MAPIFolder)sortedList.GetByIndex(i);
                try
                {
                    if (folder.DefaultItemType == OlItemType.olMailItem)
                    {
                        string folderName = folder.Name;
                        int imageIndex = 8;
                        node = new TreeNode(folderName, imageIndex, imageIndex, new TreeNode[0]);
                        folderTree.Nodes.Add(node);
                        if (folder.Folders.Count > 0)
                        {
                            AddMailSubFolders(folder.Folders, folder.Name, node);
                        }
                    }
                    if (folder.DefaultItemType == OlItemType.olContactItem)
                    {
                        string folderName = folder.Name;
                        int imageIndex = 9;
                        node = new TreeNode(folderName, imageIndex, imageIndex, new TreeNode[0]);
                        folderTree.Nodes.Add(node);
                        if (folder.Folders.Count > 0)
                        {
                            AddMailSubFolders(folder.Folders, folder.Name, node);
                        }
                    }
                    if (folder.DefaultItemType == OlItemType.olNoteItem)
                    {
                        string folderName = folder.Name;
                        int imageIndex = 10;
                        node = new TreeNode(folderName, imageIndex, imageIndex, new TreeNode[0]);
                        folderTree.Nodes.Add(node);
                        if (folder.Folders.Count > 0)
                        {
                            AddMailSubFolders(folder.Folders, folder.Name, node);
                        }
                    }
                    if (folder.DefaultItemType == OlItemType.olTaskItem)
                    {
                        string folderName = folder.Name;
                        int imageIndex = 10;
                        node = new TreeNode(folderName, imageIndex, imageIndex, new TreeNode[0]);
                        folderTree.Nodes.Add(node);
                        if (folder.Folders.Count > 0)
                        {
                            AddMailSubFolders(folder.Folders, folder.Name, node);
                        }
                    }
                    if (folder.DefaultItemType == OlItemType.olPostItem)
                    {
                        string folderName = folder.Name;
                        int imageIndex = 9;
                        node = new TreeNode(folderName, imageIndex, imageIndex, new TreeNode[0]);
                        folderTree.Nodes.Add(node);
                        if (folder.Folders.Count > 0)
                        {
                            AddMailSubFolders(folder.Folders, folder.Name, node);
                        }
                    }
                }
                catch (System.Exception exception1)
                {
                    Console.WriteLine(exception1.Message);
                    MessageBox.Show(resourceManager.GetString("SelectPath.MailNotReachable") + exception1.Message);
                }
            }
        }
        /// <summary>
        /// Adds the children of one mail folder in name order and recurses into their subfolders.
        /// Each folder type gets its own image: mail 8, contact 9, task 12, note 13, journal 14,
        /// appointment 15, and any other type -1. Journal folders and unmatched types are coloured
        /// with forbiddenColor, so AfterSelect refuses them. Two siblings with the same name make
        /// SortedList.Add throw, and LoadMailFolders catches that.
        /// </summary>
        private void AddMailSubFolders(Folders folders, string parentPath, TreeNode parentNode)
        {
            MAPIFolder folder = folders.GetFirst();
            SortedList sortedFolders = new SortedList();
            while (folder != null)
            {
                sortedFolders.Add(folder.Name, folder);
                folder = folders.GetNext();
            }
            for (int i = 0; i < sortedFolders.Count; i++)
            {
                int imageIndex = -1;
                folder = (MAPIFolder)sortedFolders.GetByIndex(i);
                if (folder.DefaultItemType == OlItemType.olMailItem)
                {
                    imageIndex = 8;
                }
                if (folder.DefaultItemType == OlItemType.olContactItem)
                {
                    imageIndex = 9;
                }
                if (folder.DefaultItemType == OlItemType.olTaskItem)
                {
                    imageIndex = 12;
                }
                if (folder.DefaultItemType == OlItemType.olNoteItem)
                {
                    imageIndex = 13;
                }
                if (folder.DefaultItemType == OlItemType.olJournalItem)
                {
                    imageIndex = 14;
                }
                if (folder.DefaultItemType == OlItemType.olAppointmentItem)
                {
                    imageIndex = 15;
                }
                string folderName = folder.Name.ToString();
                int nodeImageIndex = imageIndex;
                int selectedImageIndex = imageIndex;
                TreeNode node;
                node = new TreeNode(folderName, nodeImageIndex, selectedImageIndex, new TreeNode[0]);
                if (imageIndex != 8 && imageIndex != 9 && imageIndex != 12 && imageIndex != 13 && imageIndex != 15)
                {
                    node.BackColor = forbiddenColor;
                }
                parentNode.Nodes.Add(node);
                if (folder.Folders.Count > 0)
                {
                    AddMailSubFolders(folder.Folders, parentPath + "/" + folder.Name, node);
                }
            }
        }
        /// <summary>
        /// A radio switch raises this handler once per button. On the first event (counter 0) the
        /// tree is rebuilt for whichever radio is checked and the counter goes to 1. The second
        /// event only blanks SelectedPathBox and resets the counter to 0. For example, choosing
        /// Mail loads the Outlook folders, and the next event clears the old drive path.
        /// </summary>
        private void SystemRadio_CheckedChanged(object sender, EventArgs e)
        {
            if (radioChangeCount == 1)
            {
                SelectedPathBox.Text = "";
                radioChangeCount = 0;
                return;
            }
            Cursor = Cursors.WaitCursor;
            if (mailSystemRadio.Checked)
            {
                fileSystemGroup.Enabled = false;
                mailSystemGroup.Enabled = true;
                LoadMailFolders();
            }
            if (fileSystemRadio.Checked)
            {
                LoadDrives();
                fileSystemGroup.Enabled = true;
                mailSystemGroup.Enabled = false;
            }
            radioChangeCount++;
            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Copies the current choice to the caller's box and leaves the dialog open for more picks.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            ParentPathBox.Text = SelectedPathBox.Text;
        }
        /// <summary>
        /// Blanks the selection and the caller's box, then hides the form instead of closing it, so
        /// the same instance can be shown again.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            SelectedPathBox.Text = "";
            ParentPathBox.Text = SelectedPathBox.Text;
            this.Hide();
        }

        /// <summary>
        /// Hides the form without touching either text box; the button is invisible by default.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            Hide();
        }
        /// <summary>
        /// Takes the base colour from the Crownwood DotNetMagic theme helper and starts with the
        /// file-system group active, matching the radio button that is checked by default.
        /// </summary>
        private void SelectPathForm_Load(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Common.ThemeColorHelper td = new Crownwood.DotNetMagic.Common.ThemeColorHelper();
            this.BackColor = td.BaseColor();
            bottomPanel.BackColor = td.BaseColor();
            fileSystemGroup.Enabled = true;
            mailSystemGroup.Enabled = false;
        }
        /// <summary>
        /// allowDispose is cleared first, so the following Dispose is skipped. Because this handler
        /// goes through closeButton_Click, every close of the form blanks SelectedPathBox and
        /// ParentPathBox.
        /// </summary>
        private void SelectPathForm_Closing(object sender, CancelEventArgs e)
        {
            allowDispose = false;
            closeButton_Click(null, null);
        }
        /// <summary>
        /// Fills every visible caption and both tooltips from "SelectPath.*" keys. GetString looks
        /// them up for the thread's current UI culture, so the language buttons change that culture
        /// before calling this.
        /// </summary>
        private void ApplyLanguage()
        {
            this.Text = resourceManager.GetString("SelectPath.WinTitle");
            headlineLabel.Text = resourceManager.GetString("SelectPath.lbHeadline");
            stepLabel.Text = resourceManager.GetString("SelectPath.lbStep");
            this.hintLabel.Text = resourceManager.GetString("SelectPath.lbHint");
            this.fileSystemRadio.Text = resourceManager.GetString("SelectPath.rdnFileSystem");
            this.chooseFileLabel.Text = resourceManager.GetString("SelectPath.lbChooseFile");
            this.mailSystemRadio.Text = resourceManager.GetString("SelectPath.rdnMailSystem");
            this.chooseMailLabel.Text = resourceManager.GetString("SelectPath.lbChooseMail");
            this.selectedLabel.Text = resourceManager.GetString("SelectPath.lbSelected");
            this.okButton.Text = resourceManager.GetString("SelectPath.bOK");
            toolTip.SetToolTip(okButton, resourceManager.GetString("SelectPath.bOKTooltip"));
            this.closeButton.Text = resourceManager.GetString("SelectPath.bAbbruch");
            toolTip.SetToolTip(closeButton, resourceManager.GetString("SelectPath.bAbbruchTooltip"));
        }

        private void germanButton_Click(object sender, EventArgs e)
        {
            // The invariant culture makes the ResourceManager fall back to the neutral "strings"
            // resources. The ResourceManager is rebuilt for this assembly before the captions are
            // refreshed; the button is hidden by default.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
            resourceManager = new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(SelectPathForm).Assembly);
            ApplyLanguage();
        }
        private void englishButton_Click(object sender, EventArgs e)
        {
            // Same as germanButton_Click, but with the "en" UI culture, so the English resources
            // are used where they exist.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
            resourceManager = new System.Resources.ResourceManager("DalbeLia.SearchServer.FileWatcher.strings", typeof(SelectPathForm).Assembly);
            ApplyLanguage();
        }
    }
}

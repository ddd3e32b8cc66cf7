/*
 * Shows a folder picker whose tree is filled lazily from the logical drives that WMI reports, with
 * the chosen path kept in the text box. Each drive or folder that may have children gets a
 * placeholder child node. Expanding a node swaps that placeholder for its real subfolders.
 * Selecting a node writes its path to the text box. Setting the path, leaving the text box or
 * showing the tree walks the tree back down to that path, so the text box and the selected node
 * stay in step.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using System.IO;

namespace DalbeLia.SearchServer
{
	/// <summary>
	/// Dialog for picking a folder on the logical drives.
	/// </summary>
	public class PathSelectDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bAbbruch;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageDrivesFolders;
		/// <summary>
		/// Last node reached by selection or path matching; reselected after a walk.
		/// </summary>
		private System.Windows.Forms.TreeNode baum;

		public PathSelectDialog()
		{
			InitializeComponent();
			treeView1.ImageList = imageDrivesFolders;
			// Create nodes for the logical drives, displaying a 
			// closed folder image for each.
			treeView1.ImageIndex = 6;

			// Use the SelectedImageIndex property to display an open
			// folder image when the node is in the selected state.
			treeView1.SelectedImageIndex = 7;
			ManagementObjectCollection querycollection=GetLogicalDrives();	
			foreach(ManagementObject mo in querycollection)
			{	
				// Normalizes to exactly one trailing separator, e.g. "C:" becomes "C:\".
				string strName = mo["Name"].ToString().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				// The WMI drive type number doubles as the node's image index.
				int i=int.Parse(mo["DriveType"].ToString());
				TreeNode DirNode = new TreeNode(strName, i, i);
				treeView1.Nodes.Add(DirNode);
				// The placeholder makes the expand sign appear; treeView1_BeforeExpand replaces it
				// with real folders.
				DirNode.Nodes.Add(new TreeNode("dummy"));
			}
		}
		protected ManagementObjectCollection GetLogicalDrives()
		{
			ManagementObjectSearcher moSearch = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
			ManagementObjectCollection moReturn = moSearch.Get() ;
			return moReturn;
		}
		public string SelectedPath
		{
			get
			{
				return textBox1.Text;
			}
			set
			{
				// An empty value falls back to the process's current directory; other values are
				// made absolute, which throws on invalid paths.
				if(value == "")
				{
					textBox1.Text = Directory.GetCurrentDirectory();
				}
				else
				{
					textBox1.Text = Path.GetFullPath(value);
				}
				if (this.Visible) 
				{
					SelectPathShow( treeView1, textBox1.Text);
				}
			}
		}
		private bool SelectPathShow(TreeView treePath, string localPath)
		{
			try 
			{
				localPath = Path.GetFullPath(localPath);
			}
			catch
			{
				return false;
			}
			// FullPath joins the "C:\" root text and a child with another separator, so "C:\Temp"
			// becomes "C:\\Temp" to match node paths.
			localPath = localPath.Substring(0,3) + treePath.PathSeparator + localPath.Substring(3);
			treePath.BeginUpdate();
			// Uppercasing both sides makes the match ignore case.
			localPath = localPath.ToUpper();
			if (localPath.EndsWith(treePath.PathSeparator))
				localPath = localPath.Substring(0, localPath.Length - 1);
			TreeNodeCollection nodes = treeView1.Nodes;
			foreach(TreeNode tnode in nodes)
				tnode.Collapse();
			bool found;
			string s = "";
			// Descends one level per pass, matching a node's full path exactly or as a prefix
			// followed by a separator; it stops at the target or when no child matches.
			do  
			{
				found = false;
				foreach(TreeNode tnode in nodes)
				{
					s = tnode.FullPath.ToUpper();
					if (localPath == s || localPath.StartsWith(s + treePath.PathSeparator))
					{
						// Expanding fires BeforeExpand, which loads the children the next pass
						// searches.
						tnode.Expand();
						baum = tnode;
						nodes = tnode.Nodes;
						found = true;
						break;
					}
				}
			} 
			while (found && s != localPath);
			if (baum != null)
			{
				baum.Collapse();
				treeView1.SelectedNode = baum;
			}
			treePath.EndUpdate();
			return found;
		}
		private void ExpandDirectory(TreeNode directoryInfo)
		{
			// Turns the doubled separator of tree paths back into a file system path, e.g.
			// "C:\\Temp" becomes "C:\Temp".
			string dir=directoryInfo.FullPath.Replace(Path.DirectorySeparatorChar + "\\", Path.DirectorySeparatorChar.ToString());
			DirectoryInfo di = new DirectoryInfo(dir);
			directoryInfo.Nodes.Clear(); //remove the "dummy" node
			string[] subDirs;
			try
			{
				subDirs = Directory.GetDirectories(dir);
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Fehler aufgetreten (Search Dirs) :" + ex.Message);
				return;
			}
			// For each directory in the current directory.
			foreach (string d in subDirs)
			{
				// Create a TreeNode object to store the information about each directory.
				TreeNode directoryNode = new TreeNode();
				try
				{
					string part = Path.GetFileName(d);
					directoryNode = new TreeNode(part);
					// Add this directory node to the parent node.
					directoryInfo.Nodes.Add(directoryNode);
					string[] folders = Directory.GetDirectories(d);
					// Only folders that have subfolders get a placeholder, so leaves show no
					// expand sign.
					if(folders.Length > 0)
					{
						directoryNode.Nodes.Add(new TreeNode("dummy"));
					}
				}
				catch (System.Exception e)
				{
					// when exceeption occurs, remove the node
					directoryInfo.Nodes.Remove(directoryNode);
					System.Console.WriteLine("Fehler aufgetreten (Search Dirs) :" + e.Message);
				}
			}
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PathSelectDialog));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.bOK = new System.Windows.Forms.Button();
			this.bAbbruch = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.imageDrivesFolders = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.AllowDrop = true;
			this.treeView1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(8, 40);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(544, 352);
			this.treeView1.TabIndex = 0;
			this.treeView1.VisibleChanged += new System.EventHandler(this.FormSuche_Load);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
			this.textBox1.Location = new System.Drawing.Point(8, 416);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(544, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			// 
			// bOK
			// 
			this.bOK.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.FlatStyle = FlatStyle.System;
			this.bOK.Location = new System.Drawing.Point(456, 8);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(96, 24);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			// 
			// bAbbruch
			// 
			this.bAbbruch.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.bAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAbbruch.FlatStyle = FlatStyle.System;
			this.bAbbruch.Location = new System.Drawing.Point(328, 8);
			this.bAbbruch.Name = "bAbbruch";
			this.bAbbruch.Size = new System.Drawing.Size(96, 24);
			this.bAbbruch.TabIndex = 3;
			this.bAbbruch.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.label1.Location = new System.Drawing.Point(8, 392);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "Selected";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// imageDrivesFolders
			// 
			this.imageDrivesFolders.ImageSize = new System.Drawing.Size(16, 16);
			this.imageDrivesFolders.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageDrivesFolders.ImageStream")));
			this.imageDrivesFolders.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SelectPath
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 444);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bAbbruch);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.treeView1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SelectPath";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Path";
			this.ResumeLayout(false);

		}
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string directory= Path.GetFullPath(e.Node.FullPath.Replace(Path.DirectorySeparatorChar + "\\", Path.DirectorySeparatorChar.ToString()));
			textBox1.Text = directory;
			baum = (TreeNode)e.Node;
		}

		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// Suspends redrawing while the children are rebuilt.
			treeView1.BeginUpdate();
			ExpandDirectory(e.Node);
			treeView1.EndUpdate();
		}

		private void textBox1_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Goes through the setter to normalize the text and resync the tree; invalid input
				// is only logged and stays as typed.
				SelectedPath = textBox1.Text;
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine("Fehler aufgetreten (Path) :" + ex.Message);
			}
		}

		private void FormSuche_Load(object sender, System.EventArgs e)
		{
			// Runs on every visibility change of the tree, so showing the dialog selects the
			// preset path.
			SelectPathShow( treeView1, textBox1.Text);
		}
	}
}

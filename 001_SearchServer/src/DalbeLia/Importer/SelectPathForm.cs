/*
 * Provides a folder-picker dialog and serializable classes that describe nodes, their variants,
 * per-variant field settings and statistics. The dialog lists the logical drives found by a WMI
 * query and loads a folder's children only when it is expanded. SelectedPath, ExpandPath and the
 * tree's select event keep the text box and the tree selection in step. StructNode keeps a static
 * node list plus a name index. Nodes are added with AddNode and their variants with AddVariant.
 * LinkNodes then records relations between variants as "node.variant;" index strings in
 * ForeignKeys and ReverseKeys.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Management;

namespace DalbeLia.Importer
{
	public class SelectPathForm : System.Windows.Forms.Form {
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bAbbruch;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ImageList imageDrivesFolders;
		/// <summary>
		/// Last node reached by ExpandPath or picked by the user; ExpandPath selects it after its
		/// walk and AfterSelect overwrites it.
		/// </summary>
		private System.Windows.Forms.TreeNode mytemp;

		public SelectPathForm() {
			InitializeComponent();
			treeView1.ImageList = this.imageDrivesFolders;
			// Folder nodes use images 6 and 7; drive nodes below override this with their own
			// index.
			treeView1.ImageIndex=6;						// ClosedFolder
			treeView1.SelectedImageIndex=7;				// OpenedFolder
			
			TreeNode TN;
			ManagementObjectCollection logicalDriveCollection = GetLogicalDrives();				// Laufwerksnamen holen
			foreach (ManagementObject ManagementObj in logicalDriveCollection)
			{
				// WMI Name is the drive letter with colon, e.g. "C:", so root nodes read "C:\"; a
				// child's TreeView FullPath then becomes "C:\\Windows" with the separator doubled,
				// which AfterSelect and ExpandPath both account for.
				string DriveName = ManagementObj["Name"].ToString() + "\\";
				// The WMI DriveType number is used directly as the drive node's image index, so
				// the image list must hold an icon at each type number reported.
				int DriveType =int.Parse(ManagementObj["DriveType"].ToString());
			
				TN = new TreeNode(DriveName,DriveType,DriveType);
				treeView1.Nodes.Add(TN);
				// Placeholder child so the drive shows an expand mark; the first expand replaces
				// it through SearchDirs.
				TN.Nodes.Add(new TreeNode("dummy"));
				
			}
			
			
			
		}
		protected ManagementObjectCollection GetLogicalDrives()
		{
			ManagementObjectSearcher LogicalDriveSearcher = new ManagementObjectSearcher("SELECT * From Win32_LogicalDisk ");
			ManagementObjectCollection resLogicalDriveCollection = LogicalDriveSearcher.Get();
			return resLogicalDriveCollection;
		}
		public string SelectedPath					// get für den rückgabwert des pfades, set für den übergabewert
		{
			get{return this.textBox1.Text;}
			// Empty input falls back to the process's current directory; anything else is made
			// absolute by Path.GetFullPath, which throws on an invalid path. The tree is only
			// walked while the form is visible; otherwise VisibleChanged does it once the dialog
			// is shown.
			set
			{	if (value == "")						// leer: aktuelles Verzeichnis in die box
				{
					this.textBox1.Text = Directory.GetCurrentDirectory();		
					if (this.Visible==true)
						ExpandPath(this.treeView1, this.textBox1.Text);
				}
				else							// in die else setzt man den path der übergeben wurd
				{
					this.textBox1.Text = Path.GetFullPath(value);		// damit ist es gelöst das der übergebene path mit namen (xxy.txt) nun genommen wird
					if (this.Visible==true)
						ExpandPath(this.treeView1, this.textBox1.Text);
				}
				
			}
		}
		/// <summary>
		/// Walks the tree from the drives down to the node matching Pathnde, expanding each level
		/// so BeforeExpand loads its folders, then selects the deepest match. Returns false if the
		/// path cannot be normalized, else whether the last level scanned found a match.
		/// </summary>
		private bool ExpandPath(TreeView nodetreeView1, String Pathnde)
		{
			try 
			{Pathnde = Path.GetFullPath(Pathnde);}
			catch
			{	return false;}

			// Rewrites the path into TreeView FullPath form by inserting the separator after the
			// drive root: "C:\Windows\System32" becomes "C:\\Windows\System32", and "C:\" becomes
			// "C:\\", which is trimmed back to "C:\" below.
			Pathnde = Pathnde.Substring(0,3)+nodetreeView1.PathSeparator+Pathnde.Substring(3);
			nodetreeView1.BeginUpdate();
			// Node paths are upper-cased too, so the match ignores case.
			Pathnde = Pathnde.ToUpper();
			if (Pathnde.EndsWith(nodetreeView1.PathSeparator)) 
				Pathnde = Pathnde.Substring(0,Pathnde.Length-1);

			
			TreeNodeCollection nNodecollection = treeView1.Nodes;
			foreach (TreeNode rootNode in nNodecollection)							
					rootNode.Collapse();										// alle rootnodes zusammenfalten
						

			bool Found;													//2n Ebene abarbeiten
			String nodePath="";
			do
			{
				Found = false;
				foreach (TreeNode myTreeNode in nNodecollection)
				{	
					nodePath = myTreeNode.FullPath.ToUpper();
					// Appending the separator to the prefix stops a node "C:\\WIN" from matching
					// the path "C:\\WINDOWS\X".
					if (Pathnde == nodePath || Pathnde.StartsWith(nodePath + nodetreeView1.PathSeparator))					// nun prüfen ob übergabe path mit dem Knoten überreinstimmen, term durch ToUpper definieren
					{
						// Expanding raises BeforeExpand, which replaces the placeholder with real
						// subfolders, so the next pass can search this node's children.
						myTreeNode.Expand();										//Wegen StartWith (passt auch sonst nicht)
						mytemp = myTreeNode;										// the actual Node
						nNodecollection = myTreeNode.Nodes;
						Found = true;
						break;				// Abbruch da root schon da :)
					}
				}
			}
			while( (Found) && (nodePath != Pathnde) );
			
			// Leaves the final node collapsed and selected; selecting it raises AfterSelect, which
			// rewrites the text box from the node path.
			if (mytemp != null)
			{
				mytemp.Collapse();											// den letzten Ast zusammenfalten
				treeView1.SelectedNode = mytemp;							// letzter gefundener Node wird selektiert
			}
			nodetreeView1.EndUpdate();
			return Found;
		}
		/// <summary>
		/// Replaces a node's children, placeholder included, with one node per subfolder, named by
		/// its last path segment. If listing the folder fails, the error goes to the console and
		/// the node is left empty.
		/// </summary>
		private void SearchDirs(TreeNode mynode)					// Für TreeView
		{
			String fullpath = mynode.FullPath;
			DirectoryInfo d = new DirectoryInfo(fullpath);
			mynode.Nodes.Clear();
			
			string[] dirs;
			try
			{
				dirs = Directory.GetDirectories(fullpath);
			}
			catch(Exception e)
			{
				System.Console.WriteLine("Fehler aufgetreten (Search Dirs) :" + e.Message);
				return;
			}

			TreeNode mynNode;
			foreach (string s in dirs)	// Alle Directorys im gewählten Path
			{
				// Pre-created so the catch block has a node to pass to Remove even if the failure
				// comes before the real node is built.
				mynNode = new TreeNode();

				try
				{
					int ipos = s.LastIndexOf('\\');							// fully qualified (description of the )
					String substr = s.Substring(ipos + 1);					// Kurzversion des names, a la Probe, tamp......
					mynNode = new TreeNode(substr);							// Baue kurz Node
					mynode.Nodes.Add(mynNode);								// Hänge Short Node in GUI

					string[] nN;
					// A subfolder gets a placeholder only if it has subfolders itself; if this
					// check throws, for example on access denied, the subfolder node is removed
					// again.
					nN = Directory.GetDirectories(s);
					if (nN.Length > 0)
						mynNode.Nodes.Add(new TreeNode("dummy"));
				}
				catch(Exception e)
				{
					mynode.Nodes.Remove(mynNode);							//--- remove wenn der dll-node.dll-expand exception wirft
					System.Console.WriteLine("Fehler aufgetreten (Search Dirs) :" + e.Message);
				}
			}
		}
		//----------------------------------------------------------------------------------------------------------
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectPathForm));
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
			this.treeView1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(8, 40);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(544, 352);
			this.treeView1.TabIndex = 0;
			this.treeView1.VisibleChanged += new System.EventHandler(this.treeView1_VisibleChanged);
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.textBox1.Location = new System.Drawing.Point(8, 416);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(544, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "";
			this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
			// 
			// bOK
			// 
			this.bOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(456, 8);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(96, 24);
			this.bOK.TabIndex = 2;
			this.bOK.Text = "OK";
			// 
			// bAbbruch
			// 
			this.bAbbruch.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.bAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bAbbruch.Location = new System.Drawing.Point(328, 8);
			this.bAbbruch.Name = "bAbbruch";
			this.bAbbruch.Size = new System.Drawing.Size(96, 24);
			this.bAbbruch.TabIndex = 3;
			this.bAbbruch.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label1.Location = new System.Drawing.Point(8, 392);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 24);
			this.label1.TabIndex = 4;
			this.label1.Text = "Selected";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
		#endregion
		//------------------------------------------------------------------------------------------
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			// Turns FullPath back into a normal path by dropping the doubled separator at position
			// 2: "C:\\Windows" becomes "C:\Windows"; a bare drive "C:\" (length 3) is kept as is.
			String fullpath = e.Node.FullPath;									//fullpath
			if (fullpath.Length>3)
				fullpath = fullpath.Substring(0,2) + fullpath.Substring(3);	
			this.textBox1.Text = fullpath;
			mytemp=e.Node;
		}
		
		private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
			// BeginUpdate/EndUpdate keep the tree from repainting for each subfolder node added.
			treeView1.BeginUpdate();
			SearchDirs(e.Node);
			treeView1.EndUpdate();
		}
		private void textBox1_Leave(Object sender, EventArgs e) {
			// Passing the text back through SelectedPath makes what the user typed absolute and
			// moves the tree to it; if the path is invalid, the exception is swallowed and the
			// text stays as typed.
			try
			{SelectedPath = this.textBox1.Text;}
			catch
			{	return;}
		}
		//---Beim start automatisch ausklappen-----------------
		private void treeView1_VisibleChanged(object sender, EventArgs e) {
			// Applies a path set before the dialog was shown, since the setter skips the tree
			// while the form is hidden.
			ExpandPath(this.treeView1, this.textBox1.Text);
		}
	}
	//##############################################################################################
	//	neue Klasse	
	[Serializable]
	public class DataDictionary
	{ 
		public int Level;		
		public String StringType;
		public String NullOption;
		public String Filter;
		public String FieldKind;
		public String SourceConnection;
		public String SampleValue;
		public String InputPrompt;
		public bool Enabled;
		public bool ShowInList;
		public String UnknownText;
		public String ShortHelp;
		public bool IsIndexed;
		public bool FastActive;
		public String CodePage;
		public bool IsHidden;
		public bool IsReadOnly;

		// ----------------
		public DataDictionary()
		{
			// Every field gets a fixed default here, so a new variant's dictionary has no null
			// strings.
			this.Level=1;
			this.StringType="str:22";
			this.NullOption="No";

			this.Filter=">8";
			this.FieldKind="Field";
			this.SourceConnection="db=biblio.mdb;ta=Ttitles;fi=name";
			this.SampleValue="test";
			this.InputPrompt="Bitte den Namen eingeben. Doppelnamen bitte trennen.";
			this.Enabled=true;		
			this.ShowInList=true;								
			this.UnknownText="Keine Ahnung";
			this.ShortHelp="Kurz Hilfe";
			this.IsIndexed=false;
			this.FastActive=false;
			this.CodePage="323";
			this.IsHidden=false;
			this.IsReadOnly=false;
		}		
	}//---------------------------------------

	[Serializable]
	public class StatisticsDefinition
	{
		public double MaxValue;									// Max im node
		public double MinValue;									// Min im node
		public double Mean;										// Average im node
		public long Count;										// Calc

		public StatisticsDefinition()
		{
			// The starting bounds are fixed literals, not double.MaxValue/MinValue, and they
			// differ in magnitude.
			MaxValue = 99999999.0;				// maximalster dbl, manuell gesetzt
			MinValue = -9999999.0;				// minimalster dbl, manuell gesetzt
			Mean = 0.0;
			Count = 0;
		}
	}
	//------------------------------------------
	//	Description of the Nodes in any variant (variant = the Data-holder in VariantType)

	[Serializable]
	public class StructVariant
	{		
		public string VariantName;					// Bezeichnung der variante im struct
		/// <summary>
		/// FindVariantIndex matches on this, ignoring case; it starts out equal to VariantName.
		/// </summary>
		public string KeyName;						// Name, nach dem die Variante gesucht wird
		public Type VariantType;					// Varianttype
		/// <summary>
		/// LinkNodes writes index pairs here, e.g. "5.1;" for node 5, variant 1.
		/// </summary>
		public string ForeignKeys;					// Relationen zu folgenden nodes ("node.variante;")
		public string ReverseKeys;					// Relationen von 'vorherigen' nodes ("node.variante;")
		public DataDictionary DataDictonaryD;		// Datendictionary ein set pro Variante
		public StatisticsDefinition StatistikDefintion;	// Statistik in jedem node
		public bool IsChecked;
		public string Rule;

		public StructVariant(string Name, Type TheType)
		{
			KeyName = Name;
			VariantName = Name;	 
			ForeignKeys = "";
			VariantType=TheType;
			ReverseKeys = "";
			// Each variant gets its own DataDictionary and StatisticsDefinition, so editing one
			// variant's settings leaves the others untouched.
			DataDictonaryD = new DataDictionary();		// Datendictionary ein set pro Variante
			StatistikDefintion = new StatisticsDefinition();
		}
	}

	// -------------------------------------------
	//		The Node
	[Serializable]
	public class StructNode
	{
		public long StartNode;							// NodeNumberStart
		public long EndNode;							// NodeNumberStop
		public bool IsChecked;							// aktiv
		public bool IsLocked;
		private string rule;							// regexpression
		public int Depth;								// stufe
		public string NodeAlias;						// Alias for the userinterface
		public string NodeName;							// realname
		private bool isRelationNode;

		public System.Collections.ArrayList StructVariantD;

		public StructNode(long StartAtNode, long EndAtNode, bool checkedStr, string Rule, 
			int deep, string NodeAllias, string NodeName, bool Relationnode)
		{
			StartNode = StartAtNode;
			EndNode = EndAtNode;			
			IsChecked = checkedStr;
			rule = Rule;
			Depth = deep;
			NodeAlias = NodeAllias;
			this.NodeName = NodeName;
			isRelationNode = Relationnode;
			StructVariantD = new System.Collections.ArrayList();		// die verschiedenen Varianten im Node
		}
		//-------------------------------------------
		public static int AddNode(long StartAtNode, long EndAtNode, bool checkedStr, string Rule, 
			int deep, string NodeAllias, string NodeName, bool Relationnode)
		{			
			// The lower-cased name is stored under the new list index; the returned index is what
			// AddVariant and the key methods expect.
			arrStruc.Add(new StructNode(StartAtNode, EndAtNode, checkedStr, Rule, deep, NodeAllias, NodeName, Relationnode));
			NodeIndexByName.Add(arrStruc.Count-1,NodeName.ToLower());
			return arrStruc.Count-1;
		}
		//-------------------------------------------
		public static void AddVariant(int strucval, string variname, System.Type vartype)
		{
			StructNode tns = (StructNode)arrStruc[strucval];
			// Variant indices follow insertion order, so the first variant added to a node is 0.
			tns.StructVariantD.Add(new StructVariant(variname, vartype));
		}

		//----------------------------Relation "from" / Relation "to" eintragen-----------------------

		public static void AddForeignKey(int nodenr, int vari, string RelationValue)
		{
			StructNode tns = (StructNode)arrStruc[nodenr];
			StructVariant tnsv = (StructVariant)tns.StructVariantD[vari];
			// Entries accumulate with a ";" terminator and are not checked for duplicates, so
			// linking the same pair twice lists it twice.
			tnsv.ForeignKeys = tnsv.ForeignKeys + RelationValue + ";";
		}
		public static void AddReverseKey(int nodenr, int vari, string RelationValue)
		{
			StructNode tns = (StructNode)arrStruc[nodenr];
			StructVariant tnsv = (StructVariant)tns.StructVariantD[vari];
			tnsv.ReverseKeys = tnsv.ReverseKeys + RelationValue + ";";
		}

		//----------------------------
		public static void LinkNodes(string NodenameFrom, string VarinameFrom, string relationvaluefrom, 
														string RelVariantFrom, 
																	string RelNodeFrom, string RelVariantTo, 
																		string RelNodeTo, 
																				string NameInTovariole, string NameInTovariole2, bool FastMode)
		{
			// Both ends are resolved by name to node and variant indices before anything is
			// written.
			int nodenr = FindNodeIndex(RelNodeFrom);
			int varnr = FindVariantIndex(nodenr, RelVariantFrom);

			
			int nodenrTo = FindNodeIndex(RelNodeTo);
			int varnrTo = FindVariantIndex(nodenrTo, RelVariantTo);
			// FindVariantIndex gives -1 for "*" or empty and -2 for an unknown node or variant, so
			// nothing is written unless both variants exist. Example: node 2 variant 0 linked to
			// node 5 variant 1 adds "5.1;" to the source's ForeignKeys and "2.0;" to the target's
			// ReverseKeys.
			if (varnr < 0 || varnrTo < 0) return;

			AddForeignKey(nodenr, varnr, nodenrTo + "." + varnrTo);
			AddReverseKey(nodenrTo, varnrTo, nodenr + "." + varnr);
		}

		//
		// ---------------- Part2 (relation) -------------------
		public static int FindNodeIndex(string NameToFind)
		{
			// AddNode keys the index 0, 1, 2… in order, so the sorted position IndexOfValue
			// returns equals the arrStruc index; an unknown name gives -1, and a repeated name
			// gives its lowest index.
			int nodenr = (int)NodeIndexByName.IndexOfValue(NameToFind.ToLower());
			return nodenr;
		}

		public static int FindVariantIndex(int nodenr, string WhichNodeNameInTovariolesAreLoadable)
		{
			// These checks come before the node check, so "*" and empty yield -1 even for an
			// unknown node.
			if (WhichNodeNameInTovariolesAreLoadable=="*")
				return -1;

			if (WhichNodeNameInTovariolesAreLoadable=="")
				return -1;

			if (nodenr < 0)
				return -2;

			StructNode tns = (StructNode)arrStruc[nodenr];		// if not * or empty 
			for (int i=0; i < tns.StructVariantD.Count; i++)
			{
				StructVariant tnsv = (StructVariant)tns.StructVariantD[i];	
				// The comparison ignores case, and the first matching variant wins.
				if (tnsv.KeyName.ToLower() == WhichNodeNameInTovariolesAreLoadable.ToLower())
				{
					return i;
				}
			}
			return -2;
		}
		
		//-------------------------------------------
		public static System.Collections.ArrayList arrStruc=new System.Collections.ArrayList();
		//-------------------------------------------
		public static System.Collections.SortedList NodeIndexByName=new System.Collections.SortedList();

		//------------------ End of the the nodes------------------------
	}
}

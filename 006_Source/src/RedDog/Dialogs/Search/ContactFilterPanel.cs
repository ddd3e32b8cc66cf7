using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Menus;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Fenster Pfad: Baum der Ordner, die die Server kennen (getuncpath), mit Häkchen.
	/// Die markierten Ordner schränken die Suche ein (QueryBuilderQuery) oder werden ganz gelistet
	/// (Schaltfläche: SearchForm schickt "getfrompath" mit dem Pfad aus QueryBuilderQuery).
	/// Eine fertige Abfrage für die Suche trägt QueryBuilderQueryTextBox.Tag.
	/// </summary>
	public class ContactFilterPanel : Form
	{
		private ResourceManager resourceManager;
		private ButtonWithStyle pathButton;
		private PopupMenu toolsPopup;
		private NodeEventHandler nodeCheckHandler;
		public BrameRia.Connection.ServerConnection ServerConn;
		public MenuCommand[] ServerCommands;
		public CheckBox PathCheckBox;
		public CheckBox includeSubfoldersCheckBox;
		public RadioButton QueryBuilderMethodRadioButton;
		private RadioButton allPathsRadioButton;
		public TreeControl PathTree;
		public TextBox QueryBuilderQueryTextBox;
		private Button searchPathButton;
		private Panel topPanel;
		private Panel bottomPanel;

		public ContactFilterPanel(ButtonWithStyle btnPath, MenuCommand[] serverCommands, BrameRia.Connection.ServerConnection serverConn,
			EventHandler searchFromPath, PopupMenu popup, NodeEventHandler nodeCheckChanged, string sLanguage, ResourceManager RM)
		{
			resourceManager = RM;
			pathButton = btnPath;
			ServerCommands = serverCommands;
			ServerConn = serverConn;
			toolsPopup = popup;
			nodeCheckHandler = nodeCheckChanged;
			InitializeComponent();
			TopLevel = false;
			FormBorderStyle = FormBorderStyle.None;
			searchPathButton.Click += searchFromPath;
		}

		private void InitializeComponent()
		{
			topPanel = new Panel();
			bottomPanel = new Panel();
			PathCheckBox = new CheckBox();
			QueryBuilderMethodRadioButton = new RadioButton();
			allPathsRadioButton = new RadioButton();
			includeSubfoldersCheckBox = new CheckBox();
			PathTree = new TreeControl();
			QueryBuilderQueryTextBox = new TextBox();
			searchPathButton = new Button();
			SuspendLayout();

			PathCheckBox.Name = "cbtnFilterPathActive";
			PathCheckBox.Location = new Point(8, 4);
			PathCheckBox.Size = new Size(184, 24);
			PathCheckBox.Text = resourceManager.GetString("frmSearchDlgXP.PathActive");
			PathCheckBox.CheckedChanged += new EventHandler(PathCheckBox_CheckedChanged);

			QueryBuilderMethodRadioButton.Name = "rdnPathQueryBuilder";
			QueryBuilderMethodRadioButton.Location = new Point(20, 28);
			QueryBuilderMethodRadioButton.Size = new Size(172, 24);
			QueryBuilderMethodRadioButton.Text = resourceManager.GetString("frmSearchDlgXP.PathQueryBuilder");
			QueryBuilderMethodRadioButton.Enabled = false;

			allPathsRadioButton.Name = "rdnPathAll";
			allPathsRadioButton.Location = new Point(20, 52);
			allPathsRadioButton.Size = new Size(172, 24);
			allPathsRadioButton.Text = resourceManager.GetString("frmSearchDlgXP.PathAll");
			allPathsRadioButton.Checked = true;
			allPathsRadioButton.Enabled = false;

			includeSubfoldersCheckBox.Name = "cbtnPathSubfolders";
			includeSubfoldersCheckBox.Location = new Point(8, 76);
			includeSubfoldersCheckBox.Size = new Size(184, 24);
			includeSubfoldersCheckBox.Text = resourceManager.GetString("frmSearchDlgXP.PathSubfolders");
			includeSubfoldersCheckBox.Checked = true;

			topPanel.Dock = DockStyle.Top;
			topPanel.Height = 104;
			topPanel.BackColor = Color.White;
			topPanel.Controls.Add(PathCheckBox);
			topPanel.Controls.Add(QueryBuilderMethodRadioButton);
			topPanel.Controls.Add(allPathsRadioButton);
			topPanel.Controls.Add(includeSubfoldersCheckBox);

			PathTree.Name = "treePath";
			PathTree.Dock = DockStyle.Fill;
			PathTree.CheckStates = CheckStates.Normal;

			QueryBuilderQueryTextBox.Name = "txtPathQuery";
			QueryBuilderQueryTextBox.ReadOnly = true;
			QueryBuilderQueryTextBox.Dock = DockStyle.Top;

			searchPathButton.Name = "btnPathSearch";
			searchPathButton.Dock = DockStyle.Bottom;
			searchPathButton.Text = resourceManager.GetString("frmSearchDlgXP.PathSearch");

			bottomPanel.Dock = DockStyle.Bottom;
			bottomPanel.Height = 44;
			bottomPanel.Controls.Add(searchPathButton);
			bottomPanel.Controls.Add(QueryBuilderQueryTextBox);

			Controls.Add(PathTree);
			Controls.Add(bottomPanel);
			Controls.Add(topPanel);
			Name = "PathFilter";
			Size = new Size(200, 450);
			BackColor = Color.White;
			ResumeLayout(false);
		}

		private void PathCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			pathButton.Pushed = PathCheckBox.Checked;
			QueryBuilderMethodRadioButton.Enabled = PathCheckBox.Checked;
			allPathsRadioButton.Enabled = PathCheckBox.Checked;
			if (!PathCheckBox.Checked)
				allPathsRadioButton.Checked = true;
		}

		// beim ersten Zeigen den Baum füllen
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			LoadPaths();
		}

		/// <summary>
		/// Baut den Ordnerbaum neu aus den Ordnern der gewählten Server (Befehl getuncpath).
		/// </summary>
		public void LoadPaths()
		{
			PathTree.Nodes.Clear();
			int selected = ServerConn.GetSelectedIndex();
			for (int server = 0; server < ServerConn.CountServerConnections(); server++)
			{
				if (ServerCommands != null && !ServerCommands[server].Checked)
					continue;
				ServerConn.SetSelectedIndex(server);
				ServerConn.ResetServerError();
				ServerConn.ResetServerParameter();
				ServerConn.AddServerParameter("cmd", "getuncpath");
				string response = ServerConn.HttpAutoRequest(ServerConn.GetServerCall());
				if (ServerConn.IsServerError())
					continue;
				XmlDocument document = new XmlDocument();
				document.XmlResolver = null;
				document.LoadXml(response);
				foreach (XmlNode folder in document.SelectNodes("//UNCPath"))
					AddPath(XmlText.UnescapeXml(folder.InnerText));
			}
			ServerConn.SetSelectedIndex(selected);
		}

		// legt für jede Stufe des Ordners einen Knoten an; Tag = der Ordner bis zu dieser Stufe
		private void AddPath(string folder)
		{
			NodeCollection nodes = PathTree.Nodes;
			string path = folder.Replace("/", "\\");
			int start = 0;
			while (start < path.Length)
			{
				int end = path.IndexOf('\\', start);
				if (end < 0)
					end = path.Length;
				if (end > start)
				{
					string prefix = folder.Substring(0, end);
					Node node = null;
					foreach (Node n in nodes)
						if (((string)n.Tag).ToLower() == prefix.ToLower())
							node = n;
					if (node == null)
					{
						node = new Node(path.Substring(start, end - start));
						node.Tag = prefix;
						node.CheckStateChanged += new EventHandler(Node_CheckStateChanged);
						nodes.Add(node);
					}
					nodes = node.Nodes;
				}
				start = end + 1;
			}
		}

		private void Node_CheckStateChanged(object sender, EventArgs e)
		{
			nodeCheckHandler(PathTree, new NodeEventArgs((Node)sender));
		}

		/// <summary>
		/// Setzt die Häkchen aller Unterordner wie das des Knotens.
		/// </summary>
		public void CheckSubNodes(Node node, bool isChecked)
		{
			foreach (Node child in node.Nodes)
			{
				child.Checked = isChecked;
				CheckSubNodes(child, isChecked);
			}
		}

		/// <summary>
		/// Die markierten Ordner (die obersten je Zweig) kommen in paths; zurück kommen sie durch ';' getrennt.
		/// </summary>
		public string QueryBuilderQuery(ref ArrayList paths)
		{
			CollectChecked(PathTree.Nodes, paths);
			string query = String.Join(";", (string[])paths.ToArray(typeof(string)));
			QueryBuilderQueryTextBox.Text = query;
			return query;
		}

		private void CollectChecked(NodeCollection nodes, ArrayList paths)
		{
			foreach (Node node in nodes)
			{
				if (node.Checked)
					paths.Add((string)node.Tag);
				else
					CollectChecked(node.Nodes, paths);
			}
		}

		/// <summary>
		/// Hebt den Ordner eines Treffers fett hervor (on) oder nimmt die Hervorhebung zurück.
		/// </summary>
		public void HighlightPath(string folder, bool on)
		{
			Node node = FindPath(PathTree.Nodes, folder.Replace("/", "\\").ToLower());
			if (node == null)
				return;
			node.NodeFont = new Font(PathTree.Font, on ? FontStyle.Bold : FontStyle.Regular);
			if (on)
				node.EnsureVisible();
		}

		private Node FindPath(NodeCollection nodes, string folder)
		{
			foreach (Node node in nodes)
			{
				string path = ((string)node.Tag).Replace("/", "\\").ToLower();
				if (path == folder)
					return node;
				if (folder.StartsWith(path))
				{
					Node found = FindPath(node.Nodes, folder);
					if (found != null)
						return found;
				}
			}
			return null;
		}
	}
}

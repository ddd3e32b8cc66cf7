// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Controls:
// TreeControl and Node, built on the Windows Forms TreeView. Own code written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	public enum CheckState { Unchecked, Checked }
	public enum CheckStates { None, Normal }
	public enum NodeCheckStates { None, Normal }
	public enum ClickExpandAction { None, Toggle }
	public enum GroupColoring { WholeWidth }
	public enum LineBoxVisibility { Nowhere, Focus, All }
	public enum SelectMode { Single, Multiple }
	public enum TreeBorderStyle { Solid, None }

	public class NodeEventArgs : EventArgs
	{
		Node node;
		public NodeEventArgs(Node node) { this.node = node; }
		public Node Node { get { return node; } }
	}

	public class CancelNodeEventArgs : CancelEventArgs
	{
		Node node;
		public CancelNodeEventArgs(Node node) { this.node = node; }
		public Node Node { get { return node; } }
	}

	public delegate void NodeEventHandler(TreeControl tc, NodeEventArgs e);
	public delegate void CancelNodeEventHandler(TreeControl tc, CancelNodeEventArgs e);

	// A tree node. Hidden nodes (Visible = false) stay in their NodeCollection but leave the TreeView.
	public class Node : TreeNode
	{
		internal NodeCollection owner;
		NodeCollection nodes;
		bool visible = true;

		public Node() { }
		public Node(string text) : base(text) { }

		public new NodeCollection Nodes { get { if (nodes == null) nodes = new NodeCollection(base.Nodes, this); return nodes; } }
		public new Node Parent { get { return owner == null ? null : owner.node; } }
		public bool Visible { get { return visible; } set { if (visible != value) { visible = value; if (owner != null) owner.Sync(this); } } }
		public bool Expanded { get { return IsExpanded; } set { if (value) Expand(); else Collapse(); } }
		public bool Selectable { get; set; } = true;
		public Image Image { get; set; }
		public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
		public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
		public NodeCheckStates CheckStates { get; set; }
		public event EventHandler CheckStateChanged;

		public void Select() { if (TreeView != null) TreeView.SelectedNode = this; }
		public void Deselect() { if (TreeView != null && TreeView.SelectedNode == this) TreeView.SelectedNode = null; }
		internal void OnCheckStateChanged() { if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty); }
	}

	public class NodeCollection : CollectionBase
	{
		TreeNodeCollection shown;
		internal Node node;

		internal NodeCollection(TreeNodeCollection shown, Node node) { this.shown = shown; this.node = node; }

		public Node this[int index] { get { return (Node)List[index]; } }
		public Node Add(Node value) { List.Add(value); return value; }
		public void AddRange(Node[] values) { foreach (Node n in values) Add(n); }

		// puts a node into the TreeView at its place among the visible nodes, or takes it out
		internal void Sync(Node n)
		{
			if (!n.Visible) { n.Remove(); return; }
			int pos = 0;
			foreach (Node o in InnerList) { if (o == n) break; if (o.Visible) pos++; }
			shown.Insert(pos, n);
		}

		protected override void OnInsertComplete(int index, object value) { Node n = (Node)value; n.owner = this; if (n.Visible) Sync(n); }
		protected override void OnRemoveComplete(int index, object value) { Node n = (Node)value; n.owner = null; n.Remove(); }
		protected override void OnClear() { foreach (Node n in InnerList) n.owner = null; shown.Clear(); }
	}

	public class TreeControl : TreeView
	{
		NodeCollection nodes;

		public TreeControl() { HideSelection = false; }

		public new NodeCollection Nodes { get { if (nodes == null) nodes = new NodeCollection(base.Nodes, null); return nodes; } }
		public new Node SelectedNode { get { return base.SelectedNode as Node; } set { base.SelectedNode = value; } }
		public Node FocusNode { get; set; }
		public new TreeBorderStyle BorderStyle { get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? TreeBorderStyle.None : TreeBorderStyle.Solid; } set { base.BorderStyle = value == TreeBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
		public CheckStates CheckStates { get { return CheckBoxes ? CheckStates.Normal : CheckStates.None; } set { CheckBoxes = value != CheckStates.None; } }
		public bool Tooltips { get { return ShowNodeToolTips; } set { ShowNodeToolTips = value; } }
		public bool Infotips { get { return ShowNodeToolTips; } set { ShowNodeToolTips = value; } }
		public int MinimumNodeHeight { get { return ItemHeight; } set { ItemHeight = value; } }
		public LineBoxVisibility LineVisibility { get { return ShowLines ? LineBoxVisibility.All : LineBoxVisibility.Nowhere; } set { ShowLines = value != LineBoxVisibility.Nowhere; } }
		public LineBoxVisibility BoxVisibility { get { return ShowPlusMinus ? LineBoxVisibility.All : LineBoxVisibility.Nowhere; } set { ShowPlusMinus = value != LineBoxVisibility.Nowhere; } }
		public Color BorderColor { get; set; }
		public Color HotBackColor { get; set; }
		public Color HotForeColor { get; set; }
		public Color SelectedNoFocusBackColor { get; set; }
		public Font GroupFont { get; set; }
		public bool AutoEdit { get { return LabelEdit; } set { LabelEdit = value; } }
		public ClickExpandAction ClickExpand { get; set; }
		public ClickExpandAction DoubleClickExpand { get; set; }
		public ClickExpandAction GroupClickExpand { get; set; }
		public ClickExpandAction GroupDoubleClickExpand { get; set; }
		public GroupColoring GroupColoring { get; set; }
		public bool GroupExpandOnDragHover { get; set; }
		public int GroupExtraLeft { get; set; }
		public bool GroupHotTrack { get; set; }
		public bool GroupNodesSelectable { get; set; }
		public int ImageGapRight { get; set; }
		public SelectMode SelectMode { get; set; }

		public new event CancelNodeEventHandler BeforeSelect;
		public new event NodeEventHandler AfterSelect;

		public void ResetVerticalScrollbar() { if (base.Nodes.Count > 0) base.Nodes[0].EnsureVisible(); }

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			Node n = e.Node as Node;
			if (n != null && !n.Selectable) e.Cancel = true;
			if (!e.Cancel && BeforeSelect != null)
			{
				CancelNodeEventArgs ce = new CancelNodeEventArgs(n);
				BeforeSelect(this, ce);
				e.Cancel = ce.Cancel;
			}
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (AfterSelect != null) AfterSelect(this, new NodeEventArgs(e.Node as Node));
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			Node n = e.Node as Node;
			if (n != null) n.OnCheckStateChanged();
		}
	}
}

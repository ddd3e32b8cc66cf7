// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Controls:
// TabControl/TabPage (a Panel with a ToolStrip of page buttons) and TabbedGroups (leaves laid out in a row
// or column). Own code written from the callers.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	public enum VisualAppearance { MultiDocument }
	public enum HideTabsModes { ShowAlways, HideAlways }
	public enum OfficeStyle { Professional }
	public enum DisplayTabModes { ShowAll, HideAll }

	public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);
	public delegate void TabControlCreatedHandler(TabbedGroups tg, TabControl tc);

	internal static class Embedding
	{
		// a Form shown inside another control must not be top level
		internal static void Fill(Control c)
		{
			Form f = c as Form;
			if (f != null) { f.TopLevel = false; f.FormBorderStyle = FormBorderStyle.None; }
			c.Dock = DockStyle.Fill;
		}
	}

	public class TabPage : Panel
	{
		internal ToolStripButton button = new ToolStripButton();
		Control control;
		Icon icon;

		public TabPage() { }
		public TabPage(string title, Control control) : this()
		{
			Title = title;
			this.control = control;
			Embedding.Fill(control);
			Controls.Add(control);
			control.Visible = true;
		}

		public Control Control { get { return control; } }
		public string Title { get { return Text; } set { Text = value; button.Text = value; } }
		public string ToolTip { get { return button.ToolTipText; } set { button.ToolTipText = value; } }
		public int ImageIndex { get { return button.ImageIndex; } set { button.ImageIndex = value; } }
		public Icon Icon { get { return icon; } set { icon = value; button.Image = value == null ? null : value.ToBitmap(); } }
		public bool Selected
		{
			get { TabControl tc = Parent as TabControl; return tc != null && tc.Current == this; }
			set { TabControl tc = Parent as TabControl; if (value && tc != null) tc.SelectedIndex = tc.TabPages.IndexOf(this); }
		}
		public Color InactiveBackColor { get; set; }
		public Color InactiveTextBackColor { get; set; }
		public Color InactiveTextColor { get; set; }
		public Color SelectBackColor { get; set; }
		public Color SelectTextBackColor { get; set; }
		public Color SelectTextColor { get; set; }

		// only the selected page of a TabControl can be shown
		protected override void SetVisibleCore(bool value)
		{
			TabControl tc = Parent as TabControl;
			base.SetVisibleCore(value && (tc == null || tc.Current == this));
		}
	}

	public class TabPageCollection : CollectionBase
	{
		TabControl owner;
		internal TabPageCollection(TabControl owner) { this.owner = owner; }

		public TabPage this[int index] { get { return (TabPage)List[index]; } }
		public TabPage Add(TabPage value) { List.Add(value); return value; }
		public void AddRange(TabPage[] values) { foreach (TabPage p in values) Add(p); }
		internal int IndexOf(TabPage value) { return List.IndexOf(value); }

		protected override void OnInsertComplete(int index, object value) { owner.PageAdded((TabPage)value); }
	}

	public class TabControl : Panel
	{
		ToolStrip strip = new ToolStrip();
		TabPageCollection pages;
		int selected = -1;
		bool positionTop = true;

		public TabControl()
		{
			pages = new TabPageCollection(this);
			strip.GripStyle = ToolStripGripStyle.Hidden;
			strip.Dock = DockStyle.Top;
			Controls.Add(strip);
		}

		public event SelectTabHandler SelectionChanged;

		public TabPageCollection TabPages { get { return pages; } }
		internal TabPage Current { get { return selected >= 0 && selected < pages.Count ? pages[selected] : null; } }

		public int SelectedIndex
		{
			get { return selected; }
			set
			{
				TabPage old = Current;
				selected = value;
				for (int i = 0; i < pages.Count; i++) { pages[i].button.Checked = i == value; pages[i].Visible = i == value; }
				if (Current != null && Current != old && SelectionChanged != null) SelectionChanged(this, old, Current);
			}
		}

		internal void PageAdded(TabPage page)
		{
			page.Dock = DockStyle.Fill;
			Controls.Add(page);
			page.BringToFront();
			page.button.Click += delegate { SelectedIndex = pages.IndexOf(page); };
			strip.Items.Add(page.button);
			SelectedIndex = selected < 0 ? 0 : selected;
		}

		public HideTabsModes HideTabsMode { get { return strip.Visible ? HideTabsModes.ShowAlways : HideTabsModes.HideAlways; } set { strip.Visible = value != HideTabsModes.HideAlways; } }
		public bool PositionTop { get { return positionTop; } set { positionTop = value; strip.Dock = value ? DockStyle.Top : DockStyle.Bottom; } }
		public ImageList ImageList { get { return strip.ImageList; } set { strip.ImageList = value; } }
		public bool TextTips { get { return strip.ShowItemToolTips; } set { strip.ShowItemToolTips = value; } }
		public VisualAppearance Appearance { get; set; }
		public OfficeStyle OfficeStyle { get; set; }
		public bool OfficeDockSides { get; set; }
		public bool OfficePixelBorder { get; set; }
		public bool IDEPixelBorder { get; set; }
		public bool ShowArrows { get; set; }
		public bool ShowClose { get; set; }
		public bool AllowDragReorder { get; set; }
		public int ControlLeftOffset { get; set; }
		public int ControlRightOffset { get; set; }
		public int ControlTopOffset { get; set; }
		public int ControlBottomOffset { get; set; }
	}

	public class TabGroupBase
	{
		TabbedGroups tabbedGroups;
		internal TabGroupBase(TabbedGroups tg) { tabbedGroups = tg; }

		public TabbedGroups TabbedGroups { get { return tabbedGroups; } }
		public Size MinimumSize { get; set; }
		public int Space { get; set; } = 100;
		public bool ResizeBarLock { get; set; }
	}

	public class TabGroupLeaf : TabGroupBase
	{
		internal TabControl tabControl = new TabControl();
		internal TabGroupLeaf(TabbedGroups tg) : base(tg) { }

		public Control GroupControl { get { return tabControl; } }
		public TabPageCollection TabPages { get { return tabControl.TabPages; } }
	}

	public class TabGroupSequence : TabGroupBase
	{
		internal ArrayList items = new ArrayList();
		internal TabGroupSequence(TabbedGroups tg) : base(tg) { }

		public TabGroupBase this[int index] { get { return (TabGroupBase)items[index]; } }

		public TabGroupLeaf AddNewLeaf()
		{
			TabGroupLeaf leaf = new TabGroupLeaf(TabbedGroups);
			items.Add(leaf);
			TabbedGroups.Controls.Add(leaf.tabControl);
			TabbedGroups.LeafCreated(leaf);
			Reposition();
			return leaf;
		}

		public void Clear()
		{
			foreach (TabGroupLeaf leaf in items) TabbedGroups.Controls.Remove(leaf.tabControl);
			items.Clear();
			if (TabbedGroups.AtLeastOneLeaf) AddNewLeaf();
		}

		// each leaf gets its MinimumSize plus a share of the rest by its Space
		public void Reposition()
		{
			bool vertical = TabbedGroups.RootDirection == LayoutDirection.Vertical;
			Size client = TabbedGroups.ClientSize;
			int total = vertical ? client.Height : client.Width, fixedPart = 0, spaces = 0;
			foreach (TabGroupLeaf leaf in items) { fixedPart += vertical ? leaf.MinimumSize.Height : leaf.MinimumSize.Width; spaces += leaf.Space; }
			int free = Math.Max(0, total - fixedPart), pos = 0;
			foreach (TabGroupLeaf leaf in items)
			{
				int share = spaces > 0 ? free * leaf.Space / spaces : free / items.Count;
				int size = (vertical ? leaf.MinimumSize.Height : leaf.MinimumSize.Width) + share;
				leaf.tabControl.Bounds = vertical ? new Rectangle(0, pos, client.Width, size) : new Rectangle(pos, 0, size, client.Height);
				pos += size;
			}
		}
	}

	public class TabbedGroups : Panel
	{
		TabGroupSequence root;
		LayoutDirection rootDirection;
		DisplayTabModes displayTabMode;

		public TabbedGroups()
		{
			root = new TabGroupSequence(this);
			root.AddNewLeaf();
		}

		public event TabControlCreatedHandler TabControlCreated;

		public TabGroupSequence RootSequence { get { return root; } }
		public bool AtLeastOneLeaf { get; set; } = true;
		public LayoutDirection RootDirection { get { return rootDirection; } set { rootDirection = value; root.Reposition(); } }
		public DisplayTabModes DisplayTabMode
		{
			get { return displayTabMode; }
			set { displayTabMode = value; foreach (TabGroupLeaf leaf in root.items) ApplyTabMode(leaf); }
		}
		public TabGroupLeaf ProminentLeaf { get; set; }
		public Color ResizeBarColor { get; set; }
		public int ResizeBarVector { get; set; }
		public VisualStyle Style { get; set; }

		public TabGroupLeaf FirstLeaf() { return root.items.Count > 0 ? (TabGroupLeaf)root.items[0] : null; }
		public TabGroupLeaf NextLeaf(TabGroupLeaf current)
		{
			int i = root.items.IndexOf(current) + 1;
			return i > 0 && i < root.items.Count ? (TabGroupLeaf)root.items[i] : null;
		}

		void ApplyTabMode(TabGroupLeaf leaf) { leaf.tabControl.HideTabsMode = displayTabMode == DisplayTabModes.HideAll ? HideTabsModes.HideAlways : HideTabsModes.ShowAlways; }

		internal void LeafCreated(TabGroupLeaf leaf)
		{
			ApplyTabMode(leaf);
			if (TabControlCreated != null) TabControlCreated(this, leaf.tabControl);
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); root.Reposition(); }
	}
}

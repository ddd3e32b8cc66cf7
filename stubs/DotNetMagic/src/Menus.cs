// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Menus:
// MenuControl (a MenuStrip), PopupMenu (a ContextMenuStrip) and MenuCommand (a ToolStripMenuItem; the text "-" makes it a separator).
// Own code written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Menus
{
	public enum Animation { System }

	// A context menu (a ContextMenuStrip): TrackPopup shows it at a screen point; the chosen command raises its Click.
	public class PopupMenu
	{
		ContextMenuStrip strip = new ContextMenuStrip();
		MenuCommandCollection menuCommands;

		public PopupMenu() { menuCommands = new MenuCommandCollection(strip.Items); }

		public MenuCommandCollection MenuCommands { get { return menuCommands; } }
		public MenuCommand TrackPopup(Point screenPos) { strip.Show(screenPos); return null; }
	}

	public class MenuCommand : Component
	{
		internal ToolStripMenuItem item = new ToolStripMenuItem();
		ToolStripSeparator separator = new ToolStripSeparator();
		internal ToolStripItemCollection parentItems;
		MenuCommandCollection menuCommands;
		bool enabled = true, visible = true;

		public MenuCommand()
		{
			menuCommands = new MenuCommandCollection(item.DropDownItems);
			item.Click += delegate { if (Click != null) Click(this, EventArgs.Empty); };
		}

		public event EventHandler Click;

		internal ToolStripItem Shown { get { return item.Text == "-" ? (ToolStripItem)separator : item; } }
		public MenuCommandCollection MenuCommands { get { return menuCommands; } }
		public string Text
		{
			get { return item.Text; }
			set
			{
				ToolStripItem old = Shown;
				item.Text = value;
				if (parentItems != null && Shown != old) { parentItems.Insert(parentItems.IndexOf(old), Shown); parentItems.Remove(old); }
			}
		}
		public string Description { get; set; }
		public bool Checked { get { return item.Checked; } set { item.Checked = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; item.Enabled = value; } }
		public bool Visible { get { return visible; } set { visible = value; item.Visible = value; separator.Visible = value; } }
		public object Tag { get; set; }
	}

	public class MenuCommandCollection : CollectionBase
	{
		ToolStripItemCollection items;
		internal MenuCommandCollection(ToolStripItemCollection items) { this.items = items; }

		public MenuCommand this[int index] { get { return (MenuCommand)List[index]; } }
		public MenuCommand Add(MenuCommand value) { List.Add(value); return value; }
		public void AddRange(MenuCommand[] values) { foreach (MenuCommand c in values) Add(c); }

		protected override void OnInsertComplete(int index, object value) { MenuCommand c = (MenuCommand)value; c.parentItems = items; items.Insert(index, c.Shown); }
		protected override void OnRemoveComplete(int index, object value) { MenuCommand c = (MenuCommand)value; items.Remove(c.Shown); c.parentItems = null; }
		protected override void OnClear() { foreach (MenuCommand c in InnerList) c.parentItems = null; items.Clear(); }
	}

	public class MenuControl : MenuStrip
	{
		MenuCommandCollection menuCommands;

		public MenuControl() { menuCommands = new MenuCommandCollection(Items); }

		public MenuCommandCollection MenuCommands { get { return menuCommands; } }
		public LayoutDirection Direction { get { return LayoutStyle == ToolStripLayoutStyle.VerticalStackWithOverflow ? LayoutDirection.Vertical : LayoutDirection.Horizontal; } set { LayoutStyle = value == LayoutDirection.Vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow; } }
		public bool AllowLayered { get; set; }
		public Animation AnimateStyle { get; set; }
		public int AnimateTime { get; set; }
		public Color HighlightTextColor { get; set; }
		public bool IgnoreF10 { get; set; }
		public VisualStyle Style { get; set; }
	}
}

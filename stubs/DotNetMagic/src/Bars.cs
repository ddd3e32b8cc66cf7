// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Controls:
// TitleBar, ButtonWithStyle, StatusBarControl/StatusPanel and ToolControl, built on Label, CheckBox,
// Panel and ToolStrip. Own code written from the callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls.Command;

namespace Crownwood.DotNetMagic.Controls
{
	// both name sets are used by the callers; they mean the same
	public enum ArrowButton { None, Up, Down, Left, Right, UpArrow = Up, DownArrow = Down, LeftArrow = Left, RightArrow = Right }
	public enum ActAsButton { No, JustArrow }
	public enum GradientColoring { ActiveCaptionDark }

	// A caption line; a click on it raises ButtonClick.
	public class TitleBar : Label
	{
		ArrowButton arrowButton;
		bool active;

		public TitleBar()
		{
			AutoSize = false;
			TextAlign = ContentAlignment.MiddleLeft;
			ImageAlign = ContentAlignment.MiddleLeft;
			Active = false;
		}

		public event EventHandler ButtonClick;

		public ArrowButton ArrowButton { get { return arrowButton; } set { arrowButton = value; Invalidate(); } }
		public bool Active
		{
			get { return active; }
			set { active = value; BackColor = value ? SystemColors.ActiveCaption : SystemColors.InactiveCaption; ForeColor = value ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText; }
		}
		public ActAsButton ActAsButton { get; set; }
		public VisualStyle Style { get; set; }
		public GradientColoring GradientColoring { get; set; }
		public Color MouseOverColor { get; set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (ButtonClick != null) ButtonClick(this, e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (arrowButton == ArrowButton.None) return;
			int x = Width - 12, y = Height / 2;
			Point[] p = arrowButton == ArrowButton.Up ? new Point[] { new Point(x - 4, y + 2), new Point(x + 4, y + 2), new Point(x, y - 2) }
				: arrowButton == ArrowButton.Down ? new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) }
				: arrowButton == ArrowButton.Left ? new Point[] { new Point(x + 2, y - 4), new Point(x + 2, y + 4), new Point(x - 2, y) }
				: new Point[] { new Point(x - 2, y - 4), new Point(x - 2, y + 4), new Point(x + 2, y) };
			using (Brush b = new SolidBrush(ForeColor)) e.Graphics.FillPolygon(b, p);
		}
	}

	// A push button that can stay pushed (Pushed) or toggle on click (ButtonStyle.ToggleButton).
	public class ButtonWithStyle : CheckBox
	{
		ButtonStyle buttonStyle;

		public ButtonWithStyle() { Appearance = Appearance.Button; AutoCheck = false; TextAlign = ContentAlignment.MiddleCenter; }

		public ButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; AutoCheck = value == ButtonStyle.ToggleButton; } }
		public bool Pushed { get { return Checked; } set { Checked = value; } }
	}

	public class StatusBarControl : Panel
	{
		public StatusBarControl() { Dock = DockStyle.Bottom; }
	}

	public class StatusPanel : Label
	{
		public StatusPanel() { AutoSize = false; BorderStyle = BorderStyle.Fixed3D; TextAlign = ContentAlignment.MiddleLeft; }
	}

	// Padding of a ToolControl (a class, so that its sides can be set one by one)
	public class ToolPadding
	{
		ToolControl owner;
		int left, right, top, bottom;
		internal ToolPadding(ToolControl owner) { this.owner = owner; }

		public int Left { get { return left; } set { left = value; owner.ApplyPadding(); } }
		public int Right { get { return right; } set { right = value; owner.ApplyPadding(); } }
		public int Top { get { return top; } set { top = value; owner.ApplyPadding(); } }
		public int Bottom { get { return bottom; } set { bottom = value; owner.ApplyPadding(); } }
	}

	public class CommandCollection : CollectionBase
	{
		ToolControl owner;
		internal CommandCollection(ToolControl owner) { this.owner = owner; }

		public void AddRange(CommandBase[] values) { foreach (CommandBase c in values) List.Add(c); }

		protected override void OnInsertComplete(int index, object value) { owner.CommandAdded(index, (CommandBase)value); }
	}

	// A tool bar showing its Commands as ToolStrip items.
	public class ToolControl : ToolStrip, ISupportInitialize
	{
		CommandCollection commands;
		ToolPadding padding;
		TextEdge textEdge;

		public ToolControl()
		{
			GripStyle = ToolStripGripStyle.Hidden;
			commands = new CommandCollection(this);
			padding = new ToolPadding(this);
		}

		public CommandCollection Commands { get { return commands; } }
		public new ToolPadding Padding { get { return padding; } }
		public TextEdge TextEdge { get { return textEdge; } set { textEdge = value; foreach (ToolStripItem i in Items) ApplyTextEdge(i); } }
		public bool EqualButtonHorz { get; set; }
		public int UpdateTimeout { get; set; }

		internal void ApplyPadding() { base.Padding = new System.Windows.Forms.Padding(padding.Left, padding.Top, padding.Right, padding.Bottom); }
		void ApplyTextEdge(ToolStripItem i) { i.TextImageRelation = textEdge == TextEdge.Bottom ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText; }

		internal void CommandAdded(int index, CommandBase c)
		{
			ApplyTextEdge(c.item);
			Items.Insert(index, c.item);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}

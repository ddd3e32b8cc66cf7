// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Controls.Command:
// the commands of a ToolControl, each one a ToolStrip item. Own code written from the callers.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls.Command
{
	public class CommandBase
	{
		internal ToolStripItem item;
		public object Tag { get; set; }
	}

	public class SeparatorCommand : CommandBase
	{
		public SeparatorCommand() { item = new ToolStripSeparator(); }
	}

	public class ButtonCommand : CommandBase
	{
		ToolStripButton button = new ToolStripButton();
		ButtonStyle buttonStyle;
		bool enabled = true;

		public ButtonCommand()
		{
			item = button;
			button.Click += delegate { if (Click != null) Click(this, EventArgs.Empty); };
		}

		public event EventHandler Click;

		public string Text { get { return button.Text; } set { button.Text = value; } }
		public string Tooltip { get { return button.ToolTipText; } set { button.ToolTipText = value; } }
		public Image Image { get { return button.Image; } set { button.Image = value; } }
		public bool Enabled { get { return enabled; } set { enabled = value; button.Enabled = value; } }
		public bool Pushed { get { return button.Checked; } set { button.Checked = value; } }
		public ButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; button.CheckOnClick = value == ButtonStyle.ToggleButton; } }
	}
}

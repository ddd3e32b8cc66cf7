// Stand-in for Crownwood.DotNetMagic (Crownwood Software), namespace Crownwood.DotNetMagic.Common:
// the theme colour helper and the enums the project names. Own code written from the callers.
using System.Drawing;

namespace Crownwood.DotNetMagic.Common
{
	public enum VisualStyle { Office2003, Plain }
	public enum ButtonStyle { PushButton, ToggleButton }
	public enum LayoutDirection { Horizontal, Vertical }
	public enum TextEdge { Right, Bottom }

	// Theme colours; the system colours stand in for the Office theme.
	public class ThemeColorHelper
	{
		public Color BaseColor() { return SystemColors.Control; }
		public Color BaseColor1() { return SystemColors.ControlLightLight; }
		public Color DarkBaseColor() { return SystemColors.ControlDark; }
		public Color CaptionColor1() { return SystemColors.ActiveCaption; }
		public Color CaptionColor2() { return SystemColors.GradientActiveCaption; }
	}
}

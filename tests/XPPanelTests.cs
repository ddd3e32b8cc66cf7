using System.Drawing;
using Xunit;

namespace BrameRia.Tests
{
	public class XPPanelTests
	{
		[Fact]
		public void PanelWithTwoColoursPaintsItsGradient()
		{
			XPPanel.XPPanel panel = new XPPanel.XPPanel();
			panel.Farbe1 = Color.Red;
			panel.Farbe2 = Color.Blue;
			panel.XPStyle = true;
			panel.Size = new Size(200, 40);

			Bitmap bm = new Bitmap(200, 40);
			panel.DrawToBitmap(bm, new Rectangle(0, 0, 200, 40));

			Color left = bm.GetPixel(1, 20), right = bm.GetPixel(198, 20);
			Assert.True(left.R > 240 && left.B < 15, "left end " + left);
			Assert.True(right.B > 240 && right.R < 15, "right end " + right);
		}
	}
}

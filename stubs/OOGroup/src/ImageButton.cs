// Stand-in for OOGroup.Windows.Forms.ImageButton (OOGroup): a Button that shows the image given to
// SetImage. Own code written from the callers.
using System.Drawing;
using System.Windows.Forms;

namespace OOGroup.Windows.Forms
{
	public class ImageButton : Button
	{
		public enum Alignment { Left }

		public void SetImage(Bitmap image, Alignment align)
		{
			Image = image;
			ImageAlign = ContentAlignment.MiddleLeft;
		}
	}
}

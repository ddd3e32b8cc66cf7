using System.Windows.Forms;
using System.Drawing;
using Crownwood.DotNetMagic.Controls;

namespace BrameRia.RedDog
{
	/// <summary>
	/// Image helpers for tree node icons.
	/// </summary>
	public class ImageTools
	{
		/// <summary>
		/// Keeps the left Width minus cut columns; cut must be below Width, otherwise the new
		/// Bitmap gets a non-positive width and throws.
		/// </summary>
		public static Image CropRight(Image image, int cut)
		{
			Bitmap bm = new Bitmap(image);
			Bitmap bm2 = new Bitmap(image.Width - cut,image.Height);
			
			for(int x=0;x<bm2.Width;x++)
				for (int y=0;y<bm2.Height;y++)
					bm2.SetPixel(x,y,bm.GetPixel(x,y));
					
			image = bm2;
			
			return image;
		}

		// Places the given icon to the right of the node's image, optionally made transparent or tinted
		public static Image ComposeNodeImage(Node node, Image IconDocType, int imgSize, bool markedNode, bool selecttasklist)
		{
			if (markedNode || selecttasklist)
			{
				Bitmap image2 = new Bitmap(IconDocType);

				for (int x = 0; x < image2.Width; x++)
				{
					for (int y = 0; y < image2.Height; y++)
					{
						byte sr=image2.GetPixel(x, y).R;
						byte sg=image2.GetPixel(x, y).G;
						byte sb=image2.GetPixel(x, y).B;
						byte sa=image2.GetPixel(x, y).A;

						// The marked test runs first, so with both flags set, white and
						// transparent pixels stay transparent and skip the tint.
						if (markedNode && ((sr==255 && sg == 255 && sb==255) || sa == 0))
						{
							sa = 0;
						}
						else if (selecttasklist)
						{
							// Each channel is clamped so byte arithmetic cannot wrap, e.g.
							// (200,100,50) becomes (240,70,30).
							if (sr < 215)
								sr += 40;
							else
								sr = 255;

							if (sg > 29)
								sg -= 30;
							else
								sg = 0;

							if (sb > 19)
								sb -= 20;
							else
								sb = 0;

							// da der Bildhintergrund nur auf Alpha=0 gesetzt wurde
							if (sa == 0)
							{
								sr=255;
								sg=98;
								sb=1;
								sa=100;
							}
						}

						Color col = Color.FromArgb(sa, sr, sg, sb);
						image2.SetPixel(x, y, col);
					}
				}

				IconDocType = image2;
			}

			if (node.Image == null)
				return IconDocType;

			// The canvas is node width plus the imgSize gap plus icon width, with the taller
			// height; two 16x16 images with gap 2 give 34x16.
			int img1Heigt = node.Image.Height;
			int img1Width = node.Image.Width;
			int imgOverlayHeight = IconDocType.Height;
			int imgOverlayWidth = IconDocType.Width;

			//Das Hoeheste der Images wird gesucht und die Imageheight entsprechend
			//positioniert
			if (img1Heigt>=imgOverlayHeight)
				imgOverlayHeight = img1Heigt;

			//Die Breite wird auf den jeweiligen wert addiert
			imgOverlayWidth = img1Width + imgOverlayWidth + imgSize;

			//Es wird ein neues Bild erzeugt um die Icons aufzunehemen
			Bitmap image3 = new Bitmap(imgOverlayWidth, imgOverlayHeight);
			Image image = image3;
			Graphics g;
			g=Graphics.FromImage(image);
			g.DrawImageUnscaled(node.Image,0,0);
			g.DrawImageUnscaled(IconDocType,img1Width + imgSize,0);

			return image;
		}
	}
}

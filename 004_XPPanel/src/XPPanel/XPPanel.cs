/*
 * Fills a WinForms panel's background with a two-colour gradient bitmap that is built one pixel at
 * a time, but only while the XPStyle flag is on. The gradient runs left to right or top to bottom.
 * In 3D mode, the first 20% of that axis is solid first colour, the last 20% is solid second
 * colour, and only the middle 60% blends. The bitmap is rebuilt on every resize or move, and it is
 * also built once on the first paint that finds the style switched on. The property setters only
 * store values, so a change shows up only at the next rebuild.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace XPPanel
{
    /// <summary>
    /// Ein Panel das auf Wunsch einen XP-Style hat
    /// </summary>
    public class XPPanel:Panel
    {
        #region Felder
        /// <summary>
        /// Holds the most recently built gradient. Each rebuild replaces it with a new bitmap, and
        /// it is the object handed to BackgroundImage.
        /// </summary>
        public Bitmap bm;
        /// <summary>
        /// Gradient end colours: c1 is where the blend starts (left or top) and c2 is where it ends
        /// (right or bottom).
        /// </summary>
        Color c1,c2;
        bool hasXPStyle,dreidim = false,horizon = true;
        /// <summary>
        /// True until _Paint has built the gradient once. It stays true through any paints that
        /// happen while the style is off, so the first styled paint still gets an image.
        /// </summary>
        bool first;
        /// <summary>
        /// Color-class for accessing DotNetMagic-color-informations
        /// </summary>
        public static ThemeColorHelper ThemeColors = new ThemeColorHelper();
        #endregion

        #region Constructor
        public XPPanel()
        {
            this.first = true;
            this.Location = new System.Drawing.Point(0,0);
            this.Size = new System.Drawing.Size(100,100);
            this.hasXPStyle = false;
            //ColorCode
            this.dreidim = false;
            this.horizon = true;
            this.c1 = ThemeColors.BaseColor();
            this.c2 = ThemeColors.BaseColor1();

            // Both handlers are attached after Location and Size are assigned above, so those
            // initial assignments trigger no rebuild.
            this.Resize += new EventHandler(_Resize);
            // Moving the panel rebuilds the bitmap too, even though its size has not changed.
            this.LocationChanged += new EventHandler(_Resize);
            this.Paint += new PaintEventHandler(this._Paint);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The first color of the gradient
        /// </summary>
        public System.Drawing.Color Farbe1
        {
            get
            {
                return this.c1;
            }
            set
            {
                // Only stores the colour; the visible gradient changes at the next resize, move or
                // still-pending first paint.
                this.c1 = value;
            }
        }
        /// <summary>
        /// The second color of the gradient
        /// </summary>
        public System.Drawing.Color Farbe2
        {
            get
            {
                return this.c2;
            }
            set
            {
                this.c2 = value;
            }
        }
        /// <summary>
        /// wether the panel has the gradient
        /// </summary>
        public bool XPStyle
        {
            get
            {
                return this.hasXPStyle;
            }
            set
            {
                // Switching this off does not clear the current background image; that happens at
                // the next resize or move, through the else branch of _Resize.
                this.hasXPStyle = value;
            }
        }
        /// <summary>
        /// Switches the direction of the gradient
        /// </summary>
        public bool isHorizontal
        {
            get
            {
                return this.horizon;
            }
            set
            {
                // Takes effect only when the bitmap is next rebuilt.
                this.horizon = value;
            }
        }
        /// <summary>
        /// Switches between 2d/3d (middle part in gradient)
        /// </summary>
        public bool is3Dimensional
        {
            get
            {
                return this.dreidim;
            }
            set
            {
                // Takes effect only when the bitmap is next rebuilt.
                this.dreidim = value;
            }
        }
        #endregion

        #region Event-Methoden
        /// <summary>
        /// Makes an image from the current size
        /// </summary>
        private void _Resize(object sender, EventArgs e)
        {
            // The size check keeps the Bitmap constructor and the divisions by Columns or Rows
            // below from ever seeing zero.
            if (this.hasXPStyle && this.Width>0 && this.Height>0)
            {
                int Columns = this.Width, Rows = this.Height;
                this.bm = new Bitmap(Columns, Rows);
                //Layer determination
                int A, R, G, B;
                if (this.horizon)
                {
                    if (this.dreidim)
                    {
                        // Truncated band limits, e.g. Columns = 100 gives anf = 20 and end = 80:
                        // columns 0–19 are c1, 80–99 are c2, and 20–79 blend. Because the middle
                        // loop runs only when anf < end, end - anf is never zero when it is used
                        // as a divisor.
                        int anf = (int)((float)Columns * 0.2);
                        int end = (int)((float)Columns * 0.8);
                        for (int x = 0; x < anf; x++)
                        {
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, this.c1);
                            }
                        }
                        for (int x = end; x < Columns; x++)
                        {
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, this.c2);
                            }
                        }
                        for (int x = anf; x < end; x++)
                        {
                            // Linear step per channel. At x = 50 with anf = 20 and end = 80 the
                            // fraction is 30/60 = 0.5. The last blended column (x = 79) reaches
                            // 59/60, so the jump to solid c2 at x = 80 is one small step. The
                            // fraction stays below 1, so each channel stays between the two source
                            // values and within 0–255.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / (end - anf) * (x - anf));
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / (end - anf) * (x - anf));
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / (end - anf) * (x - anf));
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / (end - anf) * (x - anf));
                            for (int y = 0; y < Rows; y++)
                            {
                                // FromArgb takes alpha, red, green, blue in that order, whatever
                                // order the channels were computed in.
                                this.bm.SetPixel(x, y, Color.FromArgb(A,R,G,B));
                            }
                        }
                    }
                    else
                    {//Breite
                        for (int x = 0; x < Columns; x++)
                        {
                            // The fraction is x / Columns, which is always below 1, so the last
                            // column comes close to c2 without equalling it. The int cast
                            // truncates toward zero: red 0→255 over 200 columns gives 127 at x =
                            // 100, not 128.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / Columns * x);
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / Columns * x);
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / Columns * x);
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / Columns * x);
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                }
                else
                {
                    if (this.dreidim)
                    {
                        // Same 20%/80% split as the horizontal case, applied to rows, e.g. Rows =
                        // 50 gives bands 0–9, 10–39 and 40–49.
                        int anf = (int)((float)Rows * 0.2);
                        int end = (int)((float)Rows * 0.8);
                        for (int y = 0; y < anf; y++)
                        {
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, this.c1);
                            }
                        }
                        for (int y = end; y < Rows; y++)
                        {
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, this.c2);
                            }
                        }
                        for (int y = anf; y < end; y++)
                        {
                            // Same interpolation as the horizontal 3D case, with y in place of x.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / (end - anf) * (y - anf));
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / (end - anf) * (y - anf));
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / (end - anf) * (y - anf));
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / (end - anf) * (y - anf));
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                    else
                    {//Höhe
                        for (int y = 0; y < Rows; y++)
                        {
                            // The fraction is y / Rows, so the bottom row comes close to c2
                            // without equalling it.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / Rows * y);
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / Rows * y);
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / Rows * y);
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / Rows * y);
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                }
                // Built fully before it is assigned, so the panel never shows a half-filled
                // bitmap.
                this.BackgroundImage = this.bm;
            }
            else
            {
                // Reached when the style is off or either dimension is zero; the panel then shows
                // its plain BackColor.
                this.BackgroundImage = null;
            }
        }
        /// <summary>
        /// Repeats the _Resize construction so a panel whose style was on before any resize still
        /// gets a gradient on its first paint. It runs at most once per instance, because first is
        /// cleared before building and is never set back. Unlike _Resize, this path does not check
        /// that Width and Height are positive.
        /// </summary>
        private void _Paint(object sender, PaintEventArgs e)
        {
            if (this.hasXPStyle && this.first)
            {
                // Cleared before building, so the BackgroundImage assignment below cannot lead to
                // a second build in this handler.
                this.first = false;
                int Columns = this.Width, Rows = this.Height;
                this.bm = new Bitmap(Columns, Rows);
                //Layer determination
                int A, R, G, B;
                if (this.horizon)
                {
                    if (this.dreidim)
                    {
                        // Same band limits as in _Resize, so a paint-time build and a resize-time
                        // build at the same size give identical pixels.
                        int anf = (int)((float)Columns * 0.2);
                        int end = (int)((float)Columns * 0.8);
                        for (int x = 0; x < anf; x++)
                        {
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, this.c1);
                            }
                        }
                        for (int x = end; x < Columns; x++)
                        {
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, this.c2);
                            }
                        }
                        for (int x = anf; x < end; x++)
                        {
                            // Same interpolation as the horizontal 3D branch of _Resize; at x =
                            // anf the fraction is 0 and the colour equals c1.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / (end - anf) * (x - anf));
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / (end - anf) * (x - anf));
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / (end - anf) * (x - anf));
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / (end - anf) * (x - anf));
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                    else
                    {//Breite
                        for (int x = 0; x < Columns; x++)
                        {
                            // Same x / Columns step as in _Resize.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / Columns * x);
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / Columns * x);
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / Columns * x);
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / Columns * x);
                            for (int y = 0; y < Rows; y++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                }
                else
                {
                    if (this.dreidim)
                    {
                        // Row bands use the same 20%/80% truncation as the vertical 3D branch of
                        // _Resize.
                        int anf = (int)((float)Rows * 0.2);
                        int end = (int)((float)Rows * 0.8);
                        for (int y = 0; y < anf; y++)
                        {
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, this.c1);
                            }
                        }
                        for (int y = end; y < Rows; y++)
                        {
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, this.c2);
                            }
                        }
                        for (int y = anf; y < end; y++)
                        {
                            // Same interpolation as the vertical 3D branch of _Resize.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / (end - anf) * (y - anf));
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / (end - anf) * (y - anf));
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / (end - anf) * (y - anf));
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / (end - anf) * (y - anf));
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                    else
                    {//Höhe
                        for (int y = 0; y < Rows; y++)
                        {
                            // Same y / Rows step as in _Resize.
                            A = this.c1.A + (int)(((float)this.c2.A - (float)this.c1.A) / Rows * y);
                            B = this.c1.B + (int)(((float)this.c2.B - (float)this.c1.B) / Rows * y);
                            G = this.c1.G + (int)(((float)this.c2.G - (float)this.c1.G) / Rows * y);
                            R = this.c1.R + (int)(((float)this.c2.R - (float)this.c1.R) / Rows * y);
                            for (int x = 0; x < Columns; x++)
                            {
                                this.bm.SetPixel(x, y, Color.FromArgb(A, R, G, B));
                            }
                        }
                    }
                }
                // Later paints skip this block entirely, so any update after this first build
                // comes from _Resize.
                this.BackgroundImage = this.bm;
            }
        }
        #endregion
    }
}

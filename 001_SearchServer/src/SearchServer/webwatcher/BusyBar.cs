using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrameRia.ShowBusy
{
	/// <summary>
	/// Laufbalken für Arbeiten ohne bekanntes Ende: nach Start wandert ein Block alle Interval ms um StepSize
	/// Prozent über den Balken, bis Stop. Position -1 = kein Block.
	/// </summary>
	public class BusyBar : Control
	{
		public Border3DStyle BorderStyle3D = Border3DStyle.SunkenInner;
		public Color UnusedColor = SystemColors.Control;
		public int Position = -1;
		public bool ShowPercent = false;
		public bool Fade = false;
		public int StepSize = 5;
		private Timer timer = new Timer();

		public BusyBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			timer.Tick += new EventHandler(OnTick);
		}

		public int Interval
		{
			get { return timer.Interval; }
			set { timer.Interval = value; }
		}

		public void Start()
		{
			Position = 0;
			timer.Start();
		}

		public void Stop()
		{
			timer.Stop();
			Position = -1;
			Invalidate();
		}

		private void OnTick(object sender, EventArgs e)
		{
			Position = (Position + StepSize) % 100;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle area = ClientRectangle;
			e.Graphics.FillRectangle(new SolidBrush(UnusedColor), area);
			if (Position > -1 && area.Width > 0)
			{
				Rectangle block = new Rectangle(area.Width * Position / 100, 0, area.Width / 5, area.Height);
				if (Fade)
					e.Graphics.FillRectangle(new LinearGradientBrush(new Rectangle(block.X - 1, 0, block.Width + 2, area.Height), UnusedColor, ForeColor, LinearGradientMode.Horizontal), block);
				else
					e.Graphics.FillRectangle(new SolidBrush(ForeColor), block);
				if (ShowPercent)
					e.Graphics.DrawString(Position + "%", Font, Brushes.Black, 2, 1);
			}
			ControlPaint.DrawBorder3D(e.Graphics, area, BorderStyle3D);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				timer.Dispose();
			base.Dispose(disposing);
		}
	}
}

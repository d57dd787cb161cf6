/*
 * Draws custom artwork with anti-aliasing by supersampling. PaintImage handlers and subclass
 * overrides draw on a bitmap PPP times larger than the control, and LockedBits.SubSample turns
 * that into a control-sized image. The image is cached and drawn on every paint until
 * InvalidateImage discards it. Resizing and changes to BackColor or ForeColor discard it; focus
 * changes only repaint the overlay.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace SmartDeviceGUI.Controls
{
	public class AntiAliasedImageControl : Control
	{
		const int PPP = 2; // Pixels per pixel
		Bitmap image;

		protected override void Dispose(bool disposing)
		{
			if (disposing && image != null)
				image.Dispose();

			base.Dispose(disposing);
		}

		public void InvalidateImage()
		{
			if (image != null)
				image.Dispose();

			image = null;

			base.Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (image == null)
			{
				// Example: a 100×50 control gets a 200×100 drawing bitmap. Handlers receive that
				// full rectangle as ClipRectangle, not the real clip area.
				image = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb);

				using (Bitmap bigImage = new Bitmap(Width * PPP, Height * PPP, PixelFormat.Format32bppPArgb))
				using (Graphics big = Graphics.FromImage(bigImage))
				{
					// Create the initial background.
					big.Clear(this.BackColor);

					OnPaintImage(new PaintEventArgs(big, new Rectangle(0, 0, bigImage.Width, bigImage.Height)));

					LockedBits.SubSample(bigImage, image, PPP);
				}
			}

			e.Graphics.DrawImage(image, 0, 0);

			// The focus frame is drawn over the cached image on each paint rather than baked into
			// it. That is why focus changes call Invalidate and not InvalidateImage.
			if (this.Focused)
				using (Pen pen = new Pen(this.BackColor, 3))
					e.Graphics.DrawRectangle(pen, 4, 4, Width - 9, Height - 9);

			base.OnPaint(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.Invalidate();
			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.Invalidate();
			base.OnLostFocus(e);
		}

		public event PaintEventHandler PaintImage;

		protected virtual void OnPaintImage(PaintEventArgs e)
		{
			if (this.PaintImage != null)
				this.PaintImage(this, e);
		}

		protected override void OnResize(EventArgs e)
		{
			InvalidateImage ();
			base.OnResize(e);
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				InvalidateImage();
				base.BackColor = value;
			}
		}
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				InvalidateImage();
				base.ForeColor = value;
			}
		}
	}
}

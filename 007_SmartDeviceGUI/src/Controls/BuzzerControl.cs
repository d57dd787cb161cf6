/*
 * Draws a speaker symbol with sound waves onto the supersampled surface of AntiAliasedImageControl
 * while Buzzing is true; when it is false, only the background remains. Changing Buzzing discards
 * the cached image so the next paint redraws it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartDeviceGUI.Controls
{
	public class BuzzerControl : AntiAliasedImageControl
	{
		bool buzzing = true;

		public bool Buzzing
		{
			get
			{
				return buzzing;
			}
			set
			{
				if (value == buzzing)
					return;

				buzzing = value;

				InvalidateImage();
			}
		}

		protected override void OnPaintImage(PaintEventArgs e)
		{
			if (this.buzzing)
				DrawSpeaker(e.Graphics, BackColor, ForeColor, e.ClipRectangle);

			base.OnPaintImage(e);
		}

		static void DrawSpeaker(Graphics graphics, Color backColor, Color foreColor, Rectangle rect)
		{
			// Pen width scales with the smaller side using integer math: a 200×100 surface gives 2
			// * 100 / 38 = 5.
			int penWidth = 2 * Math.Min(rect.Width, rect.Height) / 38;

			using (Pen pen = new Pen(foreColor, penWidth))
			using (Brush b0 = new SolidBrush(backColor))
			{
				// Built from the rectangle before it shrinks. The polygon covers everything except
				// the wedge from the centre to the right corners, so filling it with the
				// background erases the circles outside that wedge and leaves right-facing arcs.
				Point[] fill = new Point[] { new Point(rect.Width / 2, rect.Height / 2),
												new Point(rect.Width, 0),
												new Point(0, 0),
												new Point(0, rect.Height),
												new Point(rect.Width, rect.Height) };

				rect.Inflate(-2 * penWidth, -2 * penWidth);

				Rectangle circle = rect;

				graphics.DrawEllipse(pen, circle);

				// Each inflate takes a sixth of the shrunk width off every side, which gives
				// circles of full, two-thirds and one-third size.
				circle.Inflate(-rect.Width / 6, -rect.Height / 6);

				graphics.DrawEllipse(pen, circle);

				circle.Inflate(-rect.Width / 6, -rect.Height / 6);

				graphics.DrawEllipse(pen, circle);

				graphics.FillPolygon(b0, fill);

				// Traced as one line: the cone from the left sixth out to the middle at full
				// height and back to its start, then the small box out to the left edge.
				Point[] shape = new Point[] { new Point(rect.Left + rect.Width / 6, rect.Top + rect.Height * 2 / 6),
												new Point(rect.Left + rect.Width / 6, rect.Top + rect.Height * 4 / 6),
												new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height),
												new Point(rect.Left + rect.Width / 2, rect.Top),
												new Point(rect.Left + rect.Width / 6, rect.Top + rect.Height * 2 / 6),
												new Point(rect.Left, rect.Top + rect.Height * 2 / 6),
												new Point(rect.Left, rect.Top + rect.Height * 4 / 6),
												new Point(rect.Left + rect.Width / 6, rect.Top + rect.Height * 4 / 6) };

				graphics.DrawLines(pen, shape);
			}
		}
	}
}

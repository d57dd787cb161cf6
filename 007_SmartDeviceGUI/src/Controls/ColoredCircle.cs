/*
 * Paints a filled ellipse in ForeColor across the clip rectangle, one pixel short at right and
 * bottom, before the base image painting runs.
 */
using System.Drawing;
using System.Windows.Forms;


namespace SmartDeviceGUI.Controls
{
	public partial class ColoredCircle : AntiAliasedImageControl
	{
		public ColoredCircle()
		{
			InitializeComponent();
		}

		protected override void OnPaintImage(PaintEventArgs pe)
		{
			using (Brush brush = new SolidBrush(this.ForeColor))
			{
				pe.Graphics.FillEllipse(brush, new Rectangle(0, 0, pe.ClipRectangle.Width-1, pe.ClipRectangle.Height-1));
			}
			base.OnPaintImage(pe);
			
		}


	}
}

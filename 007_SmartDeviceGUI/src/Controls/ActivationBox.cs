/*
 * Draws a pill-shaped on/off switch whose round knob slides between the left and right ends. A
 * click toggles Activated, which raises ActivatedChanged and starts a 10 ms timer. Each tick moves
 * x_slide one pixel toward the matching end stop and repaints, and the timer stops once the knob
 * arrives. The knob's gradient runs from GradDeactiveColor at the top to DeactiveColor at the
 * bottom, or to MouseDownColor while the mouse is pressed. The border uses FocusedBorderColor or
 * NormalBorderColor depending on focus. Every frame is drawn into an off-screen bitmap first and
 * then copied to the screen in one call.
 */
using System;


using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI.Controls
{
	public class ActivationBox : Control
	{
		#region Constructor
		public ActivationBox()
		{
			slideTimer.Tick += new EventHandler(slideTimerTick);
			slideTimer.Interval = 10;
		}

		#endregion

		#region Fields
		private Color focusedBorderColor = Color.Black;
		private Color normalBorderColor = Color.DimGray;

		private Color deactiveColor = Color.White;
		private Color activeColor = Color.LimeGreen;
		private Color outerBorderColor = Color.LightGray;

		private Color gradDeactiveColor = Color.Gainsboro;
		private Color mouseDownColor = Color.LightGray;


		/// <summary>
		/// The current on/off state; the knob position in x_slide follows it over several timer
		/// ticks.
		/// </summary>
		private bool activated = false;
		private bool mmouseDown = false;

		/// <summary>
		/// Knob offset in pixels from the left, kept between 0 and Width - Height. For example,
		/// with Width 60 and Height 20 it runs 0 to 40, which takes 40 ticks of about 10 ms.
		/// </summary>
		private int x_slide = 0;

		private Timer slideTimer = new Timer();

		/// <summary>
		/// The cached knob gradient, built on first paint and rebuilt when the pressed state
		/// changes.
		/// </summary>
		private Bitmap LinearGradient = null;
		#endregion

		#region Event Delegates
		public event EventHandler ActivatedChanged;
		#endregion

		#region Properties

		public bool Activated
		{
			get
			{
				return this.activated;
			}
			set
			{
				// The event fires and the timer starts on every set, so handlers already see the
				// new value when ActivatedChanged is raised.
				this.activated = value;
				
				OnActivatedChanged(EventArgs.Empty);

				if (!this.slideTimer.Enabled)
				{
					slideTimer.Enabled = true;
				}
			}
		}

		public Color MouseDownColor
		{
			get
			{
				return this.mouseDownColor;
			}
			set
			{
				if (value == this.mouseDownColor)
				{
					return;
				}

				this.mouseDownColor = value;
				base.Invalidate();
			}
		}
		public Color GradDeactiveColor
		{
			get
			{
				return this.gradDeactiveColor;
			}
			set
			{
				if (value == this.gradDeactiveColor)
				{
					return;
				}

				this.gradDeactiveColor = value;
				base.Invalidate();
			}
		}

		public Color DeactiveColor
		{
			get
			{
				return this.deactiveColor;
			}
			set
			{
				if (value == this.deactiveColor)
				{
					return;
				}

				this.deactiveColor = value;
				base.Invalidate();
			}
		}
		public Color ActiveColor
		{
			get
			{
				return this.activeColor;
			}
			set
			{
				if (value == this.activeColor)
				{
					return;
				}

				activeColor = value;
				base.Invalidate();
			}
		}

		public Color NormalBorderColor
		{
			get
			{
				return this.normalBorderColor;
			}
			set
			{
				if (value == this.normalBorderColor)
				{
					return;
				}

				this.normalBorderColor = value;

				base.Invalidate();
			}
		}
		public Color FocusedBorderColor
		{
			get
			{
				return this.focusedBorderColor;
			}
			set
			{
				if (value == this.focusedBorderColor)
				{
					return;
				}

				this.focusedBorderColor = value;

				base.Invalidate();
			}
		}

		public Color OuterBorderColor
		{
			get
			{
				return this.outerBorderColor;
			}
			set
			{
				if (value == this.outerBorderColor)
				{
					return;
				}

				outerBorderColor = value;
				base.Invalidate();
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Builds a 1-pixel-wide bitmap with one colour per row. Each channel moves linearly from
		/// the GradDeactiveColor value at row 0 toward the bottom colour. Each step value is the
		/// number of rows per unit of that channel.
		/// </summary>
		private Bitmap SetGradient()
		{
			// Step, how the Color-Value will be selected of each pixel.

			double stepR = (double)(this.Height - 1) / ((MMouseDown ? this.MouseDownColor.R : this.DeactiveColor.R) - this.GradDeactiveColor.R);
			double stepG = (double)(this.Height - 1) / ((MMouseDown ? this.MouseDownColor.G : this.DeactiveColor.G) - this.GradDeactiveColor.G);
			double stepB = (double)(this.Height - 1) / ((MMouseDown ? this.MouseDownColor.B : this.DeactiveColor.B) - this.GradDeactiveColor.B);

			// Gradient-Image
			Bitmap linearGradient = new Bitmap(1, this.Height - 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			// Step for each pixel & setting the color for the pixel.
			for (int y = 0; y < this.Height - 1; y++)
			{
				// Example: Height 21 gives 20 rows. GradDeactiveColor R is 220 (Gainsboro) and
				// DeactiveColor R is 255 (White), so stepR = 20/35 ≈ 0.571. Row 10 gives 220 + 17
				// = 237. The clamp keeps each result within 0 to 255.
				int r = Math.Max(Math.Min(this.GradDeactiveColor.R + (int)(y / stepR), 255), 0);
				int g = Math.Max(Math.Min(this.GradDeactiveColor.G + (int)(y / stepG), 255), 0);
				int b = Math.Max(Math.Min(this.GradDeactiveColor.B + (int)(y / stepB), 255), 0);

				Color color = Color.FromArgb(r, g, b);
				linearGradient.SetPixel(0, y, color);
			}

			return linearGradient;
		}

		/// <summary>
		/// Moves the knob one pixel per tick toward 0 when off, or toward Width - Height when on.
		/// The timer is disabled on the tick that finds the knob already at its stop.
		/// </summary>
		private void slideTimerTick(object sender, EventArgs e)
		{
			if (!this.Activated)
			{
				if (this.x_slide == 0)
				{
					this.slideTimer.Enabled = false;
				}
				else
				{
					this.x_slide--;
				}
			}
			else
			{
				if (this.x_slide >= this.Width - this.Height)
				{
					this.slideTimer.Enabled = false;
				}
				else
				{
					this.x_slide++;
				}
			}

			base.Invalidate();
		}
		#endregion

		#region Protected

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.slideTimer.Dispose();
			}

			base.Dispose(disposing);
		}
		
		protected void OnActivatedChanged(EventArgs e)
		{
			if (this.ActivatedChanged != null)
			{
				ActivatedChanged(this, e);
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			MMouseDown = true;
			base.OnMouseDown(e);
		}

		/// <summary>
		/// The pressed state controls which bottom colour SetGradient uses.
		/// </summary>
		public bool MMouseDown
		{
			get
			{
				return this.mmouseDown;
			}
			private set
			{
				if (value == mmouseDown)
				{
					return;
				}

				this.mmouseDown = value;
				// The gradient is rebuilt here only if one already exists; otherwise OnPaint
				// builds it lazily on its first run.
				if (this.LinearGradient != null)
				{
					this.LinearGradient = this.SetGradient();
				}

				base.Invalidate();
			}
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

		/// <summary>
		/// The control takes focus first, so the repaint caused by toggling draws the focused
		/// border colour.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.Focus();
			Activated = !Activated;
			// An info log line with the name and new state is written only for controls that have
			// a non-empty Name.
			if (this.Name != null && Name.Length > 0)
			{
				Evlevex.Logger.Write("GUI", Evlevex.Logger.LogLevel.LogInfo, Name + ": " + Activated.ToString());
			}
			base.OnClick(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			MMouseDown = false;
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{

			if (this.LinearGradient == null)
			{
				this.LinearGradient = this.SetGradient();
			}

			using (Image backBuffer = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
			using (Graphics gr = Graphics.FromImage(backBuffer))
			using (Pen border = new Pen(Focused ? this.FocusedBorderColor : this.NormalBorderColor))
			using (Pen normalBorder = new Pen(this.OuterBorderColor))
			using (Brush gradientBrush = new TextureBrush(this.LinearGradient))
			using (Brush baseColorBrush = new SolidBrush(this.BackColor))
			using (Brush buttonColorBrush = new SolidBrush(Enabled == true ? (Activated ? this.ActiveColor : this.DeactiveColor) : Color.LightGray))
			using (Brush fontBrush = new SolidBrush(this.ForeColor))
			{
				gr.FillRectangle(baseColorBrush, pe.ClipRectangle);

				//Left Arc
				gr.FillEllipse(buttonColorBrush, 0, 0, Height - 2, Height - 1);
				gr.DrawEllipse(border, 0, 0, Height, Height - 1);

				//Right Arc
				gr.FillEllipse(buttonColorBrush, Width - Height + 1, 0, Height - 2, Height - 1);
				gr.DrawEllipse(border, Width - Height - 1, 0, Height, Height - 1);

				//Middle
				gr.FillRectangle(buttonColorBrush, Height / 2, 1, Width - Height, Height - 1);
				gr.DrawLine(border, Height / 2, 0, Width - Height / 2, 0);
				gr.DrawLine(border, Height / 2, Height - 1, Width - Height / 2, Height - 1);

				// The TextureBrush tiles the 1-pixel-wide gradient bitmap horizontally, so each
				// row of the knob takes that row's colour. The knob's left edge is placed at
				// x_slide + 2.
				gr.FillEllipse(gradientBrush, x_slide + 2, 2, Height - 5, Height - 5);
				gr.DrawEllipse(normalBorder, x_slide + 2, 2, Height - 5, Height - 5);
				gr.DrawEllipse(border, x_slide + 3, 3, Height - 7, Height - 7);

				base.OnPaint(new PaintEventArgs(gr, pe.ClipRectangle));
				pe.Graphics.DrawImage(backBuffer, 0, 0);
			}

			base.OnPaint(pe);
		}
		/// <summary>
		/// Left empty so the background is not erased separately. OnPaint already fills the clip
		/// rectangle inside the back buffer before copying it to the screen.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{

		}
		#endregion
	}
}

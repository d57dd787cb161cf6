/*
 * Draws a bar chart with a grid, labelled X and Y axes and gradient-filled bars of random height.
 * Each paint builds the picture on an off-screen bitmap in this order: grid, axes, bars, then any
 * Paint handlers. It then copies the bitmap to the screen with one DrawImage. AxisXMarginLpx is
 * the left offset of the Y axis, and AxisYMarginLpx is the distance of the X axis above the bottom
 * edge. Every setter except FillStyle skips equal values and otherwise invalidates, so the whole
 * picture is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace SmartDeviceGUI.Controls
{
	public class BVMDiagram : System.Windows.Forms.Control
	{
        public enum RegionFillStyle { SolidColor, LinearGradient };
        public enum LinearGradientDirection { Horizontal, Vertical };

        /// <summary>
        /// nx and ny hold the number of ticks drawn on the X and Y axes by the last paint.
        /// </summary>
        private int nx;
        private int ny;
        private RegionFillStyle fillStyle;
        private int stapelsAmount;

		private Color backColorGrad2 = Color.White;
		private Color fontAxesColor = Color.Black;
		private Color gridColor = Color.DarkGray;
		private float gridLineThickness = 1.7f;
		private int gridSquareWithpx = 30;  // grid square width and height in pixels.
		private int gridSquareHeightpx = 30;
        private int scaleWidthPxl = 30;   // scale's width and height in pixels
        private int scaleHeightPxl = 30;
        private double axisXScaleValue = 10; // scale's value
        private double axisYScaleValue = 1;
		private int axisXMarginLpx = 30;
		private int axisYMarginLpx = 22;
		private string axisXLabel = "[LabelX]";
        private int[] axisXLabelPos = new int[]{20, 20};  // 2 values - X position and Y position in pixels
        private string axisYLabel = "[LabelY]";
        private int[] axisYLabelPos = new int[] { 20, 20 };
        private bool showScaleValues = true;
        private Color backColorGrad = Color.White;
        private int stapelWidth = 10;

		public BVMDiagram()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Unlike the other setters, this one neither skips equal values nor defers: Refresh
        /// repaints at once.
        /// </summary>
        public RegionFillStyle FillStyle
        {
            get { return fillStyle; }
            set
            {
                fillStyle = value;
                Refresh();
            }
        }
        /// <summary>
        /// Number of bars drawn; zero or a negative value draws none.
        /// </summary>
        public int StapelsAmount
        {
            get { return stapelsAmount; }
            set
            {
                if (value == stapelsAmount)
                    return;

                stapelsAmount = value;

                Invalidate();
            }
        }
        public int StapelWidth
        {
            get { return stapelWidth; }
            set
            {
                if (value == stapelWidth)
                    return;

                stapelWidth = value;

                Invalidate();
            }
        }

        public Color BackColorGrad
        {
            get { return backColorGrad; }
            set
            {
                if (value == backColorGrad)
                    return;
                backColorGrad = value;

                Invalidate();
            }
        }
		
		public Color BackColorGrad2
		{
			get	{ return backColorGrad2; }
			set
			{
				if (value == backColorGrad2)
					return;
				backColorGrad2 = value;

				Invalidate();
			}
		}
		
		public Color FontAxesColor
		{
			get { return fontAxesColor; }
			set
			{
				if (value == fontAxesColor)
					return;
				fontAxesColor = value;

				Invalidate();
			}
		}
		
		public Color GridColor
		{
			get { return gridColor; }
			set
			{
				if (value == gridColor)
					return;
				gridColor = value;

				Invalidate();
			}
		}
		
		public float GridLineThickness
		{
			get { return gridLineThickness; }
			set
			{
				if (value == gridLineThickness)
					return;
				gridLineThickness = value;

				Invalidate();
			}
		}
		
		public bool ShowScaleValues
		{
			get { return showScaleValues; }
			set
			{
				if (value == showScaleValues)
					return;

				showScaleValues = value;

				Invalidate();
			}
		}

        public int ScaleWidthPxl
        {
            get { return scaleWidthPxl; }
            set
            {
                if (value == scaleWidthPxl)
                    return;
                scaleWidthPxl = value;

                Invalidate();
            }
        }

        public int ScaleHeightPxl
        {
            get { return scaleHeightPxl; }
            set
            {
                if (value == scaleHeightPxl)
                    return;
                scaleHeightPxl = value;

                Invalidate();
            }
        }

		public int GridSquareWidthpx
		{
			get { return gridSquareWithpx; }
			set
			{
				if (value == gridSquareWithpx)
					return;
				gridSquareWithpx = value;

				Invalidate();
			}
		}
		
		public int GridSquareHeightpx
		{
			get { return gridSquareHeightpx; }
			set
			{
				if (value == gridSquareHeightpx)
					return;
				gridSquareHeightpx = value;

				Invalidate();
			}
		}

        public int AxisXMarginLpx
        {
            get { return axisXMarginLpx; }
            set
            {
                if (value == axisXMarginLpx)
                    return;
                axisXMarginLpx = value;

                Invalidate();
            }
        }

        public int AxisYMarginLpx
        {
            get { return axisYMarginLpx; }
            set
            {
                if (value == axisYMarginLpx)
                    return;
                axisYMarginLpx = value;

                Invalidate();
            }
        }

        public double AxisXScaleValue
        {
            get { return axisXScaleValue; }
            set
            {
                if (value == axisXScaleValue)
                    return;
                axisXScaleValue = value;

                Invalidate();
            }
        }

        public double AxisYScaleValue
        {
            get { return axisYScaleValue; }
            set
            {
                if (value == axisYScaleValue)
                    return;
                axisYScaleValue = value;

                Invalidate();
            }
        }

        public string AxisXLabel
        {
            get { return axisXLabel; }
            set
            {
                if (value == axisXLabel)
                    return;
                axisXLabel = value;

                Invalidate();
            }
        }

        /// <summary>
        /// The equality check compares array references. Changing elements of the current array in
        /// place therefore does not repaint; assign a new array instead.
        /// </summary>
        public int[] AxisXLabelPos
        {
            get { return axisXLabelPos; }
            set
            {
                if (value == axisXLabelPos)
                    return;
                axisXLabelPos = value;

                Invalidate();
            }
        }

        public string AxisYLabel
        {
            get { return axisYLabel; }
            set
            {
                if (value == axisYLabel)
                    return;
                axisYLabel = value;

                Invalidate();
            }
        }
        public int[] AxisYLabelPos
        {
            get { return axisYLabelPos; }
            set
            {
                if (value == axisYLabelPos)
                    return;
                axisYLabelPos = value;

                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Bitmap imageToFillRegion = null;

            using (Image tempImage = new Bitmap(Width, Height, PixelFormat.Format32bppPArgb))
            using (Graphics graphics = Graphics.FromImage(tempImage))
            {
                // Create the initial background.
                graphics.Clear(this.BackColor);

                DrawGridLines(graphics, GridSquareWidthpx, GridSquareHeightpx);

                DrawXAxis(graphics);
                DrawYAxis(graphics);

                // Per channel, this is ScaleWidthPxl pixels per unit of difference between
                // BackColorGrad and BackColor. If the two channels are equal, the double division
                // gives infinity, and that channel stays at the BackColorGrad2 value across the
                // bar.
                double pixelsToColorR = (double)this.ScaleWidthPxl / (this.BackColorGrad.R - this.BackColor.R);
                double pixelsToColorG = (double)this.ScaleWidthPxl / (this.BackColorGrad.G - this.BackColor.G);
                double pixelsToColorB = (double)this.ScaleWidthPxl / (this.BackColorGrad.B - this.BackColor.B);

                // A single row StapelWidth pixels wide. The texture brush repeats it down the bar,
                // which makes a horizontal gradient.
                imageToFillRegion = new Bitmap(StapelWidth, 1, PixelFormat.Format32bppPArgb);

                for (int i = 0; i < this.StapelWidth; i++)
                {
                    // Example: BackColor.R 0, BackColorGrad.R 255 and ScaleWidthPxl 30 give about
                    // 0.118 pixels per step. At i = 3, (int)(3 / 0.118) = 25 is added to
                    // BackColorGrad2.R, then clamped to 0..255. A negative difference darkens the
                    // channel instead.
                    int r = Math.Max(Math.Min(this.BackColorGrad2.R + (int)(i / pixelsToColorR), 255), 0);
                    int g = Math.Max(Math.Min(this.BackColorGrad2.G + (int)(i / pixelsToColorG), 255), 0);
                    int b = Math.Max(Math.Min(this.BackColorGrad2.B + (int)(i / pixelsToColorB), 255), 0);

                    Color newColor = Color.FromArgb(r, g, b);
                    imageToFillRegion.SetPixel(i, 0, newColor);
                }


                // A new Random is created on each paint, so bar heights change on every repaint,
                // including repaints caused by property setters.
                Random rnd = new Random();
                // The first bar's left edge is AxisXMarginLpx - 20 + ScaleWidthPxl, which is 30 -
                // 20 + 30 = 40 with defaults. Each later bar moves one ScaleWidthPxl to the right.
                int curPos = this.AxisXMarginLpx - 20;
                for (int n = 1; n <= this.StapelsAmount; n++)
                {
                    curPos += this.ScaleWidthPxl;

                    // The bar top lies 0..199 pixels below the top edge, and the bar reaches down
                    // to the X axis line at Height - AxisYMarginLpx.
                    int randH = rnd.Next(200);
                    Rectangle rect = new Rectangle(curPos, randH, this.StapelWidth, Height - AxisYMarginLpx - randH);

                    using (Pen pen = new Pen(Color.Blue, 1))
                        graphics.DrawRectangle(pen, rect);

                    // TextureBrush tiles from the drawing origin, not from rect. The gradient's
                    // starting point inside each bar therefore depends on curPos modulo
                    // StapelWidth.
                    using (Brush br = new TextureBrush(imageToFillRegion))
                        graphics.FillRectangle(br, rect);
                }

                // Paint event handlers receive the off-screen Graphics. Whatever they draw lands
                // on top of the bars and is included in the single copy below.
                base.OnPaint(new PaintEventArgs(graphics, pe.ClipRectangle));

                //all drawing operations have been made to tempImage
                //write to PaintEventArgs.Graphics
                pe.Graphics.DrawImage(tempImage, 0, 0);
            }

        }

        /// <summary>
        /// Left empty because OnPaint covers the whole surface with tempImage, so a separate
        /// background erase would only add an extra pass.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        void DrawGridLines(Graphics gf, int deltaX, int deltaY)
        {
            int sh = this.Height;
            int sw = this.Width;

            // рисуем решетку базовым цветом
            using (Pen pen = new Pen(this.GridColor, this.GridLineThickness))
            {
                int crntpos = AxisXMarginLpx;

                // сначала горизонтальные линии
                int crntYpos = sh - AxisYMarginLpx;
                // Horizontal lines start at the X axis and step up by deltaY while they are above
                // the top edge, running from the Y axis to the right edge. The deltaY check stops
                // a zero step from looping forever.
                while (crntYpos > 0 && deltaY != 0)
                {
                    gf.DrawLine(pen, crntpos, crntYpos, sw, crntYpos);
                    crntYpos -= deltaY;
                }

                // теперь вертикальные
                while (crntpos <= sw && deltaX != 0)
                {
                    // Vertical lines start on the Y axis and step right by deltaX up to and
                    // including the right edge, each running from the top down to the X axis.
                    gf.DrawLine(pen, crntpos, 0, crntpos, Height - AxisYMarginLpx);
                    crntpos += deltaX;
                }
            }
        }

        private void DrawXAxis(Graphics g)
        {
            int CurrentPosition = this.AxisXMarginLpx;
            double CurrentValue = 0;

            using (SolidBrush BrushAxisFont = new SolidBrush(this.FontAxesColor))
            using (Pen PenAxis = new Pen(this.FontAxesColor, 2))
            {
                // Draw X Axis
                g.DrawLine(PenAxis, this.AxisXMarginLpx, this.Height - this.AxisYMarginLpx,
                    this.AxisXMarginLpx + Width, this.Height - this.AxisYMarginLpx);

                // The position steps before each tick is drawn, so the first tick is one
                // ScaleWidthPxl right of the Y axis. Example: Width 300, margin 30 and step 30
                // give ticks at 60, 90, ..., 270, stopping once the position reaches 270, so nx =
                // 8.
                nx = 0;
                while (CurrentPosition < Width - this.AxisXMarginLpx && this.ScaleWidthPxl != 0)
                {
                    CurrentPosition = CurrentPosition + this.ScaleWidthPxl;
                    g.DrawLine(PenAxis, CurrentPosition, this.Height - this.AxisYMarginLpx, CurrentPosition, this.Height - this.AxisYMarginLpx + 5);

                    if (this.ShowScaleValues == true)
                    {
                        // Tick k shows k × AxisXScaleValue rounded to a whole number. Its text is
                        // shifted by GridSquareWidthpx / 2 - 20 from the tick, which is -5 with
                        // the defaults.
                        CurrentValue = CurrentValue + this.AxisXScaleValue;
                        g.DrawString(Math.Round(CurrentValue).ToString(), this.Font, BrushAxisFont,
                            CurrentPosition - 20 + this.GridSquareWidthpx / 2, this.Height - this.AxisYMarginLpx + 7);
                    }
                    nx += 1;
                }

                // The X label position counts back from the right and bottom edges. The Y label
                // instead uses AxisYLabelPos as absolute coordinates.
                g.DrawString(this.AxisXLabel, this.Font, BrushAxisFont, Width - this.AxisXLabelPos[0], Height - this.AxisXLabelPos[1]);
            }
        }

        private void DrawYAxis(Graphics g)
        {
            // Counting starts one pixel below the X axis and steps up before each tick is drawn.
            // Example: Height 200 and margin 22 start at 179 and draw ticks at 149, 119, 89, 59
            // and 29. The last one is drawn because 59 still passed the > 40 test, so ny = 5.
            int CurrentPosition = this.Height - this.AxisYMarginLpx + 1;
            double CurrentValue = 0;

            using (StringFormat StringFormatString = new StringFormat())
            using (SolidBrush BrushAxisFont = new SolidBrush(this.FontAxesColor))
            using (Pen PenAxis = new Pen(this.FontAxesColor, 2))
            {
                StringFormatString.Alignment = StringAlignment.Near;

                // Draw Y Axis
                g.DrawLine(PenAxis, this.AxisXMarginLpx, this.Height - this.AxisYMarginLpx,
                    this.AxisXMarginLpx, 0);

                ny = 0;
                while (CurrentPosition > 40)
                {
                    CurrentPosition = CurrentPosition - this.ScaleHeightPxl;
                    g.DrawLine(PenAxis, this.AxisXMarginLpx, CurrentPosition, this.AxisXMarginLpx - 5,
                        CurrentPosition);

                    if (this.ShowScaleValues == true)
                    {
                        CurrentValue = CurrentValue + this.AxisYScaleValue;
                        // Y values keep one decimal; with AxisYScaleValue 0.5 the ticks read 0.5,
                        // 1, 1.5 and so on. The text sits 30 pixels left of the axis and 7 pixels
                        // above its tick.
                        g.DrawString(Math.Round(CurrentValue, 1).ToString(), this.Font, BrushAxisFont,
                            this.AxisXMarginLpx - 30, CurrentPosition - 7, StringFormatString);
                    }
                    ny += 1;
                }

                g.DrawString(this.AxisYLabel, this.Font, BrushAxisFont, this.AxisYLabelPos[0], this.AxisYLabelPos[1]);
            }
        }
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; base.Dispose runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#endregion
	

	}
}

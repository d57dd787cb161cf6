namespace SmartDeviceGUI.Controls
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Collections.Generic;

    using System.Windows.Forms;

    using System.ComponentModel;

    /// <summary>
    ///  Displays a scale Axis in the Graphs
    /// </summary>
    public class ScaleAxis : Control
    {
        /// <summary>
        /// The Drawing Style of the Line
        /// </summary>
        private DashStyle dashStyle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  The color used to paint the text
        /// </summary>
        private System.Drawing.Color textColor = Color.Black;

        /// <summary>
        /// The Text associated with each division
        /// </summary>
        private List<string> divText = new List<string>();

        /// <summary>
        /// basic Constructor
        /// </summary>
        public ScaleAxis()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets Divisions.
        /// Number of Divisions on the Scale
        /// </summary>
        public int Divisions
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets DashStyle.
        /// the Drawing Style of the Line
        /// </summary>
        public DashStyle DashStyle
        {
            get
            {
                return this.dashStyle;
            }

            set
            {
                // No repaint is triggered here, so the new style appears on the next paint.
                this.dashStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets DivText.
        /// The Text associated with each division
        /// </summary>
        public List<string> DivText
        {
            get
            {
                return this.divText;
            }

            set
            {
                this.divText = value;
                // Assigning a new list repaints, but changing items inside the current list does
                // not. Call Invalidate after editing it in place.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets TextColor.
        ///  the color used to paint the text
        /// </summary>
        public Color TextColor
        {
            get
            {
                return this.textColor;
            }

            set
            {
                // No repaint is triggered here either, so the new colour appears on the next
                // paint.
                this.textColor = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether YAxis.
        ///  returns true if this is a vertial axis with divisions counting from the bottom
        /// </summary>
        private bool YAxis
        {
            get
            {
                // Orientation comes from shape alone: a control taller than it is wide is drawn as
                // a vertical axis counted from the bottom. A square control is treated as
                // horizontal.
                return this.Height > this.Width;
            }
        }

        /// <summary>
        /// Gets the total Length of the Line in pixels
        /// </summary>
        private int lineLength
        {
            get
            {
                return this.YAxis ? this.Height : this.Width;
            }
        }

        /// <summary>
        /// Gets the distance in Pixels between two divisions
        /// </summary>
        private double pixPerDiv
        {
            get
            {
                // Floating division spreads the leftover pixels across all ticks instead of piling
                // them on the last one. Every pixel figure below derives from this value, so
                // Divisions must be set before painting for ticks to appear.
                return (double)this.lineLength / this.Divisions;
            }
        }

        /// <summary>
        /// Get the Pixel for a division
        /// </summary>
        /// <param name="div"> Division value</param>
        /// <returns> distance from the left or bottom in pixels</returns>
        public int GetDivPixel(int div)
        {
            // Rounding is biased toward the origin end of the axis. Vertical: Height 100 and
            // Divisions 4 give pixPerDiv 25, so div 1 becomes (int)(25 - 0.5) = 24 and then 99 -
            // 24 = 75, counted up from the bottom row. Horizontal: Width 200 and Divisions 3 give
            // div 1 as (int)(66.67 + 0.5) = 67.
            int pix = (int)((this.pixPerDiv * div) + (this.YAxis ? -0.5 : 0.5));
            return this.YAxis ? (this.Height - 1) - pix : pix;
        }

        #region overrides

        /// <summary>
        /// OnPaint override method
        /// </summary>
        /// <param name="pe"> paint event args</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The whole axis is drawn into an off-screen ARGB bitmap and copied in one DrawImage.
            // This keeps ticks and labels from flickering while they are drawn piece by piece.
            using (Image buffer = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(buffer))
                {
                    g.Clear(this.BackColor);
                    using (Pen p = new Pen(this.ForeColor, 1))
                    {
                        using (StringFormat sf = new StringFormat())
                        {
                            using (SolidBrush sb = new SolidBrush(this.TextColor))
                            {
                                // Defaults describe the vertical case: a line down the right edge,
                                // with ticks pointing left into the label area.
                                int x1 = this.Width - 1;
                                int y1 = 0;
                                int x2 = x1;
                                int y2 = this.Height - 1;
                                sf.Alignment = StringAlignment.Near;
                                if (!this.YAxis)
                                {
                                    // The horizontal axis lies along the top row, and ticks and
                                    // labels hang below it.
                                    x1 = 0;
                                    y1 = y2 = 0;
                                    x2 = this.Width - 1;
                                }

                                p.DashStyle = this.DashStyle;
                                g.DrawLine(p, x1, y1, x2, y2);
                                if (this.YAxis)
                                {
                                    if (this.Text != null && this.Text.Length > 0)
                                    {
                                        g.DrawString(this.Text, this.Font, sb, 0, 0, sf);
                                    }

                                    // Ticks start at 1, so the origin itself (division 0) never
                                    // gets a tick or a label. With Divisions at zero or below, no
                                    // ticks are drawn.
                                    for (int i = 1; i <= this.Divisions; i++)
                                    {
                                        // This matches GetDivPixel's vertical rounding, so ticks
                                        // line up with points that callers place through that
                                        // method.
                                        int y = y2 - (int)((this.pixPerDiv * i) - 0.5);
                                        g.DrawLine(p, x1, y, x1 - 4, y);
                                        // DivText may be shorter than Divisions, and entries may
                                        // be null. Missing or null labels are simply skipped, and
                                        // DivText[i - 1] labels tick i.
                                        if (this.divText.Count >= i && this.divText[i - 1] != null)
                                        {
                                            // The label is centred vertically on its tick by
                                            // subtracting half its measured height. It is drawn
                                            // from x = 0, to the left of the axis line.
                                            g.DrawString(this.divText[i - 1], this.Font, sb, 0, y - (g.MeasureString(this.divText[i - 1], this.Font).Height / 2), sf);
                                        }
                                    }
                                }
                                else
                                {
                                    if (this.Text != null && this.Text.Length > 0)
                                    {
                                        // On a horizontal axis the caption is right-aligned near
                                        // the top-right corner, 2 pixels in from each edge.
                                        g.DrawString(this.Text, this.Font, sb, this.Width - g.MeasureString(this.Text, this.Font).Width - 2, 2, sf);
                                    }

                                    for (int i = 1; i <= this.Divisions; i++)
                                    {
                                        // This matches GetDivPixel's horizontal rounding (+0.5),
                                        // held to the last column so the final tick stays visible.
                                        int x = System.Math.Min(x2, x1 + (int)((this.pixPerDiv * i) + 0.5));
                                        g.DrawLine(p, x, y1, x, y1 + 4);
                                        if (this.divText.Count >= i && this.divText[i - 1] != null)
                                        {
                                            // The label is centred horizontally under its tick and
                                            // placed 6 pixels below the line, which clears the
                                            // 4-pixel tick.
                                            g.DrawString(this.divText[i - 1], this.Font, sb, x - (g.MeasureString(this.divText[i - 1], this.Font).Width / 2), y1 + 6, sf);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Base painting, and any Paint handlers, draw onto the buffer graphics, so
                    // their output is included in the single blit that follows.
                    base.OnPaint(new PaintEventArgs(g, pe.ClipRectangle));
                    pe.Graphics.DrawImage(buffer, 0, 0);
                }
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills every pixel of the buffer, including the background.
        /// Letting the base class erase first would only cause flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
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
    }
}

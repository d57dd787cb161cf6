/*
 * Draws a Windows Forms chart surface: a shaded plot area, a dashed grid, and X and Y axes with
 * tick marks, numeric or time-formatted scale labels and axis captions. Every paint renders into
 * an off-screen bitmap in a fixed order (background, grid, X axis, Y axis, then the base Paint
 * event on the bitmap's Graphics) and copies the result to the screen in one step. All three
 * drawing methods read the same layout properties, and most setters call Invalidate so that a
 * change appears on the next repaint. The axis routines count the ticks they drew into Nx and Ny,
 * so those values are only current after a paint has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;

namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// Positions are in pixels and scale steps in data units; the plot area lies right of
    /// AxisYLeftMarginPxl and above AxisXBottomMarginPxl.
    /// </summary>
    public class GraphPlot : Control
    {
        #region privat members

        private List<Point> actualCurve = new List<Point>();
        private Color curveColor = Color.Black;
        private Color fontAxesColor = Color.Black;
        private Color fontYAxisColor = Color.Black;
        private Color gridColor = Color.DarkGray;
        private Color focusedBorderColor = Color.Black;
        private Color graphAreaColor = Color.White;
        /// <summary>
        /// Pen width in pixels for the dashed grid lines.
        /// </summary>
        private float gridLineThickness = 1.7f;
        /// <summary>
        /// Horizontal grid spacing in pixels, which is also the distance between X-axis ticks and
        /// their labels.
        /// </summary>
        private int gridSquareWithpx = 30;
        /// <summary>
        /// Pixels subtracted from each X tick position to place the left edge of its label, so the
        /// text sits to the left of the tick.
        /// </summary>
        private int scaleTextLeftMargin = 55;
        private int gridSquareHeightpx = 20;
        /// <summary>
        /// Data units added per X tick; with the default s time scale these are seconds.
        /// </summary>
        private double axisXScaleValue = 10.0;
        /// <summary>
        /// Data units added per Y tick.
        /// </summary>
        private double axisYScaleValue = 5.0;
        /// <summary>
        /// Backs AxisYLeftMarginPxl: the gap in pixels from the left edge to the vertical axis.
        /// </summary>
        private int axisXMarginLpx = 30;
        /// <summary>
        /// Backs AxisXBottomMarginPxl: the gap in pixels from the bottom edge to the horizontal
        /// axis.
        /// </summary>
        private int axisYMarginLpx = 22;
        private string axisXLabel = "[LabelX]";
        /// <summary>
        /// Offset of the X caption measured back from the right and bottom edges, so {dx, dy}
        /// places it at (Width - dx, Height - dy).
        /// </summary>
        private int[] axisXLabelPos = {20, 20};
        private string axisYLabel = "[LabelY]";
        /// <summary>
        /// Absolute top-left position of the Y caption, measured from the control's top-left
        /// corner.
        /// </summary>
        private int[] axisYLabelPos = {20, 20};
        private bool autoScale = true;
        private bool showXScaleValues = true;
        private bool showYScaleValues = true;
        /// <summary>
        /// Y label precision, which NumericStringFormatProvider turns into AxisYNumericFormat.
        /// </summary>
        private decimal axisYScaleValueResolution = 1;
        /// <summary>
        /// Composite format applied to every Y scale label.
        /// </summary>
        private string AxisYNumericFormat = "{0:0}";
        public string AxisXNumericFormat = "{0:0}";
        /// <summary>
        /// Backs YOffsetValue: the value to which AxisYScaleValue is added before the first Y label
        /// is drawn.
        /// </summary>
        private double scaleYMinVal = 0; // for vertical axix
        /// <summary>
        /// Value printed under the first X tick.
        /// </summary>
        private double scaleXMinVal = 0; // for horizontal axix
        /// <summary>
        /// Captured at construction and used for all scale labels, so later changes to the thread
        /// culture do not affect this control.
        /// </summary>
        private CultureInfo setCulture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Element [0] shifts X labels right in pixels; element [1] is their vertical distance
        /// below the axis.
        /// </summary>
        private int[] scaleXPosOffSet = new int[2];
        /// <summary>
        /// Element [0] is how far left of the axis Y labels start; element [1] raises Y labels in
        /// pixels above their tick.
        /// </summary>
        private int[] scaleYPosOffSet = new int[2];
        /// <summary>
        /// Chooses how DrawXAxis formats X values, each of which it treats as a number of seconds.
        /// </summary>
        public TimeScaleTypeEnum TimeScaleType = TimeScaleTypeEnum.s; // default value

        #endregion

        /// <summary>
        /// Raised through OnSendScaleValues with a sender, an X scale value and a Y scale value.
        /// </summary>
        public event Action<object, double, double> SendScaleValues;

        public GraphPlot()
        {
            // Creates the components container that Dispose releases.
            InitializeComponent();

            // Needed here because the AxisYScaleValueResolution setter returns early for the
            // default of 1, so it would never build the format for the starting value.
            AxisYNumericFormat = Utils.NumericStringFormatProvider.GetNumericFormat((double) AxisYScaleValueResolution);
        }

        #region Public Properties

        /// <summary>
        /// Number of X ticks drawn by the last DrawXAxis call.
        /// </summary>
        public int Nx { get; private set; }

        /// <summary>
        /// Number of Y ticks drawn by the last DrawYAxis call.
        /// </summary>
        public int Ny { get; private set; }

        /// <summary>
        /// A change rebuilds AxisYNumericFormat but does not call Invalidate, so the Y labels pick
        /// it up on the next paint.
        /// </summary>
        public decimal AxisYScaleValueResolution
        {
            set
            {
                if (value == axisYScaleValueResolution) return;
                axisYScaleValueResolution = value;
                AxisYNumericFormat = Utils.NumericStringFormatProvider.GetNumericFormat((double) value);
            }
            get { return axisYScaleValueResolution; }
        }

        /// <summary>
        /// Each appearance setter from here on ignores an unchanged value and otherwise stores it
        /// and calls Invalidate, which schedules OnPaint to redraw the whole control.
        /// </summary>
        public Color CurveColor
        {
            set
            {
                if (value == curveColor) return;
                curveColor = value;
                Invalidate();
            }
            get { return curveColor; }
        }

        /// <summary>
        /// Used for the axis lines, ticks, X scale labels and X caption.
        /// </summary>
        public Color AxesColor
        {
            set
            {
                if (value == fontAxesColor) return;
                fontAxesColor = value;
                Invalidate();
            }
            get { return fontAxesColor; }
        }

        /// <summary>
        /// Brush colour for the Y scale labels and Y caption; the Y axis line and ticks still use
        /// AxesColor.
        /// </summary>
        public Color FontYAxisColor
        {
            set
            {
                if (value == fontYAxisColor) return;
                fontYAxisColor = value;
                Invalidate();
            }
            get { return fontYAxisColor; }
        }

        public Color GridColor
       {
            set
            {
                if (value == gridColor) return;
                gridColor = value;
                Invalidate();
            }
            get { return gridColor; }
        }

        public Color FocusedBorderColor
        {
            set
            {
                if (value == focusedBorderColor) return;
                focusedBorderColor = value;
                Invalidate();
            }
            get { return focusedBorderColor; }
        }

        public Color GraphAreaColor
        {
            set
            {
                if (value == graphAreaColor) return;
                graphAreaColor = value;
                Invalidate();
            }
            get { return graphAreaColor; }
        }

        public float GridLineThickness
        {
            set
            {
                if (value == gridLineThickness) return;
                gridLineThickness = value;
                Invalidate();
            }
            get { return gridLineThickness; }
        }

        public bool AutoScale
        {
            set
            {
                if (value == autoScale) return;
                autoScale = value;
                Invalidate();
            }
            get { return autoScale; }
        }

        /// <summary>
        /// The setter compares array references, so changing elements of the current array and
        /// assigning it again returns early without Invalidate.
        /// </summary>
        public int[] ScaleXPosOffSet
        {
            set
            {
                if (value == scaleXPosOffSet) return;
                scaleXPosOffSet = value;
                Invalidate();
            }
            get { return scaleXPosOffSet; }
        }

        public int[] ScaleYPosOffSet
        {
            set
            {
                if (value == scaleYPosOffSet) return;
                scaleYPosOffSet = value;
                Invalidate();
            }
            get { return scaleYPosOffSet; }
        }

        public bool ShowXScaleValues
        {
            set
            {
                if (value == showXScaleValues) return;
                showXScaleValues = value;
                Invalidate();
            }
            get { return showXScaleValues; }
        }

        public bool ShowYScaleValues
        {
            set
            {
                if (value == showYScaleValues) return;
                showYScaleValues = value;
                Invalidate();
            }
            get { return showYScaleValues; }
        }

        public int ScaleTextLeftMargin
        {
            set
            {
                if (value == scaleTextLeftMargin) return;
                scaleTextLeftMargin = value;
                Invalidate();
            }
            get { return scaleTextLeftMargin; }
        }

        /// <summary>
        /// Must stay positive, because DrawGridLines and DrawXAxis step their loops by this value.
        /// </summary>
        public int GridSquareWidthpx
        {
            set
            {
                if (value == gridSquareWithpx) return;
                gridSquareWithpx = value;
                Invalidate();
            }
            get { return gridSquareWithpx; }
        }

        /// <summary>
        /// Must stay positive, because DrawGridLines and DrawYAxis step their loops by this value.
        /// </summary>
        public int GridSquareHeightpx
        {
            set
            {
                if (value == gridSquareHeightpx) return;
                gridSquareHeightpx = value;
                Invalidate();
            }
            get { return gridSquareHeightpx; }
        }

        /// <summary>
        /// Reads and writes axisXMarginLpx.
        /// </summary>
        public int AxisYLeftMarginPxl
        {
            set
            {
                if (value == axisXMarginLpx) return;
                axisXMarginLpx = value;
                Invalidate();
            }
            get { return axisXMarginLpx; }
        }

        /// <summary>
        /// Reads and writes axisYMarginLpx.
        /// </summary>
        public int AxisXBottomMarginPxl
        {
            set
            {
                if (value == axisYMarginLpx) return;
                axisYMarginLpx = value;
                Invalidate();
            }
            get { return axisYMarginLpx; }
        }

        public double AxisXScaleValue
        {
            set
            {
                if (value == axisXScaleValue) return;
                axisXScaleValue = value;
                Invalidate();
            }
            get { return axisXScaleValue; }
        }

        public double AxisYScaleValue
        {
            set
            {
                if (value == axisYScaleValue) return;
                axisYScaleValue = value;
                Invalidate();
            }
            get { return axisYScaleValue; }
        }

        public double ScaleXMinVal
        {
            set
            {
                if (value == scaleXMinVal) return;
                scaleXMinVal = value;
                Invalidate();
            }
            get { return scaleXMinVal; }
        }

        /// <summary>
        /// Reads and writes scaleYMinVal; because DrawYAxis adds one AxisYScaleValue before
        /// drawing, the first Y label shows this value plus one step.
        /// </summary>
        public double YOffsetValue
        {
            set
            {
                if (value == scaleYMinVal) return;
                scaleYMinVal = value;
                Invalidate();
            }
            get { return scaleYMinVal; }
        }

        /// <summary>
        /// This setter does not call Invalidate, so new text appears on the next paint.
        /// </summary>
        public string AxisXLabel
        {
            set
            {
                if (value == axisXLabel) return;
                axisXLabel = value;
            }
            get { return axisXLabel; }
        }

        /// <summary>
        /// No Invalidate here either, and the comparison is by array reference.
        /// </summary>
        public int[] AxisXLabelPos
        {
            set
            {
                if (value == axisXLabelPos) return;
                axisXLabelPos = value;
            }
            get { return axisXLabelPos; }
        }

        public string AxisYLabel
        {
            set
            {
                if (value == axisYLabel) return;
                axisYLabel = value;
                Invalidate();
            }
            get { return axisYLabel; }
        }

        public int[] AxisYLabelPos
        {
            set
            {
                if (value == axisYLabelPos) return;
                axisYLabelPos = value;
                Invalidate();
            }
            get { return axisYLabelPos; }
        }
        #endregion

        /// <summary>
        /// Clicking takes focus and forces a repaint.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Focus();
            Invalidate();
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // An off-screen 32-bit bitmap avoids flicker from drawing straight to screen.
            using (Image bufimage = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(bufimage))
            using (Brush tmpBrush = new SolidBrush(GraphAreaColor))
            {
                // Clear paints the margins in BackColor, then the rectangle fills only the plot
                // area, right of the Y axis and above the X axis.
                g.Clear(BackColor);
                g.FillRectangle(tmpBrush,
                    AxisYLeftMarginPxl, 0,
                    Width - AxisYLeftMarginPxl,
                    Height - AxisXBottomMarginPxl);

                // Grid goes first so the axes and labels are drawn over the dashed lines.
                DrawGridLines(g, GridSquareWidthpx, GridSquareHeightpx);
                DrawXAxis(g);
                DrawYAxis(g);

                // Paint handlers receive the bitmap's Graphics, so whatever they draw lands in the
                // buffer above the axes.
                base.OnPaint(new PaintEventArgs(g, pe.ClipRectangle));
                // Copies the finished frame to the screen in a single draw.
                pe.Graphics.DrawImage(bufimage, 0, 0);
            }
        }

        /// <summary>
        /// Left empty because OnPaint covers the whole control; erasing first would make it flash.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        { }

        /// <summary>
        /// Draws dashed lines every deltaY pixels upward from the X axis and every deltaX pixels
        /// rightward from the Y axis, so both steps must be positive for the loops to advance.
        /// Example: Height 200, bottom margin 22 and deltaY 20 give horizontal lines at y = 178,
        /// 158, down to 18, nine in all, and the loop stops before y reaches zero.
        /// </summary>
        private void DrawGridLines(Graphics gf, int deltaX, int deltaY)
        {

            int left = AxisYLeftMarginPxl;
            int bottom = Height - AxisXBottomMarginPxl;
            using (Pen p = new Pen(GridColor, GridLineThickness))
            {
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;


                for (; bottom > 0; bottom -= deltaY)
                {
                    gf.DrawLine(p, left, bottom, Width, bottom);
                }

                // Vertical lines start at the Y axis, may include x = Width, and stop at the X
                // axis.
                for (; left <= Width; left += deltaX)
                {
                    gf.DrawLine(p, left, 0, left, Height - AxisXBottomMarginPxl);
                }
            }
        }

        /// <summary>
        /// Draws the horizontal axis, a 5-pixel tick and an optional label per grid square, and the
        /// X caption. Example: Width 300, margin 30, square 30: the loop runs while left before
        /// stepping is below 240, so ticks fall at x = 60 through 240, eight in all, and Nx becomes
        /// 8.
        /// </summary>
        private void DrawXAxis(Graphics g)
        {
            int left = AxisYLeftMarginPxl;
            // Label anchor that follows each tick, shifted right by ScaleXPosOffSet[0].
            int left_draw = AxisYLeftMarginPxl + ScaleXPosOffSet[0];
            // Running label value: the first tick prints ScaleXMinVal and each later tick adds
            // AxisXScaleValue.
            double left_fillval = ScaleXMinVal;
            using (SolidBrush sb = new SolidBrush(AxesColor))
            using (Pen p = new Pen(AxesColor, 1.9f))
            {
                // The line runs to AxisYLeftMarginPxl + Width, past the right edge, and drawing
                // beyond the bitmap is clipped.
                g.DrawLine(p, AxisYLeftMarginPxl, Height - AxisXBottomMarginPxl, AxisYLeftMarginPxl + Width, Height - AxisXBottomMarginPxl);

                Nx = 0;
                // Stops one square short of Width minus the margin, which leaves a blank strip at
                // the right.
                while (left < Width - AxisYLeftMarginPxl - GridSquareWidthpx)
                {
                    left += GridSquareWidthpx;
                    left_draw += GridSquareWidthpx;
                    g.DrawLine(p, left, Height - AxisXBottomMarginPxl, left, Height - AxisXBottomMarginPxl + 5);

                    if (ShowXScaleValues)
                    {
                        // Values are read as seconds; 3725, for example, gives TotalHours 1.03,
                        // Minutes 2 and Seconds 5.
                        TimeSpan valueAsTimespan = TimeSpan.FromSeconds(left_fillval);  //convert double to timespan
                        switch (TimeScaleType)
                        {
                            // Hours come from TotalHours cast to int, so they keep counting past
                            // 24; 3725 prints as 01:02:05.
                            case TimeScaleTypeEnum.hhmmss:
                                g.DrawString(String.Format(setCulture, "{0:00}:{1:D2}:{2:D2}",
                                    (int) valueAsTimespan.TotalHours,
                                    valueAsTimespan.Minutes,
                                    valueAsTimespan.Seconds),
                                    Font,
                                    sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                            case TimeScaleTypeEnum.hhmm:
                                g.DrawString(String.Format(setCulture, "{0:00}:{1:D2}",
                                    (int) valueAsTimespan.TotalHours,
                                    valueAsTimespan.Minutes),
                                    Font,
                                    sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                            // Only the Minutes component is shown and hours are dropped, so 3725
                            // prints as 02:05.
                            case TimeScaleTypeEnum.mmss:
                                g.DrawString(String.Format(setCulture, "{0:D2}:{1:D2}",
                                    valueAsTimespan.Minutes,
                                    valueAsTimespan.Seconds),
                                    Font,
                                    sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                            case TimeScaleTypeEnum.h:
                                g.DrawString(String.Format(setCulture, "{0:0}",
                                    (int) valueAsTimespan.TotalHours),
                                    Font,
                                    sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                            // TotalMinutes is fractional and the "0" format rounds it, so 100
                            // seconds is 1.67 and prints as 2.
                            case TimeScaleTypeEnum.m:
                                g.DrawString(String.Format(setCulture, "{0:0}",
                                    valueAsTimespan.TotalMinutes),
                                    Font,
                                    sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                            // Prints the raw value rounded to a whole number, with no conversion
                            // from seconds.
                            case TimeScaleTypeEnum.s:
                            default:
                                g.DrawString(String.Format(setCulture, "{0:0}", left_fillval), Font, sb,
                                    left_draw - ScaleTextLeftMargin,
                                    Height - AxisXBottomMarginPxl + ScaleXPosOffSet[1]);
                                break;
                        }
                        // Advances only when labels are shown, so hiding them freezes the value;
                        // ticks are still counted in Nx.
                        left_fillval += AxisXScaleValue;
                    }
                    Nx++;
                }

                // Caption is placed relative to the bottom-right corner through AxisXLabelPos.
                g.DrawString(AxisXLabel, Font, sb,
                    Width - AxisXLabelPos[0],
                    Height - AxisXLabelPos[1]);
            }
        }

        /// <summary>
        /// Draws the vertical axis, a 5-pixel tick pointing left and an optional label every
        /// GridSquareHeightpx pixels upward, and the Y caption. Example: Height 200, bottom margin
        /// 22, square 20: bottom runs 178, 158 and so on, and the loop stops once it is 20 or less,
        /// so ticks fall at y = 158 down to 18, eight in all, and Ny becomes 8.
        /// </summary>
        private void DrawYAxis(Graphics g)
        {
            int bottom = Height - AxisXBottomMarginPxl;
            // Label anchor that follows each tick, raised by ScaleYPosOffSet[1] pixels.
            int bottom_draw = Height - AxisXBottomMarginPxl - ScaleYPosOffSet[1];
            double bottom_fillval = YOffsetValue;

            using (StringFormat drawFormat = new StringFormat())
            using (SolidBrush sb = new SolidBrush(FontYAxisColor))
            using (Pen p = new Pen(AxesColor, 1.9f))
            {
                drawFormat.Alignment = StringAlignment.Near;

                g.DrawLine(p, AxisYLeftMarginPxl, Height - AxisXBottomMarginPxl, AxisYLeftMarginPxl, 0);

                Ny = 0;
                while (bottom > GridSquareHeightpx)
                {
                    bottom -= GridSquareHeightpx;
                    bottom_draw -= GridSquareHeightpx;
                    g.DrawLine(p, AxisYLeftMarginPxl, bottom, AxisYLeftMarginPxl - 5, bottom);

                    if (ShowYScaleValues)
                    {
                        // Added before drawing, unlike the X axis: with YOffsetValue 0 and step 5
                        // the labels read 5, 10, 15 from the bottom up, and the axis corner itself
                        // gets no label.
                        bottom_fillval += AxisYScaleValue;
                        // Text starts ScaleYPosOffSet[0] pixels left of the axis, and Near
                        // alignment lets it run rightward from there.
                        g.DrawString(String.Format(setCulture, AxisYNumericFormat, bottom_fillval), Font, sb,
                            AxisYLeftMarginPxl - ScaleYPosOffSet[0],
                            bottom_draw,
                            drawFormat);
                    }
                    Ny++;
                }

                // Absolute position from the top-left corner, not tied to the axis.
                g.DrawString(AxisYLabel, Font, sb,
                    AxisYLabelPos[0],
                    AxisYLabelPos[1]);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Copies the delegate to a local first so that a handler removed on another thread between
        /// the null check and the call cannot cause a null reference.
        /// </summary>
        protected void OnSendScaleValues(object sender, double xScaleVal, double yScaleVal)
        {
            var handlers = SendScaleValues;
            if (handlers != null)
                handlers(sender, xScaleVal, yScaleVal);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true; base.Dispose always runs
            // so the control's window handle is freed.
            if (disposing && (components != null))
            {
                components.Dispose();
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

        #endregion

        /// <summary>
        /// Chooses the X label format in DrawXAxis: the hh parts come from total hours, m from
        /// total minutes, and s shows the value unconverted.
        /// </summary>
        public enum TimeScaleTypeEnum
        {
            hhmmss = 0,
            hhmm,
            mmss,
            h,
            m,
            s
        }

    }
}

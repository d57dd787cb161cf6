namespace SmartDeviceGUI.Controls
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using HardwareAbstractionLayer;
    using Evlevex;
    using SmartDeviceGUI.Tools;
    using SmartDeviceGUI.Utils;

    /// <summary>
    /// Summary description for SpinNumericBox.
    /// </summary>
    public class SpinNumericBox : MouseWheelControl
    {
        /// <summary>
        /// Hardware key that steps forward
        /// </summary>
        private const Keys HardwareKeyForward = (Keys)0x92;

        /// <summary>
        /// Hardware key that steps backward
        /// </summary>
        private const Keys HardwareKeyBackward = (Keys)0x93;

        /// <summary>
        /// Defines what happens when clicked
        /// </summary>
        public enum ClickMode
        {
            /// <summary>
            /// spinn
            /// </summary>
            Spinn,

            /// <summary>
            /// numKeyPad
            /// </summary>
            NumKeyPad,

            /// <summary>
            /// timeKeyPad
            /// </summary>
            TimeKeyPad
        }

        /// <summary>
        /// it's numeric, time or timespan
        /// </summary>
        public enum ValueFormat
        {
            /// <summary>
            /// numeric
            /// </summary>
            numeric,

            /// <summary>
            /// timeMinutes
            /// </summary>
            timeMinutes,

            /// <summary>
            /// timeSeconds
            /// </summary>
            timeSeconds,

            /// <summary>
            /// totHoursMin
            /// </summary>
            totHoursMin,

            /// <summary>
            /// totHoursMinSecs
            /// </summary>
            totHoursMinSecs
        }

        /// <summary>
        /// Enum for defining how Number of decimals shall be displayed when not default
        /// </summary>
        public enum NumberOfDecimalsEnum
        {
            /// <summary>
            /// decNone (default)
            /// </summary>
            decNone,

            /// <summary>
            /// dec1
            /// </summary>
            dec1,

            /// <summary>
            /// dec2
            /// </summary>
            dec2,

            /// <summary>
            /// dec3
            /// </summary>
            dec3,

            /// <summary>
            /// dec4
            /// </summary>
            dec4,

            /// <summary>
            /// dec5
            /// </summary>
            dec5,
        }

        /// <summary>
        /// Event declarations
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// The TimeSpan value changed.
        /// </summary>
        public event EventHandler TimeSpanValueChanged;

        /// <summary>
        /// The border color when focused
        /// </summary>
        private Color focusedBorderColor = Color.Black;

        /// <summary>
        /// The border color when not focused
        /// </summary>
        private Color normalBorderColor = Color.DimGray;

        /// <summary>
        /// The background color of the spin area
        /// </summary>
        private Color spinColor = Color.White;

        /// <summary>
        /// The values step value
        /// </summary>
        private decimal stepValue = 1;

        /// <summary>
        /// The margin from the right side of the spinner to the text
        /// </summary>
        private int textMarginRight = -1;

        /// <summary>
        /// The margin from the left side of the spinner to the text
        /// </summary>
        private int textMarginLeft = 1;

        /// <summary>
        /// The TextAlign of the horizontal direction
        /// </summary>
        private StringAlignment textAlignHorizontal = StringAlignment.Far;

        /// <summary>
        /// The TextAlign of the Vertical direction
        /// </summary>
        private StringAlignment textAlignVertical = StringAlignment.Center;

        /// <summary>
        /// Indicates whether the control is in spin mode.
        /// </summary>
        private bool spin;

        /// <summary>
        /// Contains the received value.
        /// </summary>
        private decimal value;

        /// <summary>
        /// Contains the received TimeSpan value.
        /// </summary>
        private TimeSpan timeValue;

        /// <summary>
        /// Tick count of the last upward step.
        /// </summary>
        private int timeUp;

        /// <summary>
        /// Tick count of the last downward step.
        /// </summary>
        private int timeDown;
        
        /// <summary>
        /// string format for internal format, default same as step size
        /// </summary>
        private string numericFormat = "{0:0}";

        /// <summary>
        /// string containing internal header (fixed text on one-line above the current number)
        /// </summary>
        private string internalHeader = string.Empty; 

        /// <summary>
        /// The current culture info
        /// </summary>
        private System.Globalization.CultureInfo setCultInfo = FormBatteryView.ActualCultureInfo;

        /// <summary>
        /// Gets or sets TextMarginBottom
        /// </summary>
        private int textMarginBottom;

        /// <summary>
        /// The current ValueFormat
        /// </summary>
        private SpinNumericBox.ValueFormat currentValueFormat;

        /// <summary>
        /// The corner radius
        /// </summary>
        private int cRadius = 4;

        /// <summary>
        /// The valueMin
        /// </summary>
        private decimal valueMin;

        /// <summary>
        /// The valueMax
        /// </summary>
        private decimal valueMax;

        /// <summary>
        /// The number of decimal for the input
        /// </summary>
        private NumberOfDecimalsEnum numberOfDecimals;

        /// <summary>
        /// Unit string (for the units displayed after value)
        /// </summary>
        private string unitStr;

        /// <summary>
        /// The on click mode
        /// </summary>
        private ClickMode onClickMode;

        /// <summary>
        /// Gets or sets the fields color
        /// </summary>
        private Color fieldColor = Color.White;

        /// <summary>
        /// Gets or sets the mouse down fields color
        /// </summary>
        private Color mouseDownColor = Color.Beige;

        /// <summary>
        /// To implement the start value
        /// </summary>
        private decimal startValue;

        /// <summary>
        /// Contains mouse down => color handling (only in Text and numericmode!)
        /// </summary>
        private bool mouseDown;

        /// <summary>
        /// The numeric value format provider
        /// </summary>
        private NumericValueFormatProvider provider;

        /// <summary>
        /// Initializes a new instance of the SpinNumericBox class.
        /// </summary>
        public SpinNumericBox()
        {
            // step - 4 decimals is enough for now...
            this.numericFormat = NumericStringFormatProvider.GetNumericFormat((double)this.StepValue);
            // The provider is created with a precision of 4.
            this.provider = new NumericValueFormatProvider((double)this.StepValue, 4);
        }

        /// <summary>
        /// Gets or sets the new start Value of the Control
        /// </summary>
        public decimal StartValue
        {
            get
            {
                return this.startValue;
            }

            set
            {
                this.startValue = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating InternalHeader
        /// </summary>
        public string InternalHeader
        {
            get
            {
                return this.internalHeader;
            }

            set
            {
                this.internalHeader = value;
            }
        }

        /// <summary>
        /// Gets or sets the onClickMode
        /// </summary>
        public SpinNumericBox.ClickMode OnClickMode
        {
            get
            {
                return this.onClickMode;
            }

            set
            {
                this.onClickMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the unit string that shall be displayed after value
        /// </summary>
        public string UnitStr
        {
            get
            {
                return this.unitStr;
            }

            set
            {
                if (value == this.unitStr)
                {
                    return;
                }

                this.unitStr = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the numberOfDecimals that shall be displayed for value
        /// </summary>
        public NumberOfDecimalsEnum NumberOfDecimals
        {
            get
            {
                return this.numberOfDecimals;
            }

            set
            {
                if (value == this.numberOfDecimals)
                {
                    return;
                }

                this.numberOfDecimals = value;
                // The format is derived from the step size only, so changing NumberOfDecimals does
                // not affect the displayed format.
                this.numericFormat = NumericStringFormatProvider.GetNumericFormat((double)this.StepValue);
            }
        }

        /// <summary>
        /// Gets or sets the step value
        /// </summary>
        public decimal StepValue
        {
            get
            {
                return this.stepValue;
            }

            set
            {
                this.stepValue = value;
                // The provider's resolution and the display format both follow the step, so
                // stepping granularity and the shown decimals stay in agreement.
                this.provider.Resolution = (double)value;
                this.numericFormat = NumericStringFormatProvider.GetNumericFormat((double)this.StepValue);
            }
        }

        /// <summary>
        /// Gets or sets the precision of the provider (number of listed values)
        /// </summary>
        public int Precision
        {
            get
            {
                return this.provider.Precision; 
            }

            set
            {
                this.provider.Precision = value; 
            }
        }

        /// <summary>
        /// Gets or sets the value min
        /// </summary>
        public decimal ValueMin
        {
            get
            {
                return this.valueMin;
            }

            set
            {
                if (value == this.valueMin)
                {
                    return;
                }

                // Changing a limit does not re-clamp the current value; it applies at the next
                // assignment to Value.
                this.valueMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the value max
        /// </summary>
        public decimal ValueMax
        {
            get
            {
                return this.valueMax;
            }

            set
            {
                if (value == this.valueMax)
                {
                    return;
                }

                this.valueMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the current value format
        /// </summary>
        public SpinNumericBox.ValueFormat CurrentValueFormat
        {
            get
            {
                return this.currentValueFormat;
            }

            set
            {
                if (value == this.currentValueFormat)
                {
                    return;
                }

                this.currentValueFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets textAlignHorizontal
        /// </summary>
        public StringAlignment TextAlignHorizontal
        {
            get
            {
                return this.textAlignHorizontal;
            }

            set
            {
                this.textAlignHorizontal = value;
            }
        }

        /// <summary>
        /// Gets or sets textAlignVertical
        /// </summary>
        public StringAlignment TextAlignVertical
        {
            get
            {
                return this.textAlignVertical;
            }

            set
            {
                this.textAlignVertical = value;
            }
        }

        /// <summary>
        /// Gets or sets textMarginBottom
        /// </summary>
        public int TextMarginBottom
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // On Windows CE one extra pixel is added, which lifts the text one pixel
                    // higher there.
                    return this.textMarginBottom + 1;
                }
                else
                {
                    return this.textMarginBottom;
                }
            }

            set
            {
                if (value == this.textMarginBottom)
                {
                    return;
                }

                this.textMarginBottom = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets TextMarginRight
        /// </summary>
        public int TextMarginRight
        {
            get
            {
                return this.textMarginRight;
            }

            set
            {
                if (value == this.textMarginRight)
                {
                    return;
                }

                this.textMarginRight = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets TextMarginLeft
        /// </summary>
        public int TextMarginLeft
        {
            get
            {
                return this.textMarginLeft;
            }

            set
            {
                if (value == this.textMarginLeft)
                {
                    return;
                }

                this.textMarginLeft = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets normalBorderColor
        /// </summary>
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets focusedBorderColor
        /// </summary>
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets spinColor
        /// </summary>
        public Color SpinColor
        {
            get
            {
                return this.spinColor;
            }

            set
            {
                if (value == this.spinColor)
                {
                    return;
                }

                this.spinColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the fields color
        /// </summary>
        public Color FieldColor
        {
            get
            {
                return this.fieldColor;
            }

            set
            {
                if (value == this.fieldColor)
                {
                    return;
                }

                this.fieldColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the mouse down fields color
        /// </summary>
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
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets Text
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                if (value != base.Text)
                {
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public TimeSpan TimeSpanValue
        {
            get
            {
                return this.timeValue;
            }

            set
            {
                TimeSpan v = value;
                
                // format according to Valueformat selection
                if (this.CurrentValueFormat == ValueFormat.totHoursMinSecs)
                {
                    // Total-hours formats use the whole TotalHours, so 26 h 30 min shows as
                    // "26:30". The time-of-day formats below use Hours, which wraps, so the same
                    // span shows as "02:30".
                    this.Text = string.Format(this.setCultInfo, "{0:00}:{1:D2}:{2:D2}", (int)v.TotalHours, v.Minutes, v.Seconds);
                }
                else if (this.CurrentValueFormat == ValueFormat.totHoursMin)
                {
                    this.Text = string.Format(this.setCultInfo, "{0:00}:{1:D2}", (int)v.TotalHours, v.Minutes);
                }
                else if (this.CurrentValueFormat == ValueFormat.timeMinutes)
                {
                    this.Text = string.Format(this.setCultInfo, "{0:D2}:{1:D2}", v.Hours, v.Minutes);
                }
                else if (this.CurrentValueFormat == ValueFormat.timeSeconds)
                {
                    this.Text = string.Format(this.setCultInfo, "{0:D2}:{1:D2}:{2:D2}", v.Hours, v.Minutes, v.Seconds);
                }

                // The TimeSpan is stored without clamping. ValueMin and ValueMax apply only when
                // stepping through Spun.
                this.timeValue = v;

                // This fires on every assignment, including repeats of the same value.
                this.OnTimeSpanValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public decimal Value
        {
            /// <summary>
            /// The get void.
            /// </summary>
            /// <returns>
            /// The System.Decimal.
            /// </returns>
            get
            {
                return this.value;
            }

            /// <summary>
            /// The set void.
            /// </summary>
            /// <param name="value">
            /// The value parameter.
            /// </param>
            set
            {
                // The value is clamped to ValueMin first and then to ValueMax, so if ValueMin is
                // greater than ValueMax the result is always ValueMax. The event fires even when
                // the value did not change.
                this.value = Math.Min(Math.Max(value, this.ValueMin), this.ValueMax);
                // Text is rebuilt from the clamped value using the format derived from the step
                // size, so the shown text always matches Value.
                this.Text = string.Format(this.setCultInfo, this.numericFormat, this.Value);
                this.OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets Spin.
        /// </summary>
        private bool Spin
        {
            /// <summary>
            /// The get void.
            /// </summary>
            /// <returns>
            /// The System.Boolean.
            /// </returns>
            get
            {
                return this.spin;
            }

            /// <summary>
            /// The set void.
            /// </summary>
            /// <param name="value">
            /// The value parameter.
            /// </param>
            set
            {
                if (value == this.spin)
                {
                    return;
                }

                this.spin = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The Turns.
        /// </summary>
        /// <param name="ticks">
        /// The ticks.
        /// </param>
        /// <returns>1</returns>
        private static int Turns(int ticks)
        {
            // Faster key repeats produce bigger jumps: 300 divided by the milliseconds since the
            // last press in the same direction, with a minimum of 1. At 50 ms that is 6 steps, at
            // 100 ms it is 3, and at 300 ms or more it is 1. A gap of 0 is treated as 1, giving
            // 300.
            return Math.Max(300 / Math.Max(ticks, 1), 1);
        }

        /// <summary>
        /// The Spun.
        /// </summary>
        /// <param name="delta">
        /// The delta.
        /// </param>
        private void Spun(int delta)
        {
            // Every spin notifies the heartbeat sender, even if the value ends up unchanged.
            HeartbeatSender.Instance.SendHeartbeat();
            if (this.CurrentValueFormat == ValueFormat.numeric)
            {
                // Numeric stepping goes through the provider in double precision. The Value setter
                // then clamps the result to ValueMin..ValueMax.
                double tempValue = (double)this.Value;
                while (delta > 0)
                {
                    tempValue = this.provider.Increment(tempValue);
                    delta--;
                }

                while (delta < 0)
                {
                    tempValue = this.provider.Decrement(tempValue);
                    delta++;
                }

                this.Value = (decimal)tempValue;
            }
            else
            {
                // Time formats step in whole seconds of the TimeSpan. StepValue, ValueMin and
                // ValueMax are all read as seconds here.
                decimal tempValue = (decimal)this.TimeSpanValue.TotalSeconds;
                while (delta > 0)
                {
                    if (this.StepValue != 0)
                    {
                        tempValue += this.StepValue;
                        // The clamp is applied after every single step, so a burst of several
                        // steps stops at the limit.
                        if (tempValue < this.ValueMin)
                        {
                            tempValue = this.ValueMin;
                        }

                        if (tempValue > this.ValueMax)
                        {
                            tempValue = this.ValueMax;
                        }
                    }
                    else
                    {
                        // With StepValue zero, the remaining delta count is added on each pass and
                        // no clamping is done. A delta of 3 therefore adds 3 + 2 + 1 = 6 seconds.
                        tempValue += delta;
                    }

                    delta--;
                }

                while (delta < 0)
                {
                    if (this.StepValue != 0)
                    {
                        tempValue -= this.StepValue;
                        if (tempValue < this.ValueMin)
                        {
                            tempValue = this.ValueMin;
                        }

                        if (tempValue > this.ValueMax)
                        {
                            tempValue = this.ValueMax;
                        }
                    }
                    else
                    {
                        // Because delta is negative here, adding it decreases tempValue. With
                        // StepValue zero, a backward spin of 2 subtracts 2 + 1 = 3 seconds.
                        tempValue += delta;
                    }

                    delta++;
                }

                this.TimeSpanValue = TimeSpan.FromSeconds(Convert.ToDouble(tempValue));
            }
        }

        #region overrides

        /// <summary>
        /// The OnMouseDown handler.
        /// </summary>
        /// <param name="e">
        /// The Event args.
        /// </param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // This only drives the pressed colour in OnPaint. Spin mode takes precedence over it.
            this.mouseDown = true;
            base.Focus();
            this.Invalidate();

            base.OnMouseDown(e);
        }

        /// <summary>
        /// The OnMouseUp handler.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.mouseDown = false;
            this.Invalidate();

            base.OnMouseUp(e);
        }

        /// <summary>
        /// The OnDoubleClick handler.
        /// </summary>
        /// <param name="e">
        /// The Event ars.
        /// </param>
        protected override void OnDoubleClick(EventArgs e)
        {
            // A double-click leaves spin mode. In Spinn mode it is turned back on by the next
            // click or focus change.
            this.Spin = false;
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// The OnGotFocus handler.
        /// </summary>
        /// <param name="e">
        /// The Event ars.
        /// </param>
        protected override void OnGotFocus(EventArgs e)
        {
            // In Spinn mode, getting focus starts spinning straight away, so the arrow keys change
            // the value instead of moving focus.
            if (this.OnClickMode == ClickMode.Spinn)
            {
                if (!this.Spin)
                {
                    this.Spin = true;
                }
            }

            this.Invalidate();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// The OnLostFocus handler.
        /// </summary>
        /// <param name="e">
        /// The Event args.
        /// </param>
        protected override void OnLostFocus(EventArgs e)
        {
            // Losing focus always ends spin mode, so arrow keys pressed on another control never
            // step this one.
            if (this.Spin)
            {
                this.Spin = false;
            }

            this.Invalidate();

            base.OnLostFocus(e);
        }

        /// <summary>
        /// OnEnabledChanged
        /// </summary>
        /// <param name="e">
        /// The params.
        /// </param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// The OnPaint handler.
        /// </summary>
        /// <param name="e">
        /// The Event args.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The box is painted to an off-screen buffer and blitted once, with background erasing
            // suppressed below, so it does not flicker.
            using (Image buffer = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(buffer))
                {
                    using (Pen p = new Pen(this.Focused ? this.FocusedBorderColor : this.NormalBorderColor))
                    {
                        using (Brush b = new SolidBrush(this.BackColor))
                        {
                            // Fill priority is spin colour, then pressed colour, then field
                            // colour, and LightGray when disabled.
                            using (Brush s = new SolidBrush(this.Spin ? this.SpinColor : this.mouseDown ? this.MouseDownColor : this.Enabled ? this.FieldColor : Color.LightGray))
                            {
                                using (Brush t = new SolidBrush(this.Enabled ? this.ForeColor : Color.Gray))
                                {
                                    if (this.Spin)
                                    {
                                       p.DashStyle = DashStyle.Dash;
                                    }

                                    g.FillRectangle(b, e.ClipRectangle);

                                    // The rounded corners are four circles of diameter 2 * cRadius
                                    // (8 pixels at the default radius of 4). Each is filled and
                                    // outlined at a corner, inset by 1 pixel on the right and
                                    // bottom edges.
                                    g.FillEllipse(s, 0, 0, 2 * this.cRadius, 2 * this.cRadius);
                                    g.DrawEllipse(p, 0, 0, 2 * this.cRadius, 2 * this.cRadius);

                                    g.FillEllipse(s, this.Width - (2 * this.cRadius) - 1, 0, 2 * this.cRadius, 2 * this.cRadius);
                                    g.DrawEllipse(p, this.Width - (2 * this.cRadius) - 1, 0, 2 * this.cRadius, 2 * this.cRadius);

                                    g.FillEllipse(s, this.Width - (2 * this.cRadius) - 1, this.Height - (2 * this.cRadius) - 1, 2 * this.cRadius, 2 * this.cRadius);
                                    g.DrawEllipse(p, this.Width - (2 * this.cRadius) - 1, this.Height - (2 * this.cRadius) - 1, 2 * this.cRadius, 2 * this.cRadius);

                                    g.FillEllipse(s, 0, this.Height - (2 * this.cRadius) - 1, 2 * this.cRadius, 2 * this.cRadius);
                                    g.DrawEllipse(p, 0, this.Height - (2 * this.cRadius) - 1, 2 * this.cRadius, 2 * this.cRadius);
                                    
                                    // Two overlapping rectangles, one full width and one full
                                    // height, fill everything between the corner circles. They
                                    // also cover the inner halves of the circle outlines, so only
                                    // the rounded arcs remain.
                                    g.FillRectangle(s, 0, this.cRadius, this.Width, this.Height - (2 * this.cRadius));
                                    g.FillRectangle(s, this.cRadius, 0, this.Width - (2 * this.cRadius), this.Height);
                                    // The straight border edges run between the corner arcs, with
                                    // the right and bottom edges on the last pixel row and column.
                                    g.DrawLine(p, this.cRadius, 0, this.Width - this.cRadius - 1, 0);
                                    g.DrawLine(p, this.Width - 1, this.cRadius, this.Width - 1, this.Height - this.cRadius);
                                    g.DrawLine(p, this.cRadius, this.Height - 1, this.Width - this.cRadius - 1, this.Height - 1);
                                    g.DrawLine(p, 0, this.cRadius, 0, this.Height - this.cRadius);
                                  
                                    StringFormat sf = new StringFormat();
                                    sf.Alignment = this.TextAlignHorizontal;
                                    sf.LineAlignment = this.TextAlignVertical;

                                    // The unit is appended to the text. The layout rectangle is
                                    // shifted up by TextMarginBottom and its width is reduced by
                                    // TextMarginRight.
                                    g.DrawString(this.Text + this.UnitStr, this.Font, t, new RectangleF(this.TextMarginLeft, 1 - this.TextMarginBottom, this.Width - this.TextMarginRight, this.Height), sf);

                                    base.OnPaint(new PaintEventArgs(g, e.ClipRectangle));
                                    e.Graphics.DrawImage(buffer, 0, 0);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole control itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// The OnClick handler.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Logger.Write("GUI", Logger.LogLevel.Trace, this.Name + ": Clicked");
            if (this.OnClickMode == ClickMode.NumKeyPad)
            {
                try
                {
                    // The keypad is seeded from the displayed text rather than the stored Value.
                    // If parsing fails, for example because the text is a time or is empty, the
                    // value falls back to ValueMin.
                    this.Value = decimal.Parse(this.Text, this.setCultInfo);
                }
                catch (Exception)
                {
                    this.Value = this.ValueMin;
                }

                // An empty header is passed as an empty literal. Any other header is passed
                // through unchanged.
                using (TForm_Generic<NumericKeypad> keypad = new TForm_Generic<NumericKeypad>(new NumericKeypad((double)this.Value, this.StepValue, this.ValueMax, this.ValueMin, this.InternalHeader == string.Empty ? "" : this.InternalHeader), ScreenPositions.CenterOfScreen))
                {
                    // The new value arrives through the event while the modal dialog is open, and
                    // then passes through the clamping Value setter.
                    keypad.Child.SendNumericValue += (s, d) =>
                    {
                        this.Value = (decimal)d;
                    };
                    keypad.ShowDialog();
                }
            }
            else if (this.OnClickMode == ClickMode.TimeKeyPad)
            {
                using (TForm_Generic<TimeKeyPad> keypad = new TForm_Generic<TimeKeyPad>(new TimeKeyPad(this.TimeSpanValue, this.StepValue, this.ValueMax, this.ValueMin, this.InternalHeader == string.Empty ? "" : this.InternalHeader, this.CurrentValueFormat), ScreenPositions.CenterOfScreen))
                {
                    keypad.Child.SendTimeSpanValue += (s, t) =>
                    {
                        // A TimeSpan from the keypad is assigned unclamped. Any limits are left to
                        // the TimeKeyPad itself.
                        this.TimeSpanValue = t;
                    };
                    keypad.ShowDialog();
                }
            }
            else if (this.OnClickMode == ClickMode.Spinn)
            {
                this.Spin = true;
            }

            base.OnClick(e);
        }

        /// <summary>
        /// The OnKeyDown handler.
        /// </summary>
        /// <param name="e">
        /// The Event args.
        /// </param>
        protected override void OnKeyDown(KeyEventArgs e) 
        {
            int now = Environment.TickCount;
            switch (e.KeyData) 
            {
                case Keys.Return:
                {
                    // In spin mode, Return toggles spinning. In keypad modes, it behaves like a
                    // tap and opens the keypad.
                    if (this.OnClickMode == ClickMode.Spinn)
                    {
                        this.Spin = !this.Spin;
                    }
                    else
                    {
                        this.OnClick(EventArgs.Empty);
                    }

                    break;
                }

                case Keys.Tab:
                case Keys.Right:
                case Keys.Down:
                // The hardware keys are handled in the same way as the arrow keys.
                case HardwareKeyForward:
                {
                    if (this.Spin)
                    {
                        // This runs only while in spin mode. Otherwise the forward keys move focus
                        // to the next control, wrapping around.
                        this.Spun(Turns(now - this.timeUp));
                    }
                    else
                    {
                        this.TopLevelControl.SelectNextControl(this, true, true, true, true);
                    }

                    this.timeUp = now;
                    // Resetting the opposite timestamp to 0 makes the first press after a change
                    // of direction measure a large gap, so it moves a single step.
                    this.timeDown = 0;
                    break;
                }

                case Keys.Left:
                case Keys.Up:
                case HardwareKeyBackward:
                case Keys.Shift | Keys.Tab:
                {
                    if (this.Spin)
                    {
                        this.Spun(-Turns(now - this.timeDown));
                    } 
                    else
                    { 
                        // When not spinning, the backward keys, including Shift+Tab, move focus to
                        // the previous control.
                        this.TopLevelControl.SelectNextControl(this, false, true, true, true);
                    }

                    this.timeDown = now; this.timeUp = 0;
                    break;
                }
            }

            base.OnKeyDown(e);
        }
        #endregion

        protected void OnValueChanged(EventArgs e)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the TimeSpanValueChanged event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void OnTimeSpanValueChanged(EventArgs e)
        {
            if (this.TimeSpanValueChanged != null)
            {
                this.TimeSpanValueChanged(this, e);
            }
        }
    }
}

/*
 * Draws a rounded track of evenly spaced vertical lines and colors part of them with LinesColor
 * according to a Value from 0 to 100. Setting Value to a new number within range repaints the bar
 * and raises ValueChanged. Values out of range, or equal to the current one, are dropped without
 * notice. The border follows focus, and clicking takes focus. Painting uses an off-screen bitmap
 * and an empty OnPaintBackground, so each frame reaches the screen in one copy.
 */
using System.Drawing;
using System.Windows.Forms;
using System;


namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// A nice looking progess bar line control
    /// </summary>
    public class ProgressBarLines : Control
    {
        /// <summary>
        /// Radius in pixels of each corner circle. The circles are 2 * cRadius across.
        /// </summary>
        private int cRadius = 4;
        /// <summary>
        /// The percentage shown. The Value setter keeps it within 0 to 100, and it starts at 0.
        /// </summary>
        private int value;
        private Color linesColor = Color.Green;
        private Color disabledColor = Color.LightGray;
        private Color fieldColor = Color.White;
        private Color trackColor = Color.DarkGray;
        private Color normalBorderColor = Color.DarkGray;
        private Color focuseBorderColor = Color.Black;
        /// <summary>
        /// ValueChangedEvent
        /// </summary>
        public event EventHandler ValueChanged;

        //Ctor
        public ProgressBarLines()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Enabled or not
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // This property hides Control.Enabled rather than overriding it, so the repaint
                // happens only when it is set through a ProgressBarLines reference.
                if (value != base.Enabled)
                {
                    base.Enabled = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Percentage value
        /// </summary>
        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Values outside 0 to 100 are ignored rather than clamped. Setting 150, for
                // example, keeps the old value and raises no event.
                if (value != this.value && value >= 0 && value <= 100)
                {
                    this.value = value;
                    // The repaint is requested before listeners hear of the change. Both happen
                    // only for an accepted new value.
                    this.Invalidate();
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// OnValueChanged
        /// </summary>
        /// <param name="e"></param>
        private void OnValueChanged(EventArgs e)
        {
            // Nothing is raised when no handler is attached.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        /// <summary>
        /// Get/set DisabledColor
        /// </summary>
        public Color DisabledColor
        {
            get
            {
                return this.disabledColor;
            }
            set
            {
                if (value != this.disabledColor)
                {
                    this.disabledColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Get/set FieldColor
        /// </summary>
        public Color FieldColor
        {
            get
            {
                return this.fieldColor;
            }
            set
            {
                if (value != this.fieldColor)
                {
                    this.fieldColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// LinesColor
        /// </summary>
        public Color LinesColor
        {
            get
            {
                return this.linesColor;
            }
            set
            {
                if (value != this.linesColor)
                {
                    this.linesColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// NormalBorderColor
        /// </summary>
        public Color NormalBorderColor
        {
            get
            {
                return this.normalBorderColor;
            }
            set
            {
                if (value != this.normalBorderColor)
                {
                    normalBorderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// FocusedBorderColor
        /// </summary>
        public Color FocusedBorderColor
        {
            get
            {
                return this.focuseBorderColor;
            }
            set
            {
                if (value != this.focuseBorderColor)
                {
                    focuseBorderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// LinesTrackColor
        /// </summary>
        public Color LinesTrackColor
        {
            get
            {
                return this.trackColor;
            }
            set
            {
                if (value != this.trackColor)
                {
                    trackColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Corner radius
        /// </summary>
        public int CornerRadius
        {
            get
            {
                return this.cRadius;
            }
            set
            {
                // The radius is used as given, with no range check.
                if (value != this.cRadius)
                {
                    this.cRadius = value;
                    this.Invalidate();
                }

            }
        }
        /// <summary>
        /// Mouse click
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            // Taking focus leads to OnGotFocus, which repaints with the focused border.
            this.Focus();
            base.OnClick(e);
        }
        /// <summary>
        /// On lost focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(System.EventArgs e)
        {
            // Repaints so the border goes back to NormalBorderColor.
            this.Invalidate();
            base.OnLostFocus(e);
        }
        /// <summary>
        /// On got focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(System.EventArgs e)
        {
            // Repaints so the border switches to FocusedBorderColor.
            this.Invalidate();
            base.OnGotFocus(e);
        }
        /// <summary>
        /// Paint the control
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            using (Image offImage = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics screenGraphics = Graphics.FromImage(offImage))
                using (Pen enPen = new Pen(this.Focused ? this.FocusedBorderColor : this.NormalBorderColor, 1.8f))
                using (Brush clrBrush = new SolidBrush(this.BackColor))
                using (Pen enTrackPen = new Pen(this.LinesTrackColor, 2))
                using (Pen enLinesPen = new Pen(this.LinesColor, 2))
                using (Brush enBrush = new SolidBrush(this.FieldColor))
                using (Brush fgBrush = new SolidBrush(this.Enabled ? this.ForeColor : Color.Gray))
                {
                    // Only the clip rectangle of the new bitmap is cleared to BackColor.
                    screenGraphics.FillRectangle(clrBrush, pe.ClipRectangle);
                    // The rounded shape is built in the same order as in NumericBox. The corner
                    // circles come first, then two overlapping rectangles that cover the inner
                    // parts of the circle outlines, then the four straight edges.
                    screenGraphics.FillEllipse(enBrush, 0, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top left corner
                    screenGraphics.DrawEllipse(enPen, 0, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top left corner border                        
                    screenGraphics.FillEllipse(enBrush, this.Width - 2 * this.CornerRadius - 1, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top right corner
                    screenGraphics.DrawEllipse(enPen, this.Width - 2 * this.CornerRadius - 1, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top right corner border                        
                    screenGraphics.FillEllipse(enBrush, this.Width - 2 * this.CornerRadius - 1, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom right corner
                    screenGraphics.DrawEllipse(enPen, this.Width - 2 * this.CornerRadius - 1, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom right corner border
                    screenGraphics.FillEllipse(enBrush, 0, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom left corner
                    screenGraphics.DrawEllipse(enPen, 0, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom left corner border
                    screenGraphics.FillRectangle(enBrush, 0, this.CornerRadius, this.Width, this.Height - 2 * this.CornerRadius);//middle rectangle
                    screenGraphics.FillRectangle(enBrush, this.CornerRadius, 0, this.Width - 2 * this.CornerRadius, this.Height);//middle rectangle
                    screenGraphics.DrawLine(enPen, this.CornerRadius, 0, this.Width - this.CornerRadius - 1, 0);
                    screenGraphics.DrawLine(enPen, this.Width - 1, this.CornerRadius, this.Width - 1, this.Height - this.CornerRadius);
                    screenGraphics.DrawLine(enPen, this.CornerRadius, this.Height - 1, this.Width - this.CornerRadius - 1, this.Height - 1);
                    screenGraphics.DrawLine(enPen, 0, this.CornerRadius, 0, this.Height - this.CornerRadius);
                    // This is how many pixels of the track, which is inset by 4, the value covers.
                    // With Width 121 and Value 50, num = 117 * 50 / 100 = 58.5. Math.Round rounds
                    // a half to the even neighbor, so the result is 58.
                    double num = (this.Width - 4) * this.Value / 100.0;
                    int iaLineIdx = (int)Math.Round(num);
                    // The counter grows by 4 before each line is drawn, so lines fall at x 5, 9,
                    // 13 and so on. The loop test uses the value before the step, so with Width
                    // 121 the last track line is at x 117. Each line runs from y 4 to Height - 3.
                    for (int trackLine = 1; trackLine < this.Width - 4; )
                    {
                        trackLine += 4;
                        screenGraphics.DrawLine(enTrackPen, trackLine, 4, trackLine, this.Height - 3);

                    }
                    // The colored lines reuse the track positions up to the computed index. An
                    // index of 58 draws fifteen lines, at x 5 through 61. Value 0 gives index 0
                    // and draws none. Value 100 gives Width - 4 and covers every track line.
                    for (int iLine = 1; iLine < iaLineIdx; )
                    {
                        iLine += 4;
                        screenGraphics.DrawLine(enLinesPen, iLine, 4, iLine, this.Height - 3);

                    }
                    // Paint event handlers draw into the off-screen bitmap before it is copied.
                    base.OnPaint(new PaintEventArgs(screenGraphics, pe.ClipRectangle));
                    // The finished frame is copied to the screen in one call.
                    pe.Graphics.DrawImage(offImage, 0, 0);
                }
            }
        }
        /// <summary>
        /// Paint background
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            //Just because
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent. The null check covers disposal before
            // that has run.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Container for designer-added components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Called from the constructor. It only creates an empty container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}

/*
 * Draws a rounded box holding one line of text and repaints when most of its properties change.
 * The shape is made from four corner circles and two overlapping rectangles. The border is drawn
 * in FocusedBorderColor while the box has focus and in NormalBorderColor otherwise. A click
 * records IsClicked and takes focus. Focus and enabled changes only trigger a repaint, and a
 * disabled box draws its text in gray. All drawing goes into an off-screen bitmap that is copied
 * to the screen in one call, and OnPaintBackground is left empty so the background is not erased
 * first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// Numeric box control 
    /// </summary>
    public class NumericBox : Control
    {
        /// <summary>
        /// Radius in pixels of each rounded corner. Each corner circle is 2 * cRadius across.
        /// </summary>
        private int cRadius = 4; 
        private Color shapeColor = Color.White;
        private Color normalBorderColor = Color.DarkGray;
        private Color focuseBorderColor = Color.Black;
        private Color fieldColor = Color.White; 
        private Color latestForeColor = Color.Black; 
        /// <summary>
        /// Together with the left and bottom margins, this value shapes the text rectangle in
        /// OnPaint; the comment there shows how each one moves the text.
        /// </summary>
        private int textMarginRight; 
        private int textMarginLeft; 
        private int textMarginBottom; 
        private StringAlignment textAlignHorizontal = StringAlignment.Center; 
        private StringAlignment textAlignVertical = StringAlignment.Center;
        /// <summary>
        /// Set by OnClick and by the public IsClicked setter. Nothing in this class clears it.
        /// </summary>
        private bool clicked;

        /// <summary>
        /// Ctor
        /// </summary>
        public NumericBox()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Displayed text
        /// </summary>
        public string Text
        {
            get { return base.Text; }
            set
            {
                // Assigning equal text is ignored, so it causes no repaint.
                if (value != base.Text)
                {
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// IsClicked
        /// </summary>
        public bool IsClicked
        {
            get
            {
                return this.clicked;
            }
            set
            {
                // Stores the flag without repainting, since the flag does not affect drawing.
                this.clicked = value;
            }
        }
        /// <summary>
        /// TextAlignHorizontal
        /// </summary>
        public StringAlignment TextAlignHorizontal
        {
            get
            {
                return this.textAlignHorizontal;
            }
            set
            {
                // There is no Invalidate here, so a new alignment shows at the next repaint. The
                // vertical alignment and the left and right margins behave the same way.
                textAlignHorizontal = value;
            }
        }
        /// <summary>
        /// TextAlignVertical
        /// </summary>
        public StringAlignment TextAlignVertical
        {
            get
            {
                return this.textAlignVertical;
            }
            set
            {
                textAlignVertical = value;
            }
        }
        /// <summary>
        /// Normal Border color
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
        /// Field Color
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
                    this.focuseBorderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// ShapeColor
        /// </summary>
        public Color ShapeColor
        {
            get
            {
                return this.shapeColor;
            }
            set
            {
                if (value != this.shapeColor)
                {
                    this.shapeColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// TextMarginRight
        /// </summary>
        public int TextMarginRight
        {
            get
            {
                return this.textMarginRight;
            }
            set
            {
                textMarginRight = value;
            }
        }
        /// <summary>
        /// TextMarginLeft
        /// </summary>
        public int TextMarginLeft
        {
            get
            {
                return this.textMarginLeft;
            }
            set
            {
                textMarginLeft = value;
            }
        }
        /// <summary>
        /// TextMarginBottom
        /// </summary>
        public int TextMarginBottom
        {
            get
            {
                return this.textMarginBottom;
            }
            set
            {
                // Unlike the left and right margins, a change here repaints at once.
                if (value != textMarginBottom)
                {
                    textMarginBottom = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// CornerRadius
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
        /// Control clicked
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(System.EventArgs e)
        {
            // Sets IsClicked and then focuses the box, which makes OnGotFocus repaint it with the
            // focused border.
            IsClicked = true;           
            this.Focus();
            base.OnClick(e);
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
        /// On enabled changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // Repaints so the text color switches between ForeColor and gray.
            this.Invalidate();
            base.OnEnabledChanged(e);
        }
        /// <summary>
        /// Paint the control.
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            using (Image offImage = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics screenGraphics = Graphics.FromImage(offImage))
                using (Pen enPen = new Pen(this.Focused ? this.FocusedBorderColor : this.NormalBorderColor))
                using (Brush clrBrush = new SolidBrush(this.BackColor))
                using (Brush enBrush = new SolidBrush(this.FieldColor))
                using (Brush fgBrush = new SolidBrush(this.Enabled ? this.ForeColor : Color.Gray))
                {
                    // Only the clip rectangle of the new bitmap is cleared to BackColor.
                    screenGraphics.FillRectangle(clrBrush, pe.ClipRectangle);
                    // Each corner is a full circle of diameter 2 * CornerRadius, outlined with the
                    // border pen. The fill rectangles below then paint over the inner three
                    // quarters of each circle, so only the outer arc of each outline stays
                    // visible. With Width 70 and radius 4, the right-hand circles start at x = 70
                    // - 8 - 1 = 61 and end at x 69, the last pixel column.
                    screenGraphics.FillEllipse(enBrush, 0, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top left corner
                    screenGraphics.DrawEllipse(enPen, 0, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top left corner border                        
                    screenGraphics.FillEllipse(enBrush, this.Width - 2 * this.CornerRadius - 1, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top right corner
                    screenGraphics.DrawEllipse(enPen, this.Width - 2 * this.CornerRadius - 1, 0, 2 * this.CornerRadius, 2 * this.CornerRadius);//top right corner border                        
                    screenGraphics.FillEllipse(enBrush, this.Width - 2 * this.CornerRadius - 1, this.Height - 2 * this.CornerRadius - 1, 2 * cRadius, 2 * this.CornerRadius);//bottom right corner
                    screenGraphics.DrawEllipse(enPen, this.Width - 2 * this.CornerRadius - 1, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom right corner border
                    screenGraphics.FillEllipse(enBrush, 0, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom left corner
                    screenGraphics.DrawEllipse(enPen, 0, this.Height - 2 * this.CornerRadius - 1, 2 * this.CornerRadius, 2 * this.CornerRadius);//bottom left corner border
                    // The two rectangles form a cross. This one spans the full width from y =
                    // CornerRadius down for Height - 2 * CornerRadius. The next spans the full
                    // height from x = CornerRadius across for Width - 2 * CornerRadius. Together
                    // with the corner circles they fill the rounded shape and hide the inner parts
                    // of the outlines drawn above, so they must come after the circles.
                    screenGraphics.FillRectangle(enBrush, 0, this.CornerRadius, this.Width, this.Height - 2 * this.CornerRadius);//middle rectangle
                    screenGraphics.FillRectangle(enBrush, this.CornerRadius, 0, this.Width - 2 * this.CornerRadius, this.Height);//middle rectangle
                    // The straight edges are drawn last, between the corner arcs, in the order
                    // top, right, bottom, left.
                    screenGraphics.DrawLine(enPen, this.CornerRadius, 0, this.Width - this.CornerRadius - 1, 0);
                    screenGraphics.DrawLine(enPen, this.Width - 1, this.CornerRadius, this.Width - 1, this.Height - this.CornerRadius);
                    screenGraphics.DrawLine(enPen, this.CornerRadius, this.Height - 1, this.Width - this.CornerRadius - 1, this.Height - 1);
                    screenGraphics.DrawLine(enPen, 0, this.CornerRadius, 0, this.Height - this.CornerRadius);
                    StringFormat stringFormat = new StringFormat();
                    stringFormat.Alignment = TextAlignHorizontal;
                    stringFormat.LineAlignment = this.textAlignVertical;
                    // The text rectangle starts at x = TextMarginLeft and y = 1 -
                    // TextMarginBottom, and is Width - TextMarginRight wide and Height tall, so a
                    // larger bottom margin moves the text up. The step row sets TextMarginBottom
                    // to -1, which gives y 2. With both side margins 0 and Width 70, the rectangle
                    // spans x 0 to 70.
                    screenGraphics.DrawString(this.Text, this.Font, fgBrush, new RectangleF(this.TextMarginLeft, 1 - this.TextMarginBottom, this.Width - this.TextMarginRight, this.Height), stringFormat);

                    // Paint event handlers draw into the off-screen bitmap, so their output is
                    // part of the copied frame.
                    base.OnPaint(new PaintEventArgs(screenGraphics, pe.ClipRectangle));
                    // The finished frame is copied to the screen in one call.
                    pe.Graphics.DrawImage(offImage, 0, 0);
                }
            }
        }
        /// <summary>
        /// On Paint background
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

/*
 * Draws a bordered legend panel that shows a list of scale labels, one label per row. Every
 * property setter compares the new value with the stored one and calls Invalidate only when it
 * differs, so OnPaint is the one place where the current state is drawn. OnPaint reads the
 * ScaleValueSettings list, the margins and spacing, the focus state and the pressed state. The
 * mouse handlers switch the pressed state, which changes the fill color. The focus handlers force
 * a repaint so the inner focus rectangle follows focus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmartDeviceGUI.Tools;

namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// The Graph Axis Legend
    /// </summary>
    public class GraphLegend : Control
    {
        /// <summary>
        /// Color of the 2-pixel outer border drawn around the whole control.
        /// </summary>
        private Color borderColor = Color.White; 
        /// <summary>
        /// Fill color used instead of BackColor while the control is pressed. It only takes effect
        /// when Clickable is true.
        /// </summary>
        private Color backColorGrad = Color.White; 
        private int headerMarginTop; 
        /// <summary>
        /// Added to a fixed 12-pixel offset to give the x position of every label row.
        /// </summary>
        private int leftMargin;
        /// <summary>
        /// Base y offset of the label rows. OnPaint shows how it combines with DistanceBW and the
        /// font size.
        /// </summary>
        private int upperMargin;
        /// <summary>
        /// Vertical distance in pixels between one label row and the next.
        /// </summary>
        private int distanceBW;
        private int scaleLineLenght;
        private bool gradientEnabled;
        /// <summary>
        /// Pressed state. It changes only through the private MMouseDown setter, which leaves it
        /// alone while Clickable is false.
        /// </summary>
        private bool mmouseDown;
        private bool clickable;
        /// <summary>
        /// Entries are painted top to bottom in list order. The field is null until the
        /// ScaleValueSettings setter has run.
        /// </summary>
        private List<AxisScaleValueSettings> scaleValueSettings;  
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ctor
        /// </summary>
        public GraphLegend()
        {
            // Creates the empty components container that Dispose later releases.
            this.InitializeComponent();
        }
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Displayed text
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Assigning the same text again does nothing, so it causes no extra repaint.
                if (value != base.Text)
                {
                    base.Text = value;
                    this.Invalidate();
                }
            }
        }
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Scale value settings list
        /// </summary>
        public List<AxisScaleValueSettings> ScaleValueSettings
        {
            set
            {
                // The first assignment does not store the given value. It builds its own list of
                // five blank, white, unselected entries and keeps that list, so callers then fill
                // the entries through the getter. Only a later assignment of a different list
                // reference replaces it.
                if (this.scaleValueSettings == null)
                {
                    this.scaleValueSettings = new List<AxisScaleValueSettings>();
                    for (int i = 0; i < 5; ++i )
                    {
                        scaleValueSettings.Add(new AxisScaleValueSettings()
                        {
                            TextColor = Color.White,
                            Text = string.Empty,
                            Selected = false
                        });
                    }
                }
                else if (value != this.scaleValueSettings)
                {
                    // The caller's list is kept by reference. No Invalidate is called here, so the
                    // new list shows at the next repaint.
                    this.scaleValueSettings = value;
                }
            }
            get
            {
                // Returns null until the setter has run at least once.
                return this.scaleValueSettings;
            }
        }
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// BackColorGrad of Control
        /// </summary>
        public Color BackColorGrad
        {
            get
            {
                return this.backColorGrad;
            }
            set
            {
                if (value != this.backColorGrad)
                {
                    this.backColorGrad = value;
                    this.Invalidate();
                }
            }
        }
        ////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Border Color
        /// </summary>
        public Color BorderColor
        {
            get
            {
                return this.borderColor;
            }
            set
            {
                if (value != this.borderColor)
                {
                    this.borderColor = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// HeaderMarginTop
        /// </summary>
        public int HeaderMarginTop
        {
            get
            {
                return this.headerMarginTop;
            }
            set
            {
                if (value != this.headerMarginTop)
                {
                    this.headerMarginTop = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// LeftMargin
        /// </summary>
        public int LeftMargin
        {
            get
            {
                return this.leftMargin;
            }
            set
            {
                if (value != this.leftMargin)
                {
                    this.leftMargin = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// UpperMargin
        /// </summary>
        public int UpperMargin
        {
            get
            {
                return this.upperMargin;
            }
            set
            {
                if (value != this.upperMargin)
                {
                    this.upperMargin = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// DistanceBW
        /// </summary>
        public int DistanceBW
        {
            get
            {
                return this.distanceBW;
            }
            set
            {
                if (value != this.distanceBW)
                {
                    this.distanceBW = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// ScaleLineLenght
        /// </summary>
        public int ScaleLineLenght
        {
            get
            {
                return this.scaleLineLenght;
            }
            set
            {
                if (value != this.scaleLineLenght)
                {
                    this.scaleLineLenght = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Gradient drawn or not
        /// </summary>
        public bool GradientEnabled
        {
            get
            {
                return this.gradientEnabled;
            }
            set
            {
                if (value != this.gradientEnabled)
                {
                    this.gradientEnabled = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Clickable or not
        /// </summary>
        public bool Clickable
        {
            get
            {
                return this.clickable;
            }
            set
            {
                if (value != this.clickable)
                {
                    this.clickable = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// Mouse pressed or not
        /// </summary>
        public bool MMouseDown
        {
            get
            {
                return this.mmouseDown;
            }
            private set
            {
                // While Clickable is false the pressed state is left as it is, so mouse presses do
                // not change the background.
                if (this.Clickable)
                {
                    if (value != this.mmouseDown)
                    {
                        this.mmouseDown = value;
                        this.Invalidate();
                    }
                }
                
            }
        }
        /// <summary>
        /// Paint on mouse down
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Marks the control pressed before MouseDown is raised. While the button is held,
            // OnPaint fills with BackColorGrad.
            this.MMouseDown = true;
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Control gets clicked
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Taking focus on click leads to OnGotFocus, which repaints the control with the focus
            // rectangle.
            this.Focus();
            base.OnClick(e);
        }
        /// <summary>
        /// Paint on mouse up
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Clearing the pressed state brings back the BackColor fill at the next paint.
            this.MMouseDown = false;
            base.OnMouseUp(e);
        }
        /// <summary>
        /// Paint the control
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Everything is drawn into an off-screen 32-bit bitmap and then copied to the screen
            // in one call, so a half-drawn frame is never shown. Together with the empty
            // OnPaintBackground this avoids flicker.
            using (Image offImage = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics screenGraphics = Graphics.FromImage(offImage))
                {
                    // The fill brush is chosen once per paint: BackColorGrad while pressed,
                    // BackColor otherwise.
                    using (Brush brush = new SolidBrush(this.MMouseDown ? this.BackColorGrad : this.BackColor))
                    using (Pen p = new Pen(this.BorderColor, 2))
                    using (Pen fgP = new Pen(this.ForeColor))
                    using (StringFormat stringFormat = new StringFormat())
                    using (var fnt = new Font(this.Font.Name, this.Font.Size, FontStyle.Bold | FontStyle.Underline))
                    {
                        screenGraphics.FillRectangle(brush, this.ClientRectangle);
                        // Width - 1 and Height - 1 put the right and bottom edges on the last
                        // pixel column and row.
                        screenGraphics.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
                        stringFormat.Alignment = StringAlignment.Center;
                        stringFormat.LineAlignment = StringAlignment.Near;
                        Brush tBrush = null;
                        // ScaleValueSettings must have been assigned before painting, because the
                        // loop reads its Count. With the five default entries it draws five empty
                        // strings.
                        for (int i = 0; i < this.ScaleValueSettings.Count; ++i)
                        {
                            // A brush is made for each entry so that every row can use its own
                            // TextColor. It is disposed at the end of each pass.
                            using (Brush textBrush = new SolidBrush(this.ScaleValueSettings[i].TextColor))
                            {
                                tBrush = textBrush;
                                // Each row is drawn at x = LeftMargin + 12 and y = UpperMargin +
                                // (i + 1) * DistanceBW - Font.Size. For example, with UpperMargin
                                // 10, DistanceBW 30 and a 9-point font, row 0 lands at y 31 and
                                // row 1 at y 61.
                                screenGraphics.DrawString(this.ScaleValueSettings[i].Text,  this.ScaleValueSettings[i].Selected ? fnt : Font, tBrush, this.LeftMargin + 12, this.UpperMargin + (i + 1) * this.DistanceBW - this.Font.Size);
                            }
                            
                        }
                        // The inner rectangle is drawn only while the control has focus. The focus
                        // handlers below make sure a repaint follows each change.
                        if (this.Focused)
                        {
                            // The rectangle runs from x 4 to 4 + (Width - 9) = Width - 5, which
                            // keeps it 4 pixels inside the border's right edge at Width - 1. The
                            // vertical extent works the same way.
                            screenGraphics.DrawRectangle(fgP, 4, 4, this.Width - 9, this.Height - 9);
                        }
                        // Passing the bitmap's Graphics to base.OnPaint lets Paint event handlers
                        // draw into the same image before it is copied.
                        base.OnPaint(new PaintEventArgs(screenGraphics, pe.ClipRectangle));
                        // One copy of the finished frame reaches the screen.
                        pe.Graphics.DrawImage(offImage, 0, 0);
                    }
                }
            }
        }
        /// <summary>
        /// Paint background
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Just because
        }
        /// <summary>
        /// On got focused
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Repaints so that OnPaint draws the focus rectangle.
            this.Invalidate();
            base.OnGotFocus(e);
        }
        /// <summary>
        /// On lost focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            // Repaints so that OnPaint leaves the focus rectangle out.
            this.Invalidate();
            base.OnLostFocus(e);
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
    /// <summary>
    /// Scale value settings class
    /// </summary>
    [Serializable]
    public class AxisScaleValueSettings
    {
        /// <summary>
        /// Displayed text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Color
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// Selected or not
        /// </summary>
        public bool Selected { get; set; }

    }
}

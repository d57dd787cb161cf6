/*
 * Hosts one user control in a borderless form sized to that control, places the form on the screen
 * according to a ScreenPositions value, and can run a deferred action after loading. Placement is
 * done either by the two-argument constructor or, for subclasses built through the parameterless
 * constructor, by a later call to Init that runs the same switch. Screen size comes from
 * LayoutSettings.effective_screenwidth and effective_screenheight. When FormAction is set before
 * the form loads, OnLoad starts a one-shot timer whose tick runs the action once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// Generic form for hosting arbitrary user controls.
    /// </summary>
    /// <typeparam name="T">Type of the user control hosted by the form.</typeparam>
    public class TForm_Generic<T> : Form where T : UserControl
    {
        /// <summary>
        /// Set by the constructor or by Init, which also add it to the form's Controls.
        /// </summary>
        public T Child { get; private set; }
        /// <summary>
        /// Read only in OnLoad, so it has to be assigned before the form loads to have any effect.
        /// </summary>
        public Action FormAction { get; set; }

        /// <summary>
        /// Uses CenterOfApplication placement.
        /// </summary>
        public TForm_Generic(T userControl)
            : this(userControl, ScreenPositions.CenterOfApplication)
        {
        }

        /// <summary>
        /// Leaves the form with no Child; a subclass must call Init afterwards to add and place its
        /// control.
        /// </summary>
        public TForm_Generic()
        {
            InitializeComponent();
        }

        /// To be used by forms that don't call Form_Generic in their constructors but as Base() construct.
        /// This function replaces that behaviour.
        public void Init(T userControl, ScreenPositions position)
        {
            // Does not call InitializeComponent, so it relies on the parameterless constructor
            // having run first.
            Child = userControl;
            Controls.Add(Child);
            this.Size = new Size(userControl.Width, userControl.Height);
            // Added to both bottom placements: with a 480-pixel screen height and a 136-pixel
            // child, Bottom gives y = 480 - 136 - 4 = 340.
            int BaseBackslashChange = -4;

            int x = 0;
            int y = 0;
            switch (position)
            {
                // Unlisted values fall through to None and leave Location unchanged.
                default:
                case ScreenPositions.None:
                    break;

                case ScreenPositions.Top:
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = 0;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.Bottom:
                    x = (LayoutSettings.effective_screenwidth - Child.Width) / 2;
                    y = LayoutSettings.effective_screenheight - Child.Height + BaseBackslashChange;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.Bottom_above_panel:
                    x = (LayoutSettings.effective_screenwidth - Child.Width) / 2;
                    // Bottom_above_panel sits another 45 pixels higher than Bottom, giving 340 -
                    // 45 = 295 in the example above.
                    y = LayoutSettings.effective_screenheight - Child.Height + BaseBackslashChange - 45;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.FullScreen:
                    this.BackColor = Color.Black;
                    // resize form to screen size
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = (LayoutSettings.effective_screenheight - this.Height) / 2;
                    // The offsets come from the form size before it is enlarged, which still
                    // equals the child size, so they centre the child inside the full-screen form:
                    // an 800x480 screen and a 188x136 child give (306, 172). The form's own
                    // Location is not set here.
                    userControl.Location = new Point(x, y);
                    this.Width = LayoutSettings.effective_screenwidth;
                    this.Height = LayoutSettings.effective_screenheight;
                    break;

                case ScreenPositions.CenterOfApplication:
                    // Centres the form itself; integer division drops an odd pixel, so (800 - 187)
                    // / 2 gives 306.
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = (LayoutSettings.effective_screenheight - this.Height) / 2;
                    this.Location = new Point(x, y);
                    break;
            }
        }

        
        /// <param name="position">Position of the form upon invocation.</param>
        public TForm_Generic(T userControl, ScreenPositions position)
        {
            // Same placement steps as Init, done after InitializeComponent in the same call.
            InitializeComponent();            

            Child = userControl;
            Controls.Add(Child);
            this.Size = new Size(userControl.Width, userControl.Height);
            int BaseBackslashChange = -4;

            int x = 0;
            int y = 0;
            switch (position)
            {
                default:
                case ScreenPositions.None:
                    break;

                case ScreenPositions.Top:
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = 0;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.Bottom:
                    x = (LayoutSettings.effective_screenwidth - Child.Width) / 2;
                    y = LayoutSettings.effective_screenheight - Child.Height + BaseBackslashChange;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.Bottom_above_panel:
                    x = (LayoutSettings.effective_screenwidth - Child.Width) / 2;
                    y = LayoutSettings.effective_screenheight - Child.Height + BaseBackslashChange - 45;
                    this.Location = new Point(x, y);
                    break;

                case ScreenPositions.FullScreen:
                    this.BackColor = Color.Black;
                    // resize form to screen size
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = (LayoutSettings.effective_screenheight - this.Height) / 2;
                    userControl.Location = new Point(x, y);
                    this.Width = LayoutSettings.effective_screenwidth;
                    this.Height = LayoutSettings.effective_screenheight;
                    break;

                case ScreenPositions.CenterOfApplication:
                    x = (LayoutSettings.effective_screenwidth - this.Width) / 2;
                    y = (LayoutSettings.effective_screenheight - this.Height) / 2;
                    this.Location = new Point(x, y);
                    break;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The action runs from a timer tick instead of here, so it executes after OnLoad and
            // base.OnLoad have returned, from the message loop.
            if (this.FormAction != null)
            {
                actionTimer = new Timer();
                actionTimer.Interval = 10;
                actionTimer.Tick += actionTimer_Tick;
                actionTimer.Enabled = true;
            }
            base.OnLoad(e);
        }

        void actionTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first keeps the action a single call even if it runs longer than the 10 ms
            // interval or shows other windows.
            actionTimer.Enabled = false;
            FormAction();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TForm_Generic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(188, 136);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TForm_Generic";           
            // The forms are placed by their Location, as on the panel.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Created only in OnLoad when FormAction is set; otherwise it stays null.
        /// </summary>
        private Timer actionTimer;
        private System.ComponentModel.IContainer components;
    }
}

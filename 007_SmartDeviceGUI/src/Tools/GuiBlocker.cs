using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evlevex;
using SmartDeviceGUI.Utils;

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// special purpose GUI blocker that can be used in situations where other models are used (second app domain).
    /// </summary>
    public class GuiBlocker : UserControl
    {
        /// <summary>
        /// One shared dialog; a second ShowBlocker while one is shown reuses it and returns
        /// without showing it again.
        /// </summary>
        private static TForm_Generic<GuiBlocker> m_Instance = null;

        public Action CloseAction;

        private IContainer components;
        private PictureBox pictureBox1;
        public Label lblEltatixType;
        public Label lblMessage;

        private GuiBlocker()
        {
            // CloseAction closes through the static instance, so CloseBlocker works while the
            // dialog is modal.
            this.CloseAction = new Action(Close);
            InitializeComponent();
            try
            {
                // A failing license read only logs; the label keeps its designer text.
                this.lblEltatixType.Text = Licensing.EltatixLicense.EltatixType;
            }
            catch (Exception ex)
            {
                Logger.Write("GuiBlocker", Logger.LogLevel.Severe, "Failed reading EltatixType", ex);
            }
        }


        /// <summary>
        /// show the blocker
        /// </summary>
        public static void ShowBlocker()
        {
            ShowBlocker(null, "");
        }

        /// <summary>
        /// show the blocker
        /// </summary>
        /// <param name="action">action to trigger if possible to close blocker</param>
        public static void ShowBlocker(Action action)
        {
            ShowBlocker(action, "");
        }

        /// <summary>
        /// show the blocker
        /// </summary>
        /// <param name="action">action to trigger if possible to close blocker</param>
        /// <param name="message">Message to display in the blocker</param>
        public static void ShowBlocker(Action action, string message) 
        {
            ShowBlocker(action, message, false);
        }
        
        /// <summary>
        /// show the blocker
        /// </summary>
        /// <param name="action">action to trigger if possible to close blocker</param>
        /// <param name="message">Message to display in the blocker</param>
        /// <param name="fullscreen">fullscreen?</param>
        public static void ShowBlocker(Action action, string message, bool fullscreen)
        {
            if (m_Instance == null)
                m_Instance = new TForm_Generic<GuiBlocker>(new GuiBlocker(), 
                    fullscreen ? ScreenPositions.ScreenSize : ScreenPositions.SmallTopLeft);

            if (action != null)
                m_Instance.FormAction = action;

            // A null message keeps the current text; the overloads pass an empty string, which
            // clears it.
            if (m_Instance.Child != null && message != null)
                m_Instance.Child.lblMessage.Text = message;

            if (m_Instance.Visible)
                return;

            // Blocks until the dialog is closed; the instance is disposed and cleared only then.
            m_Instance.ShowDialog();

            m_Instance.Dispose();
            m_Instance = null;
        }

        /// <summary>
        /// close the blocker if shown
        /// </summary>
        public static void CloseBlocker()
        {
            try
            {
                if (m_Instance != null)
                {
                    // Closing from another thread is marshalled onto the dialog's thread.
                    if (m_Instance.InvokeRequired)
                        m_Instance.Invoke(m_Instance.Child.CloseAction);
                    else
                        m_Instance.Child.CloseAction();
                }
            }
            catch (ObjectDisposedException)
            { }

            // Pumps pending messages so the close is processed before the caller continues.
            Application.DoEvents();
        }

        /// <summary>
        /// close the blocker
        /// </summary>
        private void Close()
        {
            if (m_Instance != null)
                m_Instance.Close();
        }

        /// <summary>
        /// clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GuiBlocker));
            this.pictureBox1 = new PictureBox();
            this.lblEltatixType = new Label();
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(129, 61);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 64);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            // 
            // lblEltatixType
            // 
            this.lblEltatixType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblEltatixType.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblEltatixType.Location = new Point(-1, 14);
            this.lblEltatixType.Name = "lblEltatixType";
            this.lblEltatixType.Size = new Size(325, 43);
            this.lblEltatixType.Text = "Eltatix 930";
            this.lblEltatixType.TextAlign = ContentAlignment.TopCenter;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblMessage.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblMessage.Location = new Point(-1, 132);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(326, 108);
            this.lblMessage.Text = "UI Message";
            this.lblMessage.TextAlign = ContentAlignment.TopCenter;
            // 
            // GuiBlocker
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblEltatixType);
            this.Controls.Add(this.pictureBox1);
            this.Name = "GuiBlocker";
            this.Size = new Size(324, 240);
            this.ResumeLayout(false);
        }
    }
}

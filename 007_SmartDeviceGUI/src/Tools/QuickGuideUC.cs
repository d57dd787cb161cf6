/*
 * Displays a localized quick-guide image that is taller than its viewport and pages through it
 * with buttons. Localize stores the image path in a static field, and each new instance reads that
 * field in its constructor, so Localize must run first to take effect. The page buttons move the
 * picture box's Top inside the 416-pixel panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Localization;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    public partial class QuickGuideUC : UserControl
    {
        private static string pngFileName;

        /// <summary>
        /// ctor
        /// </summary>
        public QuickGuideUC()
        {
            InitializeComponent();
            Size = LayoutSettings.effective_screensize;

            try
            {
                // Any failure, such as Localize not having run or the file being missing, falls
                // back to the embedded English image.
                picBoxQG.Image = new System.Drawing.Bitmap(pngFileName);
            }
            catch (Exception)
            {
                this.picBoxQG.Image = Images.ResourceManager.GetObject("English") as System.Drawing.Image;
            }
            // The picture box takes the image's own height so the paging limits below match the
            // real image.
            this.picBoxQG.Height = this.picBoxQG.Image.Height;
        }

        /// <summary>
        /// localize image-file-name
        /// </summary>
        public static void Localize(Localizer lng)
        {
            // A language listed among the imports is read from the import directory, and any other
            // language from the system directory.
            if (lng.Imports.Contains(lng.Language))
            {
                pngFileName = Path.Combine(lng.ImportDirectory, lng.Language + ".png");
            }
            else
            {
                pngFileName = Path.Combine(lng.SystemDirectory, lng.Language + ".png");
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        public event System.ComponentModel.CancelEventHandler SendCancelation;

        protected void OnSendCancelation(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (SendCancelation != null)
            {
                SendCancelation(sender, e);
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Steps one panel height (416 pixels) down but stops when the image bottom reaches the
            // panel bottom. With a 1440-pixel image, Top goes 0, -416, -832, -1024 and stays there.
            this.picBoxQG.Top = Math.Max(this.picBoxQG.Top - this.panel1.Height, this.panel1.Height - this.picBoxQG.Image.Height);
        }

        private void btnPreviousPage_Click(object sender, EventArgs e)
        {
            // This mirrors the next-page step and is capped at 0: starting from -1024, Top goes
            // -608, -192, 0.
            this.picBoxQG.Top = Math.Min(this.picBoxQG.Top + this.panel1.Height, 0);
        }

        private void bntLastPage_Click(object sender, EventArgs e)
        {
            this.picBoxQG.Top = this.panel1.Height - this.picBoxQG.Image.Height;
        }

        private void bntFirstPage_Click(object sender, EventArgs e)
        {
            this.picBoxQG.Top = 0;
        }

        void Close()
        {
            // Only a parent that is itself a Form is closed; inside any other container the exit
            // button does nothing.
            if (Parent != null)
            {
                Form form = Parent as Form;
                if (form != null)
                {
                    form.Close();
                }
            }
        }

    }
}

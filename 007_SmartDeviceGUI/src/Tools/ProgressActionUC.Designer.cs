namespace SmartDeviceGUI.Tools
{
    partial class ProgressActionUC
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblProgressVal = new System.Windows.Forms.Label();
            this.lblProgText = new System.Windows.Forms.Label();
            this.lblTotalLoadedData = new System.Windows.Forms.Label();
            this.Progressbar = new SmartDeviceGUI.Controls.ProgressBarLines();
            this.SuspendLayout();
            // 
            // lblProgressVal
            // 
            this.lblProgressVal.Location = new System.Drawing.Point(278, 30);
            this.lblProgressVal.Name = "lblProgressVal";
            this.lblProgressVal.Size = new System.Drawing.Size(49, 20);
            this.lblProgressVal.Text = "100 %";
            // 
            // lblProgText
            // 
            this.lblProgText.Location = new System.Drawing.Point(12, 9);
            this.lblProgText.Name = "lblProgText";
            this.lblProgText.Size = new System.Drawing.Size(260, 20);
            this.lblProgText.Text = "ProgText";
            // 
            // lblTotalLoadedData
            // 
            this.lblTotalLoadedData.Location = new System.Drawing.Point(278, 9);
            this.lblTotalLoadedData.Name = "lblTotalLoadedData";
            this.lblTotalLoadedData.Size = new System.Drawing.Size(49, 20);
            this.lblTotalLoadedData.Text = "0 of 5";
            // 
            // Progressbar
            // 
            this.Progressbar.CornerRadius = 4;
            this.Progressbar.DisabledColor = System.Drawing.Color.LightGray;
            this.Progressbar.FieldColor = System.Drawing.Color.White;
            this.Progressbar.FocusedBorderColor = System.Drawing.Color.Black;
            this.Progressbar.LinesColor = System.Drawing.Color.Lime;
            this.Progressbar.LinesTrackColor = System.Drawing.Color.DarkGray;
            this.Progressbar.Location = new System.Drawing.Point(12, 30);
            this.Progressbar.Name = "Progressbar";
            this.Progressbar.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.Progressbar.Size = new System.Drawing.Size(260, 19);
            this.Progressbar.TabIndex = 1;
            this.Progressbar.Text = "progressBarLines1";
            this.Progressbar.Value = 0;
            // 
            // ProgressActionUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblTotalLoadedData);
            this.Controls.Add(this.lblProgText);
            this.Controls.Add(this.lblProgressVal);
            this.Controls.Add(this.Progressbar);
            this.Name = "ProgressActionUC";
            this.Size = new System.Drawing.Size(332, 58);
            this.ResumeLayout(false);
        }

        private SmartDeviceGUI.Controls.ProgressBarLines Progressbar;
        private System.Windows.Forms.Label lblProgressVal;
        private System.Windows.Forms.Label lblProgText;
        private System.Windows.Forms.Label lblTotalLoadedData;
    }
}

namespace SmartDeviceGUI.Tools
{
    partial class QuickGuideUC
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
            this.picBoxQG = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bntLastPage = new SmartDeviceGUI.Controls.ImageButton();
            this.bntFirstPage = new SmartDeviceGUI.Controls.ImageButton();
            this.btnExit = new SmartDeviceGUI.Controls.ImageButton();
            this.btnPreviousPage = new SmartDeviceGUI.Controls.ImageButton();
            this.btnNextPage = new SmartDeviceGUI.Controls.ImageButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // picBoxQG
            // 
            this.picBoxQG.BackColor = System.Drawing.Color.White;
            this.picBoxQG.Location = new System.Drawing.Point(0, 0);
            this.picBoxQG.Name = "picBoxQG";
            this.picBoxQG.Size = new System.Drawing.Size(800, 1440);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picBoxQG);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 416);
            // 
            // bntLastPage
            // 
            this.bntLastPage.Checked = false;
            this.bntLastPage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.bntLastPage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.bntLastPage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.bntLastPage.ImageName = "State-right-last_50x50";
            this.bntLastPage.Location = new System.Drawing.Point(566, 422);
            this.bntLastPage.Name = "bntLastPage";
            this.bntLastPage.Size = new System.Drawing.Size(50, 50);
            this.bntLastPage.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.bntLastPage.TabIndex = 25;
            this.bntLastPage.Click += new System.EventHandler(this.bntLastPage_Click);
            // 
            // bntFirstPage
            // 
            this.bntFirstPage.Checked = false;
            this.bntFirstPage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.bntFirstPage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.bntFirstPage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.bntFirstPage.ImageName = "State-left-last_50x50";
            this.bntFirstPage.Location = new System.Drawing.Point(39, 422);
            this.bntFirstPage.Name = "bntFirstPage";
            this.bntFirstPage.Size = new System.Drawing.Size(50, 50);
            this.bntFirstPage.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.bntFirstPage.TabIndex = 24;
            this.bntFirstPage.Click += new System.EventHandler(this.bntFirstPage_Click);
            // 
            // btnExit
            // 
            this.btnExit.Checked = false;
            this.btnExit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnExit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnExit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnExit.ImageName = "Close_110x50";
            this.btnExit.Location = new System.Drawing.Point(648, 422);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(111, 50);
            this.btnExit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnExit.TabIndex = 22;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Checked = false;
            this.btnPreviousPage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnPreviousPage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnPreviousPage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnPreviousPage.ImageName = "State-left_50x50";
            this.btnPreviousPage.Location = new System.Drawing.Point(89, 422);
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(50, 50);
            this.btnPreviousPage.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnPreviousPage.TabIndex = 20;
            this.btnPreviousPage.Click += new System.EventHandler(this.btnPreviousPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.Checked = false;
            this.btnNextPage.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnNextPage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnNextPage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnNextPage.ImageName = "State-right_50x50";
            this.btnNextPage.Location = new System.Drawing.Point(516, 422);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(50, 50);
            this.btnNextPage.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnNextPage.TabIndex = 18;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // QuickGuideUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bntLastPage);
            this.Controls.Add(this.bntFirstPage);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPreviousPage);
            this.Controls.Add(this.btnNextPage);
            this.Name = "QuickGuideUC";
            this.Size = new System.Drawing.Size(800, 480);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picBoxQG;
        private SmartDeviceGUI.Controls.ImageButton btnNextPage;
        private SmartDeviceGUI.Controls.ImageButton btnPreviousPage;
        private SmartDeviceGUI.Controls.ImageButton btnExit;
        private SmartDeviceGUI.Controls.ImageButton bntFirstPage;
        private SmartDeviceGUI.Controls.ImageButton bntLastPage;
        private System.Windows.Forms.Panel panel1;
    }
}

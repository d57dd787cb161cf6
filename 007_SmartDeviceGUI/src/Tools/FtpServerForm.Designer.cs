namespace SmartDeviceGUI.Tools
{
    partial class FtpServerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnExit = new SmartDeviceGUI.Controls.ImageButton();
            this.FtpServerHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.lblIPHdr = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblPortHdr = new System.Windows.Forms.Label();
            this.lblPwd = new System.Windows.Forms.Label();
            this.lblPwdHdr = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblUserNameHdr = new System.Windows.Forms.Label();
            this.pblProgress = new SmartDeviceGUI.Controls.ProgressBarLines();
            this.lblInfoHdr = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.Checked = false;
            this.btnExit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnExit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnExit.ImageName = "Cancel_89x44";
            this.btnExit.Location = new System.Drawing.Point(705, 421);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(89, 44);
            this.btnExit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnExit.TabIndex = 73;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FtpServerHeader
            // 
            this.FtpServerHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.FtpServerHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.FtpServerHeader.BorderColor = System.Drawing.Color.White;
            this.FtpServerHeader.BorderOn = false;
            this.FtpServerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.FtpServerHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.FtpServerHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.FtpServerHeader.ForeColor = System.Drawing.Color.White;
            this.FtpServerHeader.GradientEnabled = false;
            this.FtpServerHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.FtpServerHeader.Location = new System.Drawing.Point(0, 0);
            this.FtpServerHeader.MMouseDownEnabled = false;
            this.FtpServerHeader.Name = "FtpServerHeader";
            this.FtpServerHeader.Size = new System.Drawing.Size(800, 29);
            this.FtpServerHeader.TabIndex = 144;
            this.FtpServerHeader.Text = "FTP Server Info";
            this.FtpServerHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.FtpServerHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.FtpServerHeader.TextMarginLeft = 4;
            this.FtpServerHeader.TextMarginRight = 0;
            // 
            // lblIPHdr
            // 
            this.lblIPHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIPHdr.Location = new System.Drawing.Point(3, 52);
            this.lblIPHdr.Name = "lblIPHdr";
            this.lblIPHdr.Size = new System.Drawing.Size(198, 26);
            this.lblIPHdr.Text = "IP Adress";
            // 
            // lblIP
            // 
            this.lblIP.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIP.Location = new System.Drawing.Point(207, 52);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(198, 26);
            this.lblIP.Text = "---.---.---.---";
            // 
            // lblPort
            // 
            this.lblPort.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblPort.Location = new System.Drawing.Point(207, 78);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(198, 26);
            this.lblPort.Text = "2121";
            // 
            // lblPortHdr
            // 
            this.lblPortHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblPortHdr.Location = new System.Drawing.Point(3, 78);
            this.lblPortHdr.Name = "lblPortHdr";
            this.lblPortHdr.Size = new System.Drawing.Size(198, 26);
            this.lblPortHdr.Text = "Port";
            // 
            // lblPwd
            // 
            this.lblPwd.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblPwd.Location = new System.Drawing.Point(207, 130);
            this.lblPwd.Name = "lblPwd";
            this.lblPwd.Size = new System.Drawing.Size(198, 26);
            this.lblPwd.Text = "1700128";
            // 
            // lblPwdHdr
            // 
            this.lblPwdHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblPwdHdr.Location = new System.Drawing.Point(3, 130);
            this.lblPwdHdr.Name = "lblPwdHdr";
            this.lblPwdHdr.Size = new System.Drawing.Size(198, 26);
            this.lblPwdHdr.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblUserName.Location = new System.Drawing.Point(207, 104);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(198, 26);
            this.lblUserName.Text = "eltatix";
            // 
            // lblUserNameHdr
            // 
            this.lblUserNameHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblUserNameHdr.Location = new System.Drawing.Point(3, 104);
            this.lblUserNameHdr.Name = "lblUserNameHdr";
            this.lblUserNameHdr.Size = new System.Drawing.Size(198, 26);
            this.lblUserNameHdr.Text = "User Name";
            // 
            // pblProgress
            // 
            this.pblProgress.CornerRadius = 4;
            this.pblProgress.DisabledColor = System.Drawing.Color.LightGray;
            this.pblProgress.FieldColor = System.Drawing.Color.White;
            this.pblProgress.FocusedBorderColor = System.Drawing.Color.Black;
            this.pblProgress.LinesColor = System.Drawing.Color.Lime;
            this.pblProgress.LinesTrackColor = System.Drawing.Color.DarkGray;
            this.pblProgress.Location = new System.Drawing.Point(3, 202);
            this.pblProgress.Name = "pblProgress";
            this.pblProgress.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.pblProgress.Size = new System.Drawing.Size(791, 37);
            this.pblProgress.TabIndex = 161;
            this.pblProgress.Text = "progressBarLines1";
            this.pblProgress.Value = 0;
            // 
            // lblInfoHdr
            // 
            this.lblInfoHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblInfoHdr.Location = new System.Drawing.Point(3, 156);
            this.lblInfoHdr.Name = "lblInfoHdr";
            this.lblInfoHdr.Size = new System.Drawing.Size(198, 26);
            this.lblInfoHdr.Text = "Info";
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblInfo.Location = new System.Drawing.Point(207, 156);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(587, 26);
            this.lblInfo.Text = "Listening for connection";
            // 
            // FtpServerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblInfoHdr);
            this.Controls.Add(this.pblProgress);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblUserNameHdr);
            this.Controls.Add(this.lblPwd);
            this.Controls.Add(this.lblPwdHdr);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblPortHdr);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.lblIPHdr);
            this.Controls.Add(this.FtpServerHeader);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FtpServerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.ImageButton btnExit;
        private Controls.TextGradientDisplay FtpServerHeader;
        private System.Windows.Forms.Label lblIPHdr;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblPortHdr;
        private System.Windows.Forms.Label lblPwd;
        private System.Windows.Forms.Label lblPwdHdr;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblUserNameHdr;
        private Controls.ProgressBarLines pblProgress;
        private System.Windows.Forms.Label lblInfoHdr;
        private System.Windows.Forms.Label lblInfo;
    }
}

namespace SmartDeviceGUI.Tools
{
    partial class TestSelector
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.MainMenu mainMenu1;
        private Controls.ImageButton btnModel;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnModel = new SmartDeviceGUI.Controls.ImageButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnModel
            // 
            this.btnModel.Checked = false;
            this.btnModel.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnModel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnModel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnModel.ImageName = "Blank_190x38";
            this.btnModel.Location = new System.Drawing.Point(5, 5);
            this.btnModel.Name = "btnModel";
            this.btnModel.Size = new System.Drawing.Size(190, 38);
            this.btnModel.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnModel.TabIndex = 237;
            this.btnModel.Tag = "1";
            this.btnModel.Text = "Constant I";
            this.btnModel.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel1.Controls.Add(this.btnModel);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 107);
            // 
            // TestSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(203, 109);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TestSelector";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

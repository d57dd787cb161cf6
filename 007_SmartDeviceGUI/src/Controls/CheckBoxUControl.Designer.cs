namespace SmartDeviceGUI.Controls
{
    partial class CheckBoxUControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.imageButton1 = new SmartDeviceGUI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // imageButton1
            // 
            this.imageButton1.BackColor = System.Drawing.Color.White;
            this.imageButton1.Checked = false;
            this.imageButton1.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.imageButton1.ImageName = "Check-box_30x30";
            this.imageButton1.Location = new System.Drawing.Point(41, 4);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new System.Drawing.Size(30, 30);
            this.imageButton1.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.imageButton1.TabIndex = 0;
            // 
            // CheckBoxUControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.imageButton1);
            this.Name = "CheckBoxUControl";
            this.Size = new System.Drawing.Size(114, 39);
            this.ResumeLayout(false);

        }

        #endregion

        private ImageButton imageButton1;
    }
}

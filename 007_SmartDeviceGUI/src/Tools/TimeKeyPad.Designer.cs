namespace SmartDeviceGUI.Tools
{
    partial class TimeKeyPad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private SmartDeviceGUI.Controls.ImageButton btnOk;
        private SmartDeviceGUI.Controls.ImageButton btnCancel;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxUserInput;
        private SmartDeviceGUI.Controls.ImageButton btnDown;
        private SmartDeviceGUI.Controls.ImageButton btnUp;
        private Controls.TextGradientDisplay topHeader;
        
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
            this.topHeader = new Controls.TextGradientDisplay();
            this.btnDown = new SmartDeviceGUI.Controls.ImageButton();
            this.btnUp = new SmartDeviceGUI.Controls.ImageButton();
            this.tboxUserInput = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
            this.btnCancel = new SmartDeviceGUI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // topHeader
            // 
            this.topHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.topHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.topHeader.BorderColor = System.Drawing.Color.White;
            this.topHeader.BorderOn = false;
            this.topHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.topHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.topHeader.ForeColor = System.Drawing.Color.White;
            this.topHeader.GradientEnabled = true;
            this.topHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.topHeader.Location = new System.Drawing.Point(0, 0);
            this.topHeader.MMouseDownEnabled = false;
            this.topHeader.Name = "topHeader";
            this.topHeader.Size = new System.Drawing.Size(252, 32);
            this.topHeader.TabIndex = 190;
            this.topHeader.Text = "Header";
            this.topHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.topHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.topHeader.TextMarginLeft = 4;
            this.topHeader.TextMarginRight = 0;
            // 
            // btnDown
            // 
            this.btnDown.Checked = false;
            this.btnDown.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnDown.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDown.ImageName = "Arrow-down_50x50";
            this.btnDown.Location = new System.Drawing.Point(197, 85);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(50, 50);
            this.btnDown.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnDown.TabIndex = 188;
            this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
            this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
            // 
            // btnUp
            // 
            this.btnUp.Checked = false;
            this.btnUp.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnUp.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUp.ImageName = "Arrow-up_50x50";
            this.btnUp.Location = new System.Drawing.Point(197, 35);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(50, 50);
            this.btnUp.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnUp.TabIndex = 187;
            this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
            this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);
            // 
            // tboxUserInput
            // 
            this.tboxUserInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxUserInput.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.tboxUserInput.FieldColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(46)))));
            this.tboxUserInput.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxUserInput.Font = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Regular);
            this.tboxUserInput.InternalHeader = "";
            this.tboxUserInput.Location = new System.Drawing.Point(7, 38);
            this.tboxUserInput.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxUserInput.Name = "tboxUserInput";
            this.tboxUserInput.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxUserInput.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.tboxUserInput.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.Spinn;
            this.tboxUserInput.Precision = 4;
            this.tboxUserInput.Size = new System.Drawing.Size(185, 44);
            this.tboxUserInput.SpinColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(46)))));
            this.tboxUserInput.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxUserInput.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxUserInput.TabIndex = 1;
            this.tboxUserInput.Text = "0";
            this.tboxUserInput.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxUserInput.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxUserInput.TextMarginBottom = -1;
            this.tboxUserInput.TextMarginLeft = 6;
            this.tboxUserInput.TextMarginRight = 15;
            this.tboxUserInput.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxUserInput.UnitStr = null;
            this.tboxUserInput.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxUserInput.ValueMax = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.tboxUserInput.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxUserInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tboxUserInput_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.Checked = false;
            this.btnOk.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOk.ImageName = "OK_89x44";
            this.btnOk.Location = new System.Drawing.Point(102, 88);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 44);
            this.btnOk.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnOk.TabIndex = 17;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Checked = false;
            this.btnCancel.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnCancel.ImageName = "Cancel_89x44";
            this.btnCancel.Location = new System.Drawing.Point(7, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 44);
            this.btnCancel.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // TimeKeyPad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.topHeader);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.tboxUserInput);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "TimeKeyPad";
            this.Size = new System.Drawing.Size(251, 140);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

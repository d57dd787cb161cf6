namespace SmartDeviceGUI.Tools
{
    partial class GraphDetailsCtrl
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
            this.graphMenuCurrent = new Controls.TextGradientDisplay();
            this.graphMenuCapacity = new Controls.TextGradientDisplay();
            this.graphMenuVoltage = new Controls.TextGradientDisplay();
            this.graphMenuTime = new Controls.TextGradientDisplay();
            this.graphMenuHeader = new Controls.TextGradientDisplay();
            this.SuspendLayout();
            // 
            // graphMenuCurrent
            // 
            this.graphMenuCurrent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(166)))), ((int)(((byte)(255)))));
            this.graphMenuCurrent.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(187)))), ((int)(((byte)(255)))));
            this.graphMenuCurrent.BorderColor = System.Drawing.Color.White;
            this.graphMenuCurrent.BorderOn = false;
            this.graphMenuCurrent.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.graphMenuCurrent.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.graphMenuCurrent.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.graphMenuCurrent.GradientEnabled = false;
            this.graphMenuCurrent.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Horizontal;
            this.graphMenuCurrent.Location = new System.Drawing.Point(1, 97);
            this.graphMenuCurrent.MMouseDownEnabled = false;
            this.graphMenuCurrent.Name = "graphMenuCurrent";
            this.graphMenuCurrent.Size = new System.Drawing.Size(130, 32);
            this.graphMenuCurrent.TabIndex = 4;
            this.graphMenuCurrent.Text = "50 A";
            this.graphMenuCurrent.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.graphMenuCurrent.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.graphMenuCurrent.TextMarginLeft = 15;
            this.graphMenuCurrent.TextMarginRight = 0;
            // 
            // graphMenuCapacity
            // 
            this.graphMenuCapacity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.graphMenuCapacity.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(147)))), ((int)(((byte)(255)))));
            this.graphMenuCapacity.BorderColor = System.Drawing.Color.White;
            this.graphMenuCapacity.BorderOn = false;
            this.graphMenuCapacity.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.graphMenuCapacity.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.graphMenuCapacity.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.graphMenuCapacity.GradientEnabled = false;
            this.graphMenuCapacity.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Horizontal;
            this.graphMenuCapacity.Location = new System.Drawing.Point(1, 129);
            this.graphMenuCapacity.MMouseDownEnabled = false;
            this.graphMenuCapacity.Name = "graphMenuCapacity";
            this.graphMenuCapacity.Size = new System.Drawing.Size(130, 32);
            this.graphMenuCapacity.TabIndex = 3;
            this.graphMenuCapacity.Text = "150 Ah";
            this.graphMenuCapacity.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.graphMenuCapacity.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.graphMenuCapacity.TextMarginLeft = 15;
            this.graphMenuCapacity.TextMarginRight = 0;
            // 
            // graphMenuVoltage
            // 
            this.graphMenuVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.graphMenuVoltage.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(147)))), ((int)(((byte)(255)))));
            this.graphMenuVoltage.BorderColor = System.Drawing.Color.White;
            this.graphMenuVoltage.BorderOn = false;
            this.graphMenuVoltage.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.graphMenuVoltage.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.graphMenuVoltage.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.graphMenuVoltage.GradientEnabled = false;
            this.graphMenuVoltage.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Horizontal;
            this.graphMenuVoltage.Location = new System.Drawing.Point(1, 65);
            this.graphMenuVoltage.MMouseDownEnabled = false;
            this.graphMenuVoltage.Name = "graphMenuVoltage";
            this.graphMenuVoltage.Size = new System.Drawing.Size(130, 32);
            this.graphMenuVoltage.TabIndex = 2;
            this.graphMenuVoltage.Text = "0 V";
            this.graphMenuVoltage.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.graphMenuVoltage.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.graphMenuVoltage.TextMarginLeft = 15;
            this.graphMenuVoltage.TextMarginRight = 0;
            // 
            // graphMenuTime
            // 
            this.graphMenuTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(166)))), ((int)(((byte)(255)))));
            this.graphMenuTime.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(187)))), ((int)(((byte)(255)))));
            this.graphMenuTime.BorderColor = System.Drawing.Color.White;
            this.graphMenuTime.BorderOn = false;
            this.graphMenuTime.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.graphMenuTime.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.graphMenuTime.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.graphMenuTime.GradientEnabled = false;
            this.graphMenuTime.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Horizontal;
            this.graphMenuTime.Location = new System.Drawing.Point(1, 33);
            this.graphMenuTime.MMouseDownEnabled = false;
            this.graphMenuTime.Name = "graphMenuTime";
            this.graphMenuTime.Size = new System.Drawing.Size(130, 32);
            this.graphMenuTime.TabIndex = 1;
            this.graphMenuTime.Text = "00:00:00";
            this.graphMenuTime.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.graphMenuTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.graphMenuTime.TextMarginLeft = 15;
            this.graphMenuTime.TextMarginRight = 0;
            // 
            // graphMenuHeader
            // 
            this.graphMenuHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.graphMenuHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(147)))), ((int)(((byte)(255)))));
            this.graphMenuHeader.BorderColor = System.Drawing.Color.White;
            this.graphMenuHeader.BorderOn = false;
            this.graphMenuHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.graphMenuHeader.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.graphMenuHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.graphMenuHeader.GradientEnabled = false;
            this.graphMenuHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Horizontal;
            this.graphMenuHeader.Location = new System.Drawing.Point(1, 1);
            this.graphMenuHeader.MMouseDownEnabled = false;
            this.graphMenuHeader.Name = "graphMenuHeader";
            this.graphMenuHeader.Size = new System.Drawing.Size(130, 32);
            this.graphMenuHeader.TabIndex = 0;
            this.graphMenuHeader.Text = "Live Values";
            this.graphMenuHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.graphMenuHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.graphMenuHeader.TextMarginLeft = 15;
            this.graphMenuHeader.TextMarginRight = 0;
            // 
            // GraphDetailsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(209)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.graphMenuCurrent);
            this.Controls.Add(this.graphMenuCapacity);
            this.Controls.Add(this.graphMenuVoltage);
            this.Controls.Add(this.graphMenuTime);
            this.Controls.Add(this.graphMenuHeader);
            this.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.Name = "GraphDetailsCtrl";
            this.Size = new System.Drawing.Size(132, 162);
            this.ResumeLayout(false);

        }

        #endregion

        internal Controls.TextGradientDisplay graphMenuTime;
        internal Controls.TextGradientDisplay graphMenuVoltage;
        internal Controls.TextGradientDisplay graphMenuCapacity;
        internal Controls.TextGradientDisplay graphMenuCurrent;
        internal Controls.TextGradientDisplay graphMenuHeader;
    }
}

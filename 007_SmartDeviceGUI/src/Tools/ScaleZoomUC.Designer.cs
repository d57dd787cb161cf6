namespace SmartDeviceGUI.Tools
{
    partial class ScaleZoomUC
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
            this.lblZoomHeader = new System.Windows.Forms.Label();
            this.pnlZoomYLed = new System.Windows.Forms.Panel();
            this.lblAutoCenter = new System.Windows.Forms.Label();
            this.aboxAutoAdjust = new SmartDeviceGUI.Controls.ActivationBox();
            this.btnScaleValMinus = new System.Windows.Forms.Button();
            this.btnScaleValPlus = new System.Windows.Forms.Button();
            this.lblScaleValue = new System.Windows.Forms.Label();
            this.lblYOffset = new System.Windows.Forms.Label();
            this.nboxScaleValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxYOffset = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.lblZoomAutoScale = new System.Windows.Forms.Label();
            this.aboxZoomAutoScale = new SmartDeviceGUI.Controls.ActivationBox();
            this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
            this.pnlZoomYLed.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblZoomHeader
            // 
            this.lblZoomHeader.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.lblZoomHeader.Location = new System.Drawing.Point(3, 3);
            this.lblZoomHeader.Name = "lblZoomHeader";
            this.lblZoomHeader.Size = new System.Drawing.Size(149, 25);
            this.lblZoomHeader.Text = "Zoom U";
            this.lblZoomHeader.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlZoomYLed
            // 
            this.pnlZoomYLed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.pnlZoomYLed.Controls.Add(this.lblAutoCenter);
            this.pnlZoomYLed.Controls.Add(this.aboxAutoAdjust);
            this.pnlZoomYLed.Controls.Add(this.btnScaleValMinus);
            this.pnlZoomYLed.Controls.Add(this.btnScaleValPlus);
            this.pnlZoomYLed.Controls.Add(this.lblScaleValue);
            this.pnlZoomYLed.Controls.Add(this.lblYOffset);
            this.pnlZoomYLed.Controls.Add(this.nboxScaleValue);
            this.pnlZoomYLed.Controls.Add(this.nboxYOffset);
            this.pnlZoomYLed.Location = new System.Drawing.Point(0, 91);
            this.pnlZoomYLed.Name = "pnlZoomYLed";
            this.pnlZoomYLed.Size = new System.Drawing.Size(152, 214);
            this.pnlZoomYLed.Visible = false;
            // 
            // lblAutoCenter
            // 
            this.lblAutoCenter.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblAutoCenter.Location = new System.Drawing.Point(7, 86);
            this.lblAutoCenter.Name = "lblAutoCenter";
            this.lblAutoCenter.Size = new System.Drawing.Size(138, 20);
            this.lblAutoCenter.Text = "Auto Center";
            // 
            // aboxAutoAdjust
            // 
            this.aboxAutoAdjust.Activated = true;
            this.aboxAutoAdjust.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxAutoAdjust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxAutoAdjust.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoAdjust.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxAutoAdjust.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxAutoAdjust.Location = new System.Drawing.Point(7, 109);
            this.aboxAutoAdjust.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxAutoAdjust.Name = "aboxAutoAdjust";
            this.aboxAutoAdjust.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxAutoAdjust.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoAdjust.Size = new System.Drawing.Size(58, 36);
            this.aboxAutoAdjust.TabIndex = 2;
            this.aboxAutoAdjust.ActivatedChanged += new System.EventHandler(this.aboxAutoAdjustActivatedChanged);
            // 
            // btnScaleValMinus
            // 
            this.btnScaleValMinus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnScaleValMinus.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.btnScaleValMinus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnScaleValMinus.Location = new System.Drawing.Point(109, 42);
            this.btnScaleValMinus.Name = "btnScaleValMinus";
            this.btnScaleValMinus.Size = new System.Drawing.Size(36, 36);
            this.btnScaleValMinus.TabIndex = 1;
            this.btnScaleValMinus.Text = "-";
            this.btnScaleValMinus.Click += new System.EventHandler(this.btnScaleValMinus_Click);
            // 
            // btnScaleValPlus
            // 
            this.btnScaleValPlus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnScaleValPlus.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.btnScaleValPlus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnScaleValPlus.Location = new System.Drawing.Point(109, 5);
            this.btnScaleValPlus.Name = "btnScaleValPlus";
            this.btnScaleValPlus.Size = new System.Drawing.Size(36, 36);
            this.btnScaleValPlus.TabIndex = 0;
            this.btnScaleValPlus.Text = "+";
            this.btnScaleValPlus.Click += new System.EventHandler(this.btnScaleValPlus_Click);
            // 
            // lblScaleValue
            // 
            this.lblScaleValue.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblScaleValue.Location = new System.Drawing.Point(3, 7);
            this.lblScaleValue.Name = "lblScaleValue";
            this.lblScaleValue.Size = new System.Drawing.Size(122, 18);
            this.lblScaleValue.Text = "Scale (V/div)";
            // 
            // lblYOffset
            // 
            this.lblYOffset.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblYOffset.Location = new System.Drawing.Point(3, 152);
            this.lblYOffset.Name = "lblYOffset";
            this.lblYOffset.Size = new System.Drawing.Size(104, 18);
            this.lblYOffset.Text = "OffSet (V)";
            // 
            // nboxScaleValue
            // 
            this.nboxScaleValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxScaleValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxScaleValue.Enabled = false;
            this.nboxScaleValue.FieldColor = System.Drawing.Color.White;
            this.nboxScaleValue.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxScaleValue.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.nboxScaleValue.InternalHeader = "";
            this.nboxScaleValue.Location = new System.Drawing.Point(5, 28);
            this.nboxScaleValue.MouseDownColor = System.Drawing.Color.Beige;
            this.nboxScaleValue.Name = "nboxScaleValue";
            this.nboxScaleValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxScaleValue.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec2;
            this.nboxScaleValue.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxScaleValue.Precision = ((ushort)(4));
            this.nboxScaleValue.Size = new System.Drawing.Size(104, 50);
            this.nboxScaleValue.SpinColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(46)))));
            this.nboxScaleValue.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxScaleValue.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nboxScaleValue.TabIndex = 5;
            this.nboxScaleValue.Text = "0.00";
            this.nboxScaleValue.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.nboxScaleValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxScaleValue.TextMarginBottom = 0;
            this.nboxScaleValue.TextMarginLeft = 4;
            this.nboxScaleValue.TextMarginRight = 4;
            this.nboxScaleValue.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxScaleValue.UnitStr = "";
            this.nboxScaleValue.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxScaleValue.ValueMax = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nboxScaleValue.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // nboxYOffset
            // 
            this.nboxYOffset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxYOffset.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxYOffset.FieldColor = System.Drawing.Color.White;
            this.nboxYOffset.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxYOffset.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.nboxYOffset.InternalHeader = "";
            this.nboxYOffset.Location = new System.Drawing.Point(5, 173);
            this.nboxYOffset.MouseDownColor = System.Drawing.Color.Beige;
            this.nboxYOffset.Name = "nboxYOffset";
            this.nboxYOffset.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxYOffset.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec2;
            this.nboxYOffset.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.Spinn;
            this.nboxYOffset.Precision = ((ushort)(4));
            this.nboxYOffset.Size = new System.Drawing.Size(102, 36);
            this.nboxYOffset.SpinColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(200)))), ((int)(((byte)(46)))));
            this.nboxYOffset.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxYOffset.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nboxYOffset.TabIndex = 4;
            this.nboxYOffset.Text = "0.0";
            this.nboxYOffset.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.nboxYOffset.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxYOffset.TextMarginBottom = 0;
            this.nboxYOffset.TextMarginLeft = 4;
            this.nboxYOffset.TextMarginRight = 4;
            this.nboxYOffset.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxYOffset.UnitStr = "";
            this.nboxYOffset.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxYOffset.ValueMax = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nboxYOffset.ValueMin = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.nboxYOffset.ValueChanged += new System.EventHandler(this.nboxOffset_ValueChanged);
            // 
            // btnOpen
            // 
            this.btnOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.btnOpen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnOpen.ForeColor = System.Drawing.Color.Black;
            this.btnOpen.Location = new System.Drawing.Point(154, 97);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(17, 66);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.Text = ">";
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // lblZoomAutoScale
            // 
            this.lblZoomAutoScale.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
            this.lblZoomAutoScale.Location = new System.Drawing.Point(7, 30);
            this.lblZoomAutoScale.Name = "lblZoomAutoScale";
            this.lblZoomAutoScale.Size = new System.Drawing.Size(145, 20);
            this.lblZoomAutoScale.Text = "AutoScale";
            // 
            // aboxZoomAutoScale
            // 
            this.aboxZoomAutoScale.Activated = false;
            this.aboxZoomAutoScale.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxZoomAutoScale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxZoomAutoScale.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxZoomAutoScale.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxZoomAutoScale.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxZoomAutoScale.Location = new System.Drawing.Point(7, 53);
            this.aboxZoomAutoScale.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxZoomAutoScale.Name = "aboxZoomAutoScale";
            this.aboxZoomAutoScale.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxZoomAutoScale.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxZoomAutoScale.Size = new System.Drawing.Size(58, 36);
            this.aboxZoomAutoScale.TabIndex = 1;
            this.aboxZoomAutoScale.Text = "activationBox1";
            this.aboxZoomAutoScale.Visible = false;
            this.aboxZoomAutoScale.ActivatedChanged += new System.EventHandler(this.aboxAutoScaleActivatedChanged);
            // 
            // btnOk
            // 
            this.btnOk.Checked = false;
            this.btnOk.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOk.ImageName = "OK_89x44";
            this.btnOk.Location = new System.Drawing.Point(5, 310);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 44);
            this.btnOk.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnOk.TabIndex = 18;
            this.btnOk.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ScaleZoomUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblZoomAutoScale);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.pnlZoomYLed);
            this.Controls.Add(this.aboxZoomAutoScale);
            this.Controls.Add(this.lblZoomHeader);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ScaleZoomUC";
            this.Size = new System.Drawing.Size(171, 371);
            this.pnlZoomYLed.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblZoomHeader;
        private Controls.ActivationBox aboxZoomAutoScale;
        private System.Windows.Forms.Panel pnlZoomYLed;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnScaleValMinus;
        private System.Windows.Forms.Button btnScaleValPlus;
        private System.Windows.Forms.Label lblScaleValue;
        private System.Windows.Forms.Label lblYOffset;
        private Controls.SpinNumericBox nboxScaleValue;
        private Controls.SpinNumericBox nboxYOffset;
        private System.Windows.Forms.Label lblZoomAutoScale;
        private System.Windows.Forms.Label lblAutoCenter;
        private Controls.ActivationBox aboxAutoAdjust;
        private Controls.ImageButton btnOk;
    }
}

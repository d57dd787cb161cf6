namespace SmartDeviceGUI.Controls
{
    partial class AxisSettingUC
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
            this.tboxAxisMax = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxAxisMin = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.chkBoxRCurvesVisible = new SmartDeviceGUI.Controls.ImageButton();
            this.aboxAutoScale = new SmartDeviceGUI.Controls.ActivationBox();
            this.nrBox = new SmartDeviceGUI.Controls.NumericBox();
            this.SuspendLayout();
            // 
            // tboxAxisMax
            // 
            this.tboxAxisMax.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tboxAxisMax.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxAxisMax.FieldColor = System.Drawing.Color.White;
            this.tboxAxisMax.FocusedBorderColor = System.Drawing.Color.Aqua;
            this.tboxAxisMax.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.tboxAxisMax.InternalHeader = "";
            this.tboxAxisMax.Location = new System.Drawing.Point(325, 2);
            this.tboxAxisMax.MouseDownColor = System.Drawing.Color.Beige;
            this.tboxAxisMax.Name = "tboxAxisMax";
            this.tboxAxisMax.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxAxisMax.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.tboxAxisMax.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxAxisMax.Size = new System.Drawing.Size(120, 36);
            this.tboxAxisMax.SpinColor = System.Drawing.Color.Yellow;
            this.tboxAxisMax.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxAxisMax.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxAxisMax.TabIndex = 4;
            this.tboxAxisMax.Text = "0";
            this.tboxAxisMax.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxAxisMax.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxAxisMax.TextMarginBottom = 0;
            this.tboxAxisMax.TextMarginLeft = 1;
            this.tboxAxisMax.TextMarginRight = 10;
            this.tboxAxisMax.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxAxisMax.UnitStr = "";
            this.tboxAxisMax.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxAxisMax.ValueMax = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.tboxAxisMax.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tboxAxisMin
            // 
            this.tboxAxisMin.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tboxAxisMin.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxAxisMin.FieldColor = System.Drawing.Color.White;
            this.tboxAxisMin.FocusedBorderColor = System.Drawing.Color.Aqua;
            this.tboxAxisMin.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.tboxAxisMin.InternalHeader = "";
            this.tboxAxisMin.Location = new System.Drawing.Point(202, 2);
            this.tboxAxisMin.MouseDownColor = System.Drawing.Color.Beige;
            this.tboxAxisMin.Name = "tboxAxisMin";
            this.tboxAxisMin.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxAxisMin.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.tboxAxisMin.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxAxisMin.Size = new System.Drawing.Size(120, 36);
            this.tboxAxisMin.SpinColor = System.Drawing.Color.Yellow;
            this.tboxAxisMin.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxAxisMin.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxAxisMin.TabIndex = 48;
            this.tboxAxisMin.Text = "0";
            this.tboxAxisMin.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxAxisMin.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxAxisMin.TextMarginBottom = 0;
            this.tboxAxisMin.TextMarginLeft = 0;
            this.tboxAxisMin.TextMarginRight = 10;
            this.tboxAxisMin.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxAxisMin.UnitStr = "";
            this.tboxAxisMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxAxisMin.ValueMax = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.tboxAxisMin.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // chkBoxRCurvesVisible
            // 
            this.chkBoxRCurvesVisible.Checked = true;
            this.chkBoxRCurvesVisible.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxRCurvesVisible.ImageName = "Check-box-marked_blue_30x30";
            this.chkBoxRCurvesVisible.Location = new System.Drawing.Point(480, 5);
            this.chkBoxRCurvesVisible.Name = "chkBoxRCurvesVisible";
            this.chkBoxRCurvesVisible.Size = new System.Drawing.Size(30, 30);
            this.chkBoxRCurvesVisible.Style = SmartDeviceGUI.Controls.ImageButtonStyle.CheckBox;
            this.chkBoxRCurvesVisible.TabIndex = 100;
            this.chkBoxRCurvesVisible.Tag = "";
            // 
            // aboxAutoScale
            // 
            this.aboxAutoScale.Activated = true;
            this.aboxAutoScale.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxAutoScale.BackColor = System.Drawing.Color.White;
            this.aboxAutoScale.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoScale.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxAutoScale.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxAutoScale.Location = new System.Drawing.Point(125, 2);
            this.aboxAutoScale.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxAutoScale.Name = "aboxAutoScale";
            this.aboxAutoScale.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxAutoScale.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoScale.Size = new System.Drawing.Size(60, 36);
            this.aboxAutoScale.TabIndex = 101;
            this.aboxAutoScale.ActivatedChanged += new System.EventHandler(this.aboxAutoScale_ActivatedChanged);
            // 
            // nrBox
            // 
            this.nrBox.BackColor = System.Drawing.Color.White;
            this.nrBox.CornerRadius = 4;
            this.nrBox.FieldColor = System.Drawing.Color.White;
            this.nrBox.FocusedBorderColor = System.Drawing.Color.Black;
            this.nrBox.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.nrBox.IsClicked = false;
            this.nrBox.Location = new System.Drawing.Point(3, 2);
            this.nrBox.Name = "nrBox";
            this.nrBox.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nrBox.ShapeColor = System.Drawing.Color.White;
            this.nrBox.Size = new System.Drawing.Size(98, 36);
            this.nrBox.TabIndex = 102;
            this.nrBox.Text = "X";
            this.nrBox.TextAlignHorizontal = System.Drawing.StringAlignment.Center;
            this.nrBox.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nrBox.TextMarginBottom = 0;
            this.nrBox.TextMarginLeft = 0;
            this.nrBox.TextMarginRight = 0;
            // 
            // AxisSettingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.nrBox);
            this.Controls.Add(this.aboxAutoScale);
            this.Controls.Add(this.chkBoxRCurvesVisible);
            this.Controls.Add(this.tboxAxisMin);
            this.Controls.Add(this.tboxAxisMax);
            this.Name = "AxisSettingUC";
            this.Size = new System.Drawing.Size(544, 42);
            this.ResumeLayout(false);

        }

        #endregion

        public SpinNumericBox tboxAxisMax;
        public NumericBox nrBox;
        public SpinNumericBox tboxAxisMin;
        public ActivationBox aboxAutoScale;
        public ImageButton chkBoxRCurvesVisible;


    }
}

namespace SmartDeviceGUI.Controls
{
    partial class TextBoxActivatorItem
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
            this.aboxActivator = new ActivationBox();
            this.lblText = new System.Windows.Forms.Label();
            this.tboxTimeSpan = new SpinNumericBox();
            this.SuspendLayout();
            // 
            // aboxActivator
            // 
            this.aboxActivator.Activated = true;
            this.aboxActivator.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxActivator.BackColor = System.Drawing.Color.White;
            this.aboxActivator.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxActivator.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxActivator.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxActivator.Location = new System.Drawing.Point(10, 2);
            this.aboxActivator.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxActivator.Name = "aboxActivator";
            this.aboxActivator.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxActivator.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxActivator.Size = new System.Drawing.Size(60, 36);
            this.aboxActivator.TabIndex = 115;
            this.aboxActivator.ActivatedChanged += new System.EventHandler(this.aboxTextActivator_ActivatedChanged);
            // 
            // lblText
            // 
            this.lblText.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.lblText.Location = new System.Drawing.Point(88, 6);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(216, 30);
            this.lblText.Text = "Text...";
            // 
            // tboxTimeSpan
            // 
            this.tboxTimeSpan.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxTimeSpan.CurrentValueFormat = SpinNumericBox.ValueFormat.totHoursMinSecs;
            this.tboxTimeSpan.FieldColor = System.Drawing.Color.White;
            this.tboxTimeSpan.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxTimeSpan.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.tboxTimeSpan.InternalHeader = "";
            this.tboxTimeSpan.Location = new System.Drawing.Point(314, 2);
            this.tboxTimeSpan.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxTimeSpan.Name = "tboxTimeSpan";
            this.tboxTimeSpan.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxTimeSpan.NumberOfDecimals = SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.tboxTimeSpan.OnClickMode = SpinNumericBox.ClickMode.TimeKeyPad;
            this.tboxTimeSpan.Size = new System.Drawing.Size(142, 36);
            this.tboxTimeSpan.SpinColor = System.Drawing.Color.Yellow;
            this.tboxTimeSpan.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxTimeSpan.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxTimeSpan.TabIndex = 123;
            this.tboxTimeSpan.Text = "00:00:01";
            this.tboxTimeSpan.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxTimeSpan.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxTimeSpan.TextMarginBottom = 0;
            this.tboxTimeSpan.TextMarginLeft = 0;
            this.tboxTimeSpan.TextMarginRight = 10;
            this.tboxTimeSpan.TimeSpanValue = System.TimeSpan.Parse("00:00:01");
            this.tboxTimeSpan.UnitStr = null;
            this.tboxTimeSpan.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxTimeSpan.ValueMax = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.tboxTimeSpan.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // TextBoxActivatorItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tboxTimeSpan);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.aboxActivator);
            this.Name = "TextBoxActivatorItem";
            this.Size = new System.Drawing.Size(460, 42);
            this.ResumeLayout(false);

        }

        #endregion
        public ActivationBox aboxActivator;
        public System.Windows.Forms.Label lblText;        
        public SpinNumericBox tboxTimeSpan;
    }
}

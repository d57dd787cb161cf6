/*
 * Lays out one profile step row: a check box, a number box, a duration spin box, a quantity spin
 * box and a line progress bar, all exposed as public fields. Checking the box tints the row with
 * ColorSelected, and unchecking turns it white again. The change is then reported through
 * StepCheckedNotify together with the row index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartDeviceGUI.Tools;

namespace SmartDeviceGUI.Controls
{
    public class ProfileStepUC : UserControl
    {
        public event Action<object,int,bool> StepCheckedNotify;
        private Color colorSelected = Color.DarkBlue;
        private string keypadAdditionalHeaderText = string.Empty;
        private int index = -1;

        public ProfileStepUC()
        {
            InitializeComponent();
            // Replaces the designer's Aqua focus border on both spin boxes with the shared
            // highlight color.
            snboxDur.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            snboxQuant.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
        }

        /// <summary>
        /// Only rows built with this constructor have an index. Rows from the parameterless
        /// constructor keep -1 and never raise StepCheckedNotify.
        /// </summary>
        public ProfileStepUC(int index):this()
        {
            this.index = index;
        }

        public Color ColorSelected
        {
            get { return colorSelected; }
            set { colorSelected = value;}
        }

        public string KeypadAdditionalHeaderText
        {
            get { return keypadAdditionalHeaderText; }
            set { keypadAdditionalHeaderText = value; }
        }

        private void chkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkBox.Checked)
            {
                this.BackColor = Color.White; 
            }
            else
            {
                this.BackColor = ColorSelected; 
            }
            // While the static ProfileUC.ListChecking flag is set, no event is raised. The
            // background still follows the check box, but listeners are not told.
            bool listChecking = ProfileUC.ListChecking; 
            if(index!= -1 && !listChecking)
            {
                OnStepCheckedNotify(this, index, chkBox.Checked);
            }
        }

        protected void OnStepCheckedNotify(object sender, int indx, bool stepChecked)
        {
            if (StepCheckedNotify != null)
            {
                StepCheckedNotify(sender, indx,stepChecked);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.chkBox = new ImageButton();
            this.nrBox = new NumericBox();
            this.progLines = new ProgressBarLines();
            this.snboxQuant = new SpinNumericBox();
            this.snboxDur = new SpinNumericBox();
            this.SuspendLayout();
            // 
            // chkBox
            // 
            this.chkBox.BackColor = System.Drawing.Color.White;
            this.chkBox.Checked = false;
            this.chkBox.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chkBox.ImageName = "Check-box-marked_blue_30x30";
            this.chkBox.Location = new System.Drawing.Point(13, 2);
            this.chkBox.Name = "chkBox";
            this.chkBox.Size = new System.Drawing.Size(30, 30);
            this.chkBox.Style = ImageButtonStyle.CheckBox;
            this.chkBox.TabIndex = 1;
            this.chkBox.Tag = "";
            this.chkBox.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // nrBox
            // 
            this.nrBox.BackColor = System.Drawing.Color.White;
            this.nrBox.CornerRadius = 4;
            this.nrBox.FieldColor = System.Drawing.Color.White;
            this.nrBox.FocusedBorderColor = System.Drawing.Color.Black;
            this.nrBox.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.nrBox.IsClicked = false;
            this.nrBox.Location = new System.Drawing.Point(56, 1);
            this.nrBox.Name = "nrBox";
            this.nrBox.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nrBox.ShapeColor = System.Drawing.Color.White;
            this.nrBox.Size = new System.Drawing.Size(70, 31);
            this.nrBox.TabIndex = 2;
            this.nrBox.Text = "1";
            this.nrBox.TextAlignHorizontal = System.Drawing.StringAlignment.Center;
            this.nrBox.TextAlignVertical = System.Drawing.StringAlignment.Near;
            this.nrBox.TextMarginBottom = -1;
            this.nrBox.TextMarginLeft = 0;
            this.nrBox.TextMarginRight = 0;
            // 
            // progLines
            // 
            this.progLines.BackColor = System.Drawing.Color.White;
            this.progLines.CornerRadius = 4;
            this.progLines.DisabledColor = System.Drawing.Color.LightGray;
            this.progLines.FieldColor = System.Drawing.Color.White;
            this.progLines.FocusedBorderColor = System.Drawing.Color.Black;
            this.progLines.LinesColor = System.Drawing.Color.Lime;
            this.progLines.LinesTrackColor = System.Drawing.Color.DarkGray;
            this.progLines.Location = new System.Drawing.Point(372, 1);
            this.progLines.Name = "progLines";
            this.progLines.NormalBorderColor = System.Drawing.Color.DimGray;
            this.progLines.Size = new System.Drawing.Size(121, 31);
            this.progLines.TabIndex = 5;
            this.progLines.Text = "progressBarLines7";
            this.progLines.Value = 0;
            // 
            // snboxQuant
            // 
            this.snboxQuant.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.snboxQuant.CurrentValueFormat = SpinNumericBox.ValueFormat.numeric;
            this.snboxQuant.FieldColor = System.Drawing.Color.White;
            this.snboxQuant.FocusedBorderColor = System.Drawing.Color.Aqua;
            this.snboxQuant.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.snboxQuant.InternalHeader = "";
            this.snboxQuant.Location = new System.Drawing.Point(250, 1);
            this.snboxQuant.MouseDownColor = System.Drawing.Color.Beige;
            this.snboxQuant.Name = "snboxQuant";
            this.snboxQuant.NormalBorderColor = System.Drawing.Color.DimGray;
            this.snboxQuant.NumberOfDecimals = SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.snboxQuant.OnClickMode = SpinNumericBox.ClickMode.NumKeyPad;
            this.snboxQuant.Size = new System.Drawing.Size(120, 31);
            this.snboxQuant.SpinColor = System.Drawing.Color.Yellow;
            this.snboxQuant.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.snboxQuant.StepValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.snboxQuant.TabIndex = 4;
            this.snboxQuant.Text = "0";
            this.snboxQuant.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.snboxQuant.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.snboxQuant.TextMarginBottom = 0;
            this.snboxQuant.TextMarginLeft = 1;
            this.snboxQuant.TextMarginRight = 10;
            this.snboxQuant.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.snboxQuant.UnitStr = "";
            this.snboxQuant.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.snboxQuant.ValueMax = new decimal(new int[] { 999999, 0, 0, 0 });
            this.snboxQuant.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // snboxDur
            // 
            this.snboxDur.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.snboxDur.CurrentValueFormat = SpinNumericBox.ValueFormat.totHoursMinSecs;
            this.snboxDur.FieldColor = System.Drawing.Color.White;
            this.snboxDur.FocusedBorderColor = System.Drawing.Color.Aqua;
            this.snboxDur.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
            this.snboxDur.InternalHeader = "";
            this.snboxDur.Location = new System.Drawing.Point(128, 1);
            this.snboxDur.MouseDownColor = System.Drawing.Color.Beige;
            this.snboxDur.Name = "snboxDur";
            this.snboxDur.NormalBorderColor = System.Drawing.Color.DimGray;
            this.snboxDur.NumberOfDecimals = SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.snboxDur.OnClickMode = SpinNumericBox.ClickMode.TimeKeyPad;
            this.snboxDur.Size = new System.Drawing.Size(120, 31);
            this.snboxDur.SpinColor = System.Drawing.Color.Yellow;
            this.snboxDur.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.snboxDur.StepValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.snboxDur.TabIndex = 3;
            this.snboxDur.Text = "00:00:00";
            this.snboxDur.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.snboxDur.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.snboxDur.TextMarginBottom = 0;
            this.snboxDur.TextMarginLeft = 1;
            this.snboxDur.TextMarginRight = 10;
            this.snboxDur.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.snboxDur.UnitStr = "";
            this.snboxDur.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.snboxDur.ValueMax = new decimal(new int[] { 86340, 0, 0, 0 });
            this.snboxDur.ValueMin = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ProfileStepUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.chkBox);
            this.Controls.Add(this.nrBox);
            this.Controls.Add(this.progLines);
            this.Controls.Add(this.snboxQuant);
            this.Controls.Add(this.snboxDur);
            this.Name = "ProfileStepUC";
            this.Size = new System.Drawing.Size(497, 35);
            this.ResumeLayout(false);
        }

        #endregion

        public NumericBox nrBox;
        public ProgressBarLines progLines;
        public SpinNumericBox snboxQuant;
        public SpinNumericBox snboxDur;
        public ImageButton chkBox;
    }
}

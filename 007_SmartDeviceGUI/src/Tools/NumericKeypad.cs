/*
 * A touch keypad user control that builds a number from button presses and hands it back through
 * SendNumericValue. The digit, dot, minus, back and clear buttons edit the string tempText, and
 * most of them also push it into the SpinNumericBox. That box shows the value and holds the step
 * and bounds given to the constructor. OK turns the text into a double using the culture from
 * FormBatteryView, closes the hosting form and then raises the event, while Cancel only closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using SmartDeviceGUI.Controls;
using Localization;

namespace SmartDeviceGUI.Tools  {
	public class NumericKeypad : UserControl {
		public event System.Action<object, double> SendNumericValue;
		
		private System.Globalization.CultureInfo cultureInfo;
		private string decimalSeparator;
		/// <summary>
		/// The characters typed so far, in the culture's number format; OK and Back replace it with
		/// the box text.
		/// </summary>
		private string tempText = string.Empty;

		/// <summary>
		/// Starting value, sent back unchanged by OK when nothing was typed and the box text is
		/// empty.
		/// </summary>
		private decimal inputValue;
		
		#region Init/Dispose
		public NumericKeypad(Double inputVal, decimal? stepValue, decimal? upperThreshold, decimal? lowerThreshold, string valueType) {
			this.InitializeComponent();

			this.cultureInfo = FormBatteryView.ActualCultureInfo;
			this.decimalSeparator = cultureInfo.NumberFormat.NumberDecimalSeparator;

			// Without a step the box uses 0.1; a bound left null keeps the designer range of 0 to
			// 10000.
			tboxUserInput.StepValue	= stepValue.HasValue ? stepValue.Value : 0.1M;

			if(upperThreshold.HasValue)
				tboxUserInput.ValueMax = upperThreshold.Value;

			if(lowerThreshold.HasValue)
				tboxUserInput.ValueMin = lowerThreshold.Value;

			topHeader.Text = valueType != null ? valueType : "";
			// The explicit double-to-decimal cast throws OverflowException for NaN or out-of-range
			// input.
			inputValue = tboxUserInput.Value = (decimal)inputVal;

			// The minus key is shown only when a bound is negative, e.g. a lower bound of -5 with
			// an upper bound of 10; with no bounds it stays hidden.
			if((upperThreshold.HasValue && upperThreshold.Value < 0) || (lowerThreshold.HasValue && lowerThreshold.Value < 0))
				btn_keysub.Visible = true;
			else
				btn_keysub.Visible = false;
		}

		protected void OnSendNumericValue(object sender, Double numVal) {
			// The form is closed before the event is raised, so subscribers run after the close.
			this.Close();
			this.SendNumericValue?.Invoke(this, numVal);
		}
		#endregion
		
		#region Event handler
		private void btn_key1_Click(object sender, System.EventArgs e) {
			tempText += "1";
			TboxInputFormatDisplay(tempText.ToString());
		}
		
		/* Format user input as decimal and send to tbox for display */
		private void TboxInputFormatDisplay(String inp) {
			try {
				// An empty string or a lone "-" shows 0, which covers pressing minus on empty
				// input; "-12" parses to -12.
				tboxUserInput.Value = (String.IsNullOrEmpty(inp) || inp == "-") ? 0 : Convert.ToDecimal(inp, cultureInfo);
			}
			catch { throw; }
		}

		private void btn_key2_Click(object sender, System.EventArgs e) {
			tempText += "2";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key3_Click(object sender, System.EventArgs e) {
			tempText += "3";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key4_Click(object sender, System.EventArgs e) {
			tempText += "4";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key5_Click(object sender, System.EventArgs e) {
			tempText += "5";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key6_Click(object sender, System.EventArgs e) {
			tempText += "6";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key7_Click(object sender, System.EventArgs e) {
			tempText += "7";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key8_Click(object sender, System.EventArgs e) {
			tempText += "8";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key9_Click(object sender, System.EventArgs e) {
			tempText += "9";
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_key0_Click(object sender, System.EventArgs e) {
			tempText += "0";
			tboxUserInput.Text = tempText;
			TboxInputFormatDisplay(tempText.ToString());
		}

		private void btn_keydot_Click(object sender, System.EventArgs e) {
			// Allows one separator only; on empty input it adds a leading zero, so "" becomes "0."
			// with a dot separator. Only Text is set here, not Value.
			if(!tempText.Contains(decimalSeparator)) {
				if(tempText != "")
					tempText += decimalSeparator;
				else
					tempText += "0" + decimalSeparator;
				tboxUserInput.Text = tempText;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			try {
				double toSend;
				// With input present, the box text wins over tempText. A trailing separator gets a
				// zero appended, so "12." becomes "12.0" and sends 12.0.
				if(tempText.Length == 0 && tboxUserInput.Text == String.Empty)
					toSend = (double)inputValue;
				else {
					if(tboxUserInput.Text != tempText)
						tempText = tboxUserInput.Text;

					if(tempText[tempText.Length - 1].ToString().Contains(decimalSeparator))
						tempText += "0";

					toSend = Convert.ToDouble(tempText, cultureInfo);
				}
				OnSendNumericValue(this, toSend);
			}
			catch { throw; }
		}

		private void btnClear_Click(object sender, System.EventArgs e) {
			try {
				tempText  = String.Empty;
				tboxUserInput.Text = tempText;
			}
			catch { throw; }
		}

		private void tboxUserInput2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if(e.KeyData == Keys.Enter)
				btnOk_Click(this, EventArgs.Empty);
		}

		private void btnBack_Click(object sender, System.EventArgs e) {
			try {
				// Re-reads the box text, so it trims what is displayed, e.g. "12.5" becomes "12.";
				// only Text is updated.
				tempText = tboxUserInput.Text;
				if(tempText.Length == 0) 
					return;

				tempText = tempText.Remove(tempText.Length-1, 1);
				tboxUserInput.Text = tempText.ToString();
			}
			catch { throw; }
		}
		#endregion

		private void Close() {
			if(base.Parent != null) {
				// Assumes the direct parent is a Form; without a parent nothing is closed.
				Form frm = (Form)base.Parent;
				if(frm != null)
					frm.Close();
			}
		}

		private void btn_key_MouseUp(object sender, MouseEventArgs e) {
			// Returns focus to the box after each key so Enter in its KeyDown handler still
			// triggers OK.
			tboxUserInput.Focus();
		}

		private void btn_keysub_Click(object sender, System.EventArgs e) {
			// Toggles a leading sign: "12" becomes "-12" and back to "12".
			if(tempText.StartsWith("-"))
				tempText = tempText.Remove(0, 1);
			else
				tempText = "-" + tempText;
			
			tboxUserInput.Text = tempText;
			TboxInputFormatDisplay(tempText.ToString());
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.topHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
			this.tboxUserInput = new SmartDeviceGUI.Controls.SpinNumericBox();
			this.btn_key3 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key2 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key1 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key6 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key5 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key4 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_keydot = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key9 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key8 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key7 = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_key0 = new SmartDeviceGUI.Controls.ImageButton();
			this.btnBack = new SmartDeviceGUI.Controls.ImageButton();
			this.btnClear = new SmartDeviceGUI.Controls.ImageButton();
			this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
			this.btnCancel = new SmartDeviceGUI.Controls.ImageButton();
			this.btn_keysub = new SmartDeviceGUI.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// topHeader
			// 
			this.topHeader.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
			this.topHeader.BackColorGrad = System.Drawing.Color.FromArgb(0, 114, 207);
			this.topHeader.BorderColor = System.Drawing.Color.White;
			this.topHeader.BorderOn = false;
			this.topHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
			this.topHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.topHeader.ForeColor = System.Drawing.Color.White;
			this.topHeader.GradientEnabled = false;
			this.topHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
			this.topHeader.Location = new System.Drawing.Point(0, 0);
			this.topHeader.MMouseDownEnabled = false;
			this.topHeader.Name = "topHeader";
			this.topHeader.Size = new System.Drawing.Size(271, 32);
			this.topHeader.TabIndex = 110;
			this.topHeader.Text = "Header";
			this.topHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
			this.topHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
			this.topHeader.TextMarginLeft = 4;
			this.topHeader.TextMarginRight = 0;
			// 
			// tboxUserInput
			// 
			this.tboxUserInput.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.tboxUserInput.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
			this.tboxUserInput.FieldColor = System.Drawing.Color.FromArgb(255, 200, 46);
			this.tboxUserInput.FocusedBorderColor = System.Drawing.Color.Black;
			this.tboxUserInput.Font = new System.Drawing.Font("Arial", 28F, System.Drawing.FontStyle.Regular);
			this.tboxUserInput.InternalHeader = "";
			this.tboxUserInput.Location = new System.Drawing.Point(4, 38);
			this.tboxUserInput.MouseDownColor = System.Drawing.Color.WhiteSmoke;
			this.tboxUserInput.Name = "tboxUserInput";
			this.tboxUserInput.NormalBorderColor = System.Drawing.Color.DimGray;
			this.tboxUserInput.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
			this.tboxUserInput.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.Spinn;
			this.tboxUserInput.Precision = 4;
			this.tboxUserInput.Size = new System.Drawing.Size(262, 44);
			this.tboxUserInput.SpinColor = System.Drawing.Color.FromArgb(255, 200, 46);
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
			this.tboxUserInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tboxUserInput2_KeyDown);
			// 
			// btn_key3
			// 
			this.btn_key3.Checked = false;
			this.btn_key3.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key3.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key3.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key3.ImageName = "Button_52x44";
			this.btn_key3.Location = new System.Drawing.Point(119, 88);
			this.btn_key3.Name = "btn_key3";
			this.btn_key3.Size = new System.Drawing.Size(52, 44);
			this.btn_key3.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key3.TabIndex = 4;
			this.btn_key3.Tag = "";
			this.btn_key3.Text = "3";
			this.btn_key3.Click += new System.EventHandler(this.btn_key3_Click);
			this.btn_key3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key2
			// 
			this.btn_key2.Checked = false;
			this.btn_key2.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key2.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key2.ImageName = "Button_52x44";
			this.btn_key2.Location = new System.Drawing.Point(61, 88);
			this.btn_key2.Name = "btn_key2";
			this.btn_key2.Size = new System.Drawing.Size(52, 44);
			this.btn_key2.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key2.TabIndex = 3;
			this.btn_key2.Text = "2";
			this.btn_key2.Click += new System.EventHandler(this.btn_key2_Click);
			this.btn_key2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key1
			// 
			this.btn_key1.Checked = false;
			this.btn_key1.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key1.ImageName = "Button_52x44";
			this.btn_key1.Location = new System.Drawing.Point(3, 88);
			this.btn_key1.Name = "btn_key1";
			this.btn_key1.Size = new System.Drawing.Size(52, 44);
			this.btn_key1.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key1.TabIndex = 2;
			this.btn_key1.Text = "1";
			this.btn_key1.Click += new System.EventHandler(this.btn_key1_Click);
			this.btn_key1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key6
			// 
			this.btn_key6.Checked = false;
			this.btn_key6.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key6.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key6.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key6.ImageName = "Button_52x44";
			this.btn_key6.Location = new System.Drawing.Point(119, 138);
			this.btn_key6.Name = "btn_key6";
			this.btn_key6.Size = new System.Drawing.Size(52, 44);
			this.btn_key6.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key6.TabIndex = 7;
			this.btn_key6.Text = "6";
			this.btn_key6.Click += new System.EventHandler(this.btn_key6_Click);
			this.btn_key6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key5
			// 
			this.btn_key5.Checked = false;
			this.btn_key5.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key5.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key5.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key5.ImageName = "Button_52x44";
			this.btn_key5.Location = new System.Drawing.Point(61, 138);
			this.btn_key5.Name = "btn_key5";
			this.btn_key5.Size = new System.Drawing.Size(52, 44);
			this.btn_key5.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key5.TabIndex = 6;
			this.btn_key5.Text = "5";
			this.btn_key5.Click += new System.EventHandler(this.btn_key5_Click);
			this.btn_key5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key4
			// 
			this.btn_key4.Checked = false;
			this.btn_key4.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key4.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key4.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key4.ImageName = "Button_52x44";
			this.btn_key4.Location = new System.Drawing.Point(3, 138);
			this.btn_key4.Name = "btn_key4";
			this.btn_key4.Size = new System.Drawing.Size(52, 44);
			this.btn_key4.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key4.TabIndex = 5;
			this.btn_key4.Text = "4";
			this.btn_key4.Click += new System.EventHandler(this.btn_key4_Click);
			this.btn_key4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_keydot
			// 
			this.btn_keydot.Checked = false;
			this.btn_keydot.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_keydot.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
			this.btn_keydot.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_keydot.ImageName = "Button_52x44";
			this.btn_keydot.Location = new System.Drawing.Point(119, 238);
			this.btn_keydot.Name = "btn_keydot";
			this.btn_keydot.Size = new System.Drawing.Size(52, 44);
			this.btn_keydot.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_keydot.TabIndex = 12;
			this.btn_keydot.Text = ".";
			this.btn_keydot.Click += new System.EventHandler(this.btn_keydot_Click);
			this.btn_keydot.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key9
			// 
			this.btn_key9.Checked = false;
			this.btn_key9.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key9.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key9.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key9.ImageName = "Button_52x44";
			this.btn_key9.Location = new System.Drawing.Point(119, 188);
			this.btn_key9.Name = "btn_key9";
			this.btn_key9.Size = new System.Drawing.Size(52, 44);
			this.btn_key9.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key9.TabIndex = 10;
			this.btn_key9.Text = "9";
			this.btn_key9.Click += new System.EventHandler(this.btn_key9_Click);
			this.btn_key9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key8
			// 
			this.btn_key8.Checked = false;
			this.btn_key8.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key8.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key8.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key8.ImageName = "Button_52x44";
			this.btn_key8.Location = new System.Drawing.Point(61, 188);
			this.btn_key8.Name = "btn_key8";
			this.btn_key8.Size = new System.Drawing.Size(52, 44);
			this.btn_key8.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key8.TabIndex = 9;
			this.btn_key8.Text = "8";
			this.btn_key8.Click += new System.EventHandler(this.btn_key8_Click);
			this.btn_key8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key7
			// 
			this.btn_key7.Checked = false;
			this.btn_key7.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key7.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key7.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key7.ImageName = "Button_52x44";
			this.btn_key7.Location = new System.Drawing.Point(3, 188);
			this.btn_key7.Name = "btn_key7";
			this.btn_key7.Size = new System.Drawing.Size(52, 44);
			this.btn_key7.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key7.TabIndex = 8;
			this.btn_key7.Text = "7";
			this.btn_key7.Click += new System.EventHandler(this.btn_key7_Click);
			this.btn_key7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btn_key0
			// 
			this.btn_key0.Checked = false;
			this.btn_key0.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_key0.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.btn_key0.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_key0.ImageName = "Button_52x44";
			this.btn_key0.Location = new System.Drawing.Point(61, 238);
			this.btn_key0.Name = "btn_key0";
			this.btn_key0.Size = new System.Drawing.Size(52, 44);
			this.btn_key0.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_key0.TabIndex = 11;
			this.btn_key0.Text = "0";
			this.btn_key0.Click += new System.EventHandler(this.btn_key0_Click);
			this.btn_key0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btnBack
			// 
			this.btnBack.Checked = false;
			this.btnBack.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnBack.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnBack.ImageName = "Delete_89x44";
			this.btnBack.Location = new System.Drawing.Point(177, 88);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(89, 44);
			this.btnBack.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnBack.TabIndex = 13;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.btnBack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btnClear
			// 
			this.btnClear.Checked = false;
			this.btnClear.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnClear.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnClear.ImageName = "Clear_89x44";
			this.btnClear.Location = new System.Drawing.Point(177, 138);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(89, 44);
			this.btnClear.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnClear.TabIndex = 14;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			this.btnClear.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// btnOk
			// 
			this.btnOk.Checked = false;
			this.btnOk.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnOk.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnOk.ImageName = "OK_89x44";
			this.btnOk.Location = new System.Drawing.Point(177, 188);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(89, 44);
			this.btnOk.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnOk.TabIndex = 15;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Checked = false;
			this.btnCancel.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnCancel.ImageName = "Cancel_89x44";
			this.btnCancel.Location = new System.Drawing.Point(177, 238);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(89, 44);
			this.btnCancel.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btn_keysub
			// 
			this.btn_keysub.Checked = false;
			this.btn_keysub.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btn_keysub.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
			this.btn_keysub.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btn_keysub.ImageName = "Button_52x44";
			this.btn_keysub.Location = new System.Drawing.Point(4, 238);
			this.btn_keysub.Name = "btn_keysub";
			this.btn_keysub.Size = new System.Drawing.Size(52, 44);
			this.btn_keysub.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btn_keysub.TabIndex = 111;
			this.btn_keysub.Text = "-";
			this.btn_keysub.Click += new System.EventHandler(this.btn_keysub_Click);
			this.btn_keysub.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_key_MouseUp);
			// 
			// NumericKeypad
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.btn_keysub);
			this.Controls.Add(this.topHeader);
			this.Controls.Add(this.tboxUserInput);
			this.Controls.Add(this.btn_key3);
			this.Controls.Add(this.btn_key2);
			this.Controls.Add(this.btn_key1);
			this.Controls.Add(this.btn_key6);
			this.Controls.Add(this.btn_key5);
			this.Controls.Add(this.btn_key4);
			this.Controls.Add(this.btn_keydot);
			this.Controls.Add(this.btn_key9);
			this.Controls.Add(this.btn_key8);
			this.Controls.Add(this.btn_key7);
			this.Controls.Add(this.btn_key0);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Name = "NumericKeypad";
			this.Size = new System.Drawing.Size(270, 286);
			this.ResumeLayout(false);

		}

		private SmartDeviceGUI.Controls.ImageButton btnCancel;
		private SmartDeviceGUI.Controls.ImageButton btnOk;
		private SmartDeviceGUI.Controls.ImageButton btnClear;
		private SmartDeviceGUI.Controls.ImageButton btnBack;
		private SmartDeviceGUI.Controls.ImageButton btn_key0;
		private SmartDeviceGUI.Controls.ImageButton btn_key7;
		private SmartDeviceGUI.Controls.ImageButton btn_key8;
		private SmartDeviceGUI.Controls.ImageButton btn_key9;
		private SmartDeviceGUI.Controls.ImageButton btn_keydot;
		private SmartDeviceGUI.Controls.ImageButton btn_key4;
		private SmartDeviceGUI.Controls.ImageButton btn_key5;
		private SmartDeviceGUI.Controls.ImageButton btn_key6;
		private SmartDeviceGUI.Controls.ImageButton btn_key1;
		private SmartDeviceGUI.Controls.ImageButton btn_key2;
		private SmartDeviceGUI.Controls.ImageButton btn_key3;

		private System.ComponentModel.IContainer components;
		private SmartDeviceGUI.Controls.SpinNumericBox tboxUserInput;
		private SmartDeviceGUI.Controls.TextGradientDisplay topHeader;
		private SmartDeviceGUI.Controls.ImageButton btn_keysub;
	}
}

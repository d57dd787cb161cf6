/*
 * Shows a borderless prompt asking whether to stop a running measurement, and records the clicked
 * button in UserChoice before closing. The parameterized constructor picks which optional buttons
 * appear, orders them, sizes the form to fit and stacks the buttons vertically, then applies
 * localized texts. Callers read UserChoice after the form closes; if it closes without a click,
 * UserChoice keeps its default, SAVE_AND_ABORT.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;

namespace SmartDeviceGUI.Tools
{
	/// <summary>
	/// Simple pop-up dialog for indicating the user wanting to stop measuring a device.
	/// </summary>
	public class StopTestDlg : Form
	{
		//relevant constants

		//margin between buttons vertically
		private const int BH_MARG = 16;

		//internal components
		private IContainer components;
		private Label stopTestLabel;
		private Panel panel1;
		private Button SaveAndAbortBtn;
		private Button DontStopButton;

		//user choice
		public Choice UserChoice { get; private set; }

		public enum Choice
		{
			SAVE_AND_ABORT,
			SAVE_AND_RECOVERY,
			ABORT_WITHOUT_SAVING,
			CONTINUE_TEST
		}

		private Button SaveAndMonitorBtn;
		private Button StopWithoutSavingBtn;

		public StopTestDlg()
		{
			this.InitializeComponent();
		}

		public StopTestDlg(Localizer lng, bool recoveryEnabled, bool abortWithoutSavingEnabled)
			:this()
		{
			// Buttons in display order: save-and-abort first, continue last, with the optional
			// buttons inserted between them.
			List<Button> buttons = new List<Button>();
			buttons.Add(this.SaveAndAbortBtn);
			buttons.Add(this.DontStopButton);

			if (recoveryEnabled)
			{
				buttons.Insert(1, this.SaveAndMonitorBtn);
			}

			if (abortWithoutSavingEnabled)
			{
				// Without recovery, index 1 puts this button right before continue; with recovery,
				// index 2 puts it after the recovery button.
				buttons.Insert(recoveryEnabled ? 2 : 1, this.StopWithoutSavingBtn);
			}

			this.SaveAndMonitorBtn.Visible = recoveryEnabled;
			this.StopWithoutSavingBtn.Visible = abortWithoutSavingEnabled;

			// With the designer sizes (label 29, button 41) and all four buttons: 2 + 29 + 4 * (41
			// + 32) = 323.
			this.Height = 2 + this.stopTestLabel.Height + buttons.Count * (this.SaveAndAbortBtn.Height + BH_MARG * 2);

			this.panel1.Width = this.Width - 2;
			this.panel1.Height = this.Height - 2;
			this.panel1.Location = new Point(1, 1);

			for (int i = 0; i < buttons.Count; i++)
			{
				Button b = buttons[i];
				// All buttons are 369 wide, so any width centres them; Y = label + 16 + 57 * i,
				// e.g. i = 1 gives 102.
				b.Location = new Point((this.panel1.Width - this.SaveAndMonitorBtn.Width) / 2, this.stopTestLabel.Height + BH_MARG + (b.Height + BH_MARG) * i);
			}

			this.InstanceLocalization(lng);
		}

		public void InstanceLocalization(Localizer lng)
		{
			lng.Context = "STDLG";

			lng.SetControlText("STDLG_StopTest", this.stopTestLabel);
			lng.SetControlText("STDLG_SaveAndAbort", this.SaveAndAbortBtn);
			lng.SetControlText("STDLG_SaveAndMeasureRecovery", this.SaveAndMonitorBtn);
			lng.SetControlText("STDLG_StopWithoutSaving", this.StopWithoutSavingBtn);
			lng.SetControlText("STDLG_DontStop", this.DontStopButton);
		}

		public static void Localize(Localizer lng)
		{
			// The instance is only localized here and never shown.
			StopTestDlg dialog = new StopTestDlg();
			dialog.InstanceLocalization(lng);
		}

		private void Btn_Click(object sender, EventArgs e)
		{
			// Any other sender, including DontStopButton, maps to CONTINUE_TEST.
			if (sender == SaveAndAbortBtn)
				UserChoice = Choice.SAVE_AND_ABORT;
			else if (sender == SaveAndMonitorBtn)
				UserChoice = Choice.SAVE_AND_RECOVERY;
			else if (sender == StopWithoutSavingBtn)
				UserChoice = Choice.ABORT_WITHOUT_SAVING;
			else
				UserChoice = Choice.CONTINUE_TEST;

			this.Close();
		}

		private void InitializeComponent()
		{
			this.stopTestLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.StopWithoutSavingBtn = new System.Windows.Forms.Button();
			this.DontStopButton = new System.Windows.Forms.Button();
			this.SaveAndMonitorBtn = new System.Windows.Forms.Button();
			this.SaveAndAbortBtn = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// stopTestLabel
			// 
			this.stopTestLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.stopTestLabel.Dock = DockStyle.Top;
			this.stopTestLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.stopTestLabel.ForeColor = System.Drawing.Color.White;
			this.stopTestLabel.Location = new System.Drawing.Point(0, 0);
			this.stopTestLabel.Name = "stopTestLabel";
			this.stopTestLabel.Size = new System.Drawing.Size(398, 29);
			this.stopTestLabel.Text = "Stop Test?";
			this.stopTestLabel.TextAlign = ContentAlignment.TopRight;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.panel1.Controls.Add(this.StopWithoutSavingBtn);
			this.panel1.Controls.Add(this.DontStopButton);
			this.panel1.Controls.Add(this.SaveAndMonitorBtn);
			this.panel1.Controls.Add(this.SaveAndAbortBtn);
			this.panel1.Controls.Add(this.stopTestLabel);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(398, 298);
			// 
			// StopWithoutSavingBtn
			// 
			this.StopWithoutSavingBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.StopWithoutSavingBtn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.StopWithoutSavingBtn.ForeColor = System.Drawing.Color.White;
			this.StopWithoutSavingBtn.Location = new System.Drawing.Point(14, 163);
			this.StopWithoutSavingBtn.Name = "StopWithoutSavingBtn";
			this.StopWithoutSavingBtn.Size = new System.Drawing.Size(369, 41);
			this.StopWithoutSavingBtn.TabIndex = 241;
			this.StopWithoutSavingBtn.Text = "Don't save just abort";
			this.StopWithoutSavingBtn.Visible = false;
			this.StopWithoutSavingBtn.Click += new System.EventHandler(this.Btn_Click);
			// 
			// DontStopButton
			// 
			this.DontStopButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.DontStopButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.DontStopButton.ForeColor = System.Drawing.Color.White;
			this.DontStopButton.Location = new System.Drawing.Point(14, 229);
			this.DontStopButton.Name = "DontStopButton";
			this.DontStopButton.Size = new System.Drawing.Size(369, 41);
			this.DontStopButton.TabIndex = 240;
			this.DontStopButton.Text = "Continue the test";
			this.DontStopButton.Click += new System.EventHandler(this.Btn_Click);
			// 
			// SaveAndMonitorBtn
			// 
			this.SaveAndMonitorBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.SaveAndMonitorBtn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.SaveAndMonitorBtn.ForeColor = System.Drawing.Color.White;
			this.SaveAndMonitorBtn.Location = new System.Drawing.Point(14, 101);
			this.SaveAndMonitorBtn.Name = "SaveAndMonitorBtn";
			this.SaveAndMonitorBtn.Size = new System.Drawing.Size(369, 41);
			this.SaveAndMonitorBtn.TabIndex = 239;
			this.SaveAndMonitorBtn.Text = "Save and measure recovery";
			this.SaveAndMonitorBtn.Visible = false;
			this.SaveAndMonitorBtn.Click += new System.EventHandler(this.Btn_Click);
			// 
			// SaveAndAbortBtn
			// 
			this.SaveAndAbortBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.SaveAndAbortBtn.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.SaveAndAbortBtn.ForeColor = System.Drawing.Color.White;
			this.SaveAndAbortBtn.Location = new System.Drawing.Point(14, 44);
			this.SaveAndAbortBtn.Name = "SaveAndAbortBtn";
			this.SaveAndAbortBtn.Size = new System.Drawing.Size(369, 41);
			this.SaveAndAbortBtn.TabIndex = 238;
			this.SaveAndAbortBtn.Text = "Save and Abort";
			this.SaveAndAbortBtn.Click += new System.EventHandler(this.Btn_Click);
			// 
			// StopTestDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "StopTestDlg";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "StopTestDlg";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

/*
 * A WinForms user control that lets the user choose hardware or simulator mode and reports that
 * choice through the SendSelectedAppMode event. Both mode buttons and the exit button raise it via
 * OnSendSelectedAppMode. The exit button first sets the public Exit flag and then reports
 * Simulator, so a listener must read Exit to tell an exit from a simulator choice. The Calib and
 * Remote buttons start hidden and launch external programs on Windows CE.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    public class AppModeSelector : UserControl
    {
        public enum AppMode { Hardware, Simulator }

        public event Action<object, AppMode> SendSelectedAppMode;

        public AppModeSelector()
        {
            InitializeComponent();
            // Exit stays false until the exit button is clicked, and no code here resets it.
            Exit = false;
            btnRemote.Visible = false;
            btnCalib.Visible = false;
            btnExit.Visible = false;  // hide it initially
        }

        private void btnHardware_Click(object sender, EventArgs e)
        {
            OnSendSelectedAppMode(this, AppMode.Hardware);
        }

        protected void OnSendSelectedAppMode(object sender, AppMode appMode)
        {
            // With no subscriber, a click is silently ignored.
            if (SendSelectedAppMode != null)
            {
                SendSelectedAppMode(sender, appMode);
            }
        }

        private void btnSimulator_Click(object sender, EventArgs e)
        {
            OnSendSelectedAppMode(this, AppMode.Simulator);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.BvmSimcheckBox = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCalib = new System.Windows.Forms.Button();
            this.lblHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.btnSimulator = new SmartDeviceGUI.Controls.ImageButton();
            this.btnHardware = new SmartDeviceGUI.Controls.ImageButton();
            this.btnRemote = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(12, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 64);
            this.label1.Text = "Select the mode that you want to run the Eltatix 900 application on.";
            // 
            // BvmSimcheckBox
            // 
            this.BvmSimcheckBox.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.BvmSimcheckBox.Location = new System.Drawing.Point(6, 184);
            this.BvmSimcheckBox.Name = "BvmSimcheckBox";
            this.BvmSimcheckBox.Size = new System.Drawing.Size(190, 20);
            this.BvmSimcheckBox.TabIndex = 239;
            this.BvmSimcheckBox.Text = "BVM Simulator";
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.btnExit.Location = new System.Drawing.Point(323, 209);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(72, 20);
            this.btnExit.TabIndex = 241;
            this.btnExit.Text = "EXIT";
            this.btnExit.Visible = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCalib
            // 
            this.btnCalib.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.btnCalib.Location = new System.Drawing.Point(245, 209);
            this.btnCalib.Name = "btnCalib";
            this.btnCalib.Size = new System.Drawing.Size(72, 20);
            this.btnCalib.TabIndex = 243;
            this.btnCalib.Text = "Calib";
            this.btnCalib.Visible = false;
            this.btnCalib.Click += new System.EventHandler(this.btnCalib_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.lblHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.lblHeader.BorderColor = System.Drawing.Color.White;
            this.lblHeader.BorderOn = false;
            this.lblHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.lblHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.GradientEnabled = false;
            this.lblHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.MMouseDownEnabled = false;
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(399, 29);
            this.lblHeader.TabIndex = 238;
            this.lblHeader.Text = "Application Mode";
            this.lblHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.lblHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.lblHeader.TextMarginLeft = 4;
            this.lblHeader.TextMarginRight = 0;
            // 
            // btnSimulator
            // 
            this.btnSimulator.Checked = false;
            this.btnSimulator.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnSimulator.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnSimulator.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSimulator.ImageName = "Blank_190x38";
            this.btnSimulator.Location = new System.Drawing.Point(202, 113);
            this.btnSimulator.Name = "btnSimulator";
            this.btnSimulator.Size = new System.Drawing.Size(190, 38);
            this.btnSimulator.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnSimulator.TabIndex = 237;
            this.btnSimulator.Tag = "1";
            this.btnSimulator.Text = "Simulator";
            this.btnSimulator.Click += new System.EventHandler(this.btnSimulator_Click);
            // 
            // btnHardware
            // 
            this.btnHardware.Checked = false;
            this.btnHardware.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnHardware.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnHardware.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnHardware.ImageName = "Blank_190x38";
            this.btnHardware.Location = new System.Drawing.Point(6, 113);
            this.btnHardware.Name = "btnHardware";
            this.btnHardware.Size = new System.Drawing.Size(190, 38);
            this.btnHardware.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnHardware.TabIndex = 236;
            this.btnHardware.Tag = "1";
            this.btnHardware.Text = "Hardware";
            this.btnHardware.Click += new System.EventHandler(this.btnHardware_Click);
            // 
            // btnRemote
            // 
            this.btnRemote.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.btnRemote.Location = new System.Drawing.Point(167, 209);
            this.btnRemote.Name = "btnRemote";
            this.btnRemote.Size = new System.Drawing.Size(72, 20);
            this.btnRemote.TabIndex = 244;
            this.btnRemote.Text = "Remote";
            this.btnRemote.Visible = false;
            this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            // 
            // AppModeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnRemote);
            this.Controls.Add(this.btnCalib);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.BvmSimcheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnSimulator);
            this.Controls.Add(this.btnHardware);
            this.Name = "AppModeSelector";
            this.Size = new System.Drawing.Size(398, 232);
            this.ResumeLayout(false);

        }

        private Label label1;
        public CheckBox BvmSimcheckBox;
        private IContainer components;
        private ImageButton btnSimulator;
        private ImageButton btnHardware;
        public TextGradientDisplay lblHeader;
        private Button btnExit;
        public bool Exit;
        private Button btnCalib;
        private Button btnRemote;

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform == System.PlatformID.WinCE)
            {
                // Explorer
                Process.Start("\\Windows\\Explorer.exe", "");
            }

            // Exit must be set before the event is raised so that the handler sees it as true,
            // because the mode it receives is Simulator either way.
            Exit = true;
            OnSendSelectedAppMode(this, AppMode.Simulator);
        }

        private void btnCalib_Click(object sender, EventArgs e)
        {
            // On any other platform this click has no effect.
            if (Environment.OSVersion.Platform == System.PlatformID.WinCE)
            {
                // Explorer
                Process.Start("\\Windows\\Explorer.exe", "");

                Process.Start(@"\SDMemory\Calibration Helper\CalibrationHelper_SmartDevice.exe", "");
            }
        }

        private void btnRemote_Click(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform == System.PlatformID.WinCE)
            {
                // Off Windows CE this click does nothing.
                Process.Start(@"\SDMemory\Remote\Remote.WinCE.exe", "");
            }
        }
    }
}

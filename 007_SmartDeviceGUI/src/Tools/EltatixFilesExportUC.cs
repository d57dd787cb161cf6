/*
 * Shows a small panel where the user switches Eltatix export file types on or off, and reports the
 * choice through two events. OK builds a fresh list of EltatixFileInfo from the activated rows and
 * raises SelectedEltatixFileInfoList. Cancel raises SendCancelation. The control does not hide or
 * close itself, so the host reacts to either event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TestManager;
using Localization;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    public class EltatixFilesExportUC : UserControl
    {
        /// <summary>
        /// Holds the list most recently raised; each OK click replaces it rather than clearing it.
        /// </summary>
        private List<EltatixFileInfo> tFileInfoList;

        private IContainer components;
        private TextGradientDisplay topHeader;
        private ImageButton btnOk;
        private ImageButton btnCancel;
        private TextBoxActivatorItem aboxItemT900XML;
        private Panel panel3;
        private TextGradientDisplay tboxOnOff;
        private TextGradientDisplay tboxResolution;
        private TextGradientDisplay tboxFileType;
        private TextBoxActivatorItem aboxItemTWinMain;
        private TextBoxActivatorItem aboxItemTWinBVM;

        public event CancelEventHandler SendCancelation;
        public event Action<object, List<EltatixFileInfo>> SelectedEltatixFileInfoList;


        public EltatixFilesExportUC()
        {
            InitializeComponent();
            tFileInfoList = new List<EltatixFileInfo>();
            // Runs after InitializeComponent, so it overrides the designer's Active = true and
            // leaves the EltatixWin BVM row inactive.
            aboxItemTWinBVM.Active = false;
        }


        private void btnOk_Click(object sender, EventArgs e)
        {

            // A new list on each click means a subscriber that kept the previous list never sees
            // it change; if no row is activated, an empty list is still raised.
            tFileInfoList = new List<EltatixFileInfo>();
            // The order of these checks fixes the list order: Eltatix900Xml comes before
            // EltatixWinMain when both are selected.
            if (aboxItemT900XML.aboxActivator.Activated)
            {
                tFileInfoList.Add(new EltatixFileInfo(EltatixFileType.Eltatix900Xml));
            }
            if (aboxItemTWinMain.aboxActivator.Activated)
            {
                // Only EltatixWin carries a resolution; the 900 XML row hides its time-span box and
                // gets no SampleTimeResolution.
                tFileInfoList.Add(new EltatixFileInfo(EltatixFileType.EltatixWinMain) { SampleTimeResolution = aboxItemTWinMain.tboxTimeSpan.TimeSpanValue });
            }
            OnSelectedEltatixFileInfoList(this, tFileInfoList);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The args carry Cancel = true, so handlers receive a request already marked as
            // cancelled.
            this.OnSendCancelation(this, new System.ComponentModel.CancelEventArgs(true));
        }

        protected void OnSendCancelation(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (SendCancelation != null) SendCancelation(sender, e);
        }

        protected void OnSelectedEltatixFileInfoList(object sender, List<EltatixFileInfo> tFileInfoList)
        {
            if (SelectedEltatixFileInfoList != null)
                SelectedEltatixFileInfoList(sender, tFileInfoList);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended while the children are set up. The header and panel3 dock to the
        /// top, and the three 42-pixel rows sit at y 66, 107 and 148, so each row overlaps the one
        /// above by one pixel.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new Panel();
            this.tboxOnOff = new TextGradientDisplay();
            this.tboxResolution = new TextGradientDisplay();
            this.tboxFileType = new TextGradientDisplay();
            this.aboxItemTWinBVM = new TextBoxActivatorItem();
            this.aboxItemTWinMain = new TextBoxActivatorItem();
            this.aboxItemT900XML = new TextBoxActivatorItem();
            this.btnCancel = new ImageButton();
            this.btnOk = new ImageButton();
            this.topHeader = new TextGradientDisplay();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(87, 180, 255);
            this.panel3.Controls.Add(this.tboxOnOff);
            this.panel3.Controls.Add(this.tboxResolution);
            this.panel3.Controls.Add(this.tboxFileType);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(462, 33);
            // 
            // tboxOnOff
            // 
            this.tboxOnOff.BackColor = Color.FromArgb(0, 114, 207);
            this.tboxOnOff.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.tboxOnOff.BorderColor = Color.White;
            this.tboxOnOff.BorderOn = false;
            this.tboxOnOff.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.tboxOnOff.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.tboxOnOff.ForeColor = Color.White;
            this.tboxOnOff.GradientEnabled = false;
            this.tboxOnOff.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.tboxOnOff.Location = new Point(1, 1);
            this.tboxOnOff.MMouseDownEnabled = true;
            this.tboxOnOff.Name = "tboxOnOff";
            this.tboxOnOff.Size = new Size(81, 30);
            this.tboxOnOff.TabIndex = 109;
            this.tboxOnOff.Text = "On/Off";
            this.tboxOnOff.TextAlignHorizontal = StringAlignment.Center;
            this.tboxOnOff.TextAlignVertical = StringAlignment.Center;
            this.tboxOnOff.TextMarginLeft = 0;
            this.tboxOnOff.TextMarginRight = 0;
            // 
            // tboxResolution
            // 
            this.tboxResolution.BackColor = Color.FromArgb(0, 114, 207);
            this.tboxResolution.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.tboxResolution.BorderColor = Color.White;
            this.tboxResolution.BorderOn = false;
            this.tboxResolution.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.tboxResolution.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.tboxResolution.ForeColor = Color.White;
            this.tboxResolution.GradientEnabled = false;
            this.tboxResolution.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.tboxResolution.Location = new Point(314, 1);
            this.tboxResolution.MMouseDownEnabled = true;
            this.tboxResolution.Name = "tboxResolution";
            this.tboxResolution.Size = new Size(145, 30);
            this.tboxResolution.TabIndex = 107;
            this.tboxResolution.Text = "Resolution";
            this.tboxResolution.TextAlignHorizontal = StringAlignment.Near;
            this.tboxResolution.TextAlignVertical = StringAlignment.Center;
            this.tboxResolution.TextMarginLeft = 10;
            this.tboxResolution.TextMarginRight = 0;
            // 
            // tboxFileType
            // 
            this.tboxFileType.BackColor = Color.FromArgb(0, 114, 207);
            this.tboxFileType.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.tboxFileType.BorderColor = Color.White;
            this.tboxFileType.BorderOn = false;
            this.tboxFileType.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.tboxFileType.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.tboxFileType.ForeColor = Color.White;
            this.tboxFileType.GradientEnabled = false;
            this.tboxFileType.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.tboxFileType.Location = new Point(83, 1);
            this.tboxFileType.MMouseDownEnabled = true;
            this.tboxFileType.Name = "tboxFileType";
            this.tboxFileType.Size = new Size(230, 30);
            this.tboxFileType.TabIndex = 105;
            this.tboxFileType.Text = "File type";
            this.tboxFileType.TextAlignHorizontal = StringAlignment.Near;
            this.tboxFileType.TextAlignVertical = StringAlignment.Center;
            this.tboxFileType.TextMarginLeft = 10;
            this.tboxFileType.TextMarginRight = 0;
            // 
            // aboxItemTWinBVM
            // 
            this.aboxItemTWinBVM.Active = true;
            this.aboxItemTWinBVM.BackColor = Color.White;
            this.aboxItemTWinBVM.BorderStyle = BorderStyle.FixedSingle;
            this.aboxItemTWinBVM.LabelText = "EltatixWin BVM";
            this.aboxItemTWinBVM.Location = new Point(1, 148);
            this.aboxItemTWinBVM.Name = "aboxItemTWinBVM";
            this.aboxItemTWinBVM.Size = new Size(460, 42);
            this.aboxItemTWinBVM.TabIndex = 127;
            this.aboxItemTWinBVM.TimeSpanVisible = true;
            // 
            // aboxItemTWinMain
            // 
            this.aboxItemTWinMain.Active = true;
            this.aboxItemTWinMain.BackColor = Color.White;
            this.aboxItemTWinMain.BorderStyle = BorderStyle.FixedSingle;
            this.aboxItemTWinMain.LabelText = "EltatixWin";
            this.aboxItemTWinMain.Location = new Point(1, 107);
            this.aboxItemTWinMain.Name = "aboxItemTWinMain";
            this.aboxItemTWinMain.Size = new Size(460, 42);
            this.aboxItemTWinMain.TabIndex = 126;
            this.aboxItemTWinMain.TimeSpanVisible = true;
            // 
            // aboxItemT900XML
            // 
            this.aboxItemT900XML.Active = true;
            this.aboxItemT900XML.BackColor = Color.White;
            this.aboxItemT900XML.BorderStyle = BorderStyle.FixedSingle;
            this.aboxItemT900XML.LabelText = "Eltatix900XML";
            this.aboxItemT900XML.Location = new Point(1, 66);
            this.aboxItemT900XML.Name = "aboxItemT900XML";
            this.aboxItemT900XML.Size = new Size(460, 42);
            this.aboxItemT900XML.TabIndex = 123;
            this.aboxItemT900XML.TimeSpanVisible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Checked = false;
            this.btnCancel.CheckState = CheckState.Unchecked;
            this.btnCancel.ForeColor = SystemColors.ControlLightLight;
            this.btnCancel.ImageName = "Cancel_89x44";
            this.btnCancel.Location = new Point(262, 201);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(89, 44);
            this.btnCancel.Style = ImageButtonStyle.PushButton;
            this.btnCancel.TabIndex = 113;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Checked = false;
            this.btnOk.CheckState = CheckState.Unchecked;
            this.btnOk.ForeColor = SystemColors.ControlLightLight;
            this.btnOk.ImageName = "OK_89x44";
            this.btnOk.Location = new Point(357, 201);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(89, 44);
            this.btnOk.Style = ImageButtonStyle.PushButton;
            this.btnOk.TabIndex = 112;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // topHeader
            // 
            this.topHeader.BackColor = Color.FromArgb(0, 114, 207);
            this.topHeader.BackColorGrad = Color.FromArgb(0, 114, 207);
            this.topHeader.BorderColor = Color.White;
            this.topHeader.BorderOn = false;
            this.topHeader.Dock = DockStyle.Top;
            this.topHeader.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.topHeader.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.topHeader.ForeColor = Color.White;
            this.topHeader.GradientEnabled = false;
            this.topHeader.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.topHeader.Location = new Point(0, 0);
            this.topHeader.MMouseDownEnabled = false;
            this.topHeader.Name = "topHeader";
            this.topHeader.Size = new Size(462, 32);
            this.topHeader.TabIndex = 111;
            this.topHeader.Text = "Eltatix Files Export";
            this.topHeader.TextAlignHorizontal = StringAlignment.Near;
            this.topHeader.TextAlignVertical = StringAlignment.Center;
            this.topHeader.TextMarginLeft = 15;
            this.topHeader.TextMarginRight = 0;
            // 
            // EltatixFilesExportUC
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(197, 211, 215);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.aboxItemTWinBVM);
            this.Controls.Add(this.aboxItemTWinMain);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.aboxItemT900XML);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.topHeader);
            this.Name = "EltatixFilesExportUC";
            this.Size = new Size(462, 258);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

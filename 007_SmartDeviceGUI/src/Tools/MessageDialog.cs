/*
 * Embeddable confirmation panel with a header strip, icon box, message label and one or two push
 * buttons. The OKButton flag switches between a lone OK button and a Yes/No pair, and each click
 * is reported through SendConfirmation as a Confirm value. Button captions come from static
 * strings that Localize can replace, so it must run before an instance copies them.
 */
using System;

using System.Windows.Forms;
using Localization;
using SmartDeviceGUI.Controls;


namespace SmartDeviceGUI.Tools
{
    public class MessageDialog : UserControl
    {
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared by all instances; each instance copies these into its buttons only when
        /// SetControlTexts or SetButtonType runs.
        /// </summary>
        public static string BTN_YES_TEXT_YES = "Yes";
        public static string BTN_OKORNO_TEXT_OK = "OK";
        public static string BTN_OKORNO_TEXT_NO = "No";

        /// <summary>
        /// Defaults to true, so a new dialog starts in single-OK mode with the Yes button hidden.
        /// </summary>
        private bool _OKButton = true;

        public MessageDialog()
        {
            // Must come first, because the two calls after it write to btnYes and btnOkorNo, which
            // are null until it creates them.
            InitializeComponent();
            SetControlTexts();
            SetButtonType();
        }

        /// <summary>
        /// Leaves the localizer's Context set to MESSAGE_DIALOG afterwards; the second GetText
        /// argument is the fallback text.
        /// </summary>
        public static void Localize(Localizer lng)
        {
            lng.Context = "MESSAGE_DIALOG";
            BTN_YES_TEXT_YES = lng.GetText("MDIALOG_BTN_YES_TEXT_YES", "Yes");
            BTN_OKORNO_TEXT_OK = lng.GetText("MDIALOG_BTN_OKORNO_TEXT_OK", "OK");
            BTN_OKORNO_TEXT_NO = lng.GetText("MDIALOG_BTN_OKORNO_TEXT_NO", "No");
        }

        public void SetControlTexts()
        {
            btnYes.Text = BTN_YES_TEXT_YES;
        }

        public bool OKButton
        {
            get { return _OKButton; }
            set
            {
                if (value == _OKButton)
                    return;

                _OKButton = value;
                SetButtonType();
            }
        }

        private void SetButtonType()
        {
            // One button serves both modes: it reads OK alone, or No beside the visible Yes
            // button.
            if (_OKButton)
            {
                btnOkorNo.Text = BTN_OKORNO_TEXT_OK;
                btnYes.Visible = false;
            }
            else
            {
                btnOkorNo.Text = BTN_OKORNO_TEXT_NO;
                btnYes.Visible = true;
            }
        }

        // Input from Operator
        public enum Confirm { OK, Yes, No };

        public event System.Action<object, Confirm> SendConfirmation;
        private void btnOkorNo_Click(object sender, EventArgs e)
        {
            // Nothing happens without a subscriber; the same button reports OK or No depending on
            // the current mode.
            if (SendConfirmation != null)
                if (_OKButton)
                    SendConfirmation(this, Confirm.OK);
                else
                    SendConfirmation(this, Confirm.No);
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            if (SendConfirmation != null)
                SendConfirmation(this, Confirm.Yes);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region CONTROLS

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.pBoxMsgType = new System.Windows.Forms.PictureBox();
            this.btnYes = new SmartDeviceGUI.Controls.ImageButton();
            this.lblHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.btnOkorNo = new SmartDeviceGUI.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.lblMessage.Location = new System.Drawing.Point(72, 39);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(313, 132);
            this.lblMessage.Text = "Message...";
            // 
            // pBoxMsgType
            // 
            this.pBoxMsgType.Location = new System.Drawing.Point(11, 46);
            this.pBoxMsgType.Name = "pBoxMsgType";
            this.pBoxMsgType.Size = new System.Drawing.Size(50, 50);
            this.pBoxMsgType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // btnYes
            // 
            this.btnYes.Checked = false;
            this.btnYes.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnYes.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnYes.ForeColor = System.Drawing.Color.White;
            this.btnYes.ImageName = "Blank_94x38";
            this.btnYes.Location = new System.Drawing.Point(191, 174);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(94, 37);
            this.btnYes.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnYes.TabIndex = 114;
            this.btnYes.Text = "Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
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
            this.lblHeader.TabIndex = 111;
            this.lblHeader.Text = "MessageHeader";
            this.lblHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.lblHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.lblHeader.TextMarginLeft = 4;
            this.lblHeader.TextMarginRight = 0;
            // 
            // btnOkorNo
            // 
            this.btnOkorNo.Checked = false;
            this.btnOkorNo.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnOkorNo.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnOkorNo.ForeColor = System.Drawing.Color.White;
            this.btnOkorNo.ImageName = "Blank_94x38";
            this.btnOkorNo.Location = new System.Drawing.Point(291, 174);
            this.btnOkorNo.Name = "btnOkorNo";
            this.btnOkorNo.Size = new System.Drawing.Size(94, 37);
            this.btnOkorNo.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnOkorNo.TabIndex = 1;
            this.btnOkorNo.Text = "OKorNo";
            this.btnOkorNo.Click += new System.EventHandler(this.btnOkorNo_Click);
            // 
            // MessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pBoxMsgType);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOkorNo);
            this.Name = "MessageDialog";
            this.Size = new System.Drawing.Size(398, 222);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Label lblMessage;
        private SmartDeviceGUI.Controls.ImageButton btnOkorNo;
        public SmartDeviceGUI.Controls.TextGradientDisplay lblHeader;
        public System.Windows.Forms.PictureBox pBoxMsgType;
        private SmartDeviceGUI.Controls.ImageButton btnYes;

        #endregion CONTROLS
    }
}

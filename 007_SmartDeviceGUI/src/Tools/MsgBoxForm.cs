/*
 * Builds a fixed 400 by 200 dialog entirely in the constructor: a docked caption label, an icon
 * picture, the message label and a row of buttons at the bottom right. Results turns the
 * ButtonConfig value into the DialogResults to offer, in left-to-right order. ButtonText gives
 * each button its caption from the static texts, and IconImage picks a system icon. The texts are
 * read only while a form is built, so Localize must run first for a form to show translated
 * buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;

namespace SmartDeviceGUI.Tools
{
	/// <summary>
	/// The borderless form MsgBox shows: a caption bar, the icon, the message and the buttons that
	/// ButtonConfig names; each button closes the form with its DialogResult. A fatal box has no
	/// buttons and stays on top.
	/// </summary>
	public class MsgBoxForm : Form
	{
		/// <summary>
		/// These texts are shared by every form, and a form that is already built keeps the text it
		/// was given.
		/// </summary>
		public static string BTN_OK_TEXT = "OK";
		public static string BTN_CANCEL_TEXT = "Cancel";
		public static string BTN_RETRY_TEXT = "Retry";
		public static string BTN_YES_TEXT = "Yes";
		public static string BTN_NO_TEXT = "No";

		public MsgBox.Buttons ButtonConfig { get; private set; }
		private PictureBox pBoxIcon;
		private Label lblCaption;
		private Label lblMessage;

		public MsgBoxForm(string msg, string caption, MsgBox.Buttons buttons, MessageBoxIcon icon, bool fatal)
		{
			ButtonConfig = buttons;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			TopMost = fatal;
			BackColor = Color.FromArgb(197, 211, 215);
			Size = new Size(400, 200);

			lblCaption = new Label { Text = caption ?? string.Empty, Dock = DockStyle.Top, Height = 29, ForeColor = Color.White,
				BackColor = Color.FromArgb(0, 114, 207), Font = new Font("Arial", 14F, FontStyle.Bold) };
			pBoxIcon = new PictureBox { Location = new Point(12, 45), Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.CenterImage,
				Image = IconImage(icon) };
			lblMessage = new Label { Text = msg, Location = new Point(72, 40), Size = new Size(316, 100), Font = new Font("Arial", 10F, FontStyle.Regular) };
			Controls.Add(lblMessage);
			Controls.Add(pBoxIcon);
			Controls.Add(lblCaption);

			DialogResult[] results = Results(buttons);
			for (int i = 0; i < results.Length; i++)
			{
				// Buttons are right-aligned in 101-pixel slots (89 wide plus a 12-pixel gap),
				// using the Width and Height set above. With two buttons, x is 400 - 2*101 = 198
				// and then 299, so the last button ends at 388, and y is 200 - 54 = 146.
				Button b = new Button { Text = ButtonText(results[i]), DialogResult = results[i], Size = new Size(89, 44),
					Location = new Point(Width - (results.Length - i) * 101, Height - 54), BackColor = Color.FromArgb(0, 114, 207),
					ForeColor = Color.White, Font = new Font("Arial", 12F, FontStyle.Bold) };
				Controls.Add(b);
			}
		}

		/// <summary>
		/// This leaves the localizer's Context at MSGBOX after it returns.
		/// </summary>
		public static void Localize(Localizer lng)
		{
			lng.Context = "MSGBOX";
			BTN_OK_TEXT = lng.GetText("MSGBOX_BTN_OK_TEXT", "OK");
			BTN_CANCEL_TEXT = lng.GetText("MSGBOX_BTN_CANCEL_TEXT", "Cancel");
			BTN_RETRY_TEXT = lng.GetText("MSGBOX_BTN_RETRY_TEXT", "Retry");
			BTN_YES_TEXT = lng.GetText("MSGBOX_BTN_YES_TEXT", "Yes");
			BTN_NO_TEXT = lng.GetText("MSGBOX_BTN_NO_TEXT", "No");
		}

		static DialogResult[] Results(MsgBox.Buttons buttons)
		{
			switch (buttons)
			{
				case MsgBox.Buttons.OK: return new[] { DialogResult.OK };
				case MsgBox.Buttons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
				case MsgBox.Buttons.RetryCancel: return new[] { DialogResult.Retry, DialogResult.Cancel };
				case MsgBox.Buttons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
				// Any other value gives no buttons, so the constructor's loop adds none.
				default: return new DialogResult[0];
			}
		}

		static string ButtonText(DialogResult result)
		{
			switch (result)
			{
				case DialogResult.OK: return BTN_OK_TEXT;
				case DialogResult.Cancel: return BTN_CANCEL_TEXT;
				case DialogResult.Retry: return BTN_RETRY_TEXT;
				case DialogResult.Yes: return BTN_YES_TEXT;
				default: return BTN_NO_TEXT;
			}
		}

		/// <summary>
		/// MessageBoxIcon.Error and Stop share Hand's value, Warning shares Exclamation's and
		/// Information shares Asterisk's, so they map here too. None gives null, which leaves the
		/// picture empty.
		/// </summary>
		static Image IconImage(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Hand: return SystemIcons.Error.ToBitmap();
				case MessageBoxIcon.Question: return SystemIcons.Question.ToBitmap();
				case MessageBoxIcon.Exclamation: return SystemIcons.Warning.ToBitmap();
				case MessageBoxIcon.Asterisk: return SystemIcons.Information.ToBitmap();
				default: return null;
			}
		}
	}
}

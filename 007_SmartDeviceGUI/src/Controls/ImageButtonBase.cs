/*
 * An owner-drawn button that acts as a push button, check box or radio button depending on Style.
 * Its image is a strip of three frames, each Width pixels wide at 96 DPI: normal, pressed and
 * disabled, and the private Sunken flag picks the pressed frame and offsets the text. Mouse and
 * key handlers set Sunken as a pressed preview, OnClick commits the state change, and Sunken is
 * then reset to match Checked. Setting CheckState raises the change events, and checking a
 * radio-style button unchecks the radio-style siblings under the same parent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI.Controls
{
	public abstract class ImageButtonBase : Control
	{
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				if (value == Text)
				{
					return;
				}
				base.Text = value;
				Invalidate();
			}
		}
		/// <summary>
		/// Converts to this control to string, showing the type name and relevant property value.
		/// </summary>
		public override string ToString()
		{
			if (Style == ImageButtonStyle.RadioButton)
				return string.Format("{0}, Checked: {1}", this.GetType(), Checked);
			if (Style == ImageButtonStyle.CheckBox)
				return string.Format("{0}, CheckState: {1}", this.GetType(), Convert.ToInt32(CheckState));
			return string.Format("{0}, Text: {1}", this.GetType(), Text);
		}
		private bool mouseDown;
		private bool sunken;
		/// <summary>
		/// Pressed appearance; it repaints only when the value actually changes.
		/// </summary>
		private bool Sunken
		{
			get
			{
				return sunken;
			}
			set
			{
				if (value == sunken)
					return;
				sunken = value;
				Invalidate();
			}
		}
		private string imageName = string.Empty;
		public string ImageName
		{
			get
			{
				return imageName;
			}
			set
			{
				// Stores the name and loads the image in one step; a name the subclass cannot
				// resolve leaves Image null.
				Image = this.GetImage(imageName = value);
			}
		}
		protected Image Image;
		protected abstract Image GetImage(string name);
		private ImageButtonStyle style;
		public ImageButtonStyle Style
		{
			get { return style; }
			set { style = value; }
		}
		private CheckState checkState;
		public CheckState CheckState
		{
			get { return checkState; }
			set
			{
				if (value == checkState)
					return;
				checkState = value;
				// Sunken follows Checked, so a checked check box or radio button stays drawn
				// pressed.
				Sunken = Checked;
				// Push buttons raise no events here, and CheckStateChanged fires only for check
				// boxes.
				if (Style != ImageButtonStyle.PushButton)
					OnCheckedChanged(EventArgs.Empty);
				if (Style == ImageButtonStyle.CheckBox)
				{
					OnCheckStateChanged(EventArgs.Empty);
				}
			}
		}
		public bool Checked
		{
			// Indeterminate counts as checked.
			get { return checkState != CheckState.Unchecked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}
		public event EventHandler CheckStateChanged;
		protected virtual void OnCheckStateChanged(EventArgs e)
		{
			if (CheckStateChanged != null)
				CheckStateChanged(this, e);
		}
		public event EventHandler CheckedChanged;
		protected virtual void OnCheckedChanged(EventArgs e)
		{
			// Checking a radio-style button clears every radio-style sibling under the same parent.
			if (Checked && Style == ImageButtonStyle.RadioButton && Parent != null)
			{
				// A cleared sibling runs its own CheckState setter, but because its Checked is
				// then false its OnCheckedChanged skips this loop, so the clearing does not
				// cascade.
				foreach (Control c in Parent.Controls)
					if (c != this && c is ImageButtonBase)
					{
						ImageButtonBase b = (c as ImageButtonBase);
						if (b.Style == ImageButtonStyle.RadioButton)
							b.Checked = false;
					}
			}
			if (CheckedChanged != null)
				CheckedChanged(this, e);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Converts control pixels to image pixels for the source rectangle: at 192 DPI the
			// ratio is 0.5, so a 100-pixel-wide control takes 50-pixel frames at x 0, 50 or 100.
			double ratiox = 96.0f / pe.Graphics.DpiX;
			if (Image != null)
				pe.Graphics.DrawImage(Image, 0, 0,
				   new Rectangle(
				   Enabled ? Sunken ? (int)((Width) * ratiox) : 0 : 2 * (int)((Width) * ratiox), 0,
				   (int)((Width) * ratiox), (int)((Height) * ratiox)), GraphicsUnit.Pixel);
			using (Pen p = new Pen(ForeColor))
			using (Brush b = new SolidBrush(ForeColor))
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = sf.LineAlignment = StringAlignment.Center;
				// Text shifts 2 pixels down and right while pressed.
				int off = Sunken ? 2 : 0;
				pe.Graphics.DrawString(Text, Font, b, new RectangleF(off, off, Width, Height), sf);
				// Focus rectangle inset 4 pixels from each edge.
				if (Focused)
					pe.Graphics.DrawRectangle(p, 4, 4, Width - 9, Height - 9);
			}
			base.OnPaint(pe);
		}
		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// Enter and Play click at once; Space only previews the press here and clicks on
				// key up.
				case System.Windows.Forms.Keys.Play:
				case System.Windows.Forms.Keys.Enter:
					{
						OnClick(EventArgs.Empty);
						break;
					}
				case System.Windows.Forms.Keys.Space:
					{
						if (Style == ImageButtonStyle.CheckBox)
							Sunken = !Checked;
						else
							Sunken = true;
						break;
					}
				// Left and Right move focus among tab stops and wrap around, and for radio buttons
				// OnGotFocus then checks the newly focused one.
				case System.Windows.Forms.Keys.Left:
					{
						TopLevelControl.SelectNextControl(this, false, false, true, true);
						break;
					}
				case System.Windows.Forms.Keys.Right:
					{
						TopLevelControl.SelectNextControl(this, true, false, true, true);
						break;
					}
			}
			base.OnKeyDown(e);
		}
		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
				OnClick(EventArgs.Empty);
			base.OnKeyUp(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			if (Style == ImageButtonStyle.CheckBox)
				Sunken = !Checked;
			else
				Sunken = true;
			mouseDown = true;
			base.OnMouseDown(e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (mouseDown)
			{
				if (Style == ImageButtonStyle.RadioButton)
					Sunken = Checked || (0 < e.X && e.X < Width && 0 < e.Y && e.Y < Height);
				else
					if (Style == ImageButtonStyle.CheckBox)
						Sunken = 0 < e.X && e.X < Width && 0 < e.Y && e.Y < Height ? !Checked : Checked;
					else
						Sunken = 0 < e.X && e.X < Width && 0 < e.Y && e.Y < Height;
			}
			base.OnMouseMove(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Ends the preview by matching the committed state.
			Sunken = Checked;
			mouseDown = false;
			if(style != ImageButtonStyle.RadioButton)
				Focus();
			base.OnMouseUp(e);
		}
		protected override void OnClick(EventArgs e)
		{
			Evlevex.Logger.Write("GUI", Evlevex.Logger.LogLevel.Debug, "OnClick: " + Name);
			if (Style == ImageButtonStyle.RadioButton)
				Sunken = Checked = true;
			else
			if (Style == ImageButtonStyle.CheckBox)
				Sunken = Checked = !Checked;
			else
				Sunken = Checked = false;
			Focus();
			base.OnClick(e);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			// Focusing a radio button selects it, which also unchecks its radio siblings.
			if (Style == ImageButtonStyle.RadioButton)
				Checked = true;
			Invalidate();
			base.OnGotFocus(e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			Invalidate();
			base.OnLostFocus(e);
		}
	}
}

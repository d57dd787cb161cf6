using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SmartDeviceGUI.Tools;
using SmartDeviceGUI;

namespace SmartDeviceGUI.Controls
{
	/// <summary>
	/// Summary description for VKeyBoardTextBox.
	/// </summary>
	public class VKeyBoardTextBox : System.Windows.Forms.Control
	{
		/// <summary>
		/// Event to call the visual keyboard
		/// </summary>
		private Action<bool> bd;
		public event System.Action<bool> CallVirtualKeyBoard
        {
            add { bd += value; }
            remove { bd -= value; }
        }

		/// <summary>
		/// Event to show/hide the extended area of visual keyboard
		/// </summary>
		private Action<object, bool> be;
		public event System.Action<object, bool> VirtualKeyBoardExtended
        {
            add { be += value; }
            remove { be -= value; }
        }

		/// <summary>
		/// Timer that makes the cursor marker flash
		/// </summary>
		private System.Windows.Forms.Timer markerTimer;

		/// <summary>
		/// Cursor marker currently visible
		/// </summary>
		private bool markerOn;

		/// <summary>
		/// Cursor position inside the text
		/// </summary>
		private int markerPos;

		/// <summary>
		/// Timer that closes the virtual keyboard once it is deactivated
		/// </summary>
		private System.Windows.Forms.Timer closeTimer;

		/// <summary>
		/// Whole text is selected
		/// </summary>
		private bool textSelected;

		/// <summary>
		/// Virtual keyboard user control
		/// </summary>
		private SmartDeviceGUI.Tools.VirtualKeyboard VKeyboardUC;

		/// <summary>
		/// Window that hosts the virtual keyboard
		/// </summary>
		public TForm_Generic<VirtualKeyboard> VKBForm;

		/// <summary>
		/// Height of the main tab control area that must stay visible
		/// </summary>
		private int MainTabControlTopHeight = 48;

		/// <summary>
		/// Radius of the rounded corners
		/// </summary>
		private int cRadius = 4;

		public VKeyBoardTextBox()
		{
			// Half-second tick toggles the cursor.
			markerTimer = new System.Windows.Forms.Timer();
			markerTimer.Tick += this.markerTimer_Tick;
			markerTimer.Interval = 500;

			closeTimer = new System.Windows.Forms.Timer();
			closeTimer.Tick += this.closeTimer_Tick;
			// A short delay gives a tap on the keyboard window time to cancel a pending close.
			closeTimer.Interval = 10;
		}

		#region Attributes
		private bool internalVKeyBoard = true;

		/// <summary>
		/// Indicate if this control must show its own virtual keyboard window.
		/// 
		/// The internal virtual keyboard is a standar UserControl.
		/// </summary>
		public bool InternalVKeyBoard
		{
			get
			{
				return internalVKeyBoard;
			}
			set
			{
				internalVKeyBoard = value;
			}
		}

		/// <summary>
		/// Single or multiple lines of text
		/// </summary>
		public VKeyBoardTextBox.LineType Linetype
		{
			get
			{
				return linetype;
			}
			set
			{
				linetype = value;
			}
		}

		private bool vBoardExtended = false;

		public bool VBoardExtended
		{
			get
			{
				return vBoardExtended;
			}
			
			private set
			{
                // Setting the same value again raises no event.
                if (value == this.vBoardExtended)
                    return;

				this.vBoardExtended = value;

				// event to notify expand of virtual keyboard,
                this.OnVirtualKeyBoardExtended(this, value);
			}
		}

		private int adjustYDisplacement = 0;

		private int VKeyBoardHeight = 0;

		public int AdjustYDisplacement
		{
			get
			{
				// A positive result is how many pixels the bottom of the control overlaps the area
				// left free by the keyboard and the top tab strip. On a 320 px screen with a 145
				// px keyboard and 48 px strip, a control ending at 150 returns 150 - 127 = 23.
				int targetControlEndPoint = this.Location.Y + this.Height;
				int MAX_SCREEN_H = LayoutSettings.effective_screenheight - this.VKeyBoardHeight - this.MainTabControlTopHeight;

				this.adjustYDisplacement = targetControlEndPoint - MAX_SCREEN_H;

				return this.adjustYDisplacement;
			}
		}

		private bool physicalKeyBoard = false;

		private VKeyBoardTextBox.LineType linetype = LineType.Singleline;

		private System.Drawing.Color focusedBorderColor = System.Drawing.Color.Black;

		public System.Drawing.Color TextSelectedColor
		{
			get
			{
				return textSelectedColor;
			}
			
			set
			{
				if (value == this.textSelectedColor)
					return;

				this.textSelectedColor = value;

                // redraw 
                this.Invalidate();
			}
		}

		private System.Drawing.Color textSelectedColor = System.Drawing.Color.LightBlue;

		public System.Drawing.Color FieldColor
		{
			get
			{
				return fieldColor;
			}
			
			set
			{
				if (value == this.fieldColor)
					return;

				this.fieldColor = value;

                // redraw 
                this.Invalidate();
			}
		}

		private System.Drawing.Color fieldColor = System.Drawing.Color.White;

		public System.Drawing.Color NormalBorderColor
		{
			get
			{
				return normalBorderColor;
			}
			
			set
			{
				if (value == this.normalBorderColor)
					return;

				this.normalBorderColor = value;

                // redraw 
                this.Invalidate();
			}
		}

		private System.Drawing.Color normalBorderColor = System.Drawing.Color.DimGray;

		public System.Drawing.Color FocusedBorderColor
		{
			get
			{
				return focusedBorderColor;
			}
			
			set
			{
				if (value == this.focusedBorderColor)
					return;

				this.focusedBorderColor = value;

                // redraw 
                this.Invalidate();
			}
		}

        private StringAlignment textAlignHorizontal = StringAlignment.Near;

        private StringAlignment textAlignVertical = StringAlignment.Center;

		/// <summary>
		/// Alignment or position of the drawn text inside the control
		/// </summary>
		public StringAlignment TextAlignHorizontal
		{
			get
			{
				return textAlignHorizontal;
			}
			
			set
			{
				this.textAlignHorizontal = value;
			}
		}
		/// <summary>
		/// Alignment or position of the drawn text inside the control
		/// </summary>
		public StringAlignment TextAlignVertical
		{
			get
			{
				return textAlignVertical;
			}
			
			set
			{
				this.textAlignVertical = value;
			}
		}


        private int textMarginBottom = 1;

		public int TextMarginBottom
		{
			get
			{
                // On Windows CE the returned margin is one pixel larger than the stored value.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    return textMarginBottom + 1;
                }
                else
				    return textMarginBottom;
			}
			
			set
			{
				if (value == this.textMarginBottom)
					return;

				this.textMarginBottom = value;

                // redraw 
                this.Invalidate();
			}
		}

		private int textMarginRight = -1;

		public int TextMarginRight
		{
			get
			{
				return textMarginRight;
			}
			
			set
			{
				if (value == this.textMarginRight)
					return;

				this.textMarginRight = value;

                // redraw 
                this.Invalidate();
			}
		}

        private int textMarginLeft = 1;

		public int TextMarginLeft
		{
			get
			{
				return textMarginLeft;
			}
			
			set
			{
				if (value == this.textMarginLeft)
					return;

				this.textMarginLeft = value;

                // redraw 
                this.Invalidate();
			}
		}
		#endregion

		#region Event Handling
		protected void OnCallVirtualKeyBoard(bool bringUp)
		{
			// event to notify the parent panel or tab 
			// that we want to show the virtual keyboard
			if (this.bd != null)
			{
				this.bd(bringUp);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// Be sure that this control is physically on container focus, to differenciate 
			// physical focus from pop-up extended text entry focus
			physicalKeyBoard = true;
			
			// Start flashing the cursor marker
            this.markerTimer.Enabled = true;
            // Focus puts the cursor after the last character.
            this.markerPos = Text.Length;

            // redraw 
            this.Invalidate();

			// bubble event to base
			base.OnGotFocus(e);
		}

		protected void OnVirtualKeyBoardExtended(object sender, bool extended)
		{
			// event to notify the parent panel or tab 
			// that we want to show an bigger control, 
			// in order to perform text entry.
			if (this.be != null)
			{
				this.be(sender, extended);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e) 
		{
			switch (e.KeyData)
			{
				case Keys.Escape:
				case Keys.Select:
				case Keys.Execute:
					// focus first control not child of parent:
					this.TopLevelControl.SelectNextControl(this, true, true, true, true);
					break;

				case Keys.Enter:
				case Keys.Tab:
					// for single lined controls, Tab an Enter 
					// have same behaviour
                    if (this.linetype == LineType.Singleline)
                    {
                        this.Parent.SelectNextControl(this, true, true, true, true);
                    }
					break;

				case Keys.PageUp:
					this.Parent.SelectNextControl(this, false, true, true, true);		
					break;

				case Keys.Left:
					this.Parent.SelectNextControl(this, false, true, true, true);
					break;

				case Keys.Right:
					this.TopLevelControl.SelectNextControl(this, true, true, true, true);		
					break;

				case Keys.PageDown:
					this.TopLevelControl.SelectNextControl(this, true, true, true, true);		
					break;

				case Keys.Back:
					break;

				case Keys.Delete:

					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;

						// clear text
						this.Text = string.Empty; // delete selected text following Delete spec
						this.markerPos = 0;
					}			
					break;

				default:
					break;
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// Handle enter methods coming from parent (window/form) on key down event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			switch (e.KeyChar) 
			{
				case '\r':

					// open virtual keyboard when focused
					if (this.InternalVKeyBoard == true)
					{
						// open virtual keyboard
						this.OpenVirtualKeyBoard(this, true);
					}

					// Add a nre lne only if virtual keyboard is no present
						if (!this.VBoardExtended
						&& this.linetype == LineType.Multiline)
						{
							// The cursor is clamped because Text may have been shortened from
							// outside since the last key.
							if (this.markerPos > this.Text.Length) this.markerPos = this.Text.Length;

							// Only the raw CR is inserted. GetTextLines treats it as a line break.
							this.Text = this.Text.Insert(this.markerPos, e.KeyChar.ToString()); this.markerPos++;

						}
               				e.Handled = true;
			 	    
					break;
			
				case '\b':
					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;

						// clear text
						this.Text = string.Empty; // delete selected text following Delete spec
						this.markerPos = 0;
					}
					else if (this.Text.Length > 0)
					{
						// Without a selection, hardware backspace always removes the final
						// character, whatever the cursor position.
						this.Text = this.Text.Remove(this.Text.Length-1,1); // Remove last character
					}

					if (this.markerPos > 0)
					{
						this.markerPos--;
						e.Handled = true;
					}
					
					break;
			
				case ' ': // Space
					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;

						// clear text
						this.Text = string.Empty; // delete selected text following Delete spec
						this.markerPos = 0;
					}			
					// A space at the start of the text is ignored, so the text never begins with a
					// space. Any other space is appended at the end, not at the cursor.
					if (this.markerPos != 0)
					{
						//start appending chars	
						this.Text += e.KeyChar;
						this.markerPos++;
					}
					break;

				case '\t':
					break;

				default:
					// A hardware key typed into selected text replaces all of it.
					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;

						// clear text
						this.Text = string.Empty; // delete selected text following Delete SPEC
						this.markerPos = 0;
					}			

					if (this.markerPos > this.Text.Length) this.markerPos = this.Text.Length;

					this.Text = this.Text.Insert(this.markerPos, e.KeyChar.ToString()); this.markerPos++;

					break;
			}

			base.OnKeyPress(e);
		}

		/// <summary>
		/// Handles pointing device interaction to decide if virtual keyboard
		/// must be opened.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(MouseEventArgs e) 
		{
			// While the keyboard is open, a tap places the cursor. Otherwise a tap selects all the
			// text.
			if (this.VBoardExtended)
			{
				if (this.textSelected)
				{
					this.textSelected = false;
					this.markerPos = this.Text.Length;
				}
				else if (this.Text.Length > 0)
				{
					// create a bitmap as big as the control 
					using (Image bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
					{
						// create a graphics from the bitmap to measure strings
						using (Graphics surface = Graphics.FromImage(bmp))
						{
							if (this.Linetype == LineType.Singleline)
							{
								int j = -1;
								int w = 0;

								// j starts at -1, so the first pass measures the empty prefix. The
								// loop stops at the first prefix whose width passes the tap X. For
								// example, a tap at X=20 with prefixes of width 0, 8, 16 and 24
								// gives j = 3.
								while (j < this.Text.Length && this.TextMarginLeft + w < e.X)
								{
									j++;
									// Spaces are measured as dots because MeasureString can ignore
									// trailing spaces. This keeps the cursor from sticking before
									// a space.
									SizeF siz = surface.MeasureString(this.Text.Substring(0, j).Replace(" ", "."), this.Font);
									w = (int)siz.Width;

								}

								// A tap left of the text margin leaves j at -1 or 0, which is
								// clamped to the start of the text.
								this.markerPos = j > 0 ? j : 0;
							}
							else
							{
								// calculate length and render based on available
								// space in control, rows, and buttons

								// -1- fn that parse text, considering spaces and enter char
								List<string> lines = this.GetTextLines();

								// calculate row that user click first
								SizeF textSiz = surface.MeasureString("Text", this.Font);
								int h = (int)textSiz.Height;

								// The row is chosen by dividing the tap height by the height of
								// the sample string "Text". Painting, however, starts rows 2 px
								// down, so a tap near a row's top edge can land on the row above.
								int clickedRow = e.Y / h;

								if (clickedRow >= lines.Count)
								{
									this.markerPos = this.Text.Length;
								}
								else
								{
									// calculate total markerpos until that row
									// like sumatory
									this.markerPos = 0;
									for (int l = 0; l < clickedRow; l++)
									{
										// The +1 counts the space or CR dropped between wrapped
										// lines. Cursor offsets therefore map back onto the
										// original Text only when exactly one separator was
										// removed.
										this.markerPos += lines[l].Length + 1;
									}

									// calculate char  position from that row
									int i = -1;
									int w = 0;
									while (i < lines[clickedRow].Length && this.TextMarginLeft + w < e.X)
									{
										i++;
										w = (int)surface.MeasureString(lines[clickedRow].Substring(0, i).Replace(" ", "."), this.Font).Width;
									}

									this.markerPos += i > 0 ? i : 0;
								}

							}
						}
					}
				}
			}
			else
			{
				if (this.Text.Length > 0)
				{
					this.textSelected = true;
				}
			}

			// Change controls focus
			this.Focus();

			if (InternalVKeyBoard == true)
			{
				this.OpenVirtualKeyBoard(this, true);
			}

			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			this.Focus();
			base.OnClick (e);
		}

		protected override void OnMouseUp(MouseEventArgs e) 
		{
            base.OnMouseUp(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Be sure that this control is physically on container focus, to differenciate 
			// physical focus from pop-up extended text entry focus
			this.physicalKeyBoard = false;

			this.markerTimer.Enabled = false;

			// switch off cursor marker
			if (this.VBoardExtended == false)
			{
				// Stop flashing the cursor marker
				markerOn = false;
			}

			if (this.VBoardExtended == false)
			{
				// Unselect all
				textSelected = false;
			}
			
			// redraw 
            this.Invalidate();

			// bubble event to base
			base.OnLostFocus(e);
		}
		/// <summary>
		/// Comunicate to form the necessity to launch the virtual keyboard
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="extend">true to open or false to close</param>
		private void OpenVirtualKeyBoard(object sender, bool extend)
		{
			if (this.InternalVKeyBoard == true
			 && System.Environment.OSVersion.Platform == PlatformID.WinCE) // for emulators a window is used
			{
				// hack for sequence of click event in a different control after virtual keyboard closing
				if (this.closeTimer != null && this.closeTimer.Enabled == true)
				{
					this.closeTimer.Enabled = false;
					if (this.VKBForm != null)
					{
						this.VKBForm.Focus();
					}
					this.Invalidate();
				}

				// Do not open vkeyboard if already opened
				if (!this.VBoardExtended)
				{
					#region Pop-up based vkeyboard
					if (this.VKeyboardUC == null)
					this.VKeyboardUC = new SmartDeviceGUI.Tools.VirtualKeyboard();

					// The keyboard window height plus 45 px of overhead. AdjustYDisplacement uses
					// this to tell how far the control must move up.
					this.VKeyBoardHeight = this.VKeyboardUC.Height + 45;

					VKeyboardUC.BorderStyle = BorderStyle.FixedSingle;

					// reinitialize structures, to avoid previous actions dirt combined with new entry
					VKeyboardUC.Init();

					// Opening the keyboard selects any existing text, so the first printable key
					// replaces it.
					this.textSelected = this.Text.Length > 0;

					this.VKBForm = new TForm_Generic<VirtualKeyboard>(this.VKeyboardUC, ScreenPositions.CenterBottomStopVisible);
					this.VKBForm.Child.ControlKeyPressed += this.Child_ControlKeyPressed;
					this.VKBForm.Child.PrintableKeyPressed += this.Child_PrintableKeyPressed;

					this.physicalKeyBoard = false;
					// Setting this raises VirtualKeyBoardExtended, so listeners learn about it
					// before the window is shown.
					this.VBoardExtended = true;
					
					if (Environment.OSVersion.Platform != PlatformID.WinCE)
					{ 
						this.VKBForm.FormBorderStyle = FormBorderStyle.Sizable; 
					}

					VKBForm.Deactivate += VKBForm_Deactivate;

					VirtualKeyboard.VirtualKeyboardVisible = true;
					this.VKBForm.Show();
					#endregion
				} 
			} // if internalvkeyboard
		}

        private void CloseKbd()
        {
            closeTimer.Enabled = false;

            VBoardExtended = false;
            this.markerOn = false;

            this.textSelected = false;

            if (this.VKBForm != null)
            {
                // The user control is disposed after its host form closes and before the form is
                // disposed. Both references are nulled so the next open builds fresh ones.
                this.VKBForm.Close();

                if (this.VKeyboardUC != null)
                {
                    this.VKeyboardUC.Dispose();
                    this.VKeyboardUC = null;
                }

                this.VKBForm.Dispose();
                this.VKBForm = null;
            }

			this.Invalidate();

            // Focus is taken back only after deactivation has cleared the visible flag. A close
            // from Enter or Escape leaves focus where it is.
            if (VirtualKeyboard.VirtualKeyboardVisible == false)
                this.Focus();
        }

		private void VKBForm_Deactivate(object sender, EventArgs e)
		{
			VirtualKeyboard.VirtualKeyboardVisible = false;
			// The close is deferred to a 10 ms timer tick instead of closing inside Deactivate. A
			// tap that reopens the keyboard in the meantime can still cancel it.
			this.closeTimer.Enabled = true;
		}
		#endregion

		#region TextBox Methods
		private void closeTimer_Tick(object sender, EventArgs e)
		{
			this.CloseKbd();
		}

		private void markerTimer_Tick(object sender, EventArgs e)
		{
            this.markerOn = !this.markerOn;

            // redraw 
            this.Invalidate();
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			
			set
			{
				if(value != base.Text)
				{
					base.Text = value;
					this.Invalidate();
				}
			}
		}

		public bool Enabled
		{
            get
            {
                return base.Enabled;
            }

            set
            {
                // Changes are ignored while the control is being edited, so disabling it mid-entry
                // has no effect.
                if (this.VBoardExtended || this.physicalKeyBoard)
                    return;

                if (value != base.Enabled)
                {
                    base.Enabled = value;
                    this.Invalidate();
                }
            }
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
            base.OnEnabledChanged(e);
		}

		private List<string> GetTextLines()
		{
			List<string> retLines = new List<string>();

			if (this.Linetype == LineType.Singleline)
			{
				// static text can be shown in single line controls
				retLines.Add(this.Text);
			}
			else
			{
				// dynamic based in SizeF and MeasureString methodology 
				// to calculate a number of visible lines in the textbox

				string oneLine = string.Empty;
				// CR LF is first folded to CR, then every CR becomes its own " \r " token.
				// Splitting on spaces then yields "\r" words that force a line break. "ab\r\ncd"
				// gives the words ab, \r, cd.
				string[] words = this.Text.Replace("\r\n", "\r").Replace("\r", " \r ").Split(' ');

				int offsetRightTextEntry = 15;

				using (Image bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
				{
					using (Graphics surface = Graphics.FromImage(bmp))
					{
						// The loop runs one step past the last word. That extra pass takes the
						// else branch and flushes the pending line, so the last line is always
						// added, even when it is empty.
						for (int i = 0; i <= words.Length; i++)
						{
							// placing words on a proper row is not just lenght-1st col-size dependent
							// also on the number of buttons specified for each row.

							// ok, lets see if next line fits 

							if (i < words.Length && words[i] != "\r")
							{
								// An empty word, from two spaces in a row, is measured as "." so
								// it still takes up width. A word that does not fit starts a new
								// line by itself, even when it is wider than the control.
								if ((int)surface.MeasureString(oneLine + (words[i].Length == 0 ? "." : words[i]), this.Font).Width + this.TextMarginLeft + offsetRightTextEntry < this.Width)
								{
										oneLine += ((oneLine.Length > 0) ? " " : "") + words[i];
								}
								else
								{
									// no, compare if line length longer than 1st row size in chars
									// add this line to displayable text collection, and preocess next one.
									retLines.Add(oneLine);

									// also do not lost next word considering that last row must be added to collection
									oneLine = words[i];
								}

							}
							else
							{
								// newline explicitedly required
								retLines.Add(oneLine);
								oneLine = string.Empty; // and default char to last line
							}

						}
					}
				}
			}

			return retLines;
		}
		#endregion

		#region Paint methods
		/// <summary>
		/// Draw a round border color on the control, 
		/// and its internal text.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// Image that functions as temporary buffer, painting target, deleted right after
				using (Image bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
				{
					// create a graphics from the bitmap to measure strings
					using (Graphics surface = Graphics.FromImage(bmp))
					{
						#region Brushes
						using (Pen normalBorder = new Pen(this.Focused || this.VBoardExtended ? this.FocusedBorderColor : this.NormalBorderColor))
						{
							using (Pen focusedBorder = new Pen(this.FocusedBorderColor, 2))
							{
								using (Brush selTextBrush = new SolidBrush(this.textSelected ? this.TextSelectedColor : this.Enabled ? this.BackColor : Color.LightGray))
								using (Brush transparentBrush = new SolidBrush(this.BackColor))
								using (Brush backBrush = new SolidBrush(this.Enabled ? this.FieldColor : Color.LightGray))
								using (Brush txtBrush = new SolidBrush(this.ForeColor))
								{

									// Clear buffer with transparent
									surface.FillRectangle(transparentBrush, e.ClipRectangle);

									// Control backcolor => round corners, filling
									surface.FillEllipse(backBrush,
										0,
										0,
										2 * this.cRadius,
										2 * this.cRadius);

									// Control forecolor => round borders
									surface.DrawEllipse(normalBorder,
										0,
										0,
										2 * this.cRadius,
										2 * this.cRadius);

									// top right corner
									surface.FillEllipse(backBrush,
										this.Width - 2 * this.cRadius - 1,
										0,
										2 * this.cRadius,
										2 * this.cRadius);

									// top right corner
									surface.DrawEllipse(normalBorder,
										this.Width - 2 * this.cRadius - 1,
										0,
										2 * this.cRadius,
										2 * this.cRadius);


									// bottom right corner
									surface.FillEllipse(backBrush,
										this.Width - 2 * this.cRadius - 1,
										this.Height - 2 * this.cRadius - 1,
										2 * this.cRadius,
										2 * this.cRadius);

									// bottom right corner
									surface.DrawEllipse(normalBorder,
										this.Width - 2 * this.cRadius - 1,
										this.Height - 2 * this.cRadius - 1,
										2 * this.cRadius,
										2 * this.cRadius);


									// bottom left corner
									surface.FillEllipse(backBrush,
										0,
										this.Height - 2 * this.cRadius - 1,
										2 * this.cRadius,
										2 * this.cRadius);

									// bottom left corner
									surface.DrawEllipse(normalBorder,
										0,
										this.Height - 2 * this.cRadius - 1,
										2 * this.cRadius,
										2 * this.cRadius);

									// border -> top
									surface.FillRectangle(backBrush,
										0,
										this.cRadius,
										this.Width,
										this.Height - 2 * this.cRadius);

									surface.FillRectangle(backBrush,
										this.cRadius,
										0,
										this.Width - 2 * this.cRadius,
										this.Height);


									// border -> top
									surface.DrawLine(normalBorder,
										this.cRadius,
										0,
										this.Width - this.cRadius - 1,
										0);

									// border -> right
									surface.DrawLine(normalBorder,
										this.Width - 1,
										this.cRadius,
										this.Width - 1,
										this.Height - this.cRadius);

									// border -> bottom
									surface.DrawLine(normalBorder,
										this.cRadius,
										this.Height - 1,
										this.Width - this.cRadius - 1,
										this.Height - 1);

									// border -> left
									surface.DrawLine(normalBorder,
										0,
										this.cRadius,
										0,
										this.Height - this.cRadius);
									#endregion

									int lineHeight = (int)surface.MeasureString("Text", this.Font).Height;
									int textWidth = (int)surface.MeasureString(this.Text, this.Font).Width;

									int markerPosPix = 0;
									// markerPos can be past the end after Text is replaced from
									// outside. In that case the cursor is drawn at the left margin
									// instead of throwing.
									if (this.markerPos >= 0 && this.markerPos <= this.Text.Length)
										markerPosPix = (int)surface.MeasureString(this.Text.Substring(0, this.markerPos).Replace(" ", "."), this.Font).Width;

									#region Text
									StringFormat strfmt = new StringFormat();
									strfmt.Alignment = this.TextAlignHorizontal;
									strfmt.LineAlignment = this.TextAlignVertical;

									int offsetRightTextEntry = 15;

									if (this.Linetype == LineType.Multiline)
									{
										int currentLine = 1;

										// calculate placement on multiline textbox
										int pos = this.markerPos;
										bool positionSettled = false; // found cursor line, and placed corect pos

										List<string> lines = this.GetTextLines();

										foreach (string textLine in lines)
										{
											if (this.textSelected == true)
											{
												// paint a highlight rectangle background for selected text
												surface.FillRectangle(selTextBrush, this.TextMarginLeft, 2 + ((currentLine - 1) * lineHeight), this.Width - offsetRightTextEntry, 1 + lineHeight);
											}

											surface.DrawString(textLine, this.Font, txtBrush, new RectangleF(this.TextMarginLeft, 2 + ((currentLine - 1) * lineHeight), this.Width, lineHeight), strfmt);

											// config cursor marker pos
											if (this.markerOn || this.VBoardExtended)
											{
												// Only the first line that holds the remaining
												// offset draws the cursor. pos is then reduced by
												// each earlier line's length plus one removed
												// separator.
												if (!positionSettled && pos <= textLine.Length)
												{
													markerPosPix = (int)surface.MeasureString(textLine.Substring(0, pos).Replace(" ", "."), this.Font).Width;

													// draw cursor or marker for active textbox
													surface.DrawLine(focusedBorder,
														this.TextMarginLeft + markerPosPix,
														2 + ((currentLine - 1) * lineHeight),
														this.TextMarginLeft + markerPosPix,
														3 + (currentLine * lineHeight));

													// in any case, stop calculating	
													positionSettled = true;
												}
											}

											if (!positionSettled)
											{
												// cursor pos > textLine length => discount textline lenght.
												// acordely reduce available commands postions (including space char at last position)
												pos -= textLine.Length + 1;
											}

											// The offset is clamped at zero so a later line cannot
											// get a negative Substring start.
											if (pos < 0) pos = 0;

											currentLine++;
										}
									}
									else
									{
										if (this.textSelected == true)
										{
											// paint a highlight rectangle background for selected text
											surface.FillRectangle(selTextBrush, this.TextMarginLeft, 2, textWidth, lineHeight + 1);
										}

										surface.DrawString(this.Text, this.Font, txtBrush,
																		new RectangleF(this.TextMarginLeft, 2, LayoutSettings.effective_screenwidth * 1,
																		surface.MeasureString(Text, this.Font).Height),
																		strfmt);

										if (this.markerOn || this.VBoardExtended)
										{
											// draw cursor or marker for active textbox
											surface.DrawLine(focusedBorder,
																		this.TextMarginLeft + markerPosPix, 2,
																		this.TextMarginLeft + markerPosPix, lineHeight + 3);
										}
									} // ifmultiline
									#endregion

									// draw image on screen ...
									base.OnPaint(new PaintEventArgs(surface, e.ClipRectangle));

									// draw image content on foreground
									e.Graphics.DrawImage(bmp, 0, 0);
								}
							}
						}
					}
				}
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Left empty on purpose: OnPaint fills the whole control from its buffer, so erasing the
		/// background first would only flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected void Child_PrintableKeyPressed(object sender, System.EventArgs e) 
		{
			// remove selected text for a pure and new one
			if (this.textSelected == true)
			{
				// unselect text
				this.textSelected = false;

				// clear text
				this.Text = string.Empty; // delete selected text following Delete spec
				this.markerPos = 0;
			}

			// Snapshot taken after the selection is cleared, so an overflow rollback restores the
			// empty text rather than the old selection.
			string preText = this.Text;
			int preMarkerPos = this.markerPos; // keep copy if we need to restore cursor ...
			bool overWeir = false;
            List<string> lines;

			//Manage CR for visual keyboards
			switch (((SmartDeviceGUI.Tools.VirtualKeyboard.PrintableKeyEventArgs) e).ch) 
			{
				case '\b': // backspace
					if (this.markerPos > 0)
					{
						// The keyboard's backspace deletes before the cursor, not at the end of
						// the text.
						this.Text = this.Text.Remove(this.markerPos - 1, 1); this.markerPos--; // will also work as: Text = Text.SubString(0, Text.Length - 1);
					}
					break;

				case ' ': // Space
					//start appending chars	
					if (this.markerPos != 0)
					{
						this.Text = this.Text.Insert(this.markerPos, ((SmartDeviceGUI.Tools.VirtualKeyboard.PrintableKeyEventArgs) e).ch.ToString());
						this.markerPos += ((SmartDeviceGUI.Tools.VirtualKeyboard.PrintableKeyEventArgs) e).ch.ToString().Length;
                    }
					break;

				case '\0': 

					break;

				default:
					this.Text = this.Text.Insert(this.markerPos, ((SmartDeviceGUI.Tools.VirtualKeyboard.PrintableKeyEventArgs) e).ch.ToString());
					this.markerPos += ((SmartDeviceGUI.Tools.VirtualKeyboard.PrintableKeyEventArgs) e).ch.ToString().Length;

					break;
			}

			// If text do not fit the entry box, unapply changes:
            // and restore last one: also this must be done event by event
            lines = this.GetTextLines();					

            using (Image bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                // create a graphics from the bitmap to measure strings
                using (Graphics surface = Graphics.FromImage(bmp))
                {
                    // Reject the edit when the wrapped lines, at the height of "Text", are taller
                    // than the control. With a 16 px line height and a 40 px box, a third line (48
                    // px) is rolled back.
                    if (lines.Count * (int)surface.MeasureString("Text", this.Font).Height > this.Height)
                    {
                        overWeir = true;
                    }

                    // If not too many rows, and any row too large, do not allow enter still.
                    foreach (string txt in lines)
                    {
                        // Each wrapped line must also leave the same 15 px right reserve that
                        // GetTextLines uses. Otherwise text fits while measuring but is clipped
                        // when drawn.
                        if ((int)surface.MeasureString(txt, this.Font).Width + 15 > this.Width)
                        {
                            overWeir = true;
                        }
                    }
                }
            }

			// Text and cursor go back to their state after any selection was cleared. A rejected
			// key therefore still leaves a selected text erased.
			if (overWeir == true)
			{
				this.Text = preText;
				this.markerPos = preMarkerPos; // just in case ...
			}
		}


		/// <summary>
		/// Handle entry navigation (arrows, tab...) for one-line persisten, high versatile homemade text 
		/// controls.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void Child_ControlKeyPressed(object sender, System.EventArgs e) 
		{
            Form cHForm = null;

			switch (((SmartDeviceGUI.Tools.VirtualKeyboard.ControlKeyEventArgs)e).key) 
			{
				case Keys.Left:			// Arrow left

					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;
						// When a selection exists, Left drops it and jumps to the start, and Right
						// jumps to the end.
						this.markerPos = 0; // set subsequent movements
					}
					else
					{
						this.markerPos--;
					}

				    if (this.markerPos < 0) 
						this.markerPos = 0;

					this.Invalidate();
					break;


				case Keys.Right:		// Arrow right
					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;
						this.markerPos = this.Text.Length; // set subsequent movements
					}
					else
					{
						this.markerPos++;
					}

					// don't let cursor go beyond text length
					if (this.markerPos > this.Text.Length )
						this.markerPos = this.Text.Length; 

					this.Invalidate();
					break;


				case Keys.Back: 	// Backspace

					if (this.textSelected == true)
					{
						// unselect text
						this.textSelected = false;

						// clear text
						this.Text = string.Empty; // delete selected text following Delete spec
						this.markerPos = 0;
					}
					else if (this.Text.Length > 0 && this.markerPos > 0)
					{

						this.Text = this.Text.Remove(markerPos - 1, 1); 
						this.markerPos--; // Remove last character from the cursor position
						if (this.markerPos < 0)
							this.markerPos = 0;
					}


					break;

				case Keys.Enter:
					if (this.Linetype == LineType.Multiline)
					{
						// In a multi-line box Enter adds a CR break. In a single-line box it ends
						// entry, the same as Escape.
						this.Text = this.Text.Insert(this.markerPos, "\r"); this.markerPos++;

						this.Invalidate();
					}
					else // --> Linetype == LineType.singleline)
					{
						// The sender is expected to be the keyboard user control hosted directly
						// by a Form.
						cHForm = (sender as UserControl).Parent as Form;
                        cHForm.DialogResult = DialogResult.OK;

                        this.CloseKbd();
					}
					break;


				case Keys.Escape:		// ESC key
					//Disable KeyBoard
					//Form closing
					cHForm = (sender as UserControl).Parent as Form;
					cHForm.DialogResult = DialogResult.OK;
                    this.CloseKbd();
					break;


				case Keys.Up:			// Cursor Arrow up	
					break;


				default:
					break;
			}
		}
        #endregion

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Number of text lines the control accepts
		/// </summary>
		public enum LineType : int
		{
			Singleline = 0,
			Multiline = 1,
		}
    }
}

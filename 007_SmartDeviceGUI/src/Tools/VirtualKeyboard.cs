/*
 * An on-screen keyboard control that turns clicks into two events: printable characters and
 * control keys. Each key face comes from one of four KeyMaps tables, chosen by symMode and
 * capsMode. setKeys writes entry i of that table onto charButtons[i]. Controls whose Tag holds a
 * Keys value act as control keys instead. Localize fills the tables statically, and Init then
 * applies the current table to the button faces.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SmartDeviceGUI.Tools
{
	public partial class VirtualKeyboard : UserControl
	{
		#region Fields

		private bool _shiftLockMode;

		private bool _capsMode;

		private bool symMode;

		/// <summary>
		/// The order sets the table index for each button. There are 46 entries: 11, 11, 11, 10 and
		/// 3 per row. For example, index 11 is k201, whose default lowercase face is "q".
		/// </summary>
		private List<Button> charButtons;

		/// <summary>
		/// Set when a space arrives through KeyPress. The next key_Click is then ignored and clears
		/// the flag.
		/// </summary>
		private bool spaceOrEnterPressed;

		#endregion // Fields

		#region Events

		/// <summary>
		/// A ch of '\0' means no character was typed. It is raised after mode changes and for blank
		/// keys.
		/// </summary>
		public class PrintableKeyEventArgs : EventArgs
		{
			public char ch { get; private set; }

			public PrintableKeyEventArgs(char c)
			{
				ch = c;
			}
		}

		public class ControlKeyEventArgs : EventArgs
		{
			public Keys key { get; private set; }

			public ControlKeyEventArgs(Keys k)
			{
				key = k;
			}
		}

		/// <summary>
		/// Declared as plain EventHandler, so subscribers must cast e to PrintableKeyEventArgs or
		/// ControlKeyEventArgs.
		/// </summary>
		public event EventHandler PrintableKeyPressed;

		public event EventHandler ControlKeyPressed;

		protected virtual void OnPrintableKeyPressed(EventArgs e)
		{
			if (PrintableKeyPressed != null)
				PrintableKeyPressed(this, e);
		}

		protected virtual void OnControlKeyPressed(EventArgs e)
		{
			if (ControlKeyPressed != null)
				ControlKeyPressed(this, e);
		}

		#endregion // Events

		public VirtualKeyboard()
		{
			InitializeComponent();

			// These run after InitializeComponent, so they replace the designer's empty Tags. The
			// click handlers treat any non-null Tag as a Keys value. Character buttons keep a null
			// Tag.
			this.MoveLeftButton.Tag = Keys.Left;
			this.MoveRightButton.Tag = Keys.Right;
			this.CarrigeReturn.Tag = Keys.Enter;
			this.Exit.Tag = Keys.Escape;
			this.BackSpace.Tag = Keys.Back;

			this.charButtons = new List<Button>() { 
				this.k100, this.k101, this.k102, this.k103, this.k104, 
				this.k105, this.k106, this.k107, this.k108, this.k109, this.k110, 
				this.k201, this.k202, this.k203, this.k204, this.k205, 
				this.k206, this.k207, this.k208, this.k209, this.k210, this.k211, 
				this.k301, this.k302, this.k303, this.k304, this.k305, 
				this.k306, this.k307, this.k308, this.k309, this.k310, this.k311, 
				this.k401, this.k402, this.k403, this.k404, this.k405, 
				this.k406, this.k407, this.k408, this.k409, this.k410, 
				this.k501, this.k502, this.k503 
			};

			// Assigning the properties rather than the fields also sets which indicator images are
			// visible.
			this.shiftLockMode = false;
			this.capsMode = false;
		}

		/// <summary>
		/// setKeys reads one table entry per button, so the tables must be filled first, for
		/// example by Localize.
		/// </summary>
		public void Init()
		{
			this.setKeys();
		}

		private bool shiftLockMode
		{
			get { return this._shiftLockMode; }
			set
			{
				this._shiftLockMode = this.ShiftLockOn.Visible = value;
				this.ShiftLockOff.Visible = !this.ShiftLockOn.Visible;
			}
		}

		private bool capsMode
		{
			get { return this._capsMode; }
			set 
			{
				this._capsMode = value;
				this.Caps.Visible = this._capsMode;
				this.CapsOff.Visible = !this._capsMode;
			}
		}

		private void HandlePrintableKeyPressed(char key)
		{
			OnPrintableKeyPressed(new PrintableKeyEventArgs(key));
		}

		private void HandleControlKeyPressed(Keys key)
		{
			OnControlKeyPressed(new ControlKeyEventArgs(key));
		}

		public static bool VirtualKeyboardVisible = false;

		#region Event Handling

		/// <summary>
		/// A '\0' entry gives a blank face. A lone "&amp;" is doubled because WinForms buttons
		/// treat a single ampersand as a mnemonic marker. key_Click still reads '&amp;' from s[0].
		/// </summary>
		private void setKeys()
		{
			List<char> map;
			if (this.symMode)
			{
				if (this.capsMode)
					map = KeyMaps.ucSymbols;
				else
					map = KeyMaps.lcSymbols;
			}
			else
			{
				if (this.capsMode)
					map = KeyMaps.ucLetters;
				else
					map = KeyMaps.lcLetters;
			}

			for (int i = 0; i < this.charButtons.Count; i++)
			{
				this.charButtons[i].Text = (map[i] != '\0') ? map[i].ToString() : "";
				if (this.charButtons[i].Text.Equals("&"))
				{
					this.charButtons[i].Text = "&&";
				}
			}
		}

		/// <summary>
		/// Without shift lock, caps lasts for one key. s is read before setKeys runs, so the typed
		/// character keeps the old face. Example: CapsOff, then "Q" sends 'Q', and the faces return
		/// to lowercase.
		/// </summary>
		private void key_Click(object sender, EventArgs e)
		{
			if (this.spaceOrEnterPressed)
			{
				this.spaceOrEnterPressed = false;
				return;
			}

			Button btn = (Button)sender;

			if (btn.Tag != null)
			{
				HandleControlKeyPressed((Keys)btn.Tag);
			}
			else
			{
				string s = (sender as Button).Text;
				char pressedKey = '\0';
				if ((s.Length > 0) && (s[0] != '\0'))
				{
					if (!shiftLockMode && capsMode)
					{
						capsMode = false;
						setKeys();
					}

					pressedKey = s[0];
				}

				HandlePrintableKeyPressed(pressedKey);
			}
		}

		private void picture_Click(object sender, EventArgs e)
		{
			PictureBox pic = (PictureBox)sender;

			if (pic.Tag != null)
			{
				HandleControlKeyPressed((Keys)pic.Tag);
			}
		}

		/// <summary>
		/// The label names the set that the next click would switch to.
		/// </summary>
		private void KeySelectionButton_Click(object sender, EventArgs e)
		{
			this.symMode = !this.symMode;
			if (this.symMode)
			{
				this.KeySelectionButton.Text = "ABC";
			}
			else
			{
				this.KeySelectionButton.Text = "ÄßÇ";
			}
			setKeys();
			HandlePrintableKeyPressed('\0');
		}

		/// <summary>
		/// Caps is visible only while capsMode is true. Clicking it clears both caps and shift
		/// lock.
		/// </summary>
		private void Caps_Click(object sender, EventArgs e)
		{
			this.shiftLockMode = this.capsMode = false;

			this.setKeys();
			this.HandlePrintableKeyPressed('\0');
		}

		private void CapsOff_Click(object sender, EventArgs e)
		{
			this.capsMode = true;

			this.setKeys();
			this.HandlePrintableKeyPressed('\0');
		}

		private void ShiftLockOn_Click(object sender, EventArgs e)
		{
			this.capsMode = this.shiftLockMode = false;

			this.setKeys();
			this.HandlePrintableKeyPressed('\0');
		}

		/// <summary>
		/// Sets both flags. key_Click drops caps only when shift lock is off, so uppercase stays on
		/// across keys.
		/// </summary>
		private void ShiftLockOff_Click(object sender, EventArgs e)
		{
			this.capsMode = this.shiftLockMode = true;

			this.setKeys();
			this.HandlePrintableKeyPressed('\0');
		}

		private void Exit_Click(object sender, EventArgs e)
		{
			Controls.ImageButton btn = (Controls.ImageButton)sender;

			if (btn != null && btn.Tag != null)
				this.HandleControlKeyPressed((Keys)btn.Tag);
		}

		/// <summary>
		/// Each table is five row strings, each looked up by key with a default. Concatenated, they
		/// give 11+11+11+10+3 = 46 characters, one per entry in charButtons. A translation should
		/// keep that total.
		/// </summary>
		public static void Localize(Localization.Localizer lng)
		{
			string _1L = "%1234567890";
			string _2L = "qwertyuiop<";
			string _3L = "asdfghjkl;/";
			string _4L = "-zxcvbnm,.";
			string _5L = "+()";
			KeyMaps.SetLcLetters(lng.GetText("KBD_1L_1", _1L) + lng.GetText("KBD_1L_2", _2L) + lng.GetText("KBD_1L_3", _3L) + lng.GetText("KBD_1L_4", _4L) + lng.GetText("KBD_1L_5", _5L));

			string _1L_uc = "‰!#°Ωφµ&*[]";
			string _2L_uc = "QWERTYUIOP>";
			string _3L_uc = "ASDFGHJKL:?";
			string _4L_uc = "^ZXCVBNM{}";
			string _5L_uc = "=≤≥";
			KeyMaps.SetUcLetters(lng.GetText("KBD_1U_1", _1L_uc) + lng.GetText("KBD_1U_2", _2L_uc) + lng.GetText("KBD_1U_3", _3L_uc) + lng.GetText("KBD_1U_4", _4L_uc) + lng.GetText("KBD_1U_5", _5L_uc));

			string _1L_sym = "§«»ƒω®™©÷×~";
			string _2L_sym = "ãæêëèÿüîôõå";
			string _3L_sym = "äâàáéùúûïöÐ";
			string _4L_sym = "¶¥øçýÞñ¼½¾";
			string _5L_sym = "±ΣŒ";
			KeyMaps.SetLcSymbols(lng.GetText("KBD_2L_1", _1L_sym) + lng.GetText("KBD_2L_2", _2L_sym) + lng.GetText("KBD_2L_3", _3L_sym) + lng.GetText("KBD_2L_4", _4L_sym) + lng.GetText("KBD_2L_5", _5L_sym));

			string _1L_sym_uc = "@¡²³|£$€'´`";
			string _2L_sym_uc = "ÃÆÊËÈŸÜÎÔÕÅ";
			string _3L_sym_uc = "ÄÂÀÁÉÙÚÛÏÖ¿";
			string _4L_sym_uc = "_ŽØÇÝßÑ¹²³";
			string _5L_sym_uc = "≠˄˅";
			KeyMaps.SetUcSymbols(lng.GetText("KBD_2U_1", _1L_sym_uc) + lng.GetText("KBD_2U_2", _2L_sym_uc) + lng.GetText("KBD_2U_3", _3L_sym_uc) + lng.GetText("KBD_2U_4", _4L_sym_uc) + lng.GetText("KBD_2U_5", _5L_sym_uc));
		}

		/// <summary>
		/// Control characters are cast to Keys after ToUpper. '\r' is 13, which equals Keys.Enter,
		/// so Enter sends Back and then Enter. Setting Handled stops the character from reaching
		/// the default handling.
		/// </summary>
		private void VirtualKeyboard_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Char.IsControl(e.KeyChar))
			{
				Keys key = (Keys)Char.ToUpper(e.KeyChar);
				if (key == Keys.Enter)
				{
					HandleControlKeyPressed(Keys.Back);
				}
				HandleControlKeyPressed(key);
			}
			else
			{
				if (e.KeyChar == ' ')
				{
					this.spaceOrEnterPressed = true;
				}
				HandlePrintableKeyPressed(e.KeyChar);
			}
			e.Handled = true;
		}

		#endregion // Event Handling
	}
}

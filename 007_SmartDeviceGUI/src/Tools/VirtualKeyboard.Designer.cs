namespace SmartDeviceGUI.Tools
{
	partial class VirtualKeyboard
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VirtualKeyboard));
			this.k201 = new System.Windows.Forms.Button();
			this.k202 = new System.Windows.Forms.Button();
			this.k203 = new System.Windows.Forms.Button();
			this.k204 = new System.Windows.Forms.Button();
			this.k205 = new System.Windows.Forms.Button();
			this.k206 = new System.Windows.Forms.Button();
			this.k207 = new System.Windows.Forms.Button();
			this.k210 = new System.Windows.Forms.Button();
			this.k209 = new System.Windows.Forms.Button();
			this.k208 = new System.Windows.Forms.Button();
			this.k309 = new System.Windows.Forms.Button();
			this.k308 = new System.Windows.Forms.Button();
			this.k307 = new System.Windows.Forms.Button();
			this.k306 = new System.Windows.Forms.Button();
			this.k305 = new System.Windows.Forms.Button();
			this.k304 = new System.Windows.Forms.Button();
			this.k303 = new System.Windows.Forms.Button();
			this.k302 = new System.Windows.Forms.Button();
			this.k301 = new System.Windows.Forms.Button();
			this.k408 = new System.Windows.Forms.Button();
			this.k407 = new System.Windows.Forms.Button();
			this.k406 = new System.Windows.Forms.Button();
			this.k405 = new System.Windows.Forms.Button();
			this.k404 = new System.Windows.Forms.Button();
			this.k403 = new System.Windows.Forms.Button();
			this.k402 = new System.Windows.Forms.Button();
			this.KeySelectionButton = new System.Windows.Forms.Button();
			this.kSpace = new System.Windows.Forms.Button();
			this.k110 = new System.Windows.Forms.Button();
			this.k109 = new System.Windows.Forms.Button();
			this.k108 = new System.Windows.Forms.Button();
			this.k107 = new System.Windows.Forms.Button();
			this.k106 = new System.Windows.Forms.Button();
			this.k105 = new System.Windows.Forms.Button();
			this.k104 = new System.Windows.Forms.Button();
			this.k103 = new System.Windows.Forms.Button();
			this.k102 = new System.Windows.Forms.Button();
			this.k101 = new System.Windows.Forms.Button();
			this.MoveLeftButton = new System.Windows.Forms.Button();
			this.MoveRightButton = new System.Windows.Forms.Button();
			this.Caps = new System.Windows.Forms.PictureBox();
			this.CapsOff = new System.Windows.Forms.PictureBox();
			this.CarrigeReturn = new System.Windows.Forms.PictureBox();
			this.k409 = new System.Windows.Forms.Button();
			this.k410 = new System.Windows.Forms.Button();
			this.BackSpace = new System.Windows.Forms.PictureBox();
			this.k100 = new System.Windows.Forms.Button();
			this.k401 = new System.Windows.Forms.Button();
			this.k501 = new System.Windows.Forms.Button();
			this.k502 = new System.Windows.Forms.Button();
			this.k503 = new System.Windows.Forms.Button();
			this.k211 = new System.Windows.Forms.Button();
			this.k310 = new System.Windows.Forms.Button();
			this.k311 = new System.Windows.Forms.Button();
			this.ShiftLockOff = new System.Windows.Forms.PictureBox();
			this.ShiftLockOn = new System.Windows.Forms.PictureBox();
			this.Exit = new SmartDeviceGUI.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// k201
			// 
			this.k201.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k201.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k201.Location = new System.Drawing.Point(142, 59);
			this.k201.Name = "k201";
			this.k201.Size = new System.Drawing.Size(36, 36);
			this.k201.TabIndex = 0;
			this.k201.Text = "Q";
			this.k201.Click += new System.EventHandler(this.key_Click);
			// 
			// k202
			// 
			this.k202.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k202.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k202.Location = new System.Drawing.Point(194, 59);
			this.k202.Name = "k202";
			this.k202.Size = new System.Drawing.Size(36, 36);
			this.k202.TabIndex = 1;
			this.k202.Text = "W";
			this.k202.Click += new System.EventHandler(this.key_Click);
			// 
			// k203
			// 
			this.k203.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k203.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k203.Location = new System.Drawing.Point(246, 59);
			this.k203.Name = "k203";
			this.k203.Size = new System.Drawing.Size(36, 36);
			this.k203.TabIndex = 2;
			this.k203.Text = "E";
			this.k203.Click += new System.EventHandler(this.key_Click);
			// 
			// k204
			// 
			this.k204.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k204.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k204.Location = new System.Drawing.Point(298, 59);
			this.k204.Name = "k204";
			this.k204.Size = new System.Drawing.Size(36, 36);
			this.k204.TabIndex = 3;
			this.k204.Text = "R";
			this.k204.Click += new System.EventHandler(this.key_Click);
			// 
			// k205
			// 
			this.k205.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k205.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k205.Location = new System.Drawing.Point(350, 59);
			this.k205.Name = "k205";
			this.k205.Size = new System.Drawing.Size(36, 36);
			this.k205.TabIndex = 4;
			this.k205.Text = "T";
			this.k205.Click += new System.EventHandler(this.key_Click);
			// 
			// k206
			// 
			this.k206.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k206.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k206.Location = new System.Drawing.Point(402, 59);
			this.k206.Name = "k206";
			this.k206.Size = new System.Drawing.Size(36, 36);
			this.k206.TabIndex = 5;
			this.k206.Text = "Y";
			this.k206.Click += new System.EventHandler(this.key_Click);
			// 
			// k207
			// 
			this.k207.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k207.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k207.Location = new System.Drawing.Point(454, 59);
			this.k207.Name = "k207";
			this.k207.Size = new System.Drawing.Size(36, 36);
			this.k207.TabIndex = 6;
			this.k207.Text = "U";
			this.k207.Click += new System.EventHandler(this.key_Click);
			// 
			// k210
			// 
			this.k210.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k210.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k210.Location = new System.Drawing.Point(610, 59);
			this.k210.Name = "k210";
			this.k210.Size = new System.Drawing.Size(36, 36);
			this.k210.TabIndex = 9;
			this.k210.Text = "P";
			this.k210.Click += new System.EventHandler(this.key_Click);
			// 
			// k209
			// 
			this.k209.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k209.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k209.Location = new System.Drawing.Point(558, 59);
			this.k209.Name = "k209";
			this.k209.Size = new System.Drawing.Size(36, 36);
			this.k209.TabIndex = 8;
			this.k209.Text = "O";
			this.k209.Click += new System.EventHandler(this.key_Click);
			// 
			// k208
			// 
			this.k208.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k208.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k208.Location = new System.Drawing.Point(506, 59);
			this.k208.Name = "k208";
			this.k208.Size = new System.Drawing.Size(36, 36);
			this.k208.TabIndex = 7;
			this.k208.Text = "I";
			this.k208.Click += new System.EventHandler(this.key_Click);
			// 
			// k309
			// 
			this.k309.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k309.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k309.Location = new System.Drawing.Point(567, 112);
			this.k309.Name = "k309";
			this.k309.Size = new System.Drawing.Size(36, 36);
			this.k309.TabIndex = 19;
			this.k309.Text = "L";
			this.k309.Click += new System.EventHandler(this.key_Click);
			// 
			// k308
			// 
			this.k308.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k308.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k308.Location = new System.Drawing.Point(515, 112);
			this.k308.Name = "k308";
			this.k308.Size = new System.Drawing.Size(36, 36);
			this.k308.TabIndex = 18;
			this.k308.Text = "K";
			this.k308.Click += new System.EventHandler(this.key_Click);
			// 
			// k307
			// 
			this.k307.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k307.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k307.Location = new System.Drawing.Point(463, 112);
			this.k307.Name = "k307";
			this.k307.Size = new System.Drawing.Size(36, 36);
			this.k307.TabIndex = 17;
			this.k307.Text = "J";
			this.k307.Click += new System.EventHandler(this.key_Click);
			// 
			// k306
			// 
			this.k306.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k306.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k306.Location = new System.Drawing.Point(411, 112);
			this.k306.Name = "k306";
			this.k306.Size = new System.Drawing.Size(36, 36);
			this.k306.TabIndex = 16;
			this.k306.Text = "H";
			this.k306.Click += new System.EventHandler(this.key_Click);
			// 
			// k305
			// 
			this.k305.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k305.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k305.Location = new System.Drawing.Point(359, 112);
			this.k305.Name = "k305";
			this.k305.Size = new System.Drawing.Size(36, 36);
			this.k305.TabIndex = 15;
			this.k305.Text = "G";
			this.k305.Click += new System.EventHandler(this.key_Click);
			// 
			// k304
			// 
			this.k304.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k304.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k304.Location = new System.Drawing.Point(307, 112);
			this.k304.Name = "k304";
			this.k304.Size = new System.Drawing.Size(36, 36);
			this.k304.TabIndex = 14;
			this.k304.Text = "F";
			this.k304.Click += new System.EventHandler(this.key_Click);
			// 
			// k303
			// 
			this.k303.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k303.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k303.Location = new System.Drawing.Point(255, 112);
			this.k303.Name = "k303";
			this.k303.Size = new System.Drawing.Size(36, 36);
			this.k303.TabIndex = 13;
			this.k303.Text = "D";
			this.k303.Click += new System.EventHandler(this.key_Click);
			// 
			// k302
			// 
			this.k302.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k302.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k302.Location = new System.Drawing.Point(203, 112);
			this.k302.Name = "k302";
			this.k302.Size = new System.Drawing.Size(36, 36);
			this.k302.TabIndex = 12;
			this.k302.Text = "S";
			this.k302.Click += new System.EventHandler(this.key_Click);
			// 
			// k301
			// 
			this.k301.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k301.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k301.Location = new System.Drawing.Point(151, 112);
			this.k301.Name = "k301";
			this.k301.Size = new System.Drawing.Size(36, 36);
			this.k301.TabIndex = 11;
			this.k301.Text = "A";
			this.k301.Click += new System.EventHandler(this.key_Click);
			// 
			// k408
			// 
			this.k408.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k408.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k408.Location = new System.Drawing.Point(506, 163);
			this.k408.Name = "k408";
			this.k408.Size = new System.Drawing.Size(36, 36);
			this.k408.TabIndex = 29;
			this.k408.Text = "M";
			this.k408.Click += new System.EventHandler(this.key_Click);
			// 
			// k407
			// 
			this.k407.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k407.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k407.Location = new System.Drawing.Point(454, 163);
			this.k407.Name = "k407";
			this.k407.Size = new System.Drawing.Size(36, 36);
			this.k407.TabIndex = 28;
			this.k407.Text = "N";
			this.k407.Click += new System.EventHandler(this.key_Click);
			// 
			// k406
			// 
			this.k406.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k406.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k406.Location = new System.Drawing.Point(402, 163);
			this.k406.Name = "k406";
			this.k406.Size = new System.Drawing.Size(36, 36);
			this.k406.TabIndex = 27;
			this.k406.Text = "B";
			this.k406.Click += new System.EventHandler(this.key_Click);
			// 
			// k405
			// 
			this.k405.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k405.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k405.Location = new System.Drawing.Point(350, 163);
			this.k405.Name = "k405";
			this.k405.Size = new System.Drawing.Size(36, 36);
			this.k405.TabIndex = 26;
			this.k405.Text = "V";
			this.k405.Click += new System.EventHandler(this.key_Click);
			// 
			// k404
			// 
			this.k404.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k404.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k404.Location = new System.Drawing.Point(298, 163);
			this.k404.Name = "k404";
			this.k404.Size = new System.Drawing.Size(36, 36);
			this.k404.TabIndex = 25;
			this.k404.Text = "C";
			this.k404.Click += new System.EventHandler(this.key_Click);
			// 
			// k403
			// 
			this.k403.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k403.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k403.Location = new System.Drawing.Point(246, 163);
			this.k403.Name = "k403";
			this.k403.Size = new System.Drawing.Size(36, 36);
			this.k403.TabIndex = 24;
			this.k403.Text = "X";
			this.k403.Click += new System.EventHandler(this.key_Click);
			// 
			// k402
			// 
			this.k402.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k402.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k402.Location = new System.Drawing.Point(194, 163);
			this.k402.Name = "k402";
			this.k402.Size = new System.Drawing.Size(36, 36);
			this.k402.TabIndex = 23;
			this.k402.Text = "Z";
			this.k402.Click += new System.EventHandler(this.key_Click);
			// 
			// KeySelectionButton
			// 
			this.KeySelectionButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.KeySelectionButton.Location = new System.Drawing.Point(81, 59);
			this.KeySelectionButton.Name = "KeySelectionButton";
			this.KeySelectionButton.Size = new System.Drawing.Size(45, 36);
			this.KeySelectionButton.TabIndex = 38;
			this.KeySelectionButton.Text = "ÄßÇ";
			this.KeySelectionButton.Click += new System.EventHandler(this.KeySelectionButton_Click);
			// 
			// kSpace
			// 
			this.kSpace.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.kSpace.Location = new System.Drawing.Point(255, 215);
			this.kSpace.Name = "kSpace";
			this.kSpace.Size = new System.Drawing.Size(266, 36);
			this.kSpace.TabIndex = 35;
			this.kSpace.Text = " ";
			this.kSpace.Click += new System.EventHandler(this.key_Click);
			// 
			// k110
			// 
			this.k110.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k110.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k110.Location = new System.Drawing.Point(601, 8);
			this.k110.Name = "k110";
			this.k110.Size = new System.Drawing.Size(36, 36);
			this.k110.TabIndex = 49;
			this.k110.Text = "0";
			this.k110.Click += new System.EventHandler(this.key_Click);
			// 
			// k109
			// 
			this.k109.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k109.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k109.Location = new System.Drawing.Point(549, 8);
			this.k109.Name = "k109";
			this.k109.Size = new System.Drawing.Size(36, 36);
			this.k109.TabIndex = 48;
			this.k109.Text = "9";
			this.k109.Click += new System.EventHandler(this.key_Click);
			// 
			// k108
			// 
			this.k108.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k108.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k108.Location = new System.Drawing.Point(497, 8);
			this.k108.Name = "k108";
			this.k108.Size = new System.Drawing.Size(36, 36);
			this.k108.TabIndex = 47;
			this.k108.Text = "8";
			this.k108.Click += new System.EventHandler(this.key_Click);
			// 
			// k107
			// 
			this.k107.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k107.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k107.Location = new System.Drawing.Point(445, 8);
			this.k107.Name = "k107";
			this.k107.Size = new System.Drawing.Size(36, 36);
			this.k107.TabIndex = 46;
			this.k107.Text = "7";
			this.k107.Click += new System.EventHandler(this.key_Click);
			// 
			// k106
			// 
			this.k106.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k106.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k106.Location = new System.Drawing.Point(393, 8);
			this.k106.Name = "k106";
			this.k106.Size = new System.Drawing.Size(36, 36);
			this.k106.TabIndex = 45;
			this.k106.Text = "6";
			this.k106.Click += new System.EventHandler(this.key_Click);
			// 
			// k105
			// 
			this.k105.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k105.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k105.Location = new System.Drawing.Point(341, 8);
			this.k105.Name = "k105";
			this.k105.Size = new System.Drawing.Size(36, 36);
			this.k105.TabIndex = 44;
			this.k105.Text = "5";
			this.k105.Click += new System.EventHandler(this.key_Click);
			// 
			// k104
			// 
			this.k104.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k104.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k104.Location = new System.Drawing.Point(289, 8);
			this.k104.Name = "k104";
			this.k104.Size = new System.Drawing.Size(36, 36);
			this.k104.TabIndex = 43;
			this.k104.Text = "4";
			this.k104.Click += new System.EventHandler(this.key_Click);
			// 
			// k103
			// 
			this.k103.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k103.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k103.Location = new System.Drawing.Point(237, 8);
			this.k103.Name = "k103";
			this.k103.Size = new System.Drawing.Size(36, 36);
			this.k103.TabIndex = 42;
			this.k103.Text = "3";
			this.k103.Click += new System.EventHandler(this.key_Click);
			// 
			// k102
			// 
			this.k102.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k102.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k102.Location = new System.Drawing.Point(185, 8);
			this.k102.Name = "k102";
			this.k102.Size = new System.Drawing.Size(36, 36);
			this.k102.TabIndex = 41;
			this.k102.Text = "2";
			this.k102.Click += new System.EventHandler(this.key_Click);
			// 
			// k101
			// 
			this.k101.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k101.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k101.Location = new System.Drawing.Point(133, 8);
			this.k101.Name = "k101";
			this.k101.Size = new System.Drawing.Size(36, 36);
			this.k101.TabIndex = 40;
			this.k101.Text = "1";
			this.k101.Click += new System.EventHandler(this.key_Click);
			// 
			// MoveLeftButton
			// 
			this.MoveLeftButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.MoveLeftButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.MoveLeftButton.Location = new System.Drawing.Point(537, 215);
			this.MoveLeftButton.Name = "MoveLeftButton";
			this.MoveLeftButton.Size = new System.Drawing.Size(36, 36);
			this.MoveLeftButton.TabIndex = 36;
			this.MoveLeftButton.Tag = "";
			this.MoveLeftButton.Text = "<-";
			this.MoveLeftButton.Click += new System.EventHandler(this.key_Click);
			// 
			// MoveRightButton
			// 
			this.MoveRightButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.MoveRightButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.MoveRightButton.Location = new System.Drawing.Point(589, 215);
			this.MoveRightButton.Name = "MoveRightButton";
			this.MoveRightButton.Size = new System.Drawing.Size(36, 36);
			this.MoveRightButton.TabIndex = 37;
			this.MoveRightButton.Tag = "";
			this.MoveRightButton.Text = "->";
			this.MoveRightButton.Click += new System.EventHandler(this.key_Click);
			// 
			// Caps
			// 
			this.Caps.BackColor = System.Drawing.SystemColors.ControlLight;
			this.Caps.Image = ((System.Drawing.Image)(resources.GetObject("Caps.Image")));
			this.Caps.Location = new System.Drawing.Point(81, 163);
			this.Caps.Name = "Caps";
			this.Caps.Size = new System.Drawing.Size(40, 36);
			this.Caps.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Caps.Visible = false;
			this.Caps.Click += new System.EventHandler(this.Caps_Click);
			// 
			// CapsOff
			// 
			this.CapsOff.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CapsOff.Image = ((System.Drawing.Image)(resources.GetObject("CapsOff.Image")));
			this.CapsOff.Location = new System.Drawing.Point(81, 164);
			this.CapsOff.Name = "CapsOff";
			this.CapsOff.Size = new System.Drawing.Size(45, 36);
			this.CapsOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.CapsOff.Visible = false;
			this.CapsOff.Click += new System.EventHandler(this.CapsOff_Click);
			// 
			// CarrigeReturn
			// 
			this.CarrigeReturn.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.CarrigeReturn.Image = ((System.Drawing.Image)(resources.GetObject("CarrigeReturn.Image")));
			this.CarrigeReturn.Location = new System.Drawing.Point(663, 164);
			this.CarrigeReturn.Name = "CarrigeReturn";
			this.CarrigeReturn.Size = new System.Drawing.Size(48, 87);
			this.CarrigeReturn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.CarrigeReturn.Tag = "";
			this.CarrigeReturn.Click += new System.EventHandler(this.picture_Click);
			// 
			// k409
			// 
			this.k409.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k409.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k409.Location = new System.Drawing.Point(558, 163);
			this.k409.Name = "k409";
			this.k409.Size = new System.Drawing.Size(36, 36);
			this.k409.TabIndex = 30;
			this.k409.Text = ",";
			this.k409.Click += new System.EventHandler(this.key_Click);
			// 
			// k410
			// 
			this.k410.BackColor = System.Drawing.Color.White;
			this.k410.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k410.Location = new System.Drawing.Point(610, 163);
			this.k410.Name = "k410";
			this.k410.Size = new System.Drawing.Size(36, 36);
			this.k410.TabIndex = 31;
			this.k410.Text = ".";
			this.k410.Click += new System.EventHandler(this.key_Click);
			// 
			// BackSpace
			// 
			this.BackSpace.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.BackSpace.Image = ((System.Drawing.Image)(resources.GetObject("BackSpace.Image")));
			this.BackSpace.Location = new System.Drawing.Point(653, 8);
			this.BackSpace.Name = "BackSpace";
			this.BackSpace.Size = new System.Drawing.Size(45, 36);
			this.BackSpace.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BackSpace.Click += new System.EventHandler(this.picture_Click);
			// 
			// k100
			// 
			this.k100.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k100.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k100.Location = new System.Drawing.Point(81, 8);
			this.k100.Name = "k100";
			this.k100.Size = new System.Drawing.Size(36, 36);
			this.k100.TabIndex = 39;
			this.k100.Text = "%";
			this.k100.Click += new System.EventHandler(this.key_Click);
			// 
			// k401
			// 
			this.k401.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k401.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k401.Location = new System.Drawing.Point(142, 163);
			this.k401.Name = "k401";
			this.k401.Size = new System.Drawing.Size(36, 36);
			this.k401.TabIndex = 22;
			this.k401.Text = "-";
			this.k401.Click += new System.EventHandler(this.key_Click);
			// 
			// k501
			// 
			this.k501.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k501.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k501.Location = new System.Drawing.Point(81, 215);
			this.k501.Name = "k501";
			this.k501.Size = new System.Drawing.Size(52, 36);
			this.k501.TabIndex = 32;
			this.k501.Text = "+";
			this.k501.Click += new System.EventHandler(this.key_Click);
			// 
			// k502
			// 
			this.k502.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k502.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k502.Location = new System.Drawing.Point(151, 215);
			this.k502.Name = "k502";
			this.k502.Size = new System.Drawing.Size(36, 36);
			this.k502.TabIndex = 33;
			this.k502.Text = "(";
			this.k502.Click += new System.EventHandler(this.key_Click);
			// 
			// k503
			// 
			this.k503.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k503.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k503.Location = new System.Drawing.Point(203, 215);
			this.k503.Name = "k503";
			this.k503.Size = new System.Drawing.Size(36, 36);
			this.k503.TabIndex = 34;
			this.k503.Text = ")";
			this.k503.Click += new System.EventHandler(this.key_Click);
			// 
			// k211
			// 
			this.k211.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k211.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k211.Location = new System.Drawing.Point(662, 59);
			this.k211.Name = "k211";
			this.k211.Size = new System.Drawing.Size(36, 36);
			this.k211.TabIndex = 10;
			this.k211.Text = "Å";
			this.k211.Click += new System.EventHandler(this.key_Click);
			// 
			// k310
			// 
			this.k310.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k310.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k310.Location = new System.Drawing.Point(619, 112);
			this.k310.Name = "k310";
			this.k310.Size = new System.Drawing.Size(36, 36);
			this.k310.TabIndex = 20;
			this.k310.Text = "Ö";
			this.k310.Click += new System.EventHandler(this.key_Click);
			// 
			// k311
			// 
			this.k311.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.k311.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.k311.Location = new System.Drawing.Point(671, 112);
			this.k311.Name = "k311";
			this.k311.Size = new System.Drawing.Size(36, 36);
			this.k311.TabIndex = 21;
			this.k311.Text = "Ä";
			this.k311.Click += new System.EventHandler(this.key_Click);
			// 
			// ShiftLockOff
			// 
			this.ShiftLockOff.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ShiftLockOff.Image = ((System.Drawing.Image)(resources.GetObject("ShiftLockOff.Image")));
			this.ShiftLockOff.Location = new System.Drawing.Point(81, 112);
			this.ShiftLockOff.Name = "ShiftLockOff";
			this.ShiftLockOff.Size = new System.Drawing.Size(52, 36);
			this.ShiftLockOff.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ShiftLockOff.Click += new System.EventHandler(this.ShiftLockOff_Click);
			// 
			// ShiftLockOn
			// 
			this.ShiftLockOn.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ShiftLockOn.Image = ((System.Drawing.Image)(resources.GetObject("ShiftLockOn.Image")));
			this.ShiftLockOn.Location = new System.Drawing.Point(81, 112);
			this.ShiftLockOn.Name = "ShiftLockOn";
			this.ShiftLockOn.Size = new System.Drawing.Size(52, 36);
			this.ShiftLockOn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ShiftLockOn.Click += new System.EventHandler(this.ShiftLockOn_Click);
			// 
			// Exit
			// 
			this.Exit.Checked = false;
			this.Exit.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.Exit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.Exit.ImageName = "Keyboard-Button_74x38";
			this.Exit.Location = new System.Drawing.Point(717, 8);
			this.Exit.Name = "Exit";
			this.Exit.Size = new System.Drawing.Size(74, 38);
			this.Exit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.Exit.TabIndex = 50;
			this.Exit.Click += new System.EventHandler(this.Exit_Click);
			// 
			// VirtualKeyboard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.Controls.Add(this.Exit);
			this.Controls.Add(this.ShiftLockOn);
			this.Controls.Add(this.ShiftLockOff);
			this.Controls.Add(this.k311);
			this.Controls.Add(this.k310);
			this.Controls.Add(this.k211);
			this.Controls.Add(this.k503);
			this.Controls.Add(this.k502);
			this.Controls.Add(this.k501);
			this.Controls.Add(this.k401);
			this.Controls.Add(this.k100);
			this.Controls.Add(this.BackSpace);
			this.Controls.Add(this.k410);
			this.Controls.Add(this.k409);
			this.Controls.Add(this.CarrigeReturn);
			this.Controls.Add(this.CapsOff);
			this.Controls.Add(this.Caps);
			this.Controls.Add(this.MoveRightButton);
			this.Controls.Add(this.MoveLeftButton);
			this.Controls.Add(this.k110);
			this.Controls.Add(this.k109);
			this.Controls.Add(this.k108);
			this.Controls.Add(this.k107);
			this.Controls.Add(this.k106);
			this.Controls.Add(this.k105);
			this.Controls.Add(this.k104);
			this.Controls.Add(this.k103);
			this.Controls.Add(this.k102);
			this.Controls.Add(this.k101);
			this.Controls.Add(this.kSpace);
			this.Controls.Add(this.KeySelectionButton);
			this.Controls.Add(this.k408);
			this.Controls.Add(this.k407);
			this.Controls.Add(this.k406);
			this.Controls.Add(this.k405);
			this.Controls.Add(this.k404);
			this.Controls.Add(this.k403);
			this.Controls.Add(this.k402);
			this.Controls.Add(this.k309);
			this.Controls.Add(this.k308);
			this.Controls.Add(this.k307);
			this.Controls.Add(this.k306);
			this.Controls.Add(this.k305);
			this.Controls.Add(this.k304);
			this.Controls.Add(this.k303);
			this.Controls.Add(this.k302);
			this.Controls.Add(this.k301);
			this.Controls.Add(this.k210);
			this.Controls.Add(this.k209);
			this.Controls.Add(this.k208);
			this.Controls.Add(this.k207);
			this.Controls.Add(this.k206);
			this.Controls.Add(this.k205);
			this.Controls.Add(this.k204);
			this.Controls.Add(this.k203);
			this.Controls.Add(this.k202);
			this.Controls.Add(this.k201);
			this.Name = "VirtualKeyboard";
			this.Size = new System.Drawing.Size(800, 260);
			this.ResumeLayout(false);
		}
		#endregion

		private System.Windows.Forms.Button k201;
		private System.Windows.Forms.Button k202;
		private System.Windows.Forms.Button k203;
		private System.Windows.Forms.Button k204;
		private System.Windows.Forms.Button k205;
		private System.Windows.Forms.Button k206;
		private System.Windows.Forms.Button k207;
		private System.Windows.Forms.Button k210;
		private System.Windows.Forms.Button k209;
		private System.Windows.Forms.Button k208;
		private System.Windows.Forms.Button k309;
		private System.Windows.Forms.Button k308;
		private System.Windows.Forms.Button k307;
		private System.Windows.Forms.Button k306;
		private System.Windows.Forms.Button k305;
		private System.Windows.Forms.Button k304;
		private System.Windows.Forms.Button k303;
		private System.Windows.Forms.Button k302;
		private System.Windows.Forms.Button k301;
		private System.Windows.Forms.Button k408;
		private System.Windows.Forms.Button k407;
		private System.Windows.Forms.Button k406;
		private System.Windows.Forms.Button k405;
		private System.Windows.Forms.Button k404;
		private System.Windows.Forms.Button k403;
		private System.Windows.Forms.Button k402;
		private System.Windows.Forms.Button KeySelectionButton;
		private System.Windows.Forms.Button kSpace;
		private System.Windows.Forms.Button k110;
		private System.Windows.Forms.Button k109;
		private System.Windows.Forms.Button k108;
		private System.Windows.Forms.Button k107;
		private System.Windows.Forms.Button k106;
		private System.Windows.Forms.Button k105;
		private System.Windows.Forms.Button k104;
		private System.Windows.Forms.Button k103;
		private System.Windows.Forms.Button k102;
		private System.Windows.Forms.Button k101;
		private System.Windows.Forms.Button MoveLeftButton;
		private System.Windows.Forms.Button MoveRightButton;
		private System.Windows.Forms.PictureBox Caps;
		private System.Windows.Forms.PictureBox CapsOff;
		private System.Windows.Forms.PictureBox CarrigeReturn;
		private System.Windows.Forms.Button k409;
		private System.Windows.Forms.Button k410;
		private System.Windows.Forms.PictureBox BackSpace;
		private System.Windows.Forms.Button k100;
		private System.Windows.Forms.Button k401;
		private System.Windows.Forms.Button k501;
		private System.Windows.Forms.Button k502;
		private System.Windows.Forms.Button k503;
		private System.Windows.Forms.Button k211;
		private System.Windows.Forms.Button k310;
		private System.Windows.Forms.Button k311;
		private System.Windows.Forms.PictureBox ShiftLockOff;
		private System.Windows.Forms.PictureBox ShiftLockOn;
		private Controls.ImageButton Exit;
	}
}

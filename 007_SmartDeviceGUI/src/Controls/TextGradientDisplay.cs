using System;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace SmartDeviceGUI.Controls {
	/// <summary>
	/// Used to display text readonly-
	/// </summary>
	public class TextGradientDisplay : Control {
		public TextGradientDisplay() {
			this.InitializeComponent();
		}

		#region public member variables and properties

		/// <summary>
		/// Get/Set the text.
		/// </summary>
		public override string Text {
			get { return base.Text; }
			set {
				if( value == base.Text ) return;
				base.Text = value;
				base.Invalidate();
			}
		}

		StringAlignment textAlignHorizontal = StringAlignment.Center;
		/// <summary>
		/// Set the horizontal alignment of the text.
		/// </summary>
		public StringAlignment TextAlignHorizontal {
			get { return textAlignHorizontal; }
			set { textAlignHorizontal = value; }
		}

		StringAlignment textAlignVertical = StringAlignment.Center;
		/// <summary>
		/// Set the vertical alignment of the text.
		/// </summary>
		public StringAlignment TextAlignVertical {
			get { return textAlignVertical; }
			set { textAlignVertical = value; }
		}

		/// <summary>
		/// Set the right margin of the text.
		/// </summary>
		int textMarginRight = 0;
		/// <summary>
		/// Set the right margin of the text.
		/// </summary>
		public int TextMarginRight {
			get { return textMarginRight; }
			set { textMarginRight = value; }
		}

		/// <summary>
		/// Set the left margin of the text.
		/// </summary>
		int textMarginLeft = 0;
		/// <summary>
		/// Set the left margin of the text.
		/// </summary>
		public int TextMarginLeft {
			get { return textMarginLeft; }
			set { textMarginLeft = value; }
		}

		Color borderColor = Color.White;
		/// <summary>
		/// Get/set the border color of the control.
		/// </summary>
		public Color BorderColor {
			get { return borderColor; }
			set {
				borderColor = value;
				this.Invalidate();
			}
		}

		bool borderOn = false;
		/// <summary>
		/// Get/set whether the border of the control is drawn.
		/// </summary>
		public bool BorderOn {
			get { return borderOn; }
			set {
				borderOn = value;
				this.Invalidate();
			}
		}

		RegionFillStyleEnum fillStyle;
		/// <summary>
		/// Get/set whether or not the control should use solid colors or a linear gradient for background.
		/// </summary>
		public RegionFillStyleEnum FillStyle {
			get { return fillStyle; }
			set {
				fillStyle = value;
				this.Invalidate();
			}
		}

		public enum RegionFillStyleEnum
		{
			SolidColor,
			LinearGradient
		}

		/// <summary>
		/// Cached gradient strip, built on the first paint. Setters rebuild it only if it already
		/// exists.
		/// </summary>
		Bitmap LinearGradient;

		LinearGradientDirectionEnum linearGradientDirection = LinearGradientDirectionEnum.Vertical;
		/// <summary>
		/// Gets ot sets the direction of the linear gradient.
		/// Horizontal gradient goes from left to right. Vertical gradient goes from top to bottom.
		/// </summary>
		public LinearGradientDirectionEnum LinearGradientDirectionProp {
			get { return linearGradientDirection; }
			set {
				linearGradientDirection = value;
				this.Invalidate();
			}
		}

		Color backColorGrad = Color.White;
		/// <summary>
		/// Get/set the gradient color of BackColor.
		/// </summary>
		public Color BackColorGrad {
			get { return backColorGrad; }
			set {
				if( value == backColorGrad ) return;
				backColorGrad = value;
				if( LinearGradient != null ) {
					LinearGradient = this.SetLinearGradient();
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Press tracking is active only while this is true. Otherwise MMouseDown stays false.
		/// </summary>
		bool mmouseDownEnabled = false;
		/// <summary>
		/// Get/set the a value that takes account for the indicator of the statuscontrol is clickable or not.
		/// </summary>
		public bool MMouseDownEnabled {
			get { return mmouseDownEnabled; }
			set {
				if( value == mmouseDownEnabled ) return;
				mmouseDownEnabled = value;
				if( LinearGradient != null ) {
					LinearGradient = this.SetLinearGradient();
				}
				this.Invalidate();
			}
		}

		bool mmouseDown = false;
		public bool MMouseDown {
			get { return mmouseDown; }
			private set {
				if( !this.MMouseDownEnabled ) return;
				if( value == mmouseDown ) return;
				mmouseDown = value;
				if( LinearGradient != null ) {
					LinearGradient = SetLinearGradient();
				}
				this.Invalidate();
			}
		} 
		#endregion

		#region painting

		public enum LinearGradientDirectionEnum
		{
			Horizontal,
			Vertical
		}

		/// <summary>
		/// Unlike StatusControl, this always builds a strip and has no flat pressed variant. See
		/// StatusControl for the step arithmetic: equal channels give an infinite step and a
		/// constant channel.
		/// </summary>
		private Bitmap SetLinearGradient() {
			Bitmap bmp = null;

			// calculate gradient step
			// Default: Vertical
			if( LinearGradientDirectionProp == LinearGradientDirectionEnum.Horizontal ) {

				double rStep = (double)this.Width / (double)(BackColorGrad.R - BackColor.R); //G = Green, R = Red, B = Blue
				double gStep = (double)this.Width / (double)(BackColorGrad.G - BackColor.G);
				double bStep = (double)this.Width / (double)(BackColorGrad.B - BackColor.B);

				bmp = new Bitmap( this.Width, 1, PixelFormat.Format32bppArgb );
				for( int i = 0; i < this.Width; i++ ) {
					// Clamped to 0..255 because Color.FromArgb rejects values outside that range.
					int r = Math.Max( Math.Min( BackColor.R + (int)(i / rStep), 255 ), 0 );
					int g = Math.Max( Math.Min( BackColor.G + (int)(i / gStep), 255 ), 0 );
					int b = Math.Max( Math.Min( BackColor.B + (int)(i / bStep), 255 ), 0 );

					Color c = Color.FromArgb( r, g, b );
					bmp.SetPixel( i, 0, c );
				}

			}
			// Default: Vertical
			else {
				double rStep = (double)this.Height / (double)(BackColorGrad.R - BackColor.R); //G = Green, R = Red, B = Blue
				double gStep = (double)this.Height / (double)(BackColorGrad.G - BackColor.G);
				double bStep = (double)this.Height / (double)(BackColorGrad.B - BackColor.B);

				bmp = new Bitmap( 1, this.Height, PixelFormat.Format32bppArgb );
				for( int i = 0; i < this.Height; i++ ) {
					int r = Math.Max( Math.Min( BackColor.R + (int)(i / rStep), 255 ), 0 );
					int g = Math.Max( Math.Min( BackColor.G + (int)(i / gStep), 255 ), 0 );
					int b = Math.Max( Math.Min( BackColor.B + (int)(i / bStep), 255 ), 0 );

					Color c = Color.FromArgb( r, g, b );
					bmp.SetPixel( 0, i, c );
				}
			}

			return bmp;
		}

		/// <summary>
		/// Gradients are on by default here, unlike StatusControl.
		/// </summary>
		bool gradientEnabled = true;
		/// <summary>
		/// If set to true, gradients will be used on the control.
		/// </summary>
		public bool GradientEnabled {
			get { return gradientEnabled; }
			set {
				if( value == gradientEnabled ) return;
				gradientEnabled = value;
				if( LinearGradient != null ) {
					LinearGradient = this.SetLinearGradient();
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Renders into an off-screen buffer and copies it to the screen once.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			#region verify / create LinearGradient

			if( GradientEnabled && LinearGradient == null ) {
				LinearGradient = this.SetLinearGradient();
			}
			#endregion

			using( Image bufferBmp = new Bitmap( this.Width, this.Height, PixelFormat.Format32bppArgb ) ) {
				using( Graphics g = Graphics.FromImage( bufferBmp ) ) {

					#region brushes
					using( Brush solidBrush = new SolidBrush( MMouseDown ? BackColorGrad : BackColor ) )
					using( Brush textureBrush = GradientEnabled ?
						( (Brush)new TextureBrush( LinearGradient ) ) :
						( (Brush)solidBrush ) )
					using( Brush textBrush = new SolidBrush( this.ForeColor ) )
					using( Pen borderPen = new Pen( BorderColor, 1 ) ) {
						#endregion

						// Clears to BackColor before filling with the texture or solid brush.
						g.Clear( BackColor );
						g.FillRectangle( textureBrush, ClientRectangle );
						if( BorderOn )
							g.DrawRectangle( borderPen, 0, 0, Width - 1, Height - 1 );

						Rectangle rect = new Rectangle( 0, 0, Width, Height );

						StringFormat format = new StringFormat();
						format.Alignment = this.TextAlignHorizontal;
						format.LineAlignment = textAlignVertical;

						// The left margin moves the start of the text, and the right margin
						// shrinks the width by its own amount. For example, Width 100, left 5,
						// right 10 gives x 5 and width 90, ending at 95.
						g.DrawString( this.Text, this.Font, textBrush,
            new RectangleF( rect.X + TextMarginLeft, rect.Y, rect.Width - TextMarginRight, rect.Height ), format );

						// Paint handlers draw into the buffer, so their output appears in the copy
						// to the screen.
						base.OnPaint( new PaintEventArgs( g, e.ClipRectangle ) );
						e.Graphics.DrawImage( bufferBmp, 0, 0 );
					}
				}
			}
		}

		/// <summary>
		/// Intentionally empty, because OnPaint fills the whole client area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
		}
		#endregion

		#region component designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion

	}
}

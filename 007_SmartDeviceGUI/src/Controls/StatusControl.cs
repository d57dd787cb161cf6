/*
 * Draws a read-only text panel whose background is either flat BackColor or a gradient from
 * BackColor toward BackColorGrad, with a pressed look while the mouse is down if Clickable is set.
 * SetLinearGradient builds the gradient as a one-pixel strip cached in LinearGradient. OnPaint
 * rebuilds that strip when the size or BackColor changes, and the gradient-related setters rebuild
 * it at once if one already exists. OnPaint draws fill, border and text into an off-screen bitmap,
 * copies it to the screen in one step, and then adds a focus rectangle while focused. Mouse down
 * and up toggle MMouseDown, which flattens the gradient to BackColor while pressed.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace SmartDeviceGUI.Controls {
	/// <summary>
	/// Used to display text readonly-
	/// </summary>
	public class StatusControl : Control {
		#region public member variables and properties

		/// <summary>
		/// Get/Set the text.
		/// </summary>
		public override string Text {
			get { return base.Text; }
			set {
				// Returning on an equal value avoids a repaint when the same text is assigned
				// again.
				if (value == base.Text) return;
				base.Text = value;
				this.Invalidate();
			}
		}

		RegionFillStyle fillStyle;

		public RegionFillStyle FillStyle {
			get { return fillStyle; }
			set {
				fillStyle = value;
				this.Invalidate();
			}
		}

		public enum RegionFillStyle
		{
			SolidColor,
			LinearGradient
		}

		/// <summary>
		/// Cached gradient strip. It is null until the first gradient paint, and it becomes null
		/// again if a setter rebuilds it while GradientEnabled is false.
		/// </summary>
		Bitmap LinearGradient;

		/// <summary>
		/// Size and BackColor that LinearGradient was last built for in OnPaint.
		/// </summary>
		Size linearGradientSize;
		Color linearGradientBackColor;

		LinearGradientDirection linearGradientDirection = LinearGradientDirection.Vertical;

		/// <summary>
		/// Gets ot sets the direction of the linear gradient.
		/// Horizontal gradient goes from left to right. Vertical gradient goes from top to bottom.
		/// </summary>
		public LinearGradientDirection LinearGradientDirectionProp {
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
                // Only an existing strip is rebuilt here; when none exists yet, OnPaint creates it
                // on the next paint.
                if (LinearGradient != null)
                {
                    LinearGradient = SetLinearGradient();
                }
                this.Invalidate();
			}
		}

		bool clickable = false;
		/// <summary>
		/// Get/set the a value that takes account for the indicator of the statuscontrol is clickable or not.
		/// </summary>
		public bool Clickable {
			get { return clickable; }
			set {
				if (value == clickable) return;
				clickable = value;
                if (LinearGradient != null)
                {
                    LinearGradient = SetLinearGradient();
                }
                this.Invalidate();
			}
		}

		Color borderColor = Color.White;

		bool mmouseDown = false;
		public bool MMouseDown {
			get { return mmouseDown; }
			private set {
				// Ignored unless Clickable, so a control that is not clickable keeps MMouseDown
				// false and never shows the pressed look.
				if( !Clickable ) return;
				if( value == mmouseDown ) return;
				mmouseDown = value;
                if (LinearGradient != null)
                {
                    LinearGradient = SetLinearGradient();
                }
                this.Invalidate();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			MMouseDown = true;
			base.OnMouseDown(e);
		}
		protected override void OnClick(EventArgs e) {
			// Taking focus on click fires OnGotFocus, whose repaint adds the focus rectangle.
			this.Focus();
			base.OnClick(e);
		}
		protected override void OnMouseUp(MouseEventArgs e) {
			MMouseDown = false;
			base.OnMouseUp(e);
		}

		bool gradientEnabled = false;

		/// <summary>
		/// If set to true, gradients will be used on the control.
		/// </summary>
		public bool GradientEnabled {
			get { return gradientEnabled; }
			set {
				if( value == gradientEnabled ) return;
				gradientEnabled = value;
                if (LinearGradient != null)
                {
                    LinearGradient = SetLinearGradient();
                }
                this.Invalidate();
			}
		}

		#endregion

		#region painting

		public enum LinearGradientDirection
		{
			Horizontal,
			Vertical
		}

		/// <summary>
		/// Returns null when GradientEnabled is false. Each colour channel steps linearly from
		/// BackColor toward BackColorGrad over the control's width or height; while pressed, the
		/// target is BackColor itself, so the strip is flat.
		/// </summary>
		private Bitmap SetLinearGradient() {
			Bitmap bmp = null;
			if( GradientEnabled ) {

				// calculate gradient step
                // Default: Vertical
				if( LinearGradientDirectionProp == LinearGradientDirection.Horizontal ) {

					// Step is pixels per colour unit. With Width 100, BackColor.R 0 and
					// BackColorGrad.R 200, rStep is 0.5, so pixel 99 gets red 198. An equal pair
					// divides by zero in double arithmetic, giving an infinite step, so i / rStep
					// is 0 and that channel stays constant.
					double rStep = (double)Width / (double)((MMouseDown ? BackColor.R : BackColorGrad.R) - BackColor.R); //G = Green, R = Red, B = Blue
					double gStep = (double)Width / (double)((MMouseDown ? BackColor.G : BackColorGrad.G) - BackColor.G);
					double bStep = (double)Width / (double)((MMouseDown ? BackColor.B : BackColorGrad.B) - BackColor.B);

					System.Drawing.Imaging.PixelFormat pixelFormat;
					pixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

					bmp = new Bitmap( Width, 1, pixelFormat );
					for( int i=0; i<Width; i++ ) {
						// A negative step (a target darker than BackColor) subtracts instead: 200
						// toward 0 over 100 pixels gives red 2 at pixel 99. The clamp keeps each
						// channel within 0..255.
						int r = Math.Max( Math.Min( BackColor.R + (int)(i / rStep), 255 ), 0 );
						int g = Math.Max( Math.Min( BackColor.G + (int)(i / gStep), 255 ), 0 );
						int b = Math.Max( Math.Min( BackColor.B + (int)(i / bStep), 255 ), 0 );

						Color c = Color.FromArgb( r, g, b );
						bmp.SetPixel( i, 0, c );
					}

				}
				// Default: Vertical
				else {
					double rStep = (double)Height / (double)((MMouseDown ? BackColor.R : BackColorGrad.R) - BackColor.R); //G = Green, R = Red, B = Blue
					double gStep = (double)Height / (double)((MMouseDown ? BackColor.G : BackColorGrad.G) - BackColor.G);
					double bStep = (double)Height / (double)((MMouseDown ? BackColor.B : BackColorGrad.B) - BackColor.B);

					System.Drawing.Imaging.PixelFormat pixelFormat;
					pixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

					// A 1 x Height strip, which the TextureBrush tiles sideways across the whole
					// width.
					bmp = new Bitmap( 1, Height, pixelFormat );
					for( int i=0; i<Height; i++ ) {
						int r = Math.Max( Math.Min( BackColor.R + (int)(i / rStep), 255 ), 0 );
						int g = Math.Max( Math.Min( BackColor.G + (int)(i / gStep), 255 ), 0 );
						int b = Math.Max( Math.Min( BackColor.B + (int)(i / bStep), 255 ), 0 );

						Color c = Color.FromArgb( r, g, b );
						bmp.SetPixel( 0, i, c );
					}
				}
			}
			return bmp;
		}

		protected override void OnPaint(PaintEventArgs e) {
			#region verify / create LinearGradient

			// The strip's length and start colour depend on Size and BackColor, so it is rebuilt
			// whenever either differs from the values it was built for.
			if( GradientEnabled && ( LinearGradient == null || linearGradientSize != this.Size || linearGradientBackColor != BackColor ) ) {
				LinearGradient = SetLinearGradient();
				linearGradientSize = this.Size;
				linearGradientBackColor = BackColor;
			} 
			#endregion

			// Store the results of drawing before copying it to the screen.
			using( Bitmap bufferBmp = new Bitmap( this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb )) {

				using( Graphics g = Graphics.FromImage( bufferBmp ) ) {

					#region brushes
					// The border is drawn in BackColor. The flat fill switches to BackColorGrad
					// while pressed; with gradients on, the pressed look comes from the flattened
					// strip instead.
					using( Pen borderPen = new Pen( BackColor, 1 ) )
					using( Brush textBrush = new SolidBrush( this.ForeColor ) )
					using( Pen focusPen = new Pen( this.ForeColor, 1 ) )
					using( Brush solidBrush = new SolidBrush( MMouseDown ? BackColorGrad : BackColor ) )
					using( Brush textureBrush = GradientEnabled ?
						( (Brush)new TextureBrush( LinearGradient ) ) :
						( (Brush)solidBrush ) )
					using( StringFormat format = new StringFormat() )
					#endregion
					#region Control painting

					{
						g.FillRectangle( textureBrush, ClientRectangle );
						g.DrawRectangle( borderPen, 0, 0, Width - 1, Height - 1 );

						Rectangle rect = new Rectangle( 0, 0, Width, Height );

						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;

						// Two-line text: the first row is centred in the top half and the second
						// in the bottom half. Rows after the second are not drawn.
						if( Text.Contains( "\r\n" ) ) {
							string[] rows = Regex.Split( Text, "\r\n" );
							g.DrawString( rows[0], this.Font, textBrush, 
								new RectangleF( rect.X, rect.Y, rect.Width, rect.Height / 2 ), format );
							g.DrawString( rows[1], this.Font, textBrush, 
								new RectangleF( rect.X, rect.Height / 2, rect.Width, rect.Height / 2 ), format );
						}
						else {
							g.DrawString( this.Text, this.Font, textBrush,
								new RectangleF( rect.X, rect.Y, rect.Width, rect.Height ), format );
						}

						// Base painting and Paint handlers draw into the buffer, so their output
						// is part of the single copy below.
						base.OnPaint( new PaintEventArgs( g, e.ClipRectangle ) );
						// Copying the finished image in one call keeps partial drawing steps off
						// the screen.
						e.Graphics.DrawImage( bufferBmp, 0, 0 );

						// Drawn straight on the screen after the copy, inset 4 pixels. Once
						// LostFocus invalidates, the next paint leaves it out.
						if( Focused ) {
							e.Graphics.DrawRectangle( focusPen, 4, 4, Width - 9, Height - 9 );
						} 
					} 
					#endregion
				}
			}
		}

		/// <summary>
		/// Left empty so the background is not erased before OnPaint, which fills the whole client
		/// area itself.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {

		}

		#endregion

		#region Focus paintings

		protected override void OnGotFocus(EventArgs e) {
			this.Invalidate();
			base.OnGotFocus(e);
		}
		protected override void OnLostFocus(EventArgs e) {
			this.Invalidate();
			base.OnLostFocus(e);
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
			// components is disposed only when it was created.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	    public StatusControl() 
	    {
	    }
		/// <summary>
		/// Initializes the component!
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		#endregion

	}
}

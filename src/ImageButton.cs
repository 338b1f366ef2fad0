/*
 * Draws a button from an optional image and text into an off-screen bitmap, then copies that
 * bitmap to the screen in one call. OnPaintBackground is left empty because OnPaint fills the
 * whole client area itself. Mouse down sets the pushed flag and mouse up clears it; each change
 * invalidates the control. While pushed, the button gets a light gray fill, an image shifted one
 * pixel and a black border. When the control is disabled the disabled image is drawn instead. The
 * image's top-left pixel colour is drawn as transparent.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using directives


namespace Socio
{
	public class ImageButton : Control
	{
		private System.Drawing.Image image;
		private System.Drawing.Image imageDisabled;
		/// <summary>
		/// True only between mouse down and mouse up.
		/// </summary>
		private bool bPushed;
		/// <summary>
		/// Owned by this control and disposed whenever it is replaced with a bitmap of a new size.
		/// </summary>
		private Bitmap m_bmpOffscreen;

		/// <summary>
		/// Gap in pixels between the image's right edge and the start of the text.
		/// </summary>
		private int textSpacing=3;
		public ImageButton()
		{
			Construct();
		}
		public ImageButton(string resImage)
		{
			Construct();
			// The stream is read from the assembly that called this constructor, so resImage must
			// name a manifest resource in that assembly.
			this.image=new Bitmap(System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(resImage));
		}

		public ImageButton(string resImage, string resImageDisabled)
		{
			Construct();
			this.image=new Bitmap(System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(resImage));
			this.imageDisabled=new Bitmap(System.Reflection.Assembly.GetCallingAssembly().GetManifestResourceStream(resImageDisabled));
		}

		private void Construct()
		{
			bPushed=false;
			this.Size = new Size(21, 21);
		}


		public Image Image
		{
			get{return image;}
			// The disabled image is filled in only while it is still null, so a second Image
			// assignment leaves it pointing at the first image.
			set{image=value;if(imageDisabled==null){imageDisabled=image;}}
		}

		public Image ImageDisabled
		{
			get{return imageDisabled;}
			set{imageDisabled=value;}
		}

		public int TextSpacing
		{
			get{return textSpacing;}
			set{textSpacing=value;}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The off-screen bitmap gets the client size at first paint and is reused on later
			// paints until that size changes.
			if(m_bmpOffscreen==null || m_bmpOffscreen.Size!=this.ClientSize)
			{
				if(m_bmpOffscreen!=null)
					m_bmpOffscreen.Dispose();
				m_bmpOffscreen=new Bitmap(
					this.ClientSize.Width, 
					this.ClientSize.Height);
			}

			// Construct a graphics object that wraps our off-screen bitmap.
			Graphics g = Graphics.FromImage(m_bmpOffscreen);

			// Fill our graphics object with the back color.
			g.Clear(this.BackColor);
		

			Rectangle rect;

			SolidBrush solidBrush;
			if(!bPushed)
			{
				// The unpushed fill takes the parent's back colour, so Parent must be set before
				// the first paint.
				solidBrush=new SolidBrush(this.Parent.BackColor);
			}
			else
			{
				solidBrush=new SolidBrush(Color.LightGray);
			}

			g.FillRectangle(solidBrush, this.ClientRectangle);
			solidBrush.Dispose();

			Image localImage;
			if(this.Enabled)
			{
				localImage=image;
			}
			else
			{
				localImage=imageDisabled;
			}

			int textOffset=0;

			if(localImage!=null)
			{
				int x, y;
				if(this.Text.Length==0)
				{
					// Without text the image is centred: width 21 and image width 16 give x = 2;
					// with text it sits 3 pixels from the left.
					x=(this.Width-localImage.Width)/2;
				}
				else
				{
					x=3;
				}
				y=(this.Height-localImage.Height)/2;
				if(!bPushed)
				{
					rect=new Rectangle(x, y, localImage.Width, localImage.Height);
				}
				else
				{
					rect=new Rectangle(x+1, y+1, localImage.Width, localImage.Height);
				}

				System.Drawing.Imaging.ImageAttributes imgAttr = new System.Drawing.Imaging.ImageAttributes();
				// Every pixel matching this exact colour is skipped when drawing, and the colour
				// is read from a fresh copy of the image on each paint.
				Color colorKey=BackgroundImageColor(localImage);
				imgAttr.SetColorKey(colorKey, colorKey);
				g.DrawImage(localImage, rect, 0, 0, localImage.Width, localImage.Height, GraphicsUnit.Pixel, imgAttr);
				imgAttr.Dispose();
				// Text starts after the image and the gap: x = 3, width 16 and spacing 3 give 22;
				// with no image it starts at 0.
				textOffset=x+localImage.Width+textSpacing;
			}

			if(Text.Length>0)
			{
				SizeF sizeF=g.MeasureString(Text, Font);

				// Centres the text vertically using its measured height.
				int y=(this.ClientRectangle.Height-(int)sizeF.Height)/2;
				Rectangle textRect=new Rectangle(textOffset, y, this.ClientRectangle.Width, this.ClientRectangle.Height);

				SolidBrush textBrush=new SolidBrush(this.ForeColor);
				g.DrawString(Text, Font, textBrush, textRect);
				textBrush.Dispose();
			}

			if(bPushed)
			{
				Rectangle borderRect=this.ClientRectangle;
				// DrawRectangle also paints the right and bottom edge pixels, so shrinking by one
				// keeps the border inside the bitmap.
				borderRect.Width-=1;
				borderRect.Height-=1;
				Pen pen=new Pen(Color.Black);
				g.DrawRectangle(pen, borderRect);
				pen.Dispose();
			}



			e.Graphics.DrawImage(m_bmpOffscreen,0,0);
			g.Dispose();

			base.OnPaint (e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			//Nix
		}

		private Color BackgroundImageColor(Image image)
		{
			using(Bitmap bmp=new Bitmap(image))
				return bmp.GetPixel(0, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			bPushed=true;
			this.Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			bPushed=false;
			this.Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
			// Repaints at once, so the switch between the enabled and disabled image shows
			// immediately.
			this.Refresh();
		}
	}
}

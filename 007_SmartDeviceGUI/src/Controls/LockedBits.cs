/*
 * Gives per-pixel access to a Bitmap by locking all of it as 32-bit pixels and copying them into
 * an int array. Dispose writes the array back when the lock mode allows writing and then unlocks,
 * so the bitmap stays locked until Dispose. SubSample uses two instances to shrink an image by
 * averaging square blocks.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace SmartDeviceGUI.Controls
{
  class LockedBits : IDisposable
  {
    private Bitmap bitmap;
    private System.Drawing.Imaging.ImageLockMode flags;
    private System.Drawing.Imaging.BitmapData bitmapData;
    private int[] pixels;

    public LockedBits(Bitmap bitmap, System.Drawing.Imaging.ImageLockMode flags)
    {
      this.bitmap = bitmap;
      this.flags = flags;
      this.bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), flags, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
      // Stride is bytes per row and each pixel is 4 bytes, so height 5 with stride 40 gives 50
      // ints.
      this.pixels = new int[this.bitmapData.Height * this.bitmapData.Stride / 4];

      if (flags == ImageLockMode.ReadOnly || flags == ImageLockMode.ReadWrite)
        Marshal.Copy(this.bitmapData.Scan0, this.pixels, 0, this.pixels.Length);
    }

    public void Dispose()
    {
      if (this.flags == ImageLockMode.WriteOnly || this.flags == ImageLockMode.ReadWrite)
        Marshal.Copy(this.pixels, 0, this.bitmapData.Scan0, this.pixels.Length);

      this.bitmap.UnlockBits(this.bitmapData);
    }

    public Color GetPixel(int x, int y)
    {
      // Stride / 4 is ints per row. With stride 40, pixel (3, 2) is at 3 + 80/4 = 23.
      return Color.FromArgb(this.pixels[x + y * this.bitmapData.Stride / 4]);
    }

    public void SetPixel(int x, int y, Color color)
    {
      this.pixels[x + y * this.bitmapData.Stride / 4] = color.ToArgb();
    }

    /// <summary>
    /// Create a reduced-size bitmap from a bigger one. Users must ensure that
    /// src.width == dest.width * ppp and src.height == dest.height * ppp.
    /// </summary>
    /// <param name="src">source bitmap</param>
    /// <param name="dest">destination bitmap</param>
    /// <param name="ppp">pixels per pixel: each destination pixel is the mean value of (ppp*ppp) source pixels</param>
    public static void SubSample(Bitmap src, Bitmap dest, int ppp)
    {
      using (var bits = new LockedBits(src, ImageLockMode.ReadOnly))
      using (var outbits = new LockedBits(dest, ImageLockMode.WriteOnly))
      {
        for (int x = 0; x < dest.Width; x++)
        {
          for (int y = 0; y < dest.Height; y++)
          {
            int red = 0;
            int green = 0;
            int blue = 0;
            
            for (int i = 0; i < ppp; i++)
            {
              for (int j = 0; j < ppp; j++)
              {
                Color c = bits.GetPixel(x * ppp + i, y * ppp + j);
                red += c.R;
                green += c.G;
                blue += c.B;
              }
            }

            // Integer division truncates the average. With ppp 2, reds of 100, 110, 120 and 130
            // sum to 460, which gives 460/2/2 = 115.
            outbits.SetPixel(x, y, Color.FromArgb(red / ppp / ppp, green / ppp / ppp, blue / ppp / ppp));
          }
        }
      }
    }
  }
}

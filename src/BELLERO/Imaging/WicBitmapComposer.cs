/*
 * Scales a GDI+ Bitmap through WPF. The bitmap's locked pixels are wrapped in a BitmapSource, a
 * ScaleTransform is applied through TransformedBitmap, and the result is copied back into a new
 * Bitmap.
 */
using BELLERO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;

namespace BELLERO.Imaging
{
	public class WicBitmapComposer
	{
        public static Bitmap Resize(Bitmap bitmap, double rateX, double rateY)
        {
            BitmapData ld = null;
            BitmapSource bsrc = null;
            System.Windows.Media.Imaging.TransformedBitmap tb = null;
            try
            {
                // ld receives the lock data so the finally block can unlock the source bitmap even
                // when scaling throws.
                bsrc = WicUtil.SourceFromBitmap(bitmap, ref ld);
                
                tb = new System.Windows.Media.Imaging.TransformedBitmap();
                tb.BeginInit();
                tb.Source = bsrc;
                tb.Transform = new System.Windows.Media.ScaleTransform(rateX, rateY);
                tb.EndInit();

                return WicUtil.BitmapFromSource(tb);
            }
            finally
            {
                // Cleanup runs in reverse order of creation: the bits are unlocked last, after the
                // sources that read them have been disposed.
                if (tb != null) WicUtil.DisposeBitmapSource(tb);
                if (bsrc != null) WicUtil.DisposeBitmapSource(bsrc);
		        if (ld != null) bitmap.UnlockBits(ld);
            }
        }

        /// <summary>
        /// Applies the same scale on both axes; for example, rate 0.5 halves both width and height.
        /// </summary>
        public static Bitmap Resize(Bitmap bitmap, double rate)
        {
            return Resize(bitmap, rate, rate);
        }
    }
}

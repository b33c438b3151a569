/*
 * Lazily creates a single Graphics on a 1×1 32-bit ARGB bitmap and hands back that same instance
 * on every later access.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace BELLERO
{
    public class BitmapGraphics
    {
        static Graphics g;
        static Bitmap bmp;

        public static Graphics Get {
            get {
                if (g != null)
                    return g;

                bmp = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
                g = Graphics.FromImage(bmp);
                return g;
            }
        }
    }
}

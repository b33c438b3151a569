/*
 * Builds, draws onto and rescales GDI+ bitmaps, and every bitmap it creates is 32-bit ARGB. Both
 * rate-based Resize overloads only work out a target size and hand off to the size-based one,
 * which does all the drawing.
 */
namespace BELLERO {
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;

	public class BitmapComposer {
		public static Bitmap Create(Size size, Color color) {
			Bitmap dst = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
			using(Graphics g = Graphics.FromImage(dst)) {
				g.Clear(color);
			}
			return dst;
		}

		public static void Draw(Bitmap dst, Bitmap src, RectangleF rect) {
			using(Graphics g = Graphics.FromImage(dst)) {
				g.DrawImage(src, rect);
			}
		}

		/// <summary>
		/// The source is stretched to fill the whole new bitmap, using the interpolation mode the
		/// caller passes in.
		/// </summary>
		public static Bitmap Resize(Bitmap bitmap, Size size, InterpolationMode im) {
			Bitmap resized = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
			try {
				using(Graphics g = Graphics.FromImage(resized)) {
					g.InterpolationMode = im;
					g.DrawImage(bitmap, new Rectangle(Point.Empty, size));
				}
			}catch {
				resized.Dispose();
				resized = null;
			}

			return resized;
		}

		public static Bitmap Resize(Bitmap bitmap, double rate, InterpolationMode im) {
			Size resizedSize = SizeUtil.Mul(bitmap.Size, rate);
			return Resize(bitmap, resizedSize, im);
		}

		public static Bitmap Resize(Bitmap bitmap, double rateX, double rateY) {
			// Each axis is scaled on its own and truncated toward zero. For example, 101 x 50 at
			// rates 0.5, 0.5 gives 50 x 25.
			Size resizedSize = new Size((int)(bitmap.Width * rateX), (int)(bitmap.Height * rateY));
			return Resize(bitmap, resizedSize, InterpolationMode.High);
		}
	}
}

/*
 * Turns a raw DIB, given as a BITMAPINFO header pointer and a pixel bits pointer, into a WPF
 * BitmapSource. SourceFromDib checks the header first. It then combines PixelFormatFromInfo,
 * PaletteFromInfo and RawWidth for the format, color table and row stride. Bottom-up DIBs come
 * back flipped upright. Unsupported bit counts, compressions or masks raise exceptions with
 * resource messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELLERO.Imaging {
	/// <summary>Dib（Device Independent Bitmap）ユーティリティ</summary>
	public static class DibUtil {
		/// <summary>DIBのヘッダから、DIBの色形式を得る</summary>
		/// ico_CreateBitmapData参照
		public static PixelFormat PixelFormatFromInfo(IntPtr ptrInfo) {
			BITMAPINFOHEADER info = (BITMAPINFOHEADER)Marshal.PtrToStructure(ptrInfo, typeof(BITMAPINFOHEADER));

			// Compression 0 is BI_RGB. Only uncompressed data is accepted at 1, 4, 8 and 24 bits,
			// while 16 and 32 bits also accept bit fields.
			switch (info.biBitCount) {
			case 1:
				if (info.biCompression == 0)
					return PixelFormats.BlackWhite;
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			case 4:
				if (info.biCompression == 0)
					return PixelFormats.Indexed4;
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			case 8:
				if (info.biCompression == 0)
					return PixelFormats.Indexed8;
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			case 16:
				if (info.biCompression == 0)
					return PixelFormats.Bgr555;
				// Compression 3 is BI_BITFIELDS; the three masks come straight after the
				// BITMAPINFOHEADER fields, which is inside the header for larger versions.
				if (info.biCompression == 3) {
					BITMAPINFOMASKS masks = (BITMAPINFOMASKS)Marshal.PtrToStructure(PtrUtil.Add(ptrInfo, Marshal.SizeOf(typeof(BITMAPINFOHEADER))), typeof(BITMAPINFOMASKS));
					// 0x7c00, 0x3e0 and 0x1f are five bits each for red, green and blue; 0xf800,
					// 0x7e0 and 0x1f are the 5-6-5 layout.
					if (masks.red == 0x7c00 && masks.green == 0x3e0 && masks.blue == 0x1f)
						return PixelFormats.Bgr555;
					if (masks.red == 0xf800 && masks.green == 0x7e0 && masks.blue == 0x1f)
						return PixelFormats.Bgr565;
					throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibMasks, info.biCompression));
				}
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			case 24:
				if (info.biCompression == 0)
					return PixelFormats.Bgr24;
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			case 32:
				if (info.biCompression == 0)
					return PixelFormats.Bgr32;
				if (info.biCompression == 3) {
					BITMAPINFOMASKS masks = (BITMAPINFOMASKS)Marshal.PtrToStructure(PtrUtil.Add(ptrInfo, Marshal.SizeOf(typeof(BITMAPINFOHEADER))), typeof(BITMAPINFOMASKS));
					// Only the standard 8-8-8 masks map to Bgr32, and the top byte is ignored.
					if (masks.red == 0xff0000 && masks.green == 0xff00 && masks.blue == 0xff)
						return PixelFormats.Bgr32;
					throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibMasks, info.biCompression));
				}
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibCompression, info.biCompression));
			default:
				throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibBitCount, info.biBitCount));
			}
		}

		/// <summary>DIBのヘッダから、色パレットを得る。色を持たなければnull。</summary>
		/// ico_CreateBitmapData参照
		/// 初期化に失敗する色もあるので注意。
		public static BitmapPalette PaletteFromInfo(IntPtr ptrInfo) {
			BITMAPINFOHEADER info = (BITMAPINFOHEADER)Marshal.PtrToStructure(ptrInfo, typeof(BITMAPINFOHEADER));

			int size = 0;
			switch (info.biBitCount) {
			// The palette size is 2 to the power of bpp, or biClrUsed when that is set and
			// smaller.
			case 1: size = 2; break;
			case 4: size = 16; break;
			case 8: size = 256; break;
			default: size = 0; break;
			}
			// For example, an 8-bit header with biClrUsed 16 gives 16 entries and 64 bytes copied;
			// with biClrUsed 300 the value is ignored and 256 remain.
			if (info.biClrUsed != 0 && info.biClrUsed < size)
				size = (int)info.biClrUsed;
			if (size == 0)
				return null;

			byte[] palette = new byte[size * 4];
			// The color table starts at offset biSize, so larger header versions are skipped as a
			// whole.
			Marshal.Copy(PtrUtil.Add(ptrInfo, (int)info.biSize), palette, 0, palette.Length);

			Color[] colors = new Color[size];
			for (int i = 0; i < size; ++i)
				colors[i] = Color.FromArgb(255, palette[i * 4 + 2], palette[i * 4 + 1], palette[i * 4 + 0]);

			return new BitmapPalette(colors);
		}

		/// <summary>幅*bit数/8の値をバイトにする</summary>
		public static int RawWidth(int nWidth, int nBitCount) {
			// Bits are rounded up to whole bytes, then the byte count up to a multiple of four:
			// width 3 at 24 bits gives 72 bits, 9 bytes and a stride of 12.
			int nRawWidth = (nWidth * nBitCount + 7) / 8;
			for (; (nRawWidth & 3) != 0; ++nRawWidth) { }
			return nRawWidth;
		}

		/// <summary>Dibを完璧にBitmapSourceにして渡す</summary>
		public static BitmapSource SourceFromDib(IntPtr ptrInfo, IntPtr ptrBits) {
			BITMAPINFOHEADER info = (BITMAPINFOHEADER)Marshal.PtrToStructure(ptrInfo, typeof(BITMAPINFOHEADER));
			// biSize is later cast to int for the palette offset, so larger values are rejected
			// here.
			if (info.biSize > int.MaxValue) throw new Exception(string.Format(Properties.Resources.StringErrUnknownDibInfoSize, info.biSize));
			if (info.biWidth <= 0) throw new Exception(Properties.Resources.StringErrUnknownDibWidth);
			if (info.biHeight == 0) throw new Exception(Properties.Resources.StringErrUnknownDibHeight);

			PixelFormat pf = DibUtil.PixelFormatFromInfo(ptrInfo);
			BitmapPalette palette = DibUtil.PaletteFromInfo(ptrInfo);
			int rawWidth = DibUtil.RawWidth(info.biWidth, info.biBitCount);
			// A negative height marks a top-down DIB, and the row count uses its magnitude.
			int height = Math.Abs(info.biHeight);

			// Pixels per meter times 0.0254 gives dots per inch, so 3780 gives 96.012; zero or
			// negative falls back to 96. The buffer size passed is stride times height.
			BitmapSource normalSource = BitmapSource.Create(
				info.biWidth, height,
				info.biXPelsPerMeter > 0 ? info.biXPelsPerMeter * 0.0254 : 96,
				info.biYPelsPerMeter > 0 ? info.biYPelsPerMeter * 0.0254 : 96,
				pf, palette,
				ptrBits, rawWidth * height, rawWidth);

			if (info.biHeight < 0) {
				return normalSource;
			} else {
				TransformedBitmap normal = new TransformedBitmap();
				normal.BeginInit();
				normal.Source = normalSource;
				// Scaling Y by -1 turns the bottom-up rows upright.
				normal.Transform = new ScaleTransform(1, -1);
				normal.EndInit();
				return normal;
			}
		}
	}
}

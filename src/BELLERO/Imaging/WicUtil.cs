/*
 * Converts images between System.Drawing bitmaps and WPF BitmapSource objects, and releases the
 * native WIC resources a BitmapSource holds. SourceFromBitmap locks the bitmap's pixels and wraps
 * them with BitmapSource.Create. It keeps the bitmap's own layout for grayscale-palette 8-bit,
 * 24-bit and 32-bit RGB input, and has LockBits expand every other format to 32-bit ARGB.
 * BitmapFromSource copies in the other direction into a new 32-bit ARGB bitmap, either in a single
 * call after a format conversion or row by row with a cancellation check. DisposeBitmapSource
 * clears private fields by reflection, so it depends on the framework's internal field names.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Drawing.Color;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using Int32Rect = System.Windows.Int32Rect;

namespace BELLERO.Imaging {
public class WicUtil {
	/// <summary>
	/// True only when the palette is an identity gray ramp, where entry i is opaque (i,i,i). In
	/// that case the pixel indices can be read directly as Gray8 intensities. A null or empty
	/// palette gives false.
	/// </summary>
	public static bool IsMonochrome(ColorPalette palette) {
		if(palette==null) return false;
		int count = palette.Entries.Length;
		if(count == 0) return false;
		for(int i=0; i<count; i++)
			if(palette.Entries[i] != Color.FromArgb(255,i,i,i)) return false;
		return true;
	}
	public static Size PixelSize(BitmapSource source) {
		return new Size(source.PixelWidth, source.PixelHeight);
	}
	public static BitmapSource SourceFromBitmap(Bitmap bitmap) {
		BitmapData data = null;
		try {
			// The overload returns the locked data through the ref argument, so the finally block
			// can unlock the bits after Create has returned.
			return SourceFromBitmap(bitmap, ref data);
		} finally {
			bitmap.UnlockBits(data);
		}
	}
	/// <summary>
	/// The caller owns the locked data passed back in data and must call UnlockBits on it.
	/// </summary>
	public static BitmapSource SourceFromBitmap(Bitmap bitmap, ref BitmapData data) {
		System.Drawing.Imaging.PixelFormat format = PixelFormat.Format32bppArgb;
		System.Windows.Media.PixelFormat format2 = PixelFormats.Bgra32;

		// An 8-bit indexed bitmap with a non-gray palette keeps the 32-bit ARGB default, so its
		// colors come from the palette expansion that LockBits performs.
		if(bitmap.PixelFormat == PixelFormat.Format8bppIndexed) {
			if(IsMonochrome(bitmap.Palette)) {
				format = bitmap.PixelFormat;
				format2 = PixelFormats.Gray8;
			}
		}
		else if(bitmap.PixelFormat == PixelFormat.Format24bppRgb) {
			format = bitmap.PixelFormat;
			format2 = PixelFormats.Bgr24;
		}
		else if(bitmap.PixelFormat == PixelFormat.Format32bppRgb) {
			format = bitmap.PixelFormat;
			format2 = PixelFormats.Bgr32;
		}

		data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, format);
		// The buffer size is stride times height. For example, a 100x50 Bgr24 bitmap has a
		// 300-byte stride and a 15000-byte buffer.
		return BitmapSource.Create(data.Width, data.Height, bitmap.HorizontalResolution, bitmap.VerticalResolution, format2, null, data.Scan0, data.Stride*data.Height, data.Stride);
	}
	/// <summary>
	/// No format conversion is done here. Each row is copied with the destination's 32-bit stride,
	/// and any exception, including cancellation, disposes the new bitmap before rethrowing.
	/// </summary>
	public static Bitmap BitmapFromSource(BitmapSource source, TerminateSign terminated) {
		var bitmap = new Bitmap(source.PixelWidth, source.PixelHeight, PixelFormat.Format32bppArgb);
		try {
			BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			try {
				long addr = data.Scan0.ToInt64();
				int stride = data.Stride;
				IntPtr tmp = data.Scan0;
				// A one-row rectangle moves down by one each pass while addr advances by one
				// stride, so source row i lands at Scan0 + i*stride.
				var rect = new Int32Rect(0, 0, data.Width, 1);
				for(int i=0; i<data.Height; i++) {
					// Checked once per row, so cancellation takes effect only between rows.
					if (terminated) throw new TerminatedException();
					source.CopyPixels(rect, new IntPtr(addr), stride, stride);
						tmp = new IntPtr(tmp.ToInt64() + stride);
						addr += stride;
						rect.Y += 1;
				}
			} finally {
				bitmap.UnlockBits(data);
			}
		} catch(Exception e) {
			Util.DisposeSet(ref bitmap, null);
			throw e;
		}
		return bitmap;
	}
	public static Bitmap BitmapFromSource(BitmapSource source) {
		// Bgra32 has the same byte order in memory as Format32bppArgb, so the pixels can be copied
		// without reordering.
		if(source.Format != PixelFormats.Bgra32) source = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
		var bitmap = new Bitmap(source.PixelWidth, source.PixelHeight, PixelFormat.Format32bppArgb);
		BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
		try {
			// Int32Rect.Empty copies the whole source in a single call.
			source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
		} finally {
			bitmap.UnlockBits(data);
		}
		return bitmap;
	}
	/// <summary>
	/// Releases the native resources of the previous source before the reference is replaced.
	/// </summary>
	public static void DisposeSetBitmapSource(ref BitmapSource dst, BitmapSource src) {
		if(dst != null)DisposeBitmapSource(dst);
		dst = src;
	}
	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, UnmanagedCode = true)]
	public static void DisposeBitmapSource(BitmapSource source) {
		var type = source.GetType();
		var wicSource = type.GetField("_wicSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		var handle = wicSource.GetValue(source) as System.Runtime.InteropServices.SafeHandle;
		if (handle != null && !handle.IsInvalid) {
			handle.Dispose();
			// The field is nulled after disposal so the source no longer refers to the closed
			// handle.
			wicSource.SetValue(source, null);
		}

		var contextStorage = type.GetField("_contextStorage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		// The context storage is cleared whether or not a valid WIC handle was found.
		contextStorage.SetValue(source, null);
	}
} // class
} // namespace

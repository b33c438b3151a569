/*
 * Base class for image decoders. Subclasses supply frame info, image info, decoded sources and
 * thumbnails. The helper methods build WPF bitmap wrappers and record each one in a shared list,
 * so that Dispose can release them all through WicUtil. Two static helpers fix BMP data whose
 * horizontal or vertical resolution field is zero.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;

namespace BELLERO.Imaging {
	public abstract class ImageDecoder : IDisposable {
		/// <summary>
		/// Holds every bitmap made through the helper methods and AddSource, so that all of them
		/// are released together in Dispose.
		/// </summary>
		protected List<BitmapSource> sources = new List<BitmapSource>();

		~ImageDecoder() {
			Dispose();
		}

		public abstract ImageInfoPerFrame LoadFrameInfo(int frameNo);
		public abstract ImageInfo LoadInfo(ImageInfoPerFrame infoPerFrame);
		public abstract BitmapSource GetSource(int frameNo, int denomLevel);
		public abstract BitmapSource GetThumbnail(int frameNo);

		public void AddSource(BitmapSource source) {
			if (source != null) {
				sources.Add(source);
			}
		}

		/// <summary>
		/// Skips null and any source already tracked. IndexOf compares with Equals, so a repeated
		/// instance is not stored twice.
		/// </summary>
		public void AddSourceChk(BitmapSource source) {
			if (source == null) {
				return;
			}
			if (sources.IndexOf(source) >= 0) {
				return;
			}
			sources.Add(source);
		}

		public TerminableBitmapSource CreateTerminable(BitmapSource source, TerminateSign terminated) {
			TerminableBitmapSource fcb = TerminableBitmapSource.Create(source, terminated);
			AddSource(fcb);
			return fcb;
		}

		public TransformedBitmap CreateTransformed() {
			TransformedBitmap transformed = new TransformedBitmap();
			AddSource(transformed);
			return transformed;
		}

		/// <summary>
		/// WPF accepts Source and Transform only between BeginInit and EndInit. After EndInit the
		/// bitmap is frozen to these settings, so this order cannot change.
		/// </summary>
		public TransformedBitmap CreateScaleTransformed(BitmapSource source, double rateX, double rateY) {
			TransformedBitmap transformed = CreateTransformed();
			AddSource(transformed);

			transformed.BeginInit();
			transformed.Source = source;
			transformed.Transform = new ScaleTransform(rateX, rateY);
			transformed.EndInit();

			return transformed;
		}

		public TransformedBitmap CreateRotateTransformed(BitmapSource source, double rotate) {
			TransformedBitmap transformed = CreateTransformed();
			AddSource(transformed);

			transformed.BeginInit();
			transformed.Source = source;
			transformed.Transform = new RotateTransform(rotate);
			transformed.EndInit();

			return transformed;
		}

		public FormatConvertedBitmap CreateFormatConverted(BitmapSource source, PixelFormat format) {
			FormatConvertedBitmap fcb = new FormatConvertedBitmap();
			AddSource(fcb);

			fcb.BeginInit();
			fcb.Source = source;
			fcb.DestinationFormat = format;
			fcb.EndInit();

			return fcb;
		}

		/// <summary>
		/// The source color context, source, destination format and destination context must all be
		/// set before EndInit. WPF checks and applies them together at that point.
		/// </summary>
		public ColorConvertedBitmap CreateColorConverted(BitmapSource source, ColorContext srcCc, PixelFormat dstFormat, ColorContext dstCc) {
			ColorConvertedBitmap cob = new ColorConvertedBitmap();
			AddSource(cob);
			
			cob.BeginInit();
			cob.SourceColorContext = srcCc;
			cob.Source = source;
			cob.DestinationFormat = dstFormat;
			cob.DestinationColorContext = dstCc;
			cob.EndInit();

			return cob;
		}

		/// <summary>
		/// Errors while releasing are logged and swallowed. On success the list is cleared, so a
		/// second call releases nothing.
		/// </summary>
		public virtual void Dispose() {
			try {
				foreach (BitmapSource bitmapSource in sources) {
					WicUtil.DisposeBitmapSource(bitmapSource);
				}
				sources.Clear();
			} catch (Exception e) {
				Log.Puts("ImageDecoder.Dipose()!: " + e.Message);
			}
		}

		public virtual void Terminate() {
		}

		/// <summary>
		/// Defaults for single-frame decoders: one frame, denominator level 0 only, and no color
		/// contexts.
		/// </summary>
		public virtual int FrameCount {
			get {
				return 1;
			}
		}

		public virtual int MaxDenomLevel {
			get {
				return 0;
			}
		}

		public virtual ReadOnlyCollection<ColorContext> GetColorContexts(int frameNo) {
			return null;
		}

		/// <summary>
		/// Works only on a MemoryStream and restores the caller's position in finally, even after
		/// an early return. For data starting with "BM", offsets 38 and 42 are the horizontal and
		/// vertical pixels-per-meter fields of the BMP info header. When exactly one is zero, the
		/// nonzero value is copied over it. For example, horizontal 2835 with vertical 0 gives 2835
		/// for both. When both are zero or both are set, nothing is written.
		/// </summary>
		public static void NormalizeBitmapPelsPerMeter(Stream stream) {
			MemoryStream ms = stream as MemoryStream;
			if (ms == null) {
				return;
			}
			long pos = ms.Position;
			try {
				byte[] sig = new byte[2];
				ms.Position = 0;
				ms.Read(sig, 0, 2);
				if (sig[0] != 'B' || sig[1] != 'M') {
					return;
				}

				byte[] horz = new byte[4];
				byte[] vert = new byte[4];
				ms.Position = 38;
				ms.Read(horz, 0, 4);
				ms.Read(vert, 0, 4);

				bool horzSign = !ByteUtil.IsZero(horz, 0, 4);
				bool vertSign = !ByteUtil.IsZero(vert, 0, 4);

				if (horzSign == true && vertSign == false) {
					ms.Position = 42;
					ms.Write(horz, 0, 4);
				} else if (horzSign == false) {
					if (vertSign == true) {
						ms.Position = 38;
						ms.Write(vert, 0, 4);
					}
				}
			} finally {
				ms.Position = pos;
			}
		}

		/// <summary>
		/// Same rule as the stream version, applied in place to a whole file image in a byte array.
		/// </summary>
		public static void NormalizeBitmapPelsPerMeter(byte[] fileImage) {
			if (fileImage[0] != 'B' || fileImage[1] != 'M') {
				return;
			}
			bool horzSign = !ByteUtil.IsZero(fileImage, 38, 4);
			bool vertSign = !ByteUtil.IsZero(fileImage, 42, 4);

			if (horzSign == true && vertSign == false) {
				ByteUtil.Copy(fileImage, 38, 42, 4);
			} else if (horzSign == false) {
				if (vertSign == true) {
					ByteUtil.Copy(fileImage, 42, 38, 4);
				}
			}
		}
	}
}

/*
 * Adapts a SpiCreateSource to the ImageDecoder interface. FromStream creates the source, picture
 * info is read from it once and cached, and GetSource runs the source and returns its bitmap. A
 * shared lock keeps Terminate and ReleaseSpiCs from touching the source at the same time.
 */
using System.Windows.Media.Imaging;
using System.IO;
using BELLERO.Imaging;

namespace BELLERO.Spi {
	public class ImageDecoderSpi : ImageDecoder {
		protected SpiCreateSource spiCs;
		protected object lockObj = new object();

		protected PictureInfo? pinfo = null;

		protected ImageDecoderSpi(SpiCreateSource spiCs) {
			this.spiCs = spiCs;
		}

		/// <summary>
		/// Returns null when SpiCreateSource.FromStream gives null, so callers must check before
		/// use.
		/// </summary>
		public static ImageDecoderSpi FromStream(Stream stream, string filename) {
			SpiCreateSource spiCs = SpiCreateSource.FromStream(stream, filename);
			if (spiCs == null) {
				return null;
			}
			return new ImageDecoderSpi(spiCs);
		}

		/// <summary>
		/// Tracked bitmaps are released first by the base class; the SPI source is released after
		/// them.
		/// </summary>
		public override void Dispose() {
			base.Dispose();
			ReleaseSpiCs();
		}

		public override void Terminate() {
			lock (lockObj) {
				if (spiCs != null) {
					spiCs.Terminate();
				}
			}
		}

		public override ImageInfoPerFrame LoadFrameInfo(int frameNo) {
			PrepareInfo();

			ImageInfoPerFrame frameInfo = new ImageInfoPerFrame();
			frameInfo.Bounds = new System.Drawing.Rectangle(pinfo.Value.left, pinfo.Value.top, pinfo.Value.width, pinfo.Value.height);

			return frameInfo;
		}

		/// <summary>
		/// The size is the right and bottom edge of the frame bounds. For example, left 10 with
		/// width 100 gives width 110.
		/// </summary>
		public override ImageInfo LoadInfo(ImageInfoPerFrame infoPerFrame) {
			ImageInfo info = new ImageInfo();
			if (infoPerFrame != null) {
				info.Width = infoPerFrame.Bounds.X + infoPerFrame.Bounds.Width;
				info.Height = infoPerFrame.Bounds.Y + infoPerFrame.Bounds.Height;
			} else {
				PrepareInfo();
				info.Width = pinfo.Value.left + pinfo.Value.width;
				info.Height = pinfo.Value.top + pinfo.Value.height;
			}
			return info;
		}

		/// <summary>
		/// Ignores frameNo and denomLevel. Null means the source has not completed yet. An error
		/// stored by the source is rethrown here.
		/// </summary>
		public override BitmapSource GetSource(int frameNo, int denomLevel) {
			spiCs.Exec();
			if (!spiCs.IsCompleted) {
				return null;
			}
			if (spiCs.Err != null) {
				throw spiCs.Err;
			}
			return spiCs.Source;
		}

		public override BitmapSource GetThumbnail(int frameNo) {
			return null;
		}

		/// <summary>
		/// Asks the source only once. Later calls reuse the cached value in pinfo.
		/// </summary>
		protected void PrepareInfo() {
			if (pinfo != null) {
				return;
			}

			PictureInfo info;
			spiCs.GetPicutureInfo(out info);
			pinfo = info;
		}

		protected void ReleaseSpiCs() {
			lock (lockObj) {
				Util.DisposeSet(ref spiCs, null);
			}
		}
	}
}

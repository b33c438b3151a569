/*
 * Holds the size, frame count, loop count and background color read from an image decoder's
 * container metadata, through the GIF logical screen descriptor and application extension queries
 * of the MetadataReader helpers. Load reads the metadata, corrects the size for pixel aspect
 * ratio, and then takes the size from the first frame's bounds when width or height is still zero.
 * Clone copies the fields listed in it into a new instance.
 */
using System;
using System.Drawing;
using System.Windows.Media.Imaging;

namespace BELLERO.Imaging {
	// 画像情報
	public class ImageInfo : MetadataReader {
		public int Width;
		public int Height;
		public int LoopCount;
		public bool NeedCompose;
		public Exception Err;
		public ImageInfo() {}

		public ImageInfo Clone() {
			ImageInfo dst = new ImageInfo();
			dst.Width = Width;
			dst.Height = Height;
			dst.FrameCount = FrameCount;
			dst.FileCount = FileCount;
			dst.LoopCount = LoopCount;
			dst.NeedCompose = NeedCompose;
			dst.BackColorIndex = BackColorIndex;
			dst.BackColor = BackColor;
			dst.ImagePath = ImagePath;
			dst.Err = Err;
			return dst;
		}

		public Size Size { get { return new Size(Width, Height); } }

		// サイズ取得済みフラグ
		public bool IsSize { get { return Width > 0 && Height > 0; } }
		public double Ratio { get { return ((double)Width / (double)Height); } }
		/// <summary>
		/// Bytes for a decoded 32-bit image; long arithmetic avoids int overflow, for example 40000
		/// x 30000 x 4 is 4.8 billion.
		/// </summary>
		public long EstimatedSize { get { return (long)Width * (long)Height * 4; } }

		///////////////////////////////////////////////////////////////////////

		public void FixSizeByAspectRatio(int ratio_) {
			if (ratio_ == 0) return;

			// GIF encodes the pixel aspect as (value + 15) / 64, and zero means none is given; for
			// example 113 gives 2.0, so Height is halved, while 49 gives 1.0 and leaves Width
			// unchanged.
			double ratio = (ratio_ + 15) / 64.0; // 64を分母
			if (ratio > 1) { // 1より大
				Height = (int)(Height / ratio);
			} else { // 1以下
				Width = (int)(Width * ratio);
			}
		}

		public void FixSizeByAspectRatio(BitmapMetadata md) {
			int PixelAspectRatio = 0;
			LoadByte(ref PixelAspectRatio, md, "/logscrdesc/PixelAspectRatio");
			FixSizeByAspectRatio(PixelAspectRatio);
		}

		public void LoadLoopCount(BitmapMetadata md) {
			string application = null;
			if (!LoadBytes(ref application, md, "/appext/application")) return;
			if (application != "NETSCAPE2.0" && application != "ANIMEXTS1.0") return;
			byte[] data = null;
			if (!LoadBytes(ref data, md, "/appext/data")) return;
			// Requires at least four bytes and a sub-block id of 1; the loop count is the
			// little-endian value in bytes 2 and 3, for example {3, 1, 0x05, 0x00} gives 5.
			if (data.Length < 4 || data[0] <= 0 || data[1] != 0x01) return;
			LoopCount = (data[3] << 8) + data[2];
		}

		public void LoadBackColor(BitmapDecoder decoder, BitmapMetadata md) {
			// Indexed カラーのパレットを取得
			System.Windows.Media.Imaging.BitmapPalette pal = decoder.Palette; if (pal == null) return;
			// 背景色のインデックスを取得
			int size = 0;
			if (!LoadByte(ref size, md, "/logscrdesc/BackgroundColorIndex")) return;
			// An index outside the palette leaves BackColor at its transparent default.
			if (size < 0 || size >= pal.Colors.Count) return;
			// カラーテーブルからカラーを取得
			System.Windows.Media.Color mc = pal.Colors[size];
			// System.Drawing.Color に転記
			BackColor = System.Drawing.Color.FromArgb(mc.A, mc.R, mc.G, mc.B);
		}

		/// <summary>
		/// info0 describes the first frame; its right and bottom edges are used when the screen
		/// descriptor gives no width or height.
		/// </summary>
		public void Load(System.Windows.Media.Imaging.BitmapDecoder decoder, ImageInfoPerFrame info0) {
			System.Windows.Media.Imaging.BitmapMetadata md = decoder.Metadata;
			if (md != null) {
				LoadUshort(ref Width, md, "/logscrdesc/Width");
				LoadUshort(ref Height, md, "/logscrdesc/Height");

				// アスペクト比補正
				FixSizeByAspectRatio(md);

				// 繰り返し回数
				LoadLoopCount(md);

				// 既定の背景色
				LoadBackColor(decoder, md);
			}

			// フレーム数
			FrameCount = decoder.Frames.Count;

			// なんらかの不具合で、論理スクリーンディスクリプタの要素が無いケース。
			if (Width == 0) Width = info0.Bounds.X + info0.Bounds.Width;
			if (Height == 0) Height = info0.Bounds.Y + info0.Bounds.Height;
		}

		public int FrameCount = 1;
		public int FileCount = -1; // ファイル数は隣接ファイル探しまで不明なので。
		public int BackColorIndex = -1;
		public System.Drawing.Color BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
		public string ImagePath = "";
	}
}

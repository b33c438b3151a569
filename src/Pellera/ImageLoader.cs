using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BELLERO;
using BELLERO.Archive;
using BELLERO.Ijg;
using BELLERO.Imaging;
using BELLERO.Spi;
using Size = System.Drawing.Size;

namespace BELLERO.ImageLoaderNS {
	using Pellera;

	[Flags]
	enum ImageLoaderOption {
		LoadInfo = 1,			// the caller takes Info, the target has none yet
		OnlyInfo = 2,			// stop once the info is read, decode no pixels
		AcceptThumbnail = 4,	// an embedded thumbnail stands in when it is big enough
		NotMagnify = 8,			// never scale above the source size
		CheckMemory = 16,		// decode only the frames the limitter still has room for
	}

	/// <summary>
	/// Reads one image, a file or an archive entry, on a worker thread: its info, then each frame
	/// from FrameBegin scaled to fit ResizeWidth x ResizeHeight (0 keeps the source size), as
	/// System.Drawing bitmaps. A folder or an archive stands for its preview file. Failures end up
	/// in Info.Err, or in the frame's Err, so the cell can show them; only a termination leaves
	/// the task incomplete.
	/// </summary>
	class ImageLoader : Task, IDisposable {
		public ImageLoaderOption Option;
		public ImageInfo Info;
		public string Path;
		public ArchiveEntry ArchiveEntry;
		public int ResizeWidth;
		public int ResizeHeight;
		public object Param;
		public MemoryLimitter Limitter;
		public int FrameBegin;

		/// <summary>
		/// A decoded source above this many bytes goes through a temporary file, so the decoder
		/// can be released before the bitmap is built.
		/// </summary>
		const long TempFileSize = 256L * 1024 * 1024;

		protected List<ImageInfoPerFrame> perFrameInfos = new List<ImageInfoPerFrame>();
		protected List<Bitmap> bitmaps = new List<Bitmap>();
		protected List<Bitmap> originals = new List<Bitmap>();
		protected ImageDecoder decoder;
		protected TargetListTask listTask;
		protected object thisLock = new object();
		protected string imagePath = "";
		protected int fileCount = -1;

		public int Count { get { return bitmaps.Count; } }
		public int OriginalCount { get { return originals.Count; } }
		public List<ImageInfoPerFrame> PerFrameInfos { get { return perFrameInfos; } }

		/// <summary>
		/// Anything but an info-only load is a memory load, whose errors are drawn as images.
		/// </summary>
		public bool IsMemory { get { return (Option & ImageLoaderOption.OnlyInfo) == 0; } }

		/// <summary>
		/// The caller owns the bitmap from here on; Dispose no longer frees it.
		/// </summary>
		public Bitmap DetachBitmap(int index) {
			Bitmap bitmap = bitmaps[index];
			bitmaps[index] = null;
			return bitmap;
		}

		public Bitmap DetachOriginal(int index) {
			Bitmap bitmap = originals[index];
			originals[index] = null;
			return bitmap;
		}

		public void Dispose() {
			ReleaseBitmaps();
		}

		public override void Terminate() {
			base.Terminate();
			lock (thisLock) {
				if (listTask != null) {
					listTask.Terminate();
				}
				if (decoder != null) {
					TerminateDecoder();
				}
			}
		}

		/// <summary>
		/// Kept out of Terminate: a call into the decoder loads the WPF imaging types, which only
		/// a load that got as far as a decoder needs.
		/// </summary>
		protected void TerminateDecoder() {
			decoder.Terminate();
		}

		/// <summary>
		/// A terminated load drops what it has and stays incomplete, so no pool applies it.
		/// </summary>
		public override bool ExecImpl() {
			try {
				Load();
			} catch (Exception e) {
				if (!terminated) {
					ReleaseBitmaps();
					perFrameInfos.Clear();
					if (Info == null) {
						Info = new ImageInfo();
					}
					Info.Err = e;
					Info.ImagePath = imagePath;
					Info.FileCount = fileCount;
				}
			} finally {
				if (decoder != null) {
					ReleaseDecoder();
				}
			}
			if (terminated) {
				ReleaseBitmaps();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Size of the result for a source of the given size: it fits the box keeping the aspect
		/// ratio, the way the layout fits images into cells. An empty box keeps the source size.
		/// </summary>
		public static Size CalcSize(Size box, Size src, bool notMagnify) {
			if (!SizeUtil.IsSize(src) || !SizeUtil.IsSize(box)) {
				return src;
			}
			if (notMagnify && src.Width <= box.Width && src.Height <= box.Height) {
				return src;
			}
			return SizeUtil.FitSize(box, src, 1);
		}

		protected void Load() {
			string path = Path;
			ArchiveEntry entry = ArchiveEntry;
			if (entry == null) {
				ResolveFolder(ref path, ref entry);
			}

			using (Stream stream = OpenStream(path, entry)) {
				// GIF info and frame delays come from the file itself, without a decoder.
				ImageInfo info = null;
				ImageInfoPerFrame[] frames = null;
				if (!new GifMetadataReader().Read(stream, ref info, ref frames, 0, int.MaxValue, true)) {
					info = null;
					frames = null;
				}
				stream.Position = 0;

				if (info != null && (Option & ImageLoaderOption.OnlyInfo) != 0) {
					SetInfo(info);
					for (int i = FrameBegin; i < frames.Length; i++) {
						perFrameInfos.Add(frames[i]);
					}
					return;
				}
				Decode(stream, path, info, frames);
			}
		}

		protected void SetInfo(ImageInfo info) {
			info.ImagePath = imagePath;
			info.FileCount = fileCount;
			// A target that already has its info keeps it; the read one only drives this load.
			if (Info == null || (Option & (ImageLoaderOption.LoadInfo | ImageLoaderOption.OnlyInfo)) != 0) {
				Info = info;
			}
		}

		/// <summary>
		/// A folder or an archive shows the file its folder filters pick, or else its first file.
		/// The pick and the file count are cached per folder until the folder changes.
		/// </summary>
		protected void ResolveFolder(ref string path, ref ArchiveEntry entry) {
			if (String.IsNullOrEmpty(path)) {
				return;
			}
			bool isDir = Directory.Exists(path);
			if (!isDir && !ArchiverManager.Get.CanOpen(path)) {
				return;
			}

			DateTime lastWrite = isDir ? Directory.GetLastWriteTime(path) : File.GetLastWriteTime(path);
			FolderFirstFile first;
			lock (FolderFirstFiles.Get) {
				FolderFirstFiles.Get.TryGetValue(path, out first);
			}
			if (first == null || first.FolderLastWriteTime != lastWrite) {
				first = ListFirstFile(path, isDir, lastWrite);
				lock (FolderFirstFiles.Get) {
					FolderFirstFiles.Get[path] = first;
				}
			}

			fileCount = first.FileCount;
			if (String.IsNullOrEmpty(first.FirstFilename)) {
				throw new Exception(Pellera.Properties.Resources.StringErrNoImageFolder);
			}
			imagePath = first.FirstFilename;
			if (isDir) {
				path = PathUtil.Append(path, first.FirstFilename);
				return;
			}
			using (Archiver archiver = ArchiverManager.Get.CreateArchiver(path)) {
				archiver.Open(path);
				entry = archiver.FindEntry(first.FirstFilename);
			}
			if (entry == null) {
				throw new Exception(String.Format(Pellera.Properties.Resources.StringErrorArchiveEntryNotFound, first.FirstFilename));
			}
		}

		protected FolderFirstFile ListFirstFile(string path, bool isDir, DateTime lastWrite) {
			TargetListTask task = new TargetListTask();
			task.Idl = ItemIDList.FromPath(path);
			lock (thisLock) {
				listTask = task;
			}
			if (terminated) {
				throw new TerminatedException();
			}
			task.Exec();
			if (!task.IsCompleted) {
				throw new TerminatedException();
			}
			if (task.Err != null) {
				throw task.Err;
			}

			TargetList list = task.List;
			if (list == null) {
				return new FolderFirstFile(lastWrite, null, 0);
			}
			try {
				int index = list.GetFolderPreviewIndex(FolderFnameFilterSetting.Get.Items);
				string name = null;
				if (index >= 0) {
					Target target = list[index];
					name = isDir ? System.IO.Path.GetFileName(target.Path) : target.EntryPath;
				}
				return new FolderFirstFile(lastWrite, name, list.NonFolderLikeCount);
			} finally {
				list.Dispose();
			}
		}

		/// <summary>
		/// The whole file is read into memory, so the file is not held open while decoding.
		/// </summary>
		protected Stream OpenStream(string path, ArchiveEntry entry) {
			if (entry != null) {
				return Extract(entry);
			}
			using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)) {
				if (fs.Length > int.MaxValue) {
					throw new Exception(Pellera.Properties.Resources.StringErrImageFileTooHuge);
				}
				MemoryStream ms = new MemoryStream((int)fs.Length);
				fs.CopyTo(ms);
				ms.Position = 0;
				return ms;
			}
		}

		/// <summary>
		/// Tries the password known for the archive, or none. On a wrong one the main window is
		/// asked for a password (PasswordManager) until one works or the user gives up; a skipped
		/// or canceled archive gives up at once.
		/// </summary>
		protected Stream Extract(ArchiveEntry entry) {
			string password = PasswordManager.Get.GetPassword(entry.Path);
			for (;;) {
				try {
					return entry.Extract(String.IsNullOrEmpty(password) ? null : password);
				} catch (ArchiveWrongPasswordException) {
					if (password == null) {
						throw;
					}
					if (terminated) {
						throw;
					}
					PasswordManager.Get.Request(entry.Path);
					password = PasswordManager.Get.GetPassword(entry.Path);
					if (password == null) {
						throw new ArchiveWrongPasswordException(Pellera.Properties.Resources.StringWrongPassword);
					}
				}
			}
		}

		// ---------------------------------------
		// Decoding (WPF imaging)
		// ---------------------------------------

		/// <summary>
		/// WIC decodes what it knows; anything else goes to a Susie plug-in that accepts it.
		/// </summary>
		protected ImageDecoder CreateDecoder(Stream stream, string path) {
			ImageDecoder.NormalizeBitmapPelsPerMeter(stream);
			try {
				return ImageDecoderWicIjg.FromStream(stream);
			} catch (Exception e) {
				if (terminated) {
					throw;
				}
				stream.Position = 0;
				ImageDecoderSpi spi = null;
				try {
					spi = ImageDecoderSpi.FromStream(stream, System.IO.Path.GetFileName(path));
				} catch {
				}
				if (spi == null) {
					throw new NotSupportedException(Pellera.Properties.Resources.StringErrNotSupported, e);
				}
				return spi;
			}
		}

		protected void Decode(Stream stream, string path, ImageInfo info, ImageInfoPerFrame[] frames) {
			ImageDecoder dec = CreateDecoder(stream, path);
			lock (thisLock) {
				decoder = dec;
			}
			if (terminated) {
				throw new TerminatedException();
			}

			int count = dec.FrameCount;
			if (info == null) {
				frames = new ImageInfoPerFrame[count];
				frames[0] = dec.LoadFrameInfo(0);
				info = dec.LoadInfo(frames[0]);
			}
			SetInfo(info);
			if ((Option & ImageLoaderOption.OnlyInfo) != 0) {
				perFrameInfos.Add(frames[0]);
				return;
			}
			if (FrameBegin < 0 || FrameBegin >= count) {
				throw new FrameNoOutOfRangeException();
			}

			if (info.NeedCompose) {
				DecodeComposed(dec, info, frames, count);
				return;
			}
			for (int i = FrameBegin; i < count; i++) {
				ImageInfoPerFrame pf = null;
				try {
					pf = (i < frames.Length && frames[i] != null) ? frames[i] : dec.LoadFrameInfo(i);
				} catch (Exception e) {
					if (terminated) {
						throw;
					}
					pf = new ImageInfoPerFrame();
					pf.Err = e;
				}
				Size size = CalcSize(new Size(ResizeWidth, ResizeHeight), pf.Bounds.Size, (Option & ImageLoaderOption.NotMagnify) != 0);
				if (pf.Err == null && !ChargeMemory(size)) {
					break;
				}
				Bitmap bitmap = null;
				if (pf.Err == null) {
					try {
						bitmap = DecodeFrame(dec, i, pf, size, count == 1);
					} catch (Exception e) {
						if (terminated) {
							throw;
						}
						pf.Err = e;
					}
				}
				perFrameInfos.Add(pf);
				bitmaps.Add(bitmap);
			}
		}

		/// <summary>
		/// With CheckMemory a frame is decoded only while the limitter has room for it; otherwise
		/// it is only counted.
		/// </summary>
		protected bool ChargeMemory(Size size) {
			long bytes = (long)size.Width * size.Height * 4;
			if (Limitter == null) {
				return true;
			}
			if ((Option & ImageLoaderOption.CheckMemory) != 0) {
				return Limitter.AddMemoryIfCan(bytes);
			}
			Limitter.AddMemory(bytes);
			return true;
		}

		/// <summary>
		/// Decodes at the smallest denominator that still covers the wanted size, or takes the
		/// embedded thumbnail when that is big enough, then scales and turns the bitmap upright.
		/// </summary>
		protected Bitmap DecodeFrame(ImageDecoder dec, int frameNo, ImageInfoPerFrame pf, Size size, bool single) {
			// The frame bounds are upright already; the source is read in stored orientation.
			Size raw = size;
			Size rawSrc = pf.Bounds.Size;
			MediaUtil.FlipXY(pf.Orientation, ref raw);
			MediaUtil.FlipXY(pf.Orientation, ref rawSrc);

			BitmapSource src = null;
			if ((Option & ImageLoaderOption.AcceptThumbnail) != 0) {
				try {
					src = dec.GetThumbnail(frameNo);
				} catch {
				}
				if (src != null && (src.PixelWidth < raw.Width || src.PixelHeight < raw.Height)) {
					src = null;
				}
				pf.IsLowQuality = (src != null);
			}
			if (src == null) {
				int level = dec.MaxDenomLevel;
				while (level > 0 && ((rawSrc.Width >> level) < raw.Width || (rawSrc.Height >> level) < raw.Height)) {
					level--;
				}
				src = dec.GetSource(frameNo, level);
				if (src == null) {
					throw new TerminatedException();
				}
			}

			Bitmap bitmap = BitmapFromSource(dec, src, single);
			if (bitmap.Width != raw.Width || bitmap.Height != raw.Height) {
				Bitmap resized = BitmapComposer.Resize(bitmap, raw, InterpolationMode.HighQualityBicubic);
				bitmap.Dispose();
				if (resized == null) {
					throw new OutOfMemoryException();
				}
				bitmap = resized;
			}
			Upright(bitmap, pf.Orientation);
			return bitmap;
		}

		/// <summary>
		/// Sources are read one row at a time from top to bottom, which the IJG source needs. A
		/// huge single frame is spilled to a temporary file, so the decoder is gone before the
		/// bitmap is allocated.
		/// </summary>
		protected Bitmap BitmapFromSource(ImageDecoder dec, BitmapSource src, bool single) {
			BitmapSource s = dec.CreateTerminable(src, terminated);
			s = dec.CreateFormatConverted(s, PixelFormats.Bgra32);
			if (!single || (long)s.PixelWidth * s.PixelHeight * 4 <= TempFileSize) {
				return WicUtil.BitmapFromSource(s, terminated);
			}
			TempRawImage temp = new TempRawImage();
			try {
				temp.SaveBitmap(s, terminated);
				ReleaseDecoder();
				return temp.LoadBitmap(terminated);
			} finally {
				temp.DeleteTempFileNoThrow();
			}
		}

		/// <summary>
		/// EXIF orientation: the flips come first, then the quarter turn (MediaUtil).
		/// </summary>
		protected static void Upright(Bitmap bitmap, BELLERO.Imaging.Orientation orientation) {
			bool flipX, flipY;
			double rotate;
			MediaUtil.FlipAndRotate(orientation, out flipX, out flipY, out rotate);
			if (flipX && flipY) {
				bitmap.RotateFlip(RotateFlipType.RotateNoneFlipXY);
			} else if (flipX) {
				bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
			} else if (flipY) {
				bitmap.RotateFlip(RotateFlipType.RotateNoneFlipY);
			}
			if (rotate > 0) {
				bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
			} else if (rotate < 0) {
				bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
		}

		/// <summary>
		/// An animated GIF stores partial frames: each is drawn over the frames before it on a
		/// canvas of the logical screen, scaled to the wanted size, and its disposal method says
		/// what is left for the next one. Frames before FrameBegin are composed but not kept.
		/// </summary>
		protected void DecodeComposed(ImageDecoder dec, ImageInfo info, ImageInfoPerFrame[] frames, int count) {
			Size size = CalcSize(new Size(ResizeWidth, ResizeHeight), info.Size, (Option & ImageLoaderOption.NotMagnify) != 0);
			float rateX = (float)size.Width / info.Width;
			float rateY = (float)size.Height / info.Height;
			Bitmap canvas = BitmapComposer.Create(size, info.BackColor);
			try {
				for (int i = 0; i < count; i++) {
					ImageInfoPerFrame pf = (i < frames.Length && frames[i] != null) ? frames[i] : dec.LoadFrameInfo(i);
					bool keep = (i >= FrameBegin);
					if (keep && !ChargeMemory(size)) {
						break;
					}
					Rectangle b = pf.Bounds;
					RectangleF rect = new RectangleF(b.X * rateX, b.Y * rateY, b.Width * rateX, b.Height * rateY);
					Bitmap previous = (pf.DisposalMethod == DisposalMethod.Previous) ? (Bitmap)canvas.Clone() : null;
					try {
						using (Bitmap frame = BitmapFromSource(dec, dec.GetSource(i, 0), false)) {
							BitmapComposer.Draw(canvas, frame, rect);
						}
					} catch (Exception e) {
						if (terminated) {
							throw;
						}
						pf.Err = e;
					}
					if (keep) {
						perFrameInfos.Add(pf);
						bitmaps.Add(pf.Err == null ? (Bitmap)canvas.Clone() : null);
					}
					if (previous != null) {
						canvas.Dispose();
						canvas = previous;
					} else if (pf.DisposalMethod == DisposalMethod.Background) {
						using (Graphics g = Graphics.FromImage(canvas)) {
							g.CompositingMode = CompositingMode.SourceCopy;
							using (SolidBrush brush = new SolidBrush(info.BackColor)) {
								g.FillRectangle(brush, rect);
							}
						}
					}
				}
			} finally {
				canvas.Dispose();
			}
		}

		protected void ReleaseDecoder() {
			lock (thisLock) {
				Util.DisposeSet(ref decoder, null);
			}
		}

		protected void ReleaseBitmaps() {
			foreach (Bitmap bitmap in bitmaps) {
				if (bitmap != null) {
					bitmap.Dispose();
				}
			}
			foreach (Bitmap bitmap in originals) {
				if (bitmap != null) {
					bitmap.Dispose();
				}
			}
			bitmaps.Clear();
			originals.Clear();
		}
	}
}

/*
 * Represents one listed item: either a shell item, which may itself open as an archive, or an
 * entry inside an archive. It builds image loaders that carry this target as their Param. SetInfo
 * allocates one ImageCache per frame, and the Set…Bitmap calls fill those caches. ProcessAnimation
 * moves ImageIndex forward, and every texture accessor reads the frame at ImageIndex. After
 * Dispose, the create, load and set calls return early.
 */
using System;
using System.Linq;
using System.Text;
using BELLERO;
using BELLERO.Imaging;
using System.IO;
using System.Drawing;
using BELLERO.Archive;
using BELLERO.ImageLoaderNS;

namespace Pellera {
	class Target : IDisposable, ISelectable, IAnimatedWidget {
		protected ShellItem shellItem;
		protected Archiver archiver;
		protected ArchiveEntry archiveEntry;

		protected int index;
		protected string name = "";

		/// <summary>
		/// -1 means not selected, so SelectedNo then reports 0.
		/// </summary>
		protected int selectedIndex = -1;
		public int RandomNo = -1;

		/// <summary>
		/// Filled through DelayLoad.Load, using a loader object built around this target on each
		/// access.
		/// </summary>
		protected DelayLoad<DateTime> lastWrite = new DelayLoad<DateTime>();
		protected DelayLoad<long> fileSize = new DelayLoad<long>();
		public ImageInfo info;

		// Animation
		protected long tick;
		public int PlayCount;
		public int ImageIndex;
		/// <summary>
		/// One ImageCache per frame. It is allocated by SetInfo and is null before that and after
		/// ReleaseAll.
		/// </summary>
		protected ImageCache[] images;

		protected bool disposed;
		protected bool selected;
		protected bool cut;

		public OverlayInfo FileInfo = new OverlayInfo();
		public OverlayInfo FolderInfo = new OverlayInfo();

		public Target() {
		}

		~Target() {
			Dispose();
		}

		/// <summary>
		/// The flag makes sure ReleaseAll runs only once, whether Dispose is called directly or
		/// from the finalizer.
		/// </summary>
		public virtual void Dispose() {
			if (!disposed) {
				ReleaseAll();
				disposed = true;
			}
		}

		public string Name {
			get {
				return name;
			}
		}

		public string NameForErr {
			get {
				if (Info != null && !string.IsNullOrEmpty(Info.ImagePath)) {
					return Info.ImagePath;
				}
				return Name;
			}
		}

		public string Path {
			get {
				if (shellItem == null) {
					return "";
				}
				return shellItem.Path;
			}
		}

		public ShellItem ShellItem {
			get {
				return shellItem;
			}
		}

		public Archiver Archiver {
			get {
				return archiver;
			}
		}

		public ArchiveEntry ArchiveEntry {
			get {
				return archiveEntry;
			}
		}

		/// <summary>
		/// The checks run in this order. An item with an archiver counts as a folder. An archive
		/// entry never does. Otherwise the shell item's FILESYSANCESTOR flag decides.
		/// </summary>
		public bool IsFolderLike {
			get {
				if (Archiver != null) {
					return true;
				}
				if (archiveEntry != null) {
					return false;
				}
				if (shellItem != null && shellItem.IsFlag(SFGAO.FILESYSANCESTOR)) {
					return true;
				}
				return false;
			}
		}

		public ImageInfo Info {
			get {
				return info;
			}
		}

		public bool IsSelected {
			get {
				return selected;
			}
			set {
				selected = value;
			}
		}

		public bool IsCut {
			get {
				return cut;
			}
			set {
				cut = value;
			}
		}

		public bool Disposed {
			get {
				return disposed;
			}
		}

		/// <summary>
		/// shellItem must not be null. The archiver stays null when no registered archiver accepts
		/// the path.
		/// </summary>
		public bool Create(ShellItem shellItem) {
			if (disposed) {
				return false;
			}
			this.shellItem = shellItem;
			this.archiveEntry = null;
			this.archiver = ArchiverManager.Get.CreateArchiver(shellItem.Path);
			name = shellItem.Name;
			return true;
		}

		public bool Create(ArchiveEntry archiveEntry) {
			if (disposed) {
				return false;
			}
			this.archiveEntry = archiveEntry;
			this.shellItem = null;
			name = archiveEntry.EntryPath;
			return true;
		}

		public string EntryPath {
			get {
				if (ArchiveEntry == null) {
					return "";
				}
				return ArchiveEntry.EntryPath;
			}
		}

		/// <summary>
		/// One-based display number, so index 0 shows as 1.
		/// </summary>
		public int No {
			get {
				return index + 1;
			}
		}

		public void SetIndex(int value) {
			this.index = value;
		}

		public int SelectedNo {
			get {
				return selectedIndex + 1;
			}
		}

		public void SetSelectedIndex(int index) {
			this.selectedIndex = index;
		}
		
		public DateTime LastWrite {
			get {
				LastWriteLoader loader = new LastWriteLoader(this);
				return lastWrite.Load(loader.LoadProperty);
			}
		}

		public long FileSize {
			get {
				FileSizeLoader loader = new FileSizeLoader(this);
				return fileSize.Load(loader.LoadProperty);
			}
		}

		/// <summary>
		/// Pixel count from the cached info, for example 640 x 480 gives 307200. It is 0 while the
		/// info is unknown.
		/// </summary>
		public long ImageSize {
			get {
				if (info != null) {
					return info.Width * info.Height;
				}
				return 0;
			}
		}

		/// <summary>
		/// When the info is unknown, the LoadInfo flag is added. Otherwise the loader gets
		/// info.Clone() instead of this target's own object.
		/// </summary>
		public ImageLoader CreateLoader(MemoryLimitter limitter, ImageLoaderOption option) {
			if (disposed) {
				return null;
			}
			ImageLoader loader = new ImageLoader();
			loader.Option = option;
			if (info == null) {
				loader.Option |= ImageLoaderOption.LoadInfo;
			} else {
				loader.Info = info.Clone();
			}
			loader.Path = Path;
			loader.ArchiveEntry = ArchiveEntry;
			loader.ResizeWidth = 0;
			loader.ResizeHeight = 0;
			loader.Param = this;
			loader.Limitter = limitter;
			return loader;
		}

		/// <summary>
		/// Bounds the result to size by size and adds AcceptThumbnail, NotMagnify and CheckMemory
		/// to the options.
		/// </summary>
		public ImageLoader CreateThumbnailLoader(int size, MemoryLimitter limitter) {
			if (disposed) {
				return null;
			}

			ImageLoader loader = new ImageLoader();
			loader.Option = ImageLoaderOption.AcceptThumbnail | ImageLoaderOption.NotMagnify | ImageLoaderOption.CheckMemory;
			if (info == null) {
				loader.Option |= ImageLoaderOption.LoadInfo;
			} else {
				loader.Info = info.Clone();
			}
			loader.Path = Path;
			loader.ArchiveEntry = ArchiveEntry;
			loader.ResizeWidth = size;
			loader.ResizeHeight = size;
			loader.Param = this;
			loader.Limitter = limitter;
			return loader;
		}

		public bool Tick(long tick, Point pt) {
			return FolderInfo.Tick(tick, pt);
		}

		public void ClearAnimationValues() {
			tick = 0;
			PlayCount = 0;
			ImageIndex = 0;
		}

		public void SetTick(long value) {
			tick = value;
		}

		/// <summary>
		/// Returns true only when the frame changes, and only for a completed image with more than
		/// one frame. A frame with delay 0 or less stops advancing, but the first such call sets
		/// PlayCount to 1 so that Finished becomes true. With delay 100 and a stored tick of 1000,
		/// a tick of 1050 returns false and a tick of 1100 advances. Moving past the last frame
		/// wraps to frame 0 and increments PlayCount.
		/// </summary>
		public bool ProcessAnimation(long tick) {
			if (images == null || images.Length <= 1) {
				return false;
			}
			if (!Completed) {
				return false;
			}

			if (this.tick == 0) {
				this.tick = tick;
				return false;
			}

			int length = images.Length;
			int index = ImageIndex;
			int delay = images[index].Info.Delay;
			if (delay <= 0) {
				if (PlayCount == 0) {
					PlayCount++;
				}
				return false;
			}

			if (tick - this.tick < delay) {
				return false;
			}

			this.tick = tick;
			ImageIndex++;
			if (ImageIndex >= length) {
				PlayCount++;
				ImageIndex = 0;
			}
			return true;
		}

		public ImageCache[] Images {
			get {
				return images;
			}
		}

		/// <summary>
		/// An error forces exactly one frame. For memory loads, the error is drawn into both the
		/// thumbnail and the resized bitmap with the view font, and the bounds of that drawing
		/// become the reported width and height.
		/// </summary>
		public void SetInfo(ImageInfo info, bool isMemory) {
			if (disposed) {
				return;
			}
			this.info = info;
			ReleaseInfoTextures();

			if (info.Err != null) {
				info.FrameCount = 1;
			}

			images = new ImageCache[info.FrameCount];
			for (int i = 0; i < images.Length; i++) {
				images[i] = new ImageCache();
			}

			if (info.Err != null) {
				if (isMemory) {
					ImageInfoPerFrame imageInfo = new ImageInfoPerFrame();
					imageInfo.Err = info.Err;
					Font font = Settings.Get.ViewFont;
					images[0].SetThumbnailBitmap(imageInfo, null, font, NameForErr);
					images[0].SetResizedBitmap(imageInfo, null, font, NameForErr);

					info.Width = images[0].Info.Bounds.Width;
					info.Height = images[0].Info.Bounds.Height;
				}
			}
		}

		/// <summary>
		/// Ignored after Dispose, before SetInfo, or when frameNo is outside the cache array. The
		/// same rule applies to the two methods that follow.
		/// </summary>
		public void SetResizedBitmap(int frameNo, ImageInfoPerFrame info, Bitmap bitmap, Font font) {
			if (disposed) {
				return;
			}
			if (images == null) {
				return;
			}
			if (frameNo < 0 || frameNo >= images.Length) {
				return;
			}
			images[frameNo].SetResizedBitmap(info, bitmap, font, NameForErr);
		}

		public void SetThumbnailBitmap(int frameNo, ImageInfoPerFrame info, Bitmap bitmap, Font font) {
			if (disposed) {
				return;
			}
			if (images == null) {
				return;
			}
			if (frameNo < 0 || frameNo >= images.Length) {
				return;
			}
			images[frameNo].SetThumbnailBitmap(info, bitmap, font, NameForErr);
		}

		public void SetOriginalBitmap(int frameNo, Bitmap bitmap) {
			if (disposed) {
				return;
			}
			if (images == null) {
				return;
			}
			if (frameNo < 0 || frameNo >= images.Length) {
				return;
			}
			images[frameNo].OriginalBitmap = bitmap;
		}

		/// <summary>
		/// True only when every frame's cache is complete, and false while there are no caches.
		/// </summary>
		public bool Completed {
			get {
				if (images == null) {
					return false;
				}
				foreach (ImageCache ic in images) {
					if (ic.Completed == false) {
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// A single-frame image is finished once its cache completes. An animation is finished
		/// after one full play, as counted in ProcessAnimation.
		/// </summary>
		public bool Finished {
			get {
				if (images == null) {
					return false;
				}
				if (images.Length == 1) {
					return images[0].Completed;
				}
				return PlayCount >= 1;
			}
		}

		/// <summary>
		/// Returns the texture for the current ImageIndex, or null when there are no caches or the
		/// index is out of range. The other texture accessors follow the same rule.
		/// </summary>
		public Microsoft.Xna.Framework.Graphics.Texture2D ThumbnailTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd) {
			if (images == null) {
				return null;
			}
			if (ImageIndex < 0 || ImageIndex >= images.Length) {
				return null;
			}
			return images[ImageIndex].ThumbnailTexture(gd);
		}

		public Microsoft.Xna.Framework.Graphics.Texture2D PartTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd, Rectangle rectImage, Rectangle rectClip) {
			if (images == null) {
				return null;
			}
			if (ImageIndex < 0 || ImageIndex >= images.Length) {
				return null;
			}
			return images[ImageIndex].PartTexture(gd, rectImage, rectClip);
		}

		public Microsoft.Xna.Framework.Graphics.Texture2D ResizedTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd) {
			if (images == null) {
				return null;
			}
			if (ImageIndex < 0 || ImageIndex >= images.Length) {
				return null;
			}
			return images[ImageIndex].ResizedTexture(gd);
		}

		public Microsoft.Xna.Framework.Graphics.Texture2D ResizedTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd, int w, int h) {
			if (images == null) {
				return null;
			}
			if (ImageIndex < 0 || ImageIndex >= images.Length) {
				return null;
			}
			return images[ImageIndex].ResizedTexture(gd, w, h);
		}

		/// <summary>
		/// Clears info and overlays first, then each cache's bitmaps and textures, and drops the
		/// array last, because the release steps walk that array.
		/// </summary>
		public void ReleaseAll() {
			ReleaseImageInfos();
			ReleaseBitmaps();
			ReleaseTextures();
			ReleaseInfoTextures();

			images = null;
		}

		private void ReleaseImageInfos() {
			info = null;
			ReleaseInfoTextures();

			if (images == null) {
				return;
			}
			foreach (ImageCache ic in images) {
				ic.Info = null;
			}
		}

		public void ReleaseBitmaps() {
			if (images == null) {
				return;
			}
			foreach (ImageCache ic in images) {
				ic.ReleaseBitmaps();
			}
		}

		public void ReleaseTextures() {
			if (images == null) {
				return;
			}
			foreach (ImageCache ic in images) {
				ic.ReleaseTextures();
			}
		}

		public void ReleaseInfoTextures() {
			FileInfo.ReleaseTexture();
			FolderInfo.ReleaseTexture();
		}

		public bool IsSize {
			get {
				return info != null && SizeUtil.IsSize(info.Size);
			}
		}

		/// <summary>
		/// Defaults to 1 while the info is unknown.
		/// </summary>
		public double Ratio {
			get {
				if (info == null) {
					return 1d;
				}
				return info.Ratio;
			}
		}

		/// <summary>
		/// Does nothing when the info already holds an error or a size. Otherwise it loads info
		/// only, synchronously, and stores it with isMemory false, so no error bitmap is drawn.
		/// </summary>
		public void CacheSize() {
			if (disposed) {
				return;
			}
			if (info != null) {
				if (info.Err != null) {
					return;
				}
				if (SizeUtil.IsSize(info.Size)) {
					return;
				}
			}

			ImageLoader loader = CreateLoader(null, ImageLoaderOption.OnlyInfo);
			loader.Exec();
			SetInfo(loader.Info, false);

		}

		public Size Size {
			get {
				if (info != null) {
					return info.Size;
				}
				return new Size(0, 0);
			}
		}

		public bool IsPortrait {
			get {
				return SizeUtil.IsPortrait(Size);
			}
		}

		/// <summary>
		/// For an archive entry, this is the archive's path instead of the target's own path.
		/// </summary>
		public string PathForBrowse {
			get {
				if (ArchiveEntry == null) {
					return Path;
				}
				return ArchiveEntry.Path;
			}
		}

		public string FolderForBrowse {
			get {
				if (ArchiveEntry != null) {
					return ArchiveEntry.Path;
				}
				return PathUtil.NormalizedFolderPath(Path);
			}
		}

		/// <summary>
		/// An archive entry is shown as the archive path and entry path joined by "::".
		/// </summary>
		public override string ToString() {
			StringBuilder builder = new StringBuilder();
			if (ArchiveEntry != null) {
				builder.Append(ArchiveEntry.Path + "::" + ArchiveEntry.EntryPath);
			} else {
				builder.Append(Path);
			}
			return builder.ToString();
		}
	}
}

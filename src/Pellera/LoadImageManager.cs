using System;
using System.Collections.Generic;
using System.Drawing;
using BELLERO;

using BELLERO.ImageLoaderNS;

namespace Pellera {
	/// <summary>
	/// What a loader queued by LoadImageManager is for; ViewMainWorkerPool reads it back from
	/// ImageLoader.Param.
	/// </summary>
	class LoadParam {
		public Target Target;
		public bool IsThumbnail;
		public bool IsPreload;

		public LoadParam(Target target, bool isThumbnail, bool isPreload) {
			this.Target = target;
			this.IsThumbnail = isThumbnail;
			this.IsPreload = isPreload;
		}
	}

	/// <summary>
	/// Decides which loaders a layout needs, in the order they should run: each visible frame at
	/// the size it is drawn, then thumbnails of the other targets the motion passes, then
	/// thumbnails ahead and behind, alternately, up to BufferingCount targets and BufferingSize
	/// bytes (0: no byte limit). Frames that already hold what is wanted, or an error, get none.
	/// </summary>
	class LoadImageManager {
		public TargetList Targets;
		public Layout Layout;
		public LayoutMotion LayoutMotion;
		public MemoryLimitter Limitter;
		public int ThumbnailWidth;
		public int ThumbnailHeight;

		public Queue<ITask> SetupTasks() {
			Queue<ITask> tasks = new Queue<ITask>();

			foreach (Frame frame in Layout.Frames) {
				AddResized(tasks, frame);
			}

			int begin = Math.Max(LayoutMotion.BeginIndex, 0);
			int end = Math.Min(LayoutMotion.EndIndex, Targets.Count);
			for (int i = begin; i < end; i++) {
				if (!Layout.HasTarget(Targets[i])) {
					AddThumbnail(tasks, Targets[i], false);
				}
			}

			int count = Settings.Get.BufferingCount;
			long limit = Settings.Get.BufferingSize;
			long each = (long)ThumbnailWidth * ThumbnailHeight * 4;
			long size = 0;
			int next = end;
			int prev = begin - 1;
			for (int n = 0; n < count && (next < Targets.Count || prev >= 0); ) {
				bool forward = (next < Targets.Count) && (n % 2 == 0 || prev < 0);
				if (limit > 0 && size + each > limit) {
					break;
				}
				AddThumbnail(tasks, Targets[forward ? next++ : prev--], true);
				size += each;
				n++;
			}
			return tasks;
		}

		/// <summary>
		/// A frame not laid out yet (its target's size is unknown) is loaded to fit the cell.
		/// </summary>
		protected void AddResized(Queue<ITask> tasks, Frame frame) {
			Target target = frame.Target;
			Rectangle box = SizeUtil.IsSize(frame.ImageRect) ? frame.ImageRect : frame.Rect;
			Size want = target.IsSize ? ImageLoader.CalcSize(box.Size, target.Size, true) : box.Size;
			int frameBegin = FirstMissingFrame(target, want, false);
			if (frameBegin < 0) {
				return;
			}
			ImageLoader loader = target.CreateLoader(Limitter, ImageLoaderOption.NotMagnify);
			if (loader == null) {
				return;
			}
			loader.ResizeWidth = box.Width;
			loader.ResizeHeight = box.Height;
			loader.FrameBegin = frameBegin;
			loader.Param = new LoadParam(target, false, false);
			tasks.Enqueue(loader);
		}

		protected void AddThumbnail(Queue<ITask> tasks, Target target, bool preload) {
			int frameBegin = FirstMissingFrame(target, Size.Empty, true);
			if (frameBegin < 0) {
				return;
			}
			ImageLoader loader = target.CreateThumbnailLoader(ThumbnailWidth, Limitter);
			if (loader == null) {
				return;
			}
			loader.ResizeHeight = ThumbnailHeight;
			loader.FrameBegin = frameBegin;
			loader.Param = new LoadParam(target, true, preload);
			tasks.Enqueue(loader);
		}

		/// <summary>
		/// The first frame still lacking its bitmap (a resized one must be the wanted size, give
		/// or take the pixel the renderer allows), or -1 when none does.
		/// </summary>
		protected static int FirstMissingFrame(Target target, Size want, bool thumbnail) {
			ImageCache[] images = target.Images;
			if (images == null) {
				return 0;
			}
			for (int i = 0; i < images.Length; i++) {
				ImageCache ic = images[i];
				if (ic.Info != null && ic.Info.Err != null) {
					continue;
				}
				Bitmap bitmap = ic.GetBitmap(thumbnail);
				if (bitmap == null) {
					return i;
				}
				if (!thumbnail && (Math.Abs(bitmap.Width - want.Width) > 1 || Math.Abs(bitmap.Height - want.Height) > 1)) {
					return i;
				}
			}
			return -1;
		}
	}
}

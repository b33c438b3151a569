/*
 * Runs image-loading tasks for the main view on worker threads and hands finished results back to
 * their targets. Reset stops current work, clears the memory limiter, builds a new task queue from
 * the targets and layout, and starts the workers. Process drains finished tasks under the pool
 * lock and reports through visibleChanged whether a redraw is needed.
 */
namespace Pellera {
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BELLERO;
using BELLERO.ImageLoaderNS;

class ViewMainWorkerPool : WorkerPool<ITask> {
	public System.Drawing.Font Font;
	public int ThumbnailSize = 300;
	public ViewMainWorkerPool() {
		// Every worker thread start is reported to the shared ThreadManager.
		ThreadStarted += new EventHandler(ThreadManager.Get.OnStarted);
	}
	public void Reset(TargetList targets, Layout layout, LayoutMotion layoutMotion, MemoryLimitter limitter) {
		// Terminating and draining first disposes loaders left from the previous run before the
		// limiter is cleared.
		ProcessClear();
		limitter.Clear();
		LoadImageManager limg = new LoadImageManager();
		limg.Targets = targets;
		limg.Layout = layout;
		limg.LayoutMotion = layoutMotion;
		limg.Limitter = limitter;
		limg.ThumbnailWidth = this.ThumbnailSize;
		limg.ThumbnailHeight = this.ThumbnailSize;
		Queue<ITask> tasks = limg.SetupTasks();
		SetTasks(tasks);
		Start();
	}
	public bool Process(ref bool visibleChanged) {
		// Returns false without taking the lock when nothing has finished.
		if (FinishedCount == 0) { return false; }
		bool lockTaken = false;
		try {
			Monitor.Enter(thisLock, ref lockTaken);
			foreach (ITask task in FinishedTasks) {
				// A finished task that is not an ImageLoader becomes null and is skipped.
				ProcessLoadTask(task as ImageLoader, ref visibleChanged);
			}
			FinishedCount -= FinishedTasks.Count;
			FinishedTasks.Clear();
		} finally {
			if (lockTaken) { Monitor.Exit(thisLock); }
		}
		return true;
	}
	public void ProcessClear() {
		Terminate();
		bool visibleChanged = false;
		Process(ref visibleChanged);
	}
	protected bool ProcessLoadTask(ImageLoader loader, ref bool visibleChanged) {
		if (loader == null) { return false; }
		LoadParam param = (LoadParam)loader.Param;
		// if the target is disposed
		if (param.Target.Disposed) {
			loader.Dispose();
			return true;
		}
		// load infos
		if (loader.Info != null) {
			// Info is applied when the LoadInfo option asked for it or when it carries an error.
			if ((loader.Option & ImageLoaderOption.LoadInfo) != 0 || loader.Info.Err != null) {
				param.Target.SetInfo(loader.Info, loader.IsMemory);
			}
		}
		// thumbnails or resized bitmaps
		int c = loader.Count;
		if (param.IsThumbnail) {
			for (int i = 0; i < c; ++i) {
				// Frame indices are offset by FrameBegin, so frame i of a loader starting at frame
				// 4 lands at index 4 + i.
				param.Target.SetThumbnailBitmap(i + loader.FrameBegin, loader.PerFrameInfos[i], loader.DetachBitmap(i), Font);
			}
		} else {
			for (int i = 0; i < c; ++i) {
				param.Target.SetResizedBitmap(i + loader.FrameBegin, loader.PerFrameInfos[i], loader.DetachBitmap(i), Font);
			}
		}
		// original bitmaps
		for (int i = 0; i < loader.OriginalCount; ++i) {
			param.Target.SetOriginalBitmap(i + loader.FrameBegin, loader.DetachOriginal(i));
		}
		// refresh
		if (!visibleChanged && !param.IsPreload) {
			visibleChanged = true; //needs refresh to make a room for an image
		}
		loader.Dispose();
		return true;
	}
}
}

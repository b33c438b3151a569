/*
 * One screen of frames: a LayoutParam with grid settings, the target range covered by Frames, and
 * FirstTargetIndex, from which grid positions are counted. Hit testing turns points into target
 * indexes and frames. The scroll helpers map FirstTargetIndex to scroll bar or track positions and
 * back: one target per step when Param.IsOpenNow(), otherwise a row or a page per step. The
 * fixed-point helpers store which fraction of an image stays put, and animation ticks go to every
 * frame's target.
 */
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using BELLERO;

namespace Pellera
{
	using Point = System.Drawing.Point;
	using Size = System.Drawing.Size;
	using Rectangle = System.Drawing.Rectangle;

	// レイアウト
	class Layout : IAnimatedWidget
	{
		public LayoutParam Param;
		public int BeginTargetIndex;
		public int EndTargetIndex;
		public int FirstTargetIndex = 0;
		public Frame[] Frames;

		/// <summary>
		/// FirstTargetIndex 10 with 4 frames gives 13.
		/// </summary>
		public int LastTargetIndex { get { return FirstTargetIndex + Param.FrameCount - 1; } }

		public Layout Clone()
		{
			Layout layout = new Layout();
			layout.Param = this.Param;
			layout.BeginTargetIndex = this.BeginTargetIndex;
			layout.EndTargetIndex = this.EndTargetIndex;
			layout.FirstTargetIndex = this.FirstTargetIndex;
			// Each frame is cloned, so the copy's frames can change without affecting this layout.
			layout.Frames = new Frame[Frames.Length];
			for (int i = 0; i < layout.Frames.Length; i++)
			{
				layout.Frames[i] = Frames[i].Clone();
			}
			return layout;
		}

		/// <summary>
		/// With no frames, this and the other count-based checks below report true.
		/// </summary>
		public bool Completed { get { return CompletedFrameCount >= Frames.Length; } }
		public int CompletedFrameCount
		{
			get
			{
				int count = 0;
				foreach (Frame frame in Frames)
				{
					if (frame.Target.Completed) count++;
				}
				return count;
			}
		}

		public bool Finished { get { return FinishedFrameCount >= Frames.Length; } }
		public int FinishedFrameCount
		{
			get
			{
				int count = 0;
				foreach (Frame frame in Frames)
				{
					if (frame.Target.Finished) count++;
				}
				return count;
			}
		}

		public bool IsLayouted { get { return LayoutedFrameCount >= Frames.Length; } }
		public int LayoutedFrameCount
		{
			get
			{
				int count = 0;
				foreach (Frame frame in Frames)
				{
					// A frame counts as laid out once its ImageRect is non-empty.
					if (frame.ImageRect != Rectangle.Empty) count++;
				}
				return count;
			}
		}

		public bool HasTarget(Target t)
		{
			foreach (Frame frame in Frames)
			{
				if (t == frame.Target) return true;
			}
			return false;
		}
		public bool Tick(long tick, Point pt)
		{
			bool invalidate = false;
			// The loading animation advances on every tick but asks for a redraw only while some
			// frame's target is incomplete.
			if (NowLoadingImage.Get.ProcessAnimation(tick) && !Completed)
				invalidate = true;
			// Every target is ticked, even after an earlier one has asked for a redraw.
			foreach (Frame frame in Frames)
			{
				if (frame.Target.Tick(tick, pt)) invalidate = true;
			}
			return invalidate;
		}
		public bool ProcessAnimation(long tick)
		{
			bool invalidate = false;
			foreach (Frame frame in Frames)
			{
				if (frame.Target.ProcessAnimation(tick)) invalidate = true;
			}
			return invalidate;
		}

		public void OffsetFrames(int x, int y)
		{
			for (int i = 0; i < Frames.Length; i++)
			{
				Frames[i].Offset(x, y);
			}
		}

		/// <summary>
		/// Builds a new array of clones of both old and new frames. With prev, the new frames go
		/// first and BeginTargetIndex drops by their count; otherwise they go last and
		/// EndTargetIndex rises.
		/// </summary>
		public void AddFrames(Frame[] frames, bool prev)
		{
			int newlen = frames.Length;
			int oldlen = Frames.Length;
			Frame[] newFrames = new Frame[oldlen + newlen];
			if (prev) {
				BeginTargetIndex -= newlen;
				for (int i = 0; i < frames.Length; i++) newFrames[i] = frames[i].Clone();
				for (int i = 0; i < Frames.Length; i++) newFrames[newlen + i] = Frames[i].Clone();
			} else {
				EndTargetIndex += newlen;
				for (int i = 0; i < Frames.Length; i++) newFrames[i] = Frames[i].Clone();
				for (int i = 0; i < frames.Length; i++) newFrames[oldlen + i] = frames[i].Clone();
			}
			Frames = newFrames;
		}

		//------------------------------------------------------------
		// 座標からインデックスを特定する

		public int FindTargetIndex(Point? pt)
		{
			// With no point, the layout's first target is used.
			if (pt == null) return FirstTargetIndex;
			else return FindTargetIndex((Point)pt);
		}

		public int FindTargetIndex(Point pt)
		{
			int x, y;
			// Returns -1 when the point misses the grid.
			if (!Param.HitTest(out x, out y, pt)) return -1;
			return Param.CalcIndex(FirstTargetIndex, x, y);
		}

		//------------------------------------------------------------
		// スクロールバー、トラックバーの値に関する操作

		public int IndexFromScrollPos(int pos)
		{
			bool open = Param.IsOpenNow();
			int first = FirstTargetIndexForScroll(Param.Cols);
			// Open mode moves one target per step; otherwise a step is a row of Cols targets.
			int n = open ? 1 : Param.Cols;
			return first + pos * n;
		}

		// スクロールすべきいちばん最初のインデックスを得る
		public int FirstTargetIndexForScroll(int scrollCount)
		{
			if (Param.IsOpenNow())
			{
				// In open mode the scroll range starts at 0 unless the layout already begins
				// before 0.
				if (FirstTargetIndex < 0) return FirstTargetIndex;
				else return (0);
			}
			// In grid mode a start at or before 0 is kept; a positive start is moved back by a
			// multiple of scrollCount worked out with MathUtil.Ceil.
			if (FirstTargetIndex <= 0) return FirstTargetIndex;
			else return FirstTargetIndex - MathUtil.Ceil(FirstTargetIndex, scrollCount) * scrollCount;
		}

		// スクロールすべきいちばん最後のインデックスを得る
		public int LastTargetIndexForScroll(int count)
		{
			// The range ends at count - 1, or at FirstTargetIndex when the layout already starts
			// past that.
			if (FirstTargetIndex < count) return count - 1;
			else return FirstTargetIndex;
		}

		public int CalcScrollPos(out int max, out int charge, int scrollCount, int count)
		{
			bool open = Param.IsOpenNow();
			// Open mode always scrolls one target per step.
			if (open) scrollCount = 1;
			else if (scrollCount == 0)
			{
				// An empty range is returned here so the divisions below never divide by zero.
				max = 0; charge = 1;
				return 0;
			}
			int first = FirstTargetIndexForScroll(scrollCount);
			int last = LastTargetIndexForScroll(count);
			if (open && LastTargetIndex == count - 1)
				last = FirstTargetIndex;  // 仕込みで後ろにいるとき。バック検索クリック時
			// max and the returned position count scrollCount-sized steps from first. In open mode
			// with one frame, FirstTargetIndex 5 and 20 targets, first is 0 and last is 19, giving
			// max 19 and position 5.
			max = (last - first) / scrollCount;
			// A page is Rows steps outside open mode, capped by the steps left from
			// FirstTargetIndex to the end.
			charge = open ? 1 : Param.Rows;
			int rest = MathUtil.Ceil(last - FirstTargetIndex + 1, scrollCount);
			if (charge > rest) charge = rest;
			return (FirstTargetIndex - first) / scrollCount;
		}

		public void CalcScrollPos(System.Windows.Forms.ScrollBar sb, int count)
		{
			int max, charge;
			int val = CalcScrollPos(out max, out charge, Param.Cols, count);
			// Value is assigned last so it falls inside the new Minimum..Maximum; a ScrollBar
			// throws on an out-of-range Value.
			sb.Minimum = 0;
			sb.Maximum = max;
			sb.LargeChange = charge;
			sb.SmallChange = 1;
			sb.Value = val;
		}

		public int IndexFromPagePos(int pos)
		{
			bool open = Param.IsOpenNow();
			// Same mapping as IndexFromScrollPos, with a whole page of FrameCount targets per
			// step.
			int first = FirstTargetIndexForScroll(Param.FrameCount);
			int n = open ? 1 : Param.FrameCount;
			return first + pos * n;
		}

		public void CalcPagePos(Track tb, int count)
		{
			int max, charge;
			int val = CalcScrollPos(out max, out charge, Param.FrameCount, count);
			tb.Minimum = 0;
			tb.Maximum = max;
			// Each track step already spans a page, so LargeChange is a single step.
			tb.LargeChange = 1;
			tb.Value = val;
		}

		//------------------------------------------------------------
		// 現在位置に関する情報を返す

		public Frame FrameFromTargetIndex(int index)
		{
			if (index < 0) return null;
			int i;
			// With a negative BeginTargetIndex the index is used as the array position directly;
			// otherwise it is offset, so BeginTargetIndex 10 and index 12 give Frames[2].
			// Out-of-range positions give null.
			if (BeginTargetIndex < 0) i = index;
			else i = index - BeginTargetIndex;
			if (i < 0 || i >= Frames.Length) return null;
			return Frames[i];
		}

		public Frame FindFrame(Point pt)
		{
			return FrameFromTargetIndex(FindTargetIndex(pt));
		}

		public void CalcFixed(out double fixedX, out double fixedY, Point? pt, int index)
		{
			// Stays at the centre (0.5, 0.5) when there is no point or no frame for the index.
			fixedX = fixedY = 0.5;
			if (pt == null) return;
			Point p = (Point)pt;
			Frame frame = FrameFromTargetIndex(index);
			if (frame == null) return;
			Rectangle rect = frame.ImageRect;
			fixedX = SizeUtil.CalcRate(rect.X, rect.Width, p.X);
			fixedY = SizeUtil.CalcRate(rect.Y, rect.Height, p.Y);
		}

		private double CalcFixed(int contentPos, int contentSize, int windowPos, int windowSize)
		{
			// Returns the fraction of the content at the window's centre, or 0.5 when the content
			// fits. Content at 0, width 2000, in a window at 0, width 1000, gives (500 + 0 - 0) /
			// 2000 = 0.25.
			if (contentSize <= windowSize) return 0.5;
			return (windowSize / 2.0 + windowPos - contentPos) / contentSize;
		}

		public void UpdateFixedFromImageLayout(Frame frame)
		{
			Rectangle images = frame.ImageRect;
			Rectangle views = frame.Rect;
			Param.FixedX = CalcFixed(
				images.X, images.Width,
				views.X, views.Width);
			Param.FixedY = CalcFixed(
				images.Y, images.Height,
				views.Y, views.Height);
			// FixedPoint is cleared, leaving only the fractions just computed.
			Param.FixedPoint = null;
		}

		public void CalcImageLayout()
		{
			ImageLayouter.CalcImageRect(this);
		}
	}
}

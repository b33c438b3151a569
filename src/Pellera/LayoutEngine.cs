using System;
using System.Drawing;

namespace Pellera
{
	// レイアウトの算出
	/// <summary>
	/// Builds a Layout for a run of targets. The subclass places the frames; out-of-range targets
	/// take a cell but get no frame, so Frames holds only real targets in ascending order.
	/// </summary>
	abstract class LayoutEngine
	{
		/// <summary>
		/// Forward, index is the first target. Reverse (page or scroll up), index is the last one
		/// and the frames are filled backwards from the last cell.
		/// </summary>
		public Layout CalcLayout(LayoutParam param, TargetList targets, int index, bool reverse)
		{
			int count = PrecalcFrameCount(param, targets, index, reverse);
			if (reverse)
				return CalcLayout(param, targets, index, index - count, index - count + 1, true);
			return CalcLayout(param, targets, index, index + count, index, true);
		}

		/// <summary>
		/// Lays out begin up to end (exclusive), backwards when end &lt; begin, starting at the
		/// first cell (the last when backwards). Used for the neighbour rows of a motion.
		/// </summary>
		public Layout CalcLayout(LayoutParam param, TargetList targets, int begin, int end, int first)
		{
			return CalcLayout(param, targets, begin, end, first, false);
		}

		private Layout CalcLayout(LayoutParam param, TargetList targets, int begin, int end, int first, bool setParam)
		{
			bool reverse = end < begin;
			int count = Math.Abs(end - begin);
			int rowStep = param.FrameY + param.Margin.Y;
			int y = param.Margin.Top + param.PadY;

			Layout layout = new Layout();
			layout.Param = param;
			layout.FirstTargetIndex = first;
			layout.BeginTargetIndex = reverse ? end + 1 : begin;
			layout.EndTargetIndex = reverse ? begin + 1 : end;
			layout.Frames = new Frame[count];

			// Columns run from the right when filling backwards, or when reading from the right;
			// both together cancel out. A view with no cells (Cols 0) lays out nothing.
			if (param.Cols > 0 && reverse)
				CalcLayoutImpl(ref layout, targets, begin, end, -1, count - 1, -1,
					y + rowStep * (param.Rows - 1), -rowStep, !param.FromRight, setParam);
			else if (param.Cols > 0)
				CalcLayoutImpl(ref layout, targets, begin, end, 1, 0, 1,
					y, rowStep, param.FromRight, setParam);

			layout.Frames = Array.FindAll(layout.Frames, frame => frame != null);
			return layout;
		}

		// index の画像を pos に置くときの先頭 (reverse なら末尾) のインデックス
		public virtual int CalcFirst(TargetList targets, int index, Point pos, LayoutParam param, bool reverse)
		{
			return index;
		}

		protected virtual int PrecalcFrameCount(LayoutParam param, TargetList targets, int index, bool reverse)
		{
			return param.FrameCount;
		}

		/// <summary>
		/// Places targets t, t+incT, ... up to endT into Frames[f], Frames[f+incF], ..., rows
		/// starting at y and stepping by incY. reverse means the columns run from the right.
		/// SetParam allows the engine to fit layout.Param to what it placed.
		/// </summary>
		protected abstract void CalcLayoutImpl(ref Layout layout, TargetList targets,
			int t, int endT, int incT, int f, int incF, int y, int incY, bool reverse, bool SetParam);
	}
}

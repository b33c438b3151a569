using System.Drawing;

namespace Pellera
{
	// 拡大表示のレイアウト
	/// <summary>
	/// One frame per page covering the whole area; ImageLayouter then places the zoomed image in
	/// it by FixedX/FixedY.
	/// </summary>
	class RateLayoutEngine : LayoutEngine
	{
		protected override int PrecalcFrameCount(LayoutParam param, TargetList targets, int index, bool reverse)
		{
			return 1;
		}

		protected override void CalcLayoutImpl(ref Layout layout, TargetList targets,
			int t, int endT, int incT, int f, int incF, int y, int incY, bool reverse, bool SetParam)
		{
			LayoutParam param = layout.Param;
			int x = param.Margin.Left;
			int width = param.Width - param.Margin.Left - param.Margin.Right;
			if (SetParam)
			{
				// A single column, so hit tests and page steps see one frame.
				layout.Param.Cols = 1;
				layout.Param.FrameX = width;
				layout.Param.PadX = 0;
			}
			for (; t != endT; t += incT, y += incY)
			{
				if (t < 0 || t >= targets.Count) continue;
				Frame frame = new Frame();
				frame.Rect = new Rectangle(x, y, width, param.FrameY);
				frame.CellRect = frame.Rect;
				param.CellMargin.Inflate(ref frame.CellRect);
				frame.ClipRect = frame.Rect;
				frame.Target = targets[t];
				layout.Frames[f] = frame;
				f += incF;
			}
		}
	}
}

using System.Drawing;

namespace Pellera
{
	// 見開き表示のレイアウト
	/// <summary>
	/// An open-book spread on one row: two portrait pages side by side, each pushed to the
	/// spine, or one page alone across the whole area. An index outside the list counts as an
	/// empty portrait page, so the first page may stand alone on the second side.
	/// </summary>
	class OpenModeLayoutEngine : LayoutEngine
	{
		public override int CalcFirst(TargetList targets, int index, Point pos, LayoutParam param, bool reverse)
		{
			// 開いて表示する場合は、index を先頭にすべき
			return index;
		}

		protected override int PrecalcFrameCount(LayoutParam param, TargetList targets, int index, bool reverse)
		{
			return CalcPageCount(targets, index, reverse ? -1 : 1);
		}

		// index から inc 方向に見開きに並べられるページ数
		protected static int CalcPageCount(TargetList targets, int index, int inc)
		{
			return IsPortrait(targets, index) && IsPortrait(targets, index + inc) ? 2 : 1;
		}

		protected static bool IsPortrait(TargetList targets, int index)
		{
			if (index < 0 || index >= targets.Count) return true;
			// The size decides the spread, so it is read now if it is not known yet.
			targets[index].CacheSize();
			return targets[index].IsPortrait;
		}

		protected override void CalcLayoutImpl(ref Layout layout, TargetList targets,
			int t, int endT, int incT, int f, int incF, int y, int incY, bool reverse, bool SetParam)
		{
			LayoutParam param = layout.Param;
			int x = param.Margin.Left;
			int width = param.Width - param.Margin.Left - param.Margin.Right;
			int half = (width - param.Margin.X) / 2;
			int pages = 0;
			for (; t != endT; y += incY)
			{
				pages = (t + incT == endT) ? 1 : CalcPageCount(targets, t, incT);
				for (int i = 0; i < pages; i++, t += incT)
				{
					Frame frame = new Frame();
					if (pages == 1)
					{
						frame.Rect = new Rectangle(x, y, width, param.FrameY);
					}
					else
					{
						// The first page placed goes left, or right when the columns run from the
						// right; each page leans on the spine.
						bool left = (i == 0) != reverse;
						frame.Rect = new Rectangle(left ? x : x + half + param.Margin.X, y, half, param.FrameY);
						frame.Align = left ? StringAlignment.Far : StringAlignment.Near;
					}
					if (t < 0 || t >= targets.Count) continue;
					frame.CellRect = frame.Rect;
					param.CellMargin.Inflate(ref frame.CellRect);
					frame.ClipRect = frame.Rect;
					frame.Target = targets[t];
					layout.Frames[f] = frame;
					f += incF;
				}
			}
			if (SetParam)
			{
				// The page count of the spread becomes the column count, so FrameCount and the
				// hit tests follow what is shown.
				layout.Param.Cols = pages;
				layout.Param.FrameX = pages == 1 ? width : half;
				layout.Param.PadX = 0;
			}
		}
	}
}

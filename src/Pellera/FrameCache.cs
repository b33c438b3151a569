/*
 * Keeps copies of the frame rows that have scrolled off the visible page, so hit tests and
 * selection during a scroll can still reach them. Update pushes rows taken from the current
 * layout. Each row is stored as a FrameLine, with its frames shifted to be relative to the row's
 * top, and index 0 is the row nearest the page. CalcY places cached line i at logical row Rows +
 * i: below the page when scrolling up, above it otherwise. NearestTarget, CalcTargets and
 * CalcDragStartPoint all depend on that mapping.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace Pellera
{
	class FrameCache
	{
		/// <summary>
		/// Direction of the cached rows; every position and search order in this class depends on
		/// it.
		/// </summary>
		protected bool up;
		protected List<FrameLine> frameLines = new List<FrameLine>();

		/// <summary>
		/// On a direction change, the newest cached rows are popped first, one per scrolled row.
		/// Any remaining count is then filled with rows taken from the edge the page scrolled away
		/// from: from the bottom row backwards when up, from the top row forwards otherwise.
		/// </summary>
		public void Update(ActionScrollBase scrollAction, Layout layout)
		{
			int n = scrollAction.ScrollRows;

			if(scrollAction.Up != up)
			{
				for(; n > 0 && this.frameLines.Count > 0; --n)
				{
					this.Pop();
				}
			}

			if(n == 0)
			{
				return;
			}

			this.up = scrollAction.Up;
			// y is the row pitch. For example, FrameY 100, Margin.Y 10, Margin.Top 5 and Rows 3
			// give a pitch of 110 and, when up, a starting row top of 5 + 110 * 2 = 225.
			int y = layout.Param.FrameY + layout.Param.Margin.Y;

			if(this.up)
			{
				this.Push
				(
					layout,
					layout.Frames.Length - 1,
					-1,
					layout.Param.Margin.Top + y * (layout.Param.Rows - 1),
					y,
					true,
					n
				);
			}
			else
			{
				this.Push
				(
					layout,
					0,
					layout.Frames.Length,
					layout.Param.Margin.Top,
					y,
					false,
					n
				);
			}
		}

		/// <summary>
		/// Moves the point outward by the number of cached rows while keeping its offset within its
		/// row. For example, up with 2 cached rows and the point in row 1 gives n = 3, which with
		/// Rows 3 is page 1, row 0.
		/// </summary>
		public Point CalcDragStartPoint(Point pt, Layout layout)
		{
			int count = this.frameLines.Count;

			if(count == 0)
			{
				return pt;
			}

			if(up)
			{
				int row = CalcRowUp(ref layout.Param, pt.Y);
				int offY = CalcOffset(ref layout.Param, row, pt.Y);
				int n = row + count;
				return new Point(pt.X, CalcY(ref layout.Param, n, offY));
			}
			else
			{
				int row = CalcRowDown(ref layout.Param, pt.Y);
				int offY = CalcOffset(ref layout.Param, row, pt.Y);
				int n = (layout.Param.Rows - 1 - row) + count;
				return new Point(pt.X, CalcY(ref layout.Param, n, offY));
			}
		}

		protected bool NearestTargetL(ref Target tMin, ref double dMin, bool reverse, Layout layout, Rectangle bounds, Point pt)
		{
			Frame[] frames = layout.Frames;
			int n = frames.Length;

			if(n <= 0)
			{
				return false;
			}

			int i, end, step;
			BELLERO.Util.CalcBeginEnd(out i, out end, out step, n, reverse);

			for( ; i != end; i += step)
			{
				int dy = BELLERO.SizeUtil.DistanceY(frames[i].Rect, pt);

				// The early exit assumes frames are ordered by row: once the vertical gap alone
				// exceeds the best so far, returning true also makes NearestTarget skip the other
				// source.
				if(dy * dy > dMin)
				{
					return true;
				}

				if(bounds.IntersectsWith(frames[i].ImageRect))
				{
					double d = BELLERO.SizeUtil.DistanceSq(frames[i].ImageRect, pt);

					if(d < dMin)
					{
						dMin = d;
						tMin = frames[i].Target;
					}
				}
			}

			return false;
		}

		protected bool NearestTargetC(ref Target tMin, ref double dMin, bool reverse, Layout layout, Rectangle bounds, Point pt)
		{
			int n = this.frameLines.Count;

			if(n <= 0)
			{
				return false;
			}

			int i, end, step;
			BELLERO.Util.CalcBeginEnd(out i, out end, out step, n, reverse);

			int skip = layout.Param.Rows;
			int fy = layout.Param.FrameY;
			for( ; i != end; i += step)
			{
				// Cached line i sits i rows past the page edge. Its rectangles are row-relative,
				// so each one is shifted by ty before testing.
				int ty = CalcY(ref layout.Param, skip + i, 0);
				int by = ty + fy;

				if(bounds.Top < by && bounds.Bottom > ty)
				{
					int dy = BELLERO.SizeUtil.Distance(ty, fy, pt.Y);

					if(dy > dMin)
					{
						return true;
					}

					FrameLine line = this.frameLines[i];

					foreach(Frame frame in line.Frames)
					{
						Rectangle rc = frame.ImageRect;
						rc.Offset(0, ty);

						if(bounds.IntersectsWith(rc))
						{
							double d = BELLERO.SizeUtil.DistanceSq(rc, pt);

							if(d < dMin)
							{
								dMin = d;
								tMin = frame.Target;
							}
						}
					}
				}
			}

			return false;
		}

		public Target NearestTarget(Layout layout, Rectangle bounds, Point pt)
		{
			if(bounds.Width == 0 || bounds.Height == 0)
			{
				return null;
			}

			int centerY = bounds.Top + bounds.Height / 2;
			bool lower = (pt.Y < centerY);

			// Searches first the source on the same side as pt, so that its early stop can prune
			// the other source. Returns null for empty bounds or when no frame image intersects.
			bool layoutFirst = (lower == up);
			bool reverseL = !lower;
			bool reverseC = !layoutFirst;
			double dMin = double.MaxValue;
			Target tMin = null;

			bool flag;

			if(layoutFirst)
			{
				flag = this.NearestTargetL(ref tMin, ref dMin, reverseL, layout, bounds, pt);

				if(!flag)
				{
					flag = this.NearestTargetC(ref tMin, ref dMin, reverseC, layout, bounds, pt);
				}
			}
			else
			{
				flag = this.NearestTargetC(ref tMin, ref dMin, reverseC, layout, bounds, pt);

				if(!flag)
				{
					flag = this.NearestTargetL(ref tMin, ref dMin, reverseL, layout, bounds, pt);
				}
			}

			return tMin;
		}

		protected void PushTargetsL(TargetList targets, Layout layout, Rectangle bounds, bool reverse)
		{
			Frame[] frames = layout.Frames;
			int n = frames.Length;

			if(n <= 0)
			{
				return;
			}

			int i, end, step;
			BELLERO.Util.CalcBeginEnd(out i, out end, out step, n, reverse);

			for( ; i != end; i += step)
			{
				if(bounds.IntersectsWith(frames[i].ImageRect))
				{
					targets.Add(frames[i].Target);
				}
			}
		}

		protected void PushTargetsC(TargetList targets, Layout layout, Rectangle bounds, bool reverse)
		{
			int n = this.frameLines.Count;

			if(n <= 0)
			{
				return;
			}

			int i, end, step;
			BELLERO.Util.CalcBeginEnd(out i, out end, out step, n, reverse);

			int skip = layout.Param.Rows;
			int fy = layout.Param.FrameY;
			for( ; i != end; i += step)
			{
				int ty = CalcY(ref layout.Param, skip + i, 0);
				int by = ty + fy;

				if(bounds.Top < by && bounds.Bottom > ty)
				{
					FrameLine line = this.frameLines[i];

					foreach(Frame frame in line.Frames)
					{
						Rectangle rc = frame.ImageRect;
						rc.Offset(0, ty);

						if(bounds.IntersectsWith(rc))
						{
							targets.Add(frame.Target);
						}
					}
				}
			}
		}

		public TargetList CalcTargets(Layout layout, Rectangle bounds)
		{
			TargetList targets = new TargetList();
			// Yields targets top to bottom. When up, the cache lies below the page and is walked
			// forwards after the layout; otherwise it lies above and is walked backwards before
			// the layout.
			bool layoutFirst = up;
			bool reverseL = false;
			bool reverseC = !layoutFirst;

			if(layoutFirst)
			{
				this.PushTargetsL(targets, layout, bounds, reverseL);
				this.PushTargetsC(targets, layout, bounds, reverseC);
			}
			else
			{
				this.PushTargetsC(targets, layout, bounds, reverseC);
				this.PushTargetsL(targets, layout, bounds, reverseL);
			}

			return targets;
		}

		[Conditional("UPDATE_LOG")]
		protected void UpdateLog()
		{
			int count = this.frameLines.Count;
			BELLERO.Log.Puts((up ? "up" : "dn") + " {");

			for(int i = 0; i < count; ++i)
			{
				System.Text.StringBuilder s = new System.Text.StringBuilder();
				s.Append("  ");

				foreach(Frame frame in this.frameLines[i].Frames)
				{
					s.Append(frame.Target.Name);
					s.Append(" ");
				}

				BELLERO.Log.Puts(s.ToString());
			}

			BELLERO.Log.Puts("}");
		}

		[Conditional("NEAREST_LOG")]
		protected void NearestLog(string text)
		{
			BELLERO.Log.Puts(text);
		}

		protected Frame CloneFrame(Frame src, int incY)
		{
			Frame dst = src.Clone();
			dst.Offset(0, incY);
			return dst;
		}

		/// <summary>
		/// Inserting at 0 keeps the newest row nearest the page, and Pop removes that same row.
		/// </summary>
		protected void Push(FrameLine line)
		{
			this.frameLines.Insert(0, line);
		}

		protected void Pop()
		{
			this.frameLines.RemoveAt(0);
		}

		/// <summary>
		/// Groups frames whose top falls in [y, y + sizeY) into one line. A frame outside the band
		/// closes the line and moves y by one row, without advancing begin, so that frame is tested
		/// again against the new band. Stops after count lines.
		/// </summary>
		protected void Push(Layout layout, int begin, int end, int y, int sizeY, bool reverse, int count)
		{
			Frame[] frames = layout.Frames;
			FrameLine line = new FrameLine();
			int add = reverse ? -1 : 1;

			while(begin != end)
			{
				int top = frames[begin].Rect.Top;

				if(top >= y && top < y + sizeY)
				{
					if(reverse)
					{
						line.Frames.Insert(0, CloneFrame(frames[begin], -y));
					}
					else
					{
						line.Frames.Add(CloneFrame(frames[begin], -y));
					}

					begin += add;
				}
				else
				{
					this.Push(line);

					if(--count == 0)
					{
						return;
					}

					line = new FrameLine();
					y += reverse ? -(int)sizeY : sizeY;
				}
			}

			if(count > 0)
			{
				this.Push(line);
				--count;
			}
		}

		protected int CalcY(ref LayoutParam p, int skip, int offset)
		{
			int page, row;

			if(up)
			{
				page = skip / p.Rows;
				row = skip % p.Rows;
				return CalcY(ref p, page, row, offset);
			}
			else
			{
				// Down uses a negative page and counts rows from the bottom. For example, Rows 3
				// and skip 4 give page -4 / 3 = -1 (truncated toward zero) and row 2 - 1 = 1.
				page = -skip / p.Rows;
				row = (p.Rows - 1) - skip % p.Rows;
				return CalcY(ref p, page, row, offset);
			}
		}

		protected int CalcY(ref LayoutParam p, int page, int row, int offset)
		{
			int stepRow = p.FrameY + p.Margin.Y;
			return (page * p.Height) + p.Margin.Top + (stepRow * row) + offset;
		}

		/// <summary>
		/// Returns the row containing y, clamped to 0..Rows-1. For example, Top 5, pitch 110 and y
		/// 250 give 245 / 110 = 2.
		/// </summary>
		protected int CalcRowUp(ref LayoutParam p, int y)
		{
			int stepRow = p.FrameY + p.Margin.Y;
			int row = 0;

			if(y >= p.Margin.Top)
			{
				row = (y - p.Margin.Top) / stepRow;

				if(row > p.Rows - 1)
				{
					row = p.Rows - 1;
				}
			}

			return row;
		}

		protected int CalcRowDown(ref LayoutParam p, int y)
		{
			int stepRow = p.FrameY + p.Margin.Y;
			int row = 0;

			if(y >= p.Margin.Top - p.Margin.Y)
			{
				row = (y - (p.Margin.Top - p.Margin.Y)) / stepRow;

				if(row > p.Rows - 1)
				{
					row = p.Rows - 1;
				}
			}

			return row;
		}

		/// <summary>
		/// Offset of y from its row's top. With more than one row it is clamped to
		/// -Margin.Y..pitch-1, so a point in a margin stays attached to its row.
		/// </summary>
		protected int CalcOffset(ref LayoutParam p, int row, int y)
		{
			int stepRow = p.FrameY + p.Margin.Y;
			int offset = y - (p.Margin.Top + (row * stepRow));

			if(p.Rows > 1)
			{
				if(offset < -p.Margin.Y)
				{
					offset = -p.Margin.Y;
				}

				if(offset > stepRow - 1)
				{
					offset = stepRow - 1;
				}
			}

			return offset;
		}
	}
}

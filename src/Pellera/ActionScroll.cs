using System.Drawing;

namespace Pellera {
	// -------- ActionScroll

	/// <summary>
	/// Scrolls by one row, or one target in open mode. When zoomed it pans the image by one
	/// view instead, and a vertical scroll that finds the image edge goes on to the next or
	/// previous target, entered from the edge it comes from. right means pages are read from
	/// the right, so a new page starts at its right edge.
	/// </summary>
	class ActionScroll : ActionScrollBase {
		protected bool right;

		public ActionScroll(bool motion, int delta, int rows, bool up, bool horizontal, bool right)
			: base(motion, delta, rows, up, horizontal) {
			this.right = right;
		}

		protected static bool IsZoomed(Layout layout) {
			return layout.Param.Rate != 0 && layout.Frames.Length > 0;
		}

		// 画像をまだスクロールできるか
		protected bool CanPan(Layout layout) {
			Frame frame = layout.Frames[0];
			Rectangle image = frame.ImageRect;
			Rectangle view = frame.Rect;
			if (image.IsEmpty) {
				return false;
			}
			if (horizontal) {
				return up ? image.Left < view.Left : image.Right > view.Right;
			}
			return up ? image.Top < view.Top : image.Bottom > view.Bottom;
		}

		public override bool Can(Layout layout, TargetList targets) {
			if (!IsZoomed(layout)) {
				return base.Can(layout, targets);
			}
			if (delta <= 0) {
				return false;
			}
			return CanPan(layout) || (!horizontal && base.Can(layout, targets));
		}

		public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
							   Layout layout, TargetList targets, PageEffect pageEffect) {
			if (!Can(layout, targets)) {
				return false;
			}
			if (!IsZoomed(layout)) {
				int step = layout.Param.IsOpenNow() ? 1 : layout.Param.Cols;
				return DoImpl(ref nextLayout, ref nextMotion, layout, targets, step, pageEffect);
			}

			// The fixed point becomes the share of the image under the view centre.
			Layout current = layout.Clone();
			Frame frame = current.Frames[0];
			current.UpdateFixedFromImageLayout(frame);
			LayoutParam param = current.Param;

			if (!CanPan(layout)) {
				// At the edge: the neighbour enters from the side it comes from.
				param.FixedY = up ? 1.0 : 0.0;
				param.FixedX = (right != up) ? 1.0 : 0.0;
				return DoImpl(ref nextLayout, ref nextMotion, layout, param, targets, 1, pageEffect);
			}

			// One view per step; ImageLayouter keeps the image from leaving a gap.
			int sign = up ? -1 : 1;
			if (horizontal) {
				param.FixedX += sign * (double)frame.Rect.Width / frame.ImageRect.Width;
			} else {
				param.FixedY += sign * (double)frame.Rect.Height / frame.ImageRect.Height;
			}

			nextMotion = CreateLayoutMotion(pageEffect);
			nextMotion.Speed = (float)CalcSpeed();
			nextLayout = nextMotion.CalcMotion(layout, param, layout.FirstTargetIndex, false, targets);

			this.delta -= BELLERO.WinUtil.WHEEL_DELTA;
			return true;
		}
	}
}

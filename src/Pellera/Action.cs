/*
 * Builds actions that change the page layout. Each action checks with Can whether it still
 * applies. Do then builds a new LayoutParam from the current layout and asks a LayoutMotion for
 * the next layout and the motion that animates toward it. Do calls Can first, so when it returns
 * false, nextLayout and nextMotion are left as passed in. ActionRowsInOut moves to a requested row
 * count and uses one wheel step per Do. ActionRate applies a one-row rate layout once. ActionPage
 * scrolls by the current row count, with the direction set by the sign of the wheel delta.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using BELLERO;
using Ionic.Zip;

// ☆☆

namespace Pellera {
	// -------- ActionRowsInOut

	class ActionRowsInOut : ActionWheel {
		/// <summary>
		/// A negative index stands for the layout's first target; Do resolves it.
		/// </summary>
		protected int index;
		protected Point? pt;
		protected int rows;

		public ActionRowsInOut(bool motion, int delta, int rows, int index, Point? pt)
			: base(motion, delta) {
			this.rows = rows;
			this.index = index;
			this.pt = pt;
		}

		/// <summary>
		/// Once the base accepts the merge, the incoming action's index, point and row count
		/// replace these, so the latest request wins.
		/// </summary>
		public override bool Compose(Action a) {
			if (!base.Compose(a)) {
				return false;
			}

			var arIO = a as ActionRowsInOut;
			this.index = arIO.index;
			this.pt = arIO.pt;
			this.rows = arIO.rows;

			return true;
		}

		public override bool Can(Layout layout, TargetList targets) {
			// Rows are clamped to 1..Default.MaxRows before the compare, so once the layout is at
			// Default.MaxRows, any larger request clamps to the same count and Can returns false.
			if (delta <= 0) {
				return false;
			}
			int rows2 = Util.Bound(rows, 1, Default.MaxRows);

			return rows2 != layout.Param.Rows;
		}

		public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
								Layout layout, TargetList targets, PageEffect pageEffect) {
			if (!Can(layout, targets)) {
				return false;
			}

			// A negative index falls back to the first target, and BoundIndex then keeps it within
			// targets.Count.
			int index2 = this.index < 0 ? layout.FirstTargetIndex : this.index;
			Util.BoundIndex(ref index2, targets.Count);

			int rows2 = Util.Bound(rows, 1, Default.MaxRows);

			LayoutParam param = new LayoutParam();
			// Only the row count and its margin change; width, height, ratio, open state and
			// FromRight come from the current layout.
			param.CalcLayoutParams(layout.Param.Width, layout.Param.Height,
								   rows2, Settings.Get.GetMargin(rows2),
								   layout.Param.Ratio, layout.Param.IsOpen,
								   layout.Param.FromRight);

			nextMotion = CreateLayoutMotion(pageEffect);
			nextMotion.Speed = (float)CalcSpeed();
			nextLayout = nextMotion.CalcMotion(layout, param, index2, pt, targets);

			// Each Do uses one WHEEL_DELTA, so a delta of three wheel steps allows at most three
			// Do calls.
			this.delta -= WinUtil.WHEEL_DELTA;
			return true;
		}
	}

	// -------- ActionOne

	class ActionOne : Action {
		/// <summary>
		/// Set by ActionRate after its single successful Do, which makes its Can false from then
		/// on.
		/// </summary>
		protected bool done;

		public ActionOne(bool motion)
			: base(motion) {
			done = false;
		}
	}

	// -------- ActionRate

	class ActionRate : ActionOne {
		protected RateType rateType;
		protected double rate;
		protected double fixedX;
		protected double fixedY;
		protected Point? fixedPoint;
		protected int index;

		public ActionRate(bool motion, RateType rateType, double rate,
						  double fixedX, double fixedY, Point? fixedPoint, int index)
			: base(motion) {
			this.rateType = rateType;
			this.rate = rate;
			this.fixedX = fixedX;
			this.fixedY = fixedY;
			this.fixedPoint = fixedPoint;
			this.index = index;
		}

		/// <summary>
		/// Layout and targets are ignored, so Can returns true until the first successful Do.
		/// </summary>
		public override bool Can(Layout layout, TargetList targets) {
			if (done) {
				return false;
			}
			return true;
		}

		public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
							   Layout layout, TargetList targets, PageEffect pageEffect) {
			if (!Can(layout, targets)) {
				return false;
			}

			int index = this.index < 0 ? layout.FirstTargetIndex : this.index;
			Util.BoundIndex(ref index, targets.Count);

			LayoutParam param = new LayoutParam();
			// The result is a one-row layout shaped by rateType and rate, with fixedX, fixedY and
			// fixedPoint passed through and the margin looked up for this rate.
			param.CalcLayoutParams(layout.Param.Width, layout.Param.Height,
								   1, Settings.Get.GetMargin(rate, 1), layout.Param.Ratio,
								   rateType, rate,
								   fixedX, fixedY, fixedPoint, layout.Param.IsOpen,
								   layout.Param.FromRight);

			nextMotion = CreateLayoutMotion(pageEffect);
			nextMotion.Speed = (float)CalcSpeed();
			nextLayout = nextMotion.CalcMotion(layout, param, index, null, targets);

			// Set only after the motion is built, so an early return leaves the action able to
			// run.
			done = true;
			return true;
		}
	}

	// -------- ActionPage

	class ActionPage : ActionScrollBase {
		/// <summary>
		/// A page scroll moves by the whole row count taken from the layout when the action was
		/// created.
		/// </summary>
		public override int ScrollRows {
			get {
				return rows;
			}
		}

		public ActionPage(bool motion, int delta, int rows, bool up)
			: base(motion, delta, rows, up, false) {
		}

		public override int CalcPeriod() {
			return Settings.Get.PageActionPeriod;
		}

		public override LayoutMotion CreateLayoutMotion(PageEffect pageEffect) {
			if (!motion) {
				return LayoutMotionManager.CreateNone();
			} else {
				return LayoutMotionManager.Create(pageEffect, up);
			}
		}

		/// <summary>
		/// A negative wheel delta pages down; zero or positive pages up.
		/// </summary>
		public static ActionPage Create(bool motion, int delta, Layout layout) {
			int rows = layout.Param.Rows;
			if (delta < 0) {
				return new ActionPageDown(motion, delta, rows);
			} else {
				return new ActionPageUp(motion, delta, rows);
			}
		}

		public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
							   Layout layout, TargetList targets, PageEffect pageEffect) {
			return DoImpl(ref nextLayout, ref nextMotion,
						  layout, targets, layout.Param.FrameCount, pageEffect);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELLERO;

namespace Pellera {
	/// <summary>
	/// Navigation: each request becomes an Action that is merged into the queue and run on the
	/// tick once the running motion has ended.
	/// </summary>
	partial class ViewMain {
		Layout layout;
		LayoutMotion motion;
		List<Action> actions = new List<Action>();
		WheelIdle wheelIdle;

		void Queue(Action a) {
			if (actions.Count > 0 && actions[actions.Count - 1].Compose(a)) { return; }
			actions.Add(a);
		}

		/// <summary>
		/// A wheel step that can't move at the list end makes the wheel idle for StopScrollPeriod,
		/// so that the rest of a fast turn is not taken as the next request.
		/// </summary>
		void QueueWheel(Action a, int delta, bool page) {
			if (actions.Count == 0 && motion.IsEnd() && !a.Can(layout, targets)) {
				StopScroll stop = Settings.Get.StopScroll;
				if (stop == StopScroll.AtBoth || stop == (page ? StopScroll.AtNextPage : StopScroll.AtScrollEnd)) {
					wheelIdle.IgnoreUntilIdle(delta < 0);
				}
				return;
			}
			Queue(a);
		}

		/// <summary>
		/// Steps the motion, or starts the next queued action. Returns true when the view must be
		/// drawn again.
		/// </summary>
		bool ProcessAction() {
			if (!motion.IsEnd()) {
				motion.Pos = Math.Min(1f, motion.Pos + motion.Speed);
				return true;
			}
			while (actions.Count > 0) {
				Action a = actions[0];
				Layout next = null;
				LayoutMotion nextMotion = null;
				if (a.Do(ref next, ref nextMotion, layout, targets, pageEffect)) {
					if (bandStart != null && a is ActionScrollBase) {
						frameCache.Update((ActionScrollBase)a, layout);
					}
					SetLayout(next, nextMotion);
					return true;
				}
				actions.RemoveAt(0);
			}
			return false;
		}

		public void ClearAction() {
			actions.Clear();
			motion.Pos = 1f;
			Invalidate();
		}

		/// <summary>
		/// Lays out at once at the view's size: index is the first target, or with asFirst false a
		/// target to bring into view.
		/// </summary>
		void Relayout(LayoutParam p, int index, bool asFirst) {
			Size size = ClientSize;
			p.CalcLayoutParams(size.Width, size.Height, p.Rows, Settings.Get.GetMargin(p.Rate, p.Rows), p.Ratio,
				p.RateType, p.Rate, p.FixedX, p.FixedY, p.FixedPoint, p.IsOpen, p.FromRight);
			int first = Math.Max(index, 0);
			if (!asFirst && p.Cols > 0) {
				first = p.CalcEnsureVisibleIndex(first, 0);
			}
			LayoutMotion m = LayoutMotionManager.CreateNone();
			SetLayout(m.CalcMotion(layout, p, first, false, targets), m);
		}

		void SetLayout(Layout next, LayoutMotion nextMotion) {
			LayoutParam old = layout.Param;
			layout = next;
			motion = nextMotion;
			finishedNotified = false;
			layout.CalcImageLayout();
			ResetWorker();
			TargetSweeper.ReleaseTextures(targets, motion.BeginIndex, motion.EndIndex);
			int count = targets.Count;
			layout.CalcScrollPos(vScrollBar, count);
			layout.CalcPagePos(playPanel.Track, count);
			playPanel.Info = count == 0 ? "" : string.Format("{0} / {1}", Math.Max(layout.FirstTargetIndex, 0) + 1, count);
			RaiseParamChanged(old, layout.Param);
			Invalidate();
		}

		void RaiseParamChanged(LayoutParam old, LayoutParam now) {
			if (old.Rows != now.Rows) {
				RowsChanged?.Invoke(this, EventArgs.Empty);
			}
			if (old.Rate != now.Rate || old.RateType != now.RateType) {
				RateChanged?.Invoke(this, EventArgs.Empty);
			}
			if (old.OpenMode != now.OpenMode) {
				OpenModeChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		void vScrollBar_Scroll(object sender, ScrollEventArgs e) {
			Queue(new ActionScrollTo(true, layout.IndexFromScrollPos(e.NewValue), null));
		}

		#region requests

		public void PageDelta(int delta) {
			QueueWheel(ActionPage.Create(true, delta, layout), delta, true);
		}

		/// <summary>
		/// One page down, or up with down false.
		/// </summary>
		public void Page0(bool down) {
			PageDelta(WinUtil.WheelDelta(!down));
		}

		public void ScrollDelta(int delta) {
			QueueWheel(CreateScroll(delta), delta, false);
		}

		public void ScrollDeltaH(int delta) {
			Queue(new ActionScrollRight(true, delta, layout.Param.Rows, delta > 0));
		}

		public void FrameDelta(int delta) {
			Queue(CreateFrame(delta));
		}

		/// <summary>
		/// A negative delta zooms in: fewer rows, then from one row into the fitted rate, then up
		/// the named rates.
		/// </summary>
		public void ZoomInOutDelta(int delta, Point? pt) {
			Queue(CreateZoom(delta, pt));
		}

		public void ScrollTo(bool motion, int index, Point? pt) {
			Queue(new ActionScrollTo(motion, index, pt));
		}

		/// <summary>
		/// Switches between one row on index and the row count before it; from a rate, back to
		/// the rows the rate was entered from.
		/// </summary>
		public void FlipRows(int index, Point? pt) {
			LayoutParam p = layout.Param;
			if (p.Rate != 0) {
				SetRows(rateRows, index, pt);
			} else if (p.Rows != 1) {
				zoomingRows = p.Rows;
				SetRows(1, index, pt);
			} else {
				SetRows(zoomingRows, index, pt);
			}
		}

		public void SetRows(int rows) {
			SetRows(rows, -1, null);
		}

		public void SetRows(int rows, int index, Point? pt) {
			Queue(new ActionRowsInOut(true, WinUtil.WHEEL_DELTA, rows, index, pt));
		}

		public void SetRate(RateType type, double rate, int index, Point? pt) {
			double fixedX, fixedY;
			layout.CalcFixed(out fixedX, out fixedY, pt, index);
			if (layout.Param.Rate == 0) {
				rateRows = layout.Param.Rows;
			}
			Queue(new ActionRate(true, type, rate, fixedX, fixedY, pt, index));
		}

		public void SetRatio(int? index, Point? pt, bool motion) {
			SetRatio(index, pt, targets[index.Value].Ratio, motion);
		}

		/// <summary>
		/// A ratio of its own is the custom ratio.
		/// </summary>
		public void SetRatio(int? index, Point? pt, double ratio, bool motion) {
			customFrameRatio = ratio;
			SetFrameRatioTypeValue(FrameRatioType.Custom);
			Queue(new ActionRatio(motion, ratio, index ?? -1, pt));
		}

		public void SetFrameRatioType(FrameRatioType type, int? index, Point? pt) {
			SetFrameRatioTypeValue(type);
			Queue(new ActionRatio(true, targets.CalcRatio(type, customFrameRatio), index ?? -1, pt));
		}

		public void SetOpenMode(OpenMode mode, int? index) {
			LayoutParam p = layout.Param;
			p.OpenMode = mode;
			Relayout(p, index ?? layout.FirstTargetIndex, true);
		}

		public bool CheckWheelIdleIgnore(int delta) {
			wheelIdle.Do(GlobalWatch.ElapsedMs(), delta);
			return wheelIdle.Ignore;
		}

		Action CreateScroll(int delta) {
			bool right = Settings.IsRightOpen(OpenMode);
			int rows = layout.Param.Rows;
			if (delta > 0) {
				return new ActionScrollUp(true, delta, rows, right);
			}
			return new ActionScrollDown(true, delta, rows, right);
		}

		Action CreateFrame(int delta) {
			if (delta > 0) {
				return new ActionFrameUp(true, delta, layout.Param.Rows);
			}
			return new ActionFrame(true, delta, layout.Param.Rows, false);
		}

		Action CreateZoom(int delta, Point? pt) {
			bool zoomIn = delta < 0;
			int index = layout.FindTargetIndex(pt);
			LayoutParam p = layout.Param;
			double fixedX, fixedY;
			layout.CalcFixed(out fixedX, out fixedY, pt, index);
			if (p.Rate == 0) {
				if (zoomIn && p.Rows == 1) {
					return new ActionRate(true, RateType.Fit, 1.0, fixedX, fixedY, pt, index);
				}
				if (zoomIn) {
					return new ActionRowsIn(true, delta, index, pt, layout);
				}
				return new ActionRowsOut(true, delta, index, pt, layout);
			}
			if (zoomIn) {
				return new ActionRateIn(true, delta, fixedX, fixedY, pt, index, layout);
			}
			return new ActionRateOut(true, delta, fixedX, fixedY, pt, index, layout);
		}

		#endregion

		#region checks

		public bool CanPage(bool up) {
			return ActionPage.Create(true, WinUtil.WheelDelta(up), layout).Can(layout, targets);
		}

		public bool CanScroll(bool up) {
			return CreateScroll(WinUtil.WheelDelta(up)).Can(layout, targets);
		}

		public bool CanFrame(bool up) {
			return CreateFrame(WinUtil.WheelDelta(up)).Can(layout, targets);
		}

		public bool CanZoomInOut(bool zoomIn) {
			return CreateZoom(WinUtil.WheelDelta(!zoomIn), null).Can(layout, targets);
		}

		public bool CanScrollTo(int index) {
			return new ActionScrollTo(true, index, null).Can(layout, targets);
		}

		/// <summary>
		/// Fit and Full change nothing once they hold; a custom rate only when it differs.
		/// </summary>
		public bool CanSetRate(RateType type, double rate) {
			if (targets.Count == 0) { return false; }
			LayoutParam p = layout.Param;
			if (p.Rate == 0 || p.RateType != type) { return true; }
			return type == RateType.Custom && p.Rate != rate;
		}

		public bool CanSetRatio(int index) {
			return index >= 0 && index < targets.Count && targets[index].IsSize;
		}

		#endregion
	}
}

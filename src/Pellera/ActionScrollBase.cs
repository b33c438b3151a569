namespace Pellera {
	// -------- ActionScrollBase

	/// <summary>
	/// Moves the first target up or down by a number of targets per step. Going up, the new
	/// page is laid out backwards from its last target, so an open-book spread pairs its pages
	/// the same way in both directions.
	/// </summary>
	class ActionScrollBase : ActionWheel {
		protected int rows;
		protected bool up;
		protected bool horizontal;

		// 1 ステップでスクロールする行数
		public virtual int ScrollRows {
			get {
				return 1;
			}
		}

		public bool Up {
			get {
				return up;
			}
		}

		public ActionScrollBase(bool motion, int delta, int rows, bool up, bool horizontal)
			: base(motion, delta) {
			this.rows = rows;
			this.up = up;
			this.horizontal = horizontal;
		}

		public override bool Compose(Action a) {
			if (a == null || a.GetType() != GetType() || ((ActionScrollBase)a).up != up) {
				return false;
			}
			return base.Compose(a);
		}

		/// <summary>
		/// Up needs a target before the first one; down needs one after the last shown.
		/// </summary>
		public override bool Can(Layout layout, TargetList targets) {
			if (delta <= 0) {
				return false;
			}
			if (up) {
				return layout.FirstTargetIndex > 0;
			}
			return layout.LastTargetIndex < targets.Count - 1;
		}

		public override int CalcPeriod() {
			return Settings.Get.ScrollActionPeriod;
		}

		protected bool DoImpl(ref Layout nextLayout, ref LayoutMotion nextMotion,
							  Layout layout, TargetList targets, int scrollFrames, PageEffect pageEffect) {
			return DoImpl(ref nextLayout, ref nextMotion, layout, layout.Param, targets, scrollFrames, pageEffect);
		}

		protected bool DoImpl(ref Layout nextLayout, ref LayoutMotion nextMotion,
							  Layout layout, LayoutParam param, TargetList targets, int scrollFrames, PageEffect pageEffect) {
			if (!Can(layout, targets)) {
				return false;
			}

			// Up, the new last target is scrollFrames before the current last one; down, the new
			// first is scrollFrames after the current first.
			int index = up ? layout.LastTargetIndex - scrollFrames : layout.FirstTargetIndex + scrollFrames;

			nextMotion = CreateLayoutMotion(pageEffect);
			nextMotion.Speed = (float)CalcSpeed();
			nextLayout = nextMotion.CalcMotion(layout, param, index, up, targets);
			// Up stops at the first target: a page that would begin before it begins with it, but
			// an open-book spread may begin with its empty page.
			if (up && nextLayout.FirstTargetIndex < 0 && !param.IsOpenNow()) {
				nextLayout = nextMotion.CalcMotion(layout, param, 0, false, targets);
			}

			this.delta -= BELLERO.WinUtil.WHEEL_DELTA;
			return true;
		}
	}
}

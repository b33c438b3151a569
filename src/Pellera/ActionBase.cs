namespace Pellera {
	// -------- Action

	/// <summary>
	/// A queued layout change. The view merges a newer action into the queued one with Compose,
	/// then calls Do while Can holds, one step per finished motion.
	/// </summary>
	abstract class Action {
		protected bool motion;

		public Action(bool motion) {
			this.motion = motion;
		}

		public virtual bool Compose(Action a) {
			return false;
		}

		public virtual bool Can(Layout layout, TargetList targets) {
			return false;
		}

		public virtual bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
							   Layout layout, TargetList targets, PageEffect pageEffect) {
			return false;
		}

		// 遷移にかける時間 (ms)
		public virtual int CalcPeriod() {
			return Settings.Get.ArrangeActionPeriod;
		}

		public virtual LayoutMotion CreateLayoutMotion(PageEffect pageEffect) {
			if (!motion) {
				return LayoutMotionManager.CreateNone();
			}
			return LayoutMotionManager.CreateLinear();
		}

		/// <summary>
		/// The Pos step per refresh tick: refresh 16 ms over a period of 1000 ms gives 0.016. A
		/// period of zero or less finishes at once.
		/// </summary>
		public double CalcSpeed() {
			int period = CalcPeriod();
			if (period <= 0) {
				return 1.0;
			}
			return (double)Settings.Get.CalcRefreshInterval() / period;
		}
	}
}

using System;

namespace Pellera {
	// -------- ActionWheel

	/// <summary>
	/// An action driven by wheel delta. The delta is kept as a positive amount and each step
	/// uses up 120, one notch.
	/// </summary>
	class ActionWheel : Action {
		protected int delta;

		public ActionWheel(bool motion, int delta)
			: base(motion) {
			// The direction is carried by the action type, so only the amount is kept.
			this.delta = Math.Abs(delta);
		}

		/// <summary>
		/// Only an action of the same type merges; its delta adds to this one.
		/// </summary>
		public override bool Compose(Action a) {
			if (a == null || a.GetType() != GetType()) {
				return false;
			}
			this.delta += ((ActionWheel)a).delta;
			return true;
		}
	}
}

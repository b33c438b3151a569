namespace Pellera {
	// -------- ActionFrame

	/// <summary>
	/// Shifts the view by a single target, so the rows move by one cell.
	/// </summary>
	class ActionFrame : ActionScrollBase {
		public ActionFrame(bool motion, int delta, int rows, bool up)
			: base(motion, delta, rows, up, false) {
		}

		public override bool Do(ref Layout nextLayout, ref LayoutMotion nextMotion,
							   Layout layout, TargetList targets, PageEffect pageEffect) {
			return DoImpl(ref nextLayout, ref nextMotion, layout, targets, 1, pageEffect);
		}
	}
}

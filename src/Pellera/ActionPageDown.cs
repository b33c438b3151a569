/*
 * Page-down action that passes its arguments to ActionPage with the final flag false.
 */
using BELLERO;

namespace Pellera {
	internal class ActionPageDown : ActionPage {
		public ActionPageDown(bool motion, int delta, int rows) : base(motion, delta, rows, false) {}
	}
}

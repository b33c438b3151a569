/*
 * Builds an ActionRowsInOut whose third argument is the layout's Param.Rows plus one; all other
 * arguments pass through unchanged.
 */
using System.Drawing;

namespace Pellera {

	#region ActionRowsOut

	class ActionRowsOut : ActionRowsInOut {
		public ActionRowsOut(
		bool motion,
		int delta,
		int index,
		Point? pt,
		Layout layout
		) : base (
		motion, delta, layout.Param.Rows + 1, index, pt
		) { }
	}
	#endregion
}

/*
 * Scroll action with both extra base flags fixed to true.
 */
using BELLERO;

namespace Pellera
{
	class ActionScrollRight : ActionScroll
	{
		public ActionScrollRight( bool motion, int delta, int rows, bool up )
			: base( motion, delta, rows, up, true, true )
		{
		}
	}
}

/*
 * Passes its arguments straight to the base, except that the rate comes from NamedRates.UpperRate
 * of the layout's current rate.
 */
using System.Drawing;

namespace Pellera
{
	class ActionRateIn : ActionRateInOut
	{
		public ActionRateIn(bool motion, int delta, double fixedX, double fixedY, Point? fixedPoint, int index, Layout layout) :
		base(
			motion,
			delta,
			NamedRates.Get.UpperRate(layout.Param.Rate),
			fixedX,
			fixedY,
			fixedPoint,
			index
		)
		{
		}
	}
}

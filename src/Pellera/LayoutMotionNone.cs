/*
 * A layout motion with no animation: CalcMotion computes the target layout straight from the new
 * parameters, and Draw renders only that final layout.
 */
using BELLERO;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera {
	class LayoutMotionNone : LayoutMotion
	{
		Layout LayoutBegin;
		Layout LayoutEnd;

		public LayoutMotionNone()
		{
			Pos		= 1.0f;
			Speed	= 1.0f;
		}

		/// <summary>
		/// This reads LayoutEnd, so it and EndIndex need CalcMotion to have run first.
		/// </summary>
		public override int BeginIndex {
			get {
				return LayoutEnd.BeginTargetIndex;
			}
		}

		public override int EndIndex {
			get {
				return LayoutEnd.EndTargetIndex;
			}
		}

		public override Layout CalcMotion(Layout layout, LayoutParam newParam, int newIndex, bool reverse, TargetList targets)
		{
			LayoutBegin				= layout;

			LayoutEngine engine		= newParam.LayoutEngine();
			LayoutEnd				= engine.CalcLayout (newParam, targets, newIndex, reverse);

			return LayoutEnd;
		}

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			// Nothing is drawn before the first CalcMotion call.
			if (LayoutEnd != null) {
				renderer.Draw(o, LayoutEnd, active, true);
			}
		}

	}
}

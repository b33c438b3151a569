/*
 * One-shot layout action that switches to a given ratio and first target index, recalculating
 * layout parameters and handing the change to a layout motion that produces the next layout.
 */
using BELLERO;
using System.Drawing;

namespace Pellera
{
	class ActionRatio : ActionOne
	{
		protected double ratio;
		protected int index;
		protected System.Nullable<Point> pt;
		
		public ActionRatio( bool motion, double ratio, int index, System.Nullable<Point> pt ) : base( motion )
		{
			this.ratio = ratio;
			this.index = index;
			this.pt = pt;
		}

		public override bool Can( Layout layout, TargetList targets )
		{
			if ( done )
				return false;

			// A negative index means keep the layout's current first target; either way the index
			// is clamped into the target list.
			int ind = ( index < 0 ) ? layout.FirstTargetIndex : index;
			Util.BoundIndex( ref ind, targets.Count );

			// The action is possible only if the ratio or the first index would change.
			return layout.Param.Ratio != ratio || ! ( layout.FirstTargetIndex == ind );
		}

		public override bool Do( ref Layout nextLayout, ref LayoutMotion nextMotion, Layout layout, TargetList targets, PageEffect pageEffect )
		{
			if ( ! Can( layout, targets ) )
				return false;

			int ind = ( index < 0 ) ? layout.FirstTargetIndex : index;
			Util.BoundIndex( ref ind, targets.Count );

			LayoutParam param = CalcNewParam( layout.Param, ratio );
			nextMotion = CreateLayoutMotion( pageEffect );
			nextMotion.Speed = ( float )CalcSpeed();
			nextLayout = nextMotion.CalcMotion( layout, param, ind, pt, targets );

			// Marks the action done so that Can refuses any further run.
			done = true;
			return true;
		}

		public static LayoutParam CalcNewParam( LayoutParam param, double ratio )
		{
			Settings set = Settings.Get;
			LayoutParam np = new LayoutParam();
			np.CalcLayoutParams( param.Width, param.Height, param.Rows, set.GetMargin( param.Rows ), ratio, param.IsOpen, param.FromRight );
			return np;
		}
	}
}

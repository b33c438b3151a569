using System;
using Microsoft.Xna.Framework.Graphics;
using BELLERO;

namespace Pellera
{
	/// <summary>
	/// A motion between the current layout and the newly calculated one.
	/// </summary>
	abstract class LayoutMotionNormal : LayoutMotion
	{
		public Layout LayoutBegin;
		public Layout LayoutEnd;

		public override int BeginIndex
		{
			get { return Math.Min(LayoutBegin.BeginTargetIndex, LayoutEnd.BeginTargetIndex); }
		}

		public override int EndIndex
		{
			get { return Math.Max(LayoutBegin.EndTargetIndex, LayoutEnd.EndTargetIndex); }
		}

		public override Layout CalcMotion(Layout layout, LayoutParam newParam, int newIndex, bool reverse, TargetList targets)
		{
			LayoutBegin = layout;
			LayoutEnd = newParam.LayoutEngine().CalcLayout(newParam, targets, newIndex, reverse);
			return LayoutEnd;
		}

		/// <summary>
		/// Renders both layouts into pool targets 3 (begin) and 4 (end); false when the pool has
		/// none.
		/// </summary>
		protected bool DrawOnTextures(SpriteBatch o, int active, LayoutRenderer renderer,
			out RenderTarget2D beginTx, out RenderTarget2D endTx)
		{
			beginTx = RenderTargetPool.Get.Prepare(o.GraphicsDevice, 3);
			endTx = RenderTargetPool.Get.Prepare(o.GraphicsDevice, 4);
			if (beginTx == null || endTx == null) return false;
			LayoutBegin.CalcImageLayout();
			LayoutEnd.CalcImageLayout();
			renderer.DrawOnTexture(beginTx, o, LayoutBegin, active);
			renderer.DrawOnTexture(endTx, o, LayoutEnd, active);
			return true;
		}
	}
}

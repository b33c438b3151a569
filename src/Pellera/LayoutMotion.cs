using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	// レイアウト間の遷移
	/// <summary>
	/// Pos runs from 0 to 1, advanced by Speed on every tick; the motion has ended at 1.
	/// </summary>
	abstract class LayoutMotion
	{
		public float Pos = 0.0f;
		public float Speed = 1.0f;

		// 遷移中に必要な対象の範囲
		public abstract int BeginIndex { get; }
		public abstract int EndIndex { get; }

		public bool IsEnd()
		{
			return Pos >= 1.0f;
		}

		/// <summary>
		/// With a point, the new first target is chosen so that the target at newIndex lands
		/// under it; without one, newIndex becomes the first target.
		/// </summary>
		public Layout CalcMotion(Layout layout, LayoutParam newParam, int newIndex, Point? pt, TargetList targets)
		{
			int first = newIndex;
			if (pt != null)
			{
				first = newParam.LayoutEngine().CalcFirst(targets, newIndex, (Point)pt, newParam, false);
			}
			return CalcMotion(layout, newParam, first, false, targets);
		}

		/// <summary>
		/// Returns the final layout. With reverse, newIndex is its last target.
		/// </summary>
		public abstract Layout CalcMotion(Layout layout, LayoutParam newParam, int newIndex, bool reverse, TargetList targets);

		public abstract void Draw(SpriteBatch o, int active, LayoutRenderer renderer);
	}
}

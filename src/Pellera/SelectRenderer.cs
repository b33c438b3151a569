/*
 * Frame renderer that acts only on selected targets: it draws the base selection graphic in the
 * rectangle from getRect, then the target's selection number centred in the frame's cell
 * rectangle.
 */
using System.Drawing;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using BELLERO;
using BELLERO.Xna;

namespace Pellera
{
	using Point = System.Drawing.Point;
	using Rectangle = System.Drawing.Rectangle;

	// 選択番号の描画
	class SelectRenderer : FrameRendererDual
	{
		public SelectRenderer(GetRectType GetRect) : base(GetRect) { }

		public override void Draw(SpriteBatch o, Frame frame)
		{
			if (!frame.Target.IsSelected) return;
			// The base Draw gets the rectangle from the delegate passed in at construction.
			Draw(o, this.getRect(frame));

			// 選択番号
			Rectangle rect = frame.CellRect;
			Design.NoFont.DrawText(o,
				frame.Target.SelectedNo.ToString(), rect,
				StringAlignment.Center, StringAlignment.Center,
				XnaUtil.Opaque);
		}
	}
}

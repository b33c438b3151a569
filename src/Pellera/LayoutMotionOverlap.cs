/*
 * Draws one stage of an overlap transition: stage 0 paints the texture opaque, and any other stage
 * blends it on top with alpha 1 - Pos, using the first pass of the inherited effect.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera {
	///////////////////////////////////////////////////////////////////////////
	// 重なり透過表示のLayoutMotion
	///////////////////////////////////////////////////////////////////////////

	class LayoutMotionOverlap : LayoutMotionAlpha {
		// 透過値（フェードイン時）
		public static float CalcAlpha(float pos) {
			// Fade-in alpha equals the position, so 0.25 gives 25 percent opacity.
			return pos;
		}

		protected override void Render(int stage, SpriteBatch o, Texture2D tx) {
			o.Begin(SpriteSortMode.Immediate, stage == 0 ? BlendState.Opaque : BELLERO.XnaUtil.NonPremultiplied);
			effect.CurrentTechnique.Passes[0].Apply();
			if (stage == 0) o.Draw(tx, Vector2.Zero, BELLERO.XnaUtil.Opaque);
			else o.Draw(tx, Vector2.Zero, BELLERO.XnaUtil.AlphaColor(CalcAlpha(1.0f - this.Pos)));
			o.End();
		}
	}
}

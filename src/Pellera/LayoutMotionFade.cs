using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	///////////////////////////////////////////////////////////////////////////
	// 色を経由するフェードのLayoutMotion
	///////////////////////////////////////////////////////////////////////////

	/// <summary>
	/// Over the first half the old layout fades out to Color, over the second half the new one
	/// fades in. With UseBk the background image is drawn over Color as well.
	/// </summary>
	class LayoutMotionFade : LayoutMotionAlpha
	{
		public Color Color = new Color(0, 0, 0, 255);
		public bool UseBk;

		// 透過値: stage 0 は新しいレイアウト、stage 1 は古いレイアウト
		public static float CalcAlpha(int stage, float pos)
		{
			// Pos 0.25 gives the old layout 0.5; pos 0.75 gives the new layout 0.5.
			float alpha = stage == 0 ? pos * 2.0f - 1.0f : 1.0f - pos * 2.0f;
			return alpha < 0.0f ? 0.0f : alpha;
		}

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			RenderTarget2D beginTx, endTx;
			if (!DrawOnTextures(o, active, renderer, out beginTx, out endTx))
			{
				renderer.Draw(o, LayoutEnd, active, true);
				return;
			}
			o.GraphicsDevice.Clear(Color);
			if (UseBk)
			{
				o.Begin(SpriteSortMode.Immediate, BELLERO.XnaUtil.NonPremultiplied);
				renderer.RenderBk(o, LayoutEnd);
				o.End();
			}
			Render(0, o, endTx);
			Render(1, o, beginTx);
		}

		protected override void Render(int stage, SpriteBatch o, Texture2D tx)
		{
			float alpha = CalcAlpha(stage, this.Pos);
			if (alpha <= 0.0f) return;
			o.Begin(SpriteSortMode.Immediate, BELLERO.XnaUtil.NonPremultiplied);
			if (effect != null) effect.CurrentTechnique.Passes[0].Apply();
			o.Draw(tx, Vector2.Zero, BELLERO.XnaUtil.AlphaColor(alpha));
			o.End();
		}
	}
}

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	/// <summary>
	/// Draws the old layout through an effect that also receives the new one as a texture.
	/// </summary>
	abstract class LayoutMotionEffect : LayoutMotionNormal
	{
		protected Effect effect;

		public LayoutMotionEffect(Effect effect)
		{
			this.effect = effect;
		}

		// エフェクトのパラメータ設定。false ならエフェクトを掛けない
		protected virtual bool SetParams(SpriteBatch o, Texture2D nextTx)
		{
			return false;
		}

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			RenderTarget2D beginTx, endTx;
			if (!DrawOnTextures(o, active, renderer, out beginTx, out endTx))
			{
				renderer.Draw(o, LayoutEnd, active, true);
				return;
			}
			o.Begin(SpriteSortMode.Immediate, BlendState.Opaque);
			if (effect != null && SetParams(o, endTx)) effect.CurrentTechnique.Passes[0].Apply();
			o.Draw(beginTx, Vector2.Zero, BELLERO.XnaUtil.Opaque);
			o.End();
		}
	}
}

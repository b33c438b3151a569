using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	/// <summary>
	/// Stage 0 draws the new layout opaque, stage 1 blends the old one over it; each stage goes
	/// through the effect when SetParameters returns true.
	/// </summary>
	abstract class LayoutMotion2StageEffect : LayoutMotionEffect
	{
		public LayoutMotion2StageEffect(Effect effect) : base(effect)
		{
		}

		protected abstract bool SetParameters(int stage, SpriteBatch o, Texture2D tx);

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			RenderTarget2D beginTx, endTx;
			if (!DrawOnTextures(o, active, renderer, out beginTx, out endTx))
			{
				renderer.Draw(o, LayoutEnd, active, true);
				return;
			}
			Render(0, o, endTx, BlendState.Opaque);
			Render(1, o, beginTx, BELLERO.XnaUtil.NonPremultiplied);
		}

		private void Render(int stage, SpriteBatch o, Texture2D tx, BlendState blend)
		{
			o.Begin(SpriteSortMode.Immediate, blend);
			if (effect != null && SetParameters(stage, o, tx)) effect.CurrentTechnique.Passes[0].Apply();
			o.Draw(tx, Vector2.Zero, BELLERO.XnaUtil.Opaque);
			o.End();
		}
	}
}

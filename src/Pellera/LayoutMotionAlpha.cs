using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
	/// <summary>
	/// Renders the new layout (stage 0) and then the old one (stage 1) with a plain pass-through
	/// effect; the subclass chooses the blending.
	/// </summary>
	abstract class LayoutMotionAlpha : LayoutMotionNormal
	{
		protected static Effect effect;

		public static void LoadContent(ContentManager content)
		{
			effect = content.Load<Effect>("alpha");
		}

		protected abstract void Render(int stage, SpriteBatch o, Texture2D tx);

		public override void Draw(SpriteBatch o, int active, LayoutRenderer renderer)
		{
			RenderTarget2D beginTx, endTx;
			if (!DrawOnTextures(o, active, renderer, out beginTx, out endTx))
			{
				renderer.Draw(o, LayoutEnd, active, true);
				return;
			}
			Render(0, o, endTx);
			Render(1, o, beginTx);
		}
	}
}

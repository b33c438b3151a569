/*
 * Background renderer: gets an XNA texture for the assigned bitmap from a TextureCache and tiles
 * it from the top-left across the layout area. ReleaseTextures and Dispose free the cached
 * texture.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using BELLERO;
using BELLERO.Xna;

namespace Pellera
{
	// 背景画像
	class BkRenderer : IDisposable
	{
		protected Bitmap bitmap;
		protected TextureCache texture = new TextureCache();

		//------------------------------------------------------------

		public BkRenderer() { }
		public Bitmap Bitmap { set { Util.DisposeSet(ref bitmap, value); } }

		//------------------------------------------------------------

		public virtual void Dispose()
		{
			ReleaseTextures();
		}

		public virtual void ReleaseTextures()
		{
			texture.Release();
		}

		//------------------------------------------------------------

		public void Draw(SpriteBatch o, Layout layout)
		{
			// When the cache yields no texture, nothing is drawn.
			Texture2D t = texture.TextureFromBitmap(o.GraphicsDevice, bitmap);
			if (t == null) return;
			int width = layout.Param.Width;
			int height = layout.Param.Height;
			int imageWidth = t.Width;
			int imageHeight = t.Height;
			// Tiles step by the texture size from the origin, so the last row and column may
			// overhang: a 500-wide layout with a 200-wide image draws at x = 0, 200 and 400.
			for (int y = 0; y < height; y += imageHeight) {
				for (int x = 0; x < width; x += imageWidth) {
					Vector2 v = new Vector2(x, y);
					o.Draw(t, v, XnaUtil.Opaque);
				}
			}
		}
	}
}

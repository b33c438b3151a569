/*
 * Holds one XNA texture so it is built once and reused. The Rect variant also remembers the
 * rectangle the texture was made for and returns it only for that same rectangle.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using System.Drawing;

namespace BELLERO.Xna
{
    public class TextureCache : IDisposable
    {
        protected Texture2D texture= null;

        public Texture2D Texture
        {
            get { return texture; }
        }

        /// <summary>
        /// Returns the cached texture whenever one exists, whatever bitmap or device is passed.
        /// Release or Dispose must come first for a new bitmap to take effect. A null bitmap caches
        /// nothing.
        /// </summary>
        public Texture2D TextureFromBitmap(GraphicsDevice gd, Bitmap bitmap)
        {
            if(texture != null) return texture;
            if(bitmap == null) return null;

            return SetTexture(XnaUtil.TextureFromBitmap(gd, bitmap));
        }

        public Texture2D SetTexture(Texture2D texture)
        {
            return this.texture = texture;
        }

        public Texture2D SetTexture(Texture2D texture, bool cache)
        {
            if (cache) this.texture = texture;

            return texture;
        }

        /// <summary>
        /// Only forgets the reference; unlike Dispose, it does not dispose the texture.
        /// </summary>
        public virtual void Release()
        {
            texture = null;
        }

        public virtual void Dispose()
        {
            Util.DisposeSet(ref texture);
        }
    }

    public class TextureCacheRect : TextureCache
    {
        protected Rectangle rect = Rectangle.Empty;

        public Texture2D GetTexture(Rectangle rect)
        {
            return ((texture != null) && (this.rect == rect)) ? texture : null;
        }

        public Texture2D SetTexture(Texture2D texture, Rectangle rect)
        {
            this.rect = rect;

            return this.texture = texture;
        }

        public Texture2D SetTexture(Texture2D texture, Rectangle rect, bool cache)
        {
            if (cache)
            {
                this.rect = rect;
                this.texture = texture;
            }

            return texture;
        }
    }
}

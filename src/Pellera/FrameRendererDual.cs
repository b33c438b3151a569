/*
 * Draws a frame around a rectangle from two textures: a square corner piece placed at each of the
 * four corners, rotated to face outward, and an edge piece stretched along the four sides.
 * SetTextures must succeed before Draw does anything, because Draw returns early while either
 * texture is null. SetTextures also derives length, how far the frame reaches outside the
 * rectangle. Draw computes every piece's position, size and rotation from length and the two
 * texture widths, and passes them to a helper that draws with the inherited Alpha.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
    //==========================================================================
    class FrameRendererDual : FrameRenderer
    {
        //======================================================================
        protected int length = 0;

        //======================================================================
        protected Texture2D TextureR  = null;
        protected Texture2D TextureRB = null;

        //======================================================================
        public FrameRendererDual(GetRectType getRect) : base(getRect)
        {
        }

        //======================================================================
        public override void Dispose()
        {
            // Only drops the texture references through the virtual ReleaseTextures; nothing here
            // disposes the textures themselves.
            ReleaseTextures();
        }
        public int Length
        {
            get { return length; }
        }

        //======================================================================
        private void ReleaseTexturesImpl()
        {
            // Clears the references only, so whoever created the textures still owns them.
            TextureR  = null;
            TextureRB = null;
        }
        public virtual void ReleaseTextures()
        {
            // The private implementation lets SetTextures clear state without running an override
            // of this virtual method.
            ReleaseTexturesImpl();
        }

        //======================================================================
        public bool SetTextures(Texture2D textureR, Texture2D textureRB)
        {
            // Reset first, so a rejected texture pair leaves the renderer empty and Draw does
            // nothing.
            length = 0;
            ReleaseTexturesImpl();

            // The corner piece is drawn as an lrb-by-lrb square, so a non-square corner texture is
            // refused.
            if (textureRB.Width != textureRB.Height) return false;

            // For example, corner width 24 and edge width 16 give length 16, so the frame reaches
            // 16 pixels outside each side.
            length = Math.Min(textureRB.Width, textureR.Width);
            TextureR  = textureR;
            TextureRB = textureRB;
            return true;
        }

        //======================================================================
        public override void Draw(SpriteBatch o, Rectangle rect)
        {
            if (rect.Width == 0 || rect.Height == 0) return;
            if (TextureR == null || TextureRB == null) return;

            int lrb  = TextureRB.Width;
            int lr   = TextureR .Width;

            // SpriteBatch rotates about the destination's top-left here, so a piece rotated by PI
            // at (x, y) covers x-w..x and y-h..y; with rect.X 100, length 16 and lrb 24, the
            // top-left corner covers 84..108.
            Draw(o, TextureRB, rect.X - length + lrb, rect.Y - length + lrb, lrb, lrb, (float)Math.PI  );
            Draw(o, TextureRB, rect.X - length + lrb, rect.Y + rect.Height + length - lrb, lrb, lrb, (float)Math.PI / 2.0f);
            Draw(o, TextureRB, rect.X + rect.Width + length - lrb, rect.Y + rect.Height + length - lrb, lrb, lrb, 0);
            Draw(o, TextureRB, rect.X + rect.Width + length - lrb, rect.Y - length + lrb, lrb, lrb, (float)-Math.PI / 2.0f);

            // Zero width was already rejected above; this test also skips negative widths.
            if (rect.Width > 0)
            {
                // Each edge spans the side minus the overlap with both corners, rect.Width +
                // 2*(length - lrb); with width 200, length 16 and lrb 24 it is 184, running from
                // rect.X+8 to rect.X+192 between the corners.
                Draw(o, TextureR, rect.X - length + lrb, rect.Y - length + lr, lr, rect.Width + 2 * (length - lrb), (float)-Math.PI / 2.0f);
                Draw(o, TextureR, rect.X + rect.Width + length - lrb, rect.Y + rect.Height + length - lr, lr, rect.Width + 2 * (length - lrb), (float)Math.PI / 2.0f);
            }

            if (rect.Height > 0)
            {
                Draw(o, TextureR, rect.X - length + lr, rect.Y + rect.Height + length - lrb, lr, rect.Height + 2 * (length - lrb), (float)Math.PI  );
                Draw(o, TextureR, rect.X + rect.Width + length - lr, rect.Y - length + lrb, lr, rect.Height + 2 * (length - lrb), 0);
            }
        }

        //======================================================================
        protected void Draw(SpriteBatch o, Texture2D texture, int x, int y, int width, int height, float angle)
        {
            // The origin is (0,0) and the source rectangle is null, so the whole texture is
            // stretched over dstRc and rotated about its top-left corner.
            var dstRc = new Microsoft.Xna.Framework.Rectangle(x, y, width, height);
            o.Draw(texture, dstRc, null, BELLERO.XnaUtil.AlphaColor((int)Alpha), angle, new Microsoft.Xna.Framework.Vector2(0.0f, 0.0f), Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0);
        }
    };
}

/*
 * Draws a nine-slice border around a rectangle with an XNA SpriteBatch: a centre, four edges and
 * four corners, each texture stretched into its own slot. The edge textures' widths and heights
 * set the border thickness, and SetOverlaps pulls each border inward over the rectangle. Draw does
 * nothing for an empty rectangle or a missing edge texture, while a missing centre or corner
 * texture is only skipped.
 */
using System;
using System.Drawing;
using Microsoft.Xna.Framework.Graphics;

namespace Pellera
{
    //==========================================================================
    /// <summary>
    /// Nine-slice frame drawn around each frame's rectangle: four corners, four stretched edges
    /// and a stretched centre behind the image.
    /// </summary>
    class FrameRendererFull : FrameRenderer
    {
        //======================================================================
        public Texture2D Texture   = null;
        public Texture2D TextureL  = null;
        public Texture2D TextureB  = null;
        public Texture2D TextureR  = null;
        public Texture2D TextureT  = null;
        public Texture2D TextureLT = null;
        public Texture2D TextureLB = null;
        public Texture2D TextureRB = null;
        public Texture2D TextureRT = null;

        // How far each border reaches inside the rectangle; never more than the border itself.
        protected int overlapL, overlapT, overlapR, overlapB;

        //======================================================================
        public FrameRendererFull(GetRectType getRect) : base(getRect)
        {
        }

        //======================================================================
        public void SetOverlaps(int l, int t, int r, int b)
        {
            overlapL = l;
            overlapT = t;
            overlapR = r;
            overlapB = b;
        }

        //======================================================================
        public override void Draw(SpriteBatch o, Rectangle rect)
        {
            if (rect.Width == 0 || rect.Height == 0) return;
            if (TextureL == null || TextureT == null || TextureR == null || TextureB == null) return;

            int lw = TextureL.Width;
            int rw = TextureR.Width;
            int th = TextureT.Height;
            int bh = TextureB.Height;

            // Outer box: each border sits outside the rectangle, less its overlap.
            int x0 = rect.X - lw + Math.Min(overlapL, lw);
            // Example: rect.X 100, lw 20, overlapL 5 gives x0 85 and ix0 105, so the left border
            // covers 5 pixels of the rectangle. An overlap above the border width is clamped, so
            // overlapL 30 gives x0 100 and the whole border lies inside.
            int y0 = rect.Y - th + Math.Min(overlapT, th);
            int x1 = rect.Right + rw - Math.Min(overlapR, rw);
            int y1 = rect.Bottom + bh - Math.Min(overlapB, bh);
            // The inner box is the outer box less the border thicknesses; it sets the centre and
            // the stretched length of each edge.
            int ix0 = x0 + lw;
            int iy0 = y0 + th;
            int ix1 = x1 - rw;
            int iy1 = y1 - bh;

            Draw(o, Texture, ix0, iy0, ix1 - ix0, iy1 - iy0);
            Draw(o, TextureT, ix0, y0, ix1 - ix0, th);
            Draw(o, TextureB, ix0, iy1, ix1 - ix0, bh);
            Draw(o, TextureL, x0, iy0, lw, iy1 - iy0);
            Draw(o, TextureR, ix1, iy0, rw, iy1 - iy0);
            Draw(o, TextureLT, x0, y0, lw, th);
            Draw(o, TextureRT, ix1, y0, rw, th);
            Draw(o, TextureLB, x0, iy1, lw, bh);
            Draw(o, TextureRB, ix1, iy1, rw, bh);
        }

        //======================================================================
        protected void Draw(SpriteBatch o, Texture2D texture, int x, int y, int width, int height)
        {
            // Large overlaps on a small rectangle can make the inner box negative. For example,
            // width 2 with both side overlaps equal to 20-pixel borders gives ix1 - ix0 = -18, so
            // the centre, top and bottom are skipped here.
            if (texture == null || width <= 0 || height <= 0) return;
            var dstRc = new Microsoft.Xna.Framework.Rectangle(x, y, width, height);
            o.Draw(texture, dstRc, BELLERO.XnaUtil.AlphaColor((int)Alpha));
        }
    };
}

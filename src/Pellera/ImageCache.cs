/*
 * Holds the bitmaps and Xna textures for one image frame at three levels: original, resized and
 * thumbnail. Bitmaps are replaced through BitmapTracer.Get.DisposeSet, and replacing the resized
 * or thumbnail bitmap first releases the textures made from it. Textures are built on demand from
 * the matching bitmap with XnaUtil, and the matching ImageCacheOption flag in Option is passed to
 * the texture cache. When loading fails, SetBitmap draws the item name and error message onto a
 * gray placeholder sized from the frame bounds.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;

using BELLERO;
using BELLERO.Imaging;
using BELLERO.Xna;

namespace Pellera
{
    internal class ImageCache
    {
        /// <summary>
        /// Placeholder square side used by SetBitmap, alone when bounds are empty or fitted to them
        /// otherwise.
        /// </summary>
        public const int ErrImageLen = 240;

        public static readonly Color COLOR_ERR_BK = Color.FromArgb(0xFF, 0x7F, 0x7F, 0x7F);
        public static readonly Color COLOR_ERR_TEXT = Color.White;
        public static readonly Color COLOR_ERR_TEXT_EDGE = Color.FromArgb(0xFF, 0x64, 0x64, 0x64);
        public ImageInfoPerFrame Info;
        public ImageCacheOption Option = ImageCacheOption.CacheThumbnail;

        protected Bitmap originalBitmap;
        protected Bitmap resizedBitmap;
        protected Bitmap thumbnailBitmap;

        protected TextureCache thumbnailTexture = new TextureCache();
        protected TextureCacheRect partTexture = new TextureCacheRect();
        protected TextureCache resizedTexture = new TextureCache();

        /// <summary>
        /// True once a resized bitmap exists or an error was recorded; false while Info is unset.
        /// </summary>
        public bool Completed
        {
            get {
                if (Info == null)
                    return false;
                return (resizedBitmap != null || Info.Err != null);
            }
        }

        /// <summary>
        /// Draws text centered in the bitmap inset by 8 pixels per side: first in the edge color at
        /// each offset from DrawingUtil.GetNeighborOffsets1B, then in the text color at the center,
        /// giving an outline. clear fills the background first and is set only for newly made
        /// placeholders.
        /// </summary>
        private void DrawStringCenter(
            Bitmap bitmap,
            string text, Font font,
            bool clear)
        {
            RectangleF inner = new Rectangle(new Point(0, 0), bitmap.Size);
            inner.Inflate(-8, -8);
            using (Graphics gr = Graphics.FromImage(bitmap))
            using (Brush brushEdge = new SolidBrush(COLOR_ERR_TEXT_EDGE))
            using (Brush brushText = new SolidBrush(COLOR_ERR_TEXT)) {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                if (clear)
                    gr.Clear(COLOR_ERR_BK);
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;

                List<SizeF> neighbors = DrawingUtil.GetNeighborOffsets1B();
                foreach (SizeF offset in neighbors) {
                    RectangleF inner2 = inner;
                    inner2.Offset(offset.Width, offset.Height);
                    gr.DrawString(text, font, brushEdge, inner2, sf);
                }
                gr.DrawString(text, font, brushText, inner, sf);
            }
        }

        /// <summary>
        /// Stores src into dst; without an error that is all. With an error, it is recorded on Info
        /// and drawn onto src, or, when src is null, onto a new ARGB bitmap made by fitting an
        /// errLen square to Info.Bounds, or an errLen square when the bounds are empty.
        /// </summary>
        private void SetBitmap(ref Bitmap dst, Bitmap src, Exception err, int errLen, Font font, string name)
        {
            BitmapTracer.Get.DisposeSet(ref dst, src);
            if (err == null)
                return;
            Info.Err = err;

            bool clear = false;
            if (dst == null) {
                clear = true;
                Size size = new Size(0, 0);
                if (Info != null)
                    size = Info.Bounds.Size;
                Size size2;
                if (SizeUtil.IsSize(size))
                    size2 = SizeUtil.FitSize(new Size(errLen, errLen), size, 1);
                else
                    size2 = new Size(errLen, errLen);
                // Each failed allocation halves both sides until neither exceeds 200 and then
                // retries; if both were already at most 200, the loop ends with no bitmap.
                // Example: 1600×1200 becomes 200×150 before the retry.
                for (;;) {
                    try {
                        dst = new Bitmap(
                            size2.Width, size2.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
                        if (dst != null)
                            break;
                    } catch {
                        // ループしないように、確保時に失敗したらサイズを半分
                        bool iterate = false;
                        while (size2.Width > 200 || size2.Height > 200) {
                            size2.Width /= 2;
                            size2.Height /= 2;
                            iterate = true;
                        }
                        if (!iterate)
                            break;
                    }
                }
                if (dst == null)
                    return;
                // Empty bounds take the placeholder's size.
                if (Info.Bounds.Width == 0)
                    Info.Bounds.Width = size2.Width;
                if (Info.Bounds.Height == 0)
                    Info.Bounds.Height = size2.Height;
            }
            // The drawn text is the name, a blank line, then the error message.
            StringBuilder text = new StringBuilder();
            text.Append(name);
            text.Append("\n\n");
            text.Append(err.Message);
            DrawStringCenter(dst, text.ToString(), font, clear);
        }

        /// <summary>
        /// A non-thumbnail update that replaces an existing Info carries the previous IsLowQuality
        /// onto the new object; thumbnail updates, or null on either side, replace Info outright.
        /// </summary>
        private void SetInfo(ImageInfoPerFrame info, bool thumbnail)
        {
            // #info: サムネールを表示していても低画質扱いにしない
            if (this.Info == null || info == null || thumbnail) {
                this.Info = info;
                return;
            }
            bool tmpLow = this.Info.IsLowQuality;
            this.Info = info;
            this.Info.IsLowQuality = tmpLow;
        }


        /// <summary>
        /// Textures made from the old resized bitmap are released before it is replaced; info must
        /// not be null because info.Err is read.
        /// </summary>
        public void SetResizedBitmap(ImageInfoPerFrame info, Bitmap bitmap, Font font, string name)
        {
            resizedTexture.Release();
            partTexture.Release();

            SetInfo(info, false);

            int errLen = ErrImageLen;
            SetBitmap(ref resizedBitmap, bitmap, info.Err, errLen, font, name);
        }

        public void SetThumbnailBitmap(ImageInfoPerFrame info, Bitmap bitmap, Font font, string name)
        {
            thumbnailTexture.Release();

            SetInfo(info, true);

            int errLen = ErrImageLen;
            // Reads the error from Info, taking no error when Info is null.
            SetBitmap(ref thumbnailBitmap, bitmap, Info != null ? Info.Err : null, errLen, font, name);
        }

        public Bitmap OriginalBitmap
        {
            get {
                return originalBitmap;
            }

            set {
                BitmapTracer.Get.DisposeSet(ref originalBitmap, value);
            }
        }

        public Bitmap ResizedBitmap
        {
            get {
                return resizedBitmap;
            }

            set {
                resizedTexture.Release();
                partTexture.Release(); // resizedBitmapの部分はClipが巻き込まれないように先に解放
                BitmapTracer.Get.DisposeSet(ref resizedBitmap, value);
            }
        }

        public Bitmap ThumbnailBitmap
        {
            get {
                return thumbnailBitmap;
            }

            set {
                thumbnailTexture.Release();
                BitmapTracer.Get.DisposeSet(ref thumbnailBitmap, value);
            }
        }

        public Bitmap GetBitmap(bool isThumbnail)
        {
            if (!isThumbnail)
                return resizedBitmap;
            return thumbnailBitmap;
        }

        /// <summary>
        /// Returns the cached texture if any; otherwise converts the thumbnail bitmap and hands it
        /// to the cache along with the CacheThumbnail flag.
        /// </summary>
        public Texture2D ThumbnailTexture(GraphicsDevice gd)
        {
            Texture2D value = thumbnailTexture.Texture;
            if (value != null)
                return value;
            return thumbnailTexture.SetTexture(XnaUtil.TextureFromBitmap(gd, thumbnailBitmap), (Option & ImageCacheOption.CacheThumbnail) != 0);
        }

        /// <summary>
        /// rectImage is where the whole image is drawn and rectClip the visible part, in the same
        /// coordinates; the clip is shifted to be image-relative, then scaled by the
        /// bitmap-to-image size ratio. Example: image at (100,50) sized 400×300, clip
        /// (200,50,100,100), bitmap 800×600 gives (200,0,200,200). A texture cached for that exact
        /// rectangle is reused.
        /// </summary>
        public Texture2D PartTexture(GraphicsDevice gd, Rectangle rectImage, Rectangle rectClip)
        {
            if (resizedBitmap == null)
                return null;

            // 画像全体に対するClipで画像の座標系にずらして
            rectClip.Offset(SizeUtil.Negate(rectImage.Location));

            // resizedBitmapの座標系に拡大
            Rectangle rectBitmap = SizeUtil.MulDiv(rectClip, resizedBitmap.Size, rectImage.Size);

            Texture2D value = partTexture.GetTexture(rectBitmap);
            if (value != null)
                return value;
            return partTexture.SetTexture(XnaUtil.TextureFromBitmap(gd, resizedBitmap, rectBitmap), rectBitmap, (Option & ImageCacheOption.CachePart) != 0);
        }

        public Texture2D ResizedTexture(GraphicsDevice gd)
        {
            if (resizedBitmap == null)
                return null;
            return ResizedTexture(gd, resizedBitmap.Width, resizedBitmap.Height);
        }

        /// <summary>
        /// A cached texture is returned whatever w and h are; otherwise one is built only when the
        /// bitmap is within one pixel of w×h on both sides. Example: 801×600 against 800×600
        /// passes, 803×600 returns null.
        /// </summary>
        public Texture2D ResizedTexture(GraphicsDevice gd, int w, int h)
        {
            Texture2D value = resizedTexture.Texture;
            if (value != null)
                return value;
            if (resizedBitmap != null) {
                if (Math.Abs(resizedBitmap.Width - w) > 1 || Math.Abs(resizedBitmap.Height - h) > 1)
                    return null;
                return resizedTexture.SetTexture(XnaUtil.TextureFromBitmap(gd, resizedBitmap), (Option & ImageCacheOption.CacheResized) != 0);
            }
            return null;
        }

        /// <summary>
        /// Clears the recorded error along with the bitmaps, so Completed turns false; textures are
        /// left for ReleaseTextures.
        /// </summary>
        public void ReleaseBitmaps()
        {
            if (Info != null)
                Info.Err = null;
            BitmapTracer.Get.DisposeSet(ref originalBitmap, null);
            BitmapTracer.Get.DisposeSet(ref resizedBitmap, null);
            BitmapTracer.Get.DisposeSet(ref thumbnailBitmap, null);
        }

        public void ReleaseTextures()
        {
            thumbnailTexture.Release();
            resizedTexture.Release();
            partTexture.Release();
        }

        /// <summary>
        /// Always returns src, and stores it into dst only when cache is set.
        /// </summary>
        protected Texture2D SetTexture(ref Texture2D dst, Texture2D src, bool cache)
        {
            if (cache)
                dst = src;
            return src;
        }

        protected Texture2D SetTexture(ref Texture2D dst, Texture2D src, ref Rectangle dstRect, Rectangle srcRect, bool cache)
        {
            if (cache) {
                dstRect = srcRect;
                dst = src;
            }
            return src;
        }

        protected void ReleaseTexture(ref Texture2D tx)
        {
            tx = null;
        }
    }
}

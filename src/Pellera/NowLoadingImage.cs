/*
 * Holds the nine frames of a loading animation as cached images and draws the current frame with
 * alpha 127, centred in a rectangle. A caller passes a tick to ProcessAnimation to choose the
 * frame, then calls Draw, which reads the index that call set. A single instance is shared through
 * Get.
 */
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using BELLERO;
using BELLERO.Imaging;

namespace Pellera
{
    class NowLoadingImage
    {
        public static readonly int ImageCount = 9;
        public static readonly int Delay = 100; // [ms]
        public static readonly int Margin = 8;
        private static NowLoadingImage singleton = new NowLoadingImage();
        public static NowLoadingImage Get { get { return singleton; } } 
        public int ImageIndex;
        protected int textureIndex = -1;
        protected ImageCache[] images;

        NowLoadingImage()
        {
            images = new ImageCache[ImageCount];
            var bitmaps = new Bitmap[] 
            { 
                Properties.Resources.NowLoading00, 
                Properties.Resources.NowLoading01, 
                Properties.Resources.NowLoading02, 
                Properties.Resources.NowLoading03, 
                Properties.Resources.NowLoading04, 
                Properties.Resources.NowLoading05, 
                Properties.Resources.NowLoading06, 
                Properties.Resources.NowLoading07, 
                Properties.Resources.NowLoading08, 
            };
            for (int i = 0; i < ImageCount; i++)
            {
                ImageInfoPerFrame frame = new ImageInfoPerFrame();
                frame.Delay = Delay;
                images[i] = new ImageCache();
                images[i].Option = ImageCacheOption.CacheAll;
                // Each frame is stored with the shared Delay and the CacheAll option.
                images[i].SetResizedBitmap(frame, bitmaps[i], null, ""); 
            }
        }
        public bool ProcessAnimation(long tick)
        {
            // The frame index cycles with time: with tick 1234 and Delay 100, 1234 / 100 = 12 and
            // 12 % 9 = 3.
            int index = (int)((tick / Delay) % ImageCount);
            if (ImageIndex == index)
            {
                // Returns false when the frame is unchanged so the caller can skip a redraw; since
                // ImageIndex starts at 0, ticks 0 to 99 report no change.
                return false;
            }
            ImageIndex = index;
            return true;
        }

        public void Draw(SpriteBatch o, Rectangle rect)
        {
            if (images == null)
            {
                return;
            }
            // ImageIndex is public and can be set from outside, so it is range-checked before use.
            if (ImageIndex < 0 || ImageIndex >= images.Length)
            {
                return;
            }
            ImageCache texture = images[ImageIndex];
            var image = texture.ResizedTexture(o.GraphicsDevice);
            if (image == null)
            {
                // Nothing is drawn when no texture is available for this graphics device.
                return;
            }
            var imageSize = image.Size();
            // Margin is added on each side, so an 80×60 image is fitted as 96×76.
            var imageSizeMargin = imageSize + new Size(Margin * 2, Margin * 2);
            var fit = rect.Size.FitRate(imageSizeMargin);
            // The fit rate is applied only when it is below 1, so the image can shrink but never
            // grows past its own size.
            var imageSizeExtended = fit < 1 
                ? imageSize.Mul(fit)
                : imageSize;
            var imageRectangle = rect.CenteringRect(imageSizeExtended);
            o.Draw(image, imageRectangle.To(), XnaUtil.AlphaColor(127));
        }
    }
}

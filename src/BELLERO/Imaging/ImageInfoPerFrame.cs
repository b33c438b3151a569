/*
 * Holds one frame's image data: bounds, disposal, orientation, transparency index and delay. The
 * GIF reader sets these through the fields and SetDisposal, while Load fills them from WPF
 * BitmapMetadata. Load reads orientation, bounds, delay and disposal in that order. It then uses
 * the frame's pixel size for any non-positive bound, and finally passes Bounds to MediaUtil.FlipXY
 * with the orientation. Every Load* helper keeps the current value when its metadata query fails.
 */
using System;
using System.Windows.Media.Imaging;
using System.Drawing;

namespace BELLERO.Imaging
{
    public class ImageInfoPerFrame : MetadataReader
    {
        public Rectangle Bounds = Rectangle.Empty;
        public DisposalMethod DisposalMethod = DisposalMethod.NonCompose;
        public Orientation Orientation = Orientation.TopLeft;
        /// <summary>
        /// -1 means there is no transparent color; the GIF reader stores the index only when the
        /// transparency flag bit is set.
        /// </summary>
        public int TransparentColorIndex = -1;

        public bool IsLowQuality = false;

        public int ColorTableCount = 0;

        /// <summary>
        /// Both LoadDelay and the GIF reader multiply the stored value by 10 before putting it
        /// here.
        /// </summary>
        public int Delay = 0;

        public Exception Err = null;

        public void LoadOrientation(BitmapMetadata md)
        {
            const int valOrientation = 1;
            int orientation = valOrientation;

            if (!LoadUshort(ref orientation, md, "/app1/ifd/{ushort=274}", valOrientation, 9))
            {
                return;
            }

            this.Orientation = (Orientation)(ushort)orientation;
        }

        public void LoadDelay(BitmapMetadata md)
        {
            const int valDelay = 0;
            int delay = valDelay;

            if (!LoadUshort(ref delay, md, "/grctlext/Delay"))
            {
                return;
            }

            // A stored 5 becomes 50. A stored 0 gives 0, which is below 1 and is replaced by 90,
            // so no frame ends up with a zero delay.
            Delay = delay * 10;
            if (Delay < 1)
            {
                Delay = 90;
            }
        }

        public void SetDisposal(int disposal)
        {
            // Values outside 0 to 3 leave the previous DisposalMethod in place, so the cast below
            // only ever sees 0, 1, 2 or 3.
            if (disposal < 0 || disposal > 3)
            {
                return;
            }

            DisposalMethod = (DisposalMethod)disposal;
        }

        public void LoadDisposal(BitmapMetadata md)
        {
            const int valDisposal = 0;
            int disposal = valDisposal;
            if (!LoadByte(ref disposal, md, "/grctlext/Disposal", valDisposal, 3))
            {
                return;
            }

            DisposalMethod = (DisposalMethod)disposal;
        }

        public void LoadBounds(BitmapMetadata md)
        {
            // One scratch value is reused for all four queries, and each coordinate is assigned
            // only when its own query succeeds.
            int i = 0;
            if (LoadUshort(ref i, md, "/imgdesc/Left"))
            {
                Bounds.X = i;
            }
            if (LoadUshort(ref i, md, "/imgdesc/Top"))
            {
                Bounds.Y = i;
            }
            if (LoadUshort(ref i, md, "/imgdesc/Width"))
            {
                Bounds.Width = i;
            }
            if (LoadUshort(ref i, md, "/imgdesc/Height"))
            {
                Bounds.Height = i;
            }
        }

        public void Load(BitmapFrame frame)
        {
            BitmapMetadata md = frame.Metadata as BitmapMetadata;
            if (md != null)
            {
                LoadOrientation(md);
                LoadBounds(md);
                LoadDelay(md);
                LoadDisposal(md);
            }

            // A width or height that is still zero, such as Rectangle.Empty's when no image
            // descriptor is present, takes the frame's pixel size.
            if (Bounds.Width <= 0)
            {
                Bounds.Width = frame.PixelWidth;
            }
            if (Bounds.Height <= 0)
            {
                Bounds.Height = frame.PixelHeight;
            }

            // This runs after the size fallbacks so that FlipXY receives the final bounds.
            MediaUtil.FlipXY(Orientation, ref Bounds);
        }
    }
}

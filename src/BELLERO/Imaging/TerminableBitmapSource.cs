/*
 * Wraps a WPF BitmapSource so pixel reads can be cancelled: every CopyPixels overload first checks
 * the shared TerminateSign and throws TerminatedException once it reads as true, otherwise
 * forwarding to the wrapped source. Format, size, DPI, palette and download state are all taken
 * from the wrapped source. Create builds a working instance, while CreateInstanceCore yields one
 * with no source set.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELLERO.Imaging
{
    public class TerminableBitmapSource : BitmapSource, IDisposable
    {
        protected BitmapSource src;
        protected TerminateSign terminated;

        /// <summary>
        /// The finalizer runs the same cleanup, so the wrapped source is released even without an
        /// explicit Dispose.
        /// </summary>
        ~TerminableBitmapSource()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (src != null)
            {
                WicUtil.DisposeBitmapSource(src);
                // Clearing src stops a later Dispose, such as the finalizer's, from releasing the
                // wrapped source twice.
                src = null;
            }
            WicUtil.DisposeBitmapSource(this);
        }

        public static TerminableBitmapSource Create(BitmapSource src, TerminateSign terminated)
        {
            var t = new TerminableBitmapSource();
            t.src = src;
            t.terminated = terminated;
            return t;
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TerminableBitmapSource();
        }

        /// <summary>
        /// Returning true lets Freeze succeed without freezing the wrapped source; a frozen
        /// Freezable can be read from threads other than its creator.
        /// </summary>
        protected override bool FreezeCore(bool isChecking)
        {
            return true;
        }

        public override void CopyPixels(Array pixels, int stride, int offset)
        {
            if (terminated) throw new TerminatedException();

            src.CopyPixels(pixels, stride, offset);
        }

        public override void CopyPixels(Int32Rect sourceRect, Array pixels, int stride, int offset)
        {
            if (terminated) throw new TerminatedException();

            src.CopyPixels(sourceRect, pixels, stride, offset);
        }

        public override void CopyPixels(Int32Rect sourceRect, IntPtr buffer, int bufferSize, int stride)
        {
            if (terminated) throw new TerminatedException();

            src.CopyPixels(sourceRect, buffer, bufferSize, stride);
        }

        public override System.Windows.Media.PixelFormat Format
        {
            get { return src.Format; }
        }

        public override int PixelHeight
        {
            get { return src.PixelHeight; }
        }

        public override int PixelWidth
        {
            get { return src.PixelWidth; }
        }

        public override double DpiX
        {
            get { return src.DpiX; }
        }

        public override double DpiY
        {
            get { return src.DpiY; }
        }

        public override BitmapPalette Palette
        {
            get { return src.Palette; }
        }

        public override bool IsDownloading
        {
            get { return src.IsDownloading; }
        }
    }
}

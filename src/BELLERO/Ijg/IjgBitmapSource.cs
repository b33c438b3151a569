/*
 * Exposes an image decoded through the native Ijg API as a WPF BitmapSource that must be read
 * strictly top to bottom. FromStream wraps a .NET stream as a COM IStream and opens a native
 * handle. It then begins decoding with a denominator of 2 to the power denomLevel and maps the
 * reported bytes per pixel to a pixel format. CopyPixels pulls whole scanlines in order and
 * advances a line cursor, and after Terminate the next read throws. Dispose releases the bitmap
 * source and closes the native handle.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BELLERO.Properties;
using BELLERO.Imaging;
using BELLERO.Threading;
namespace BELLERO.Ijg {
public class IjgBitmapSource : BitmapSource, IDisposable {
    public int DenomLevel;
    /// <summary>
    /// Holds the native decoder handle; zero means none is open or it has been closed.
    /// </summary>
    protected IntPtr handle = IntPtr.Zero;
    protected IStream IStream;
    protected TerminateSign terminated = new TerminateSign();
    /// <summary>
    /// Index of the next scanline to decode; each CopyPixels call must start here.
    /// </summary>
    protected int line;
    protected int pixelWidth = 0;
    protected int pixelHeight = 0;
    protected PixelFormat sourceFormat = PixelFormats.Bgr24;
    /// <summary>
    /// IjgBegin sets this to 1, 3 or 4, mapped to Gray8, Bgr24 or Cmyk32; any other value makes
    /// Create throw.
    /// </summary>
    protected int pixelBytes = 4;
    protected double dpiX = 96;
    protected double dpiY = 96;
    ~IjgBitmapSource() {
        Dispose();
    }
    /// <summary>
    /// Closes the handle once; later calls find it zero and do nothing.
    /// </summary>
    public void CloseHandle() {
        if (handle != IntPtr.Zero) {
            Api.IjgClose(handle);
            handle = IntPtr.Zero;
        }
    }
    public void Dispose() {
        WicUtil.DisposeBitmapSource(this);
        CloseHandle();
    }
    public void Terminate() {
        terminated.set();
    }
    protected void Create(System.IO.Stream stream, int denomLevel) {
        IStream = new IStreamWrapper(stream);
        DenomLevel = denomLevel;
        Api.IjgFromStream(out handle, IStream);
        // A level of 2 gives a denominator of 4.
        int denom = MathUtil.Pow(2, DenomLevel);
        Api.IjgBegin(handle, denom, out pixelWidth, out pixelHeight,
            out pixelBytes);
        switch (pixelBytes) {
        case 1:
            sourceFormat = PixelFormats.Gray8;
            break;
        case 3:
            sourceFormat = PixelFormats.Bgr24;
            break;
        case 4:
            sourceFormat = PixelFormats.Cmyk32;
            break;
        default:
            throw new ArgumentException();
        }
    }
    public static IjgBitmapSource FromStream(System.IO.Stream stream, int denomLevel) {
        IjgBitmapSource bmpSrc = new IjgBitmapSource();
        // On failure, the partly built source is released through WicUtil before the exception
        // propagates.
        try {
            bmpSrc.Create(stream, denomLevel);
        } catch (Exception e) {
            WicUtil.DisposeBitmapSource(bmpSrc);
            throw e;
        }
        return bmpSrc;
    }
    protected override System.Windows.Freezable CreateInstanceCore() {
        return new IjgBitmapSource();
    }
    public override void CopyPixels(System.Windows.Int32Rect sourceRect,
            Array pixels, int stride, int offset) {
        // Reads only go forward: sourceRect must start at the current line and lie within the row
        // width.
        if (terminated) {
            throw new TerminatedException();
        }
        if (sourceRect.Y != line) {
            throw new ArgumentException();
        }
        if (sourceRect.X < 0) {
            throw new ArgumentException();
        }
        if (sourceRect.X + sourceRect.Width > pixelWidth) {
            throw new ArgumentException();
        }
        // A whole row is always decoded into a temporary buffer, and only the requested columns
        // are copied. For example, width 100 at 3 bytes with X 10 and Width 20 decodes 300 bytes
        // and copies bytes 30 to 89.
        int lineBytes = pixelWidth * pixelBytes;
        byte[] lineBuf = new byte[lineBytes];
        int offsetBytes = sourceRect.X * pixelBytes;
        int copyBytes = sourceRect.Width * pixelBytes;
        for (int i = 0; i < sourceRect.Height; i++) {
            Api.IjgReadLines(handle, 1, (uint)lineBytes, (uint)lineBytes, lineBuf);
            Buffer.BlockCopy(lineBuf, offsetBytes, pixels, offset, copyBytes);
            offset += stride;
            // Each row advances the cursor, so the next call must begin at Y plus Height.
            line++;
        }
    }
    public override void CopyPixels(Array pixels, int stride, int offset) {
    }
    public override void CopyPixels(Int32Rect sourceRect, IntPtr buffer,
            int bufferSize, int stride) {
    }
    public override PixelFormat Format { get { return sourceFormat; } }
    public override int PixelWidth { get { return pixelWidth; } }
    public override int PixelHeight { get { return pixelHeight; } }
    public override double DpiX { get { return dpiX; } }
    public override double DpiY { get { return dpiY; } }
    public override BitmapPalette Palette { get { return null; } }
    public override bool IsDownloading { get { return false; } }
    public override event EventHandler DownloadCompleted {
        add { }
        remove { }
    }
    public override event EventHandler<DownloadProgressEventArgs> DownloadProgress {
        add { }
        remove { }
    }
    public override event EventHandler<ExceptionEventArgs> DownloadFailed {
        add { }
        remove { }
    }
    public override event EventHandler<ExceptionEventArgs> DecodeFailed {
        add { }
        remove { }
    }
}
}

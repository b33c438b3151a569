/*
 * Subclasses an existing native window so handlers can draw over it after it paints itself.
 * AssignHandle also takes a device context for the window. After each WM_PAINT has gone to the
 * default procedure, a Graphics built on that context is passed to PostPaint along with the client
 * rectangle. WM_DESTROY releases both the context and the handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO
{
    /// <summary>
    /// NativeWindow で PaintEventArgs
    /// </summary>
    public class CustomWindowPainter : NativeWindow, IDisposable
    {
        // このイベントを受けたメソッドは引数 e.Graphics に描画するだけでよい。
        public PaintHandler PostPaint;
        public delegate void PaintHandler(object sender, PaintEventArgs e);

        public void AssignHandle(IntPtr handle) {
            base.AssignHandle(handle);
            hdc = WinApi.GetDC(this.Handle);
        }
        /// <summary>
        /// The DC is released while Handle is still assigned, because ReleaseDC needs the window it
        /// came from.
        /// </summary>
        public void ReleaseHandle() {
            if (hdc != IntPtr.Zero) {
                WinApi.ReleaseDC(this.Handle, hdc);
                hdc = IntPtr.Zero;
            }
            base.ReleaseHandle();
        }
        public void Dispose() {
            ReleaseHandle();
        }

        protected IntPtr hdc = IntPtr.Zero;

        protected override void WndProc(ref Message m) {
            // The window paints itself first, so PostPaint draws on top of its content.
            base.WndProc(ref m);

            // A zero hdc means the handle was released or never assigned, so nothing is drawn.
            if (hdc == IntPtr.Zero)
                return;

            switch((WM)m.Msg) {
                case WM.PAINT: {
                        Rectangle bounds;
                        WinApi.GetClientRect(this.Handle, out bounds);
                        // The Graphics built from the shared device context is disposed after each paint.
                        using (Graphics g = Graphics.FromHdc(hdc)) {
                            PaintEventArgs e = new PaintEventArgs(g, bounds);
                            if (PostPaint != null)
                                PostPaint(this, e);
                        }
                    } break;
                case WM.DESTROY: {
                        Dispose();
                    } break;
            }
        }

    }
}

/*
 * Holds the whole screen's device context, got with GetDC on a null window and released once by
 * Dispose or the finalizer.
 */
using System;

namespace BELLERO {
  /// <summary>
  /// 画面全体のＤＣ
  /// </summary>
  public class ScreenDC : IDisposable {
    protected IntPtr handle;

    public ScreenDC() {
      handle = WinApi.GetDC(IntPtr.Zero);
      if (handle == IntPtr.Zero) WinError.ThrowWin32Exception();
    }

    ~ScreenDC() {
      Dispose();
    }

    public void Dispose() {
      // A zero handle means already released, so repeated Dispose does nothing.
      if (handle == IntPtr.Zero) return;
      WinApi.ReleaseDC(IntPtr.Zero, handle);
      handle = IntPtr.Zero;
    }

    public IntPtr Handle {
      get { return handle; }
    }
  }
}

/*
 * Owns at most one GDI memory device context, compatible with a given DC or with the screen, and
 * deletes it in Dispose or in the finalizer.
 */
namespace BELLERO {
using System;
using System.Windows.Forms;

public class MemoryDC : IDisposable {
	protected IntPtr handle = IntPtr.Zero;
	~MemoryDC() { Dispose(); }
	public void Dispose() {
		if (handle == IntPtr.Zero) { return; }
		WinGdi.DeleteDC(handle);
		handle = IntPtr.Zero;
	}
	public IntPtr Handle {
		get {
			return handle;
		}
	}
	public void CreateDC(IntPtr hdc) {
		// Releases any earlier DC first; a failed creation raises the Win32 error.
		Dispose();
		this.handle = WinGdi.CreateCompatibleDC(hdc);
		if (handle == IntPtr.Zero) {
			WinError.ThrowWin32Exception();
		}
	}
	public void CreateScreenDC() {
		// The screen DC is only needed while the compatible DC is created.
		using (ScreenDC screen = new ScreenDC()) {
			CreateDC(screen.Handle);
		}
	}
}
}

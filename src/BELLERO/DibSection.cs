namespace BELLERO {
using System;
using System.Drawing;
using System.Runtime.InteropServices;

/// <summary>
/// A bottom-up DIB section (first row in memory is the bottom one) whose pixels can be written
/// through Bits. Like MemoryDC, the finalizer frees it too.
/// </summary>
public class DibSection : IDisposable {
	protected IntPtr handle = IntPtr.Zero;
	protected IntPtr bits = IntPtr.Zero;
	~DibSection() { Dispose(); }
	public void Dispose() {
		if (handle == IntPtr.Zero) { return; }
		WinGdi.DeleteObject(handle);
		handle = IntPtr.Zero;
		bits = IntPtr.Zero;
	}
	public IntPtr Handle { get { return handle; } }
	public IntPtr Bits { get { return bits; } }
	public void Create(IntPtr hdc, Size size, int bitCount) {
		// Frees a section this object already holds before making a new one.
		Dispose();
		BITMAPINFO_NC info = new BITMAPINFO_NC();
		info.bmiHeader.biSize = (uint)Marshal.SizeOf(typeof(BITMAPINFOHEADER));
		info.bmiHeader.biWidth = size.Width;
		info.bmiHeader.biHeight = size.Height;
		info.bmiHeader.biPlanes = 1;
		info.bmiHeader.biBitCount = (ushort)bitCount;
		info.bmiHeader.biCompression = 0; // BI_RGB
		handle = WinGdi.CreateDIBSection(hdc, ref info, DIB.RGB_COLORS, out bits, IntPtr.Zero, 0);
		if (handle == IntPtr.Zero) {
			WinError.ThrowWin32Exception();
		}
	}
}
}

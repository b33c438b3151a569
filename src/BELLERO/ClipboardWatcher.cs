using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>
	/// Raises ClipboardChanged whenever the clipboard content changes, in this process or another.
	/// The listening window is made when the first handler is added, on that handler's thread.
	/// </summary>
	public class ClipboardWatcher : NativeWindow, IDisposable {
		const int WM_CLIPBOARDUPDATE = 0x031D;
		static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

		[DllImport("user32.dll", SetLastError = true)]
		static extern bool AddClipboardFormatListener(IntPtr hwnd);

		[DllImport("user32.dll", SetLastError = true)]
		static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

		EventHandler clipboardChanged;

		public event EventHandler ClipboardChanged {
			add {
				if (Handle == IntPtr.Zero) {
					CreateParams cp = new CreateParams();
					cp.Parent = HWND_MESSAGE;
					CreateHandle(cp);
					if (!AddClipboardFormatListener(Handle)) {
						WinError.ThrowWin32Exception();
					}
				}
				clipboardChanged += value;
			}
			remove { clipboardChanged -= value; }
		}

		public void Dispose() {
			if (Handle == IntPtr.Zero) {
				return;
			}
			RemoveClipboardFormatListener(Handle);
			DestroyHandle();
		}

		protected override void WndProc(ref Message m) {
			if (m.Msg == WM_CLIPBOARDUPDATE && clipboardChanged != null) {
				clipboardChanged(this, EventArgs.Empty);
			}
			base.WndProc(ref m);
		}
	}
}

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BELLERO {
	/// <summary>
	/// Thin P/Invoke layer over user32 and kernel32 window, focus, capture, clipboard and
	/// layered-window calls, plus small helpers built on them.
	/// </summary>
	public class WinApi {
public static readonly int TV_FIRST = 4352;

/// <summary>
/// Tree-view messages are offsets from TV_FIRST (4352), so TVM_SETIMAGELIST is 4361 and
/// TVM_SETITEMW is 4415.
/// </summary>
public static readonly int TVM_SETIMAGELIST = (TV_FIRST + 9);

public static readonly int TVM_SETITEMA = (TV_FIRST + 13);

public static readonly int TVM_SETITEMW = (TV_FIRST + 63);

public static readonly int TVM_GETEDITCONTROL = (TV_FIRST + 15);

/// <summary>
/// Special z-order values for SetWindowPos's hWndInsertAfter; they are sentinels, not real window
/// handles.
/// </summary>
public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

public static readonly IntPtr HWND_TOP = new IntPtr(0);

public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

public const int WM_SYSCOMMAND = 0x0112;

/// <summary>
/// Message ids from WM_APP (0x8000) up are free for the application's own messages.
/// </summary>
public const int WM_APP = 0x8000;

[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetClientRect", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
public static extern  bool GetClientRect(System.IntPtr hWnd, ref WinUtil.RECT lpRect) ;

/// Return Type: BOOL->int
///hwndCombo: HWND->HWND__*
///pcbi: PCOMBOBOXINFO->tagCOMBOBOXINFO*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetComboBoxInfo", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
public static extern  bool GetComboBoxInfo(System.IntPtr hwndCombo, ref COMBOBOXINFO pcbi) ;

/// Return Type: HDC->HDC__*
///hWnd: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetDC", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
public static extern  System.IntPtr GetDC(System.IntPtr hWnd) ;

/// Return Type: int
///hWnd: HWND->HWND__*
///hDC: HDC->HDC__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="ReleaseDC", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
public static extern  int ReleaseDC(System.IntPtr hWnd, System.IntPtr hDC) ;

/// Return Type: BOOL->int
///X: int
///Y: int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetCursorPos")]
public static extern  bool SetCursorPos(int X, int Y) ;

/// Return Type: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetFocus")]
public static extern  System.IntPtr GetFocus() ;

/// Return Type: HWND->HWND__*
///hWnd: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetFocus")]
public static extern  System.IntPtr SetFocus(System.IntPtr hWnd) ;

/// Return Type: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetCapture")]
public static extern  System.IntPtr GetCapture() ;

/// Return Type: BOOL->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="ReleaseCapture")]
public static extern  bool ReleaseCapture() ;

/// Return Type: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetActiveWindow")]
public static extern  System.IntPtr GetActiveWindow() ;

/// Return Type: HWND->HWND__*
///hWnd: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetParent", SetLastError=true)]
public static extern  System.IntPtr GetParent(System.IntPtr hWnd) ;

/// Return Type: BOOL->int
///hWndNewOwner: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="OpenClipboard", SetLastError=true)]
public static extern  bool OpenClipboard(System.IntPtr hWndNewOwner) ;

/// Return Type: BOOL->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="CloseClipboard", SetLastError=true)]
public static extern  bool CloseClipboard() ;

/// Return Type: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetClipboardOwner", SetLastError=true)]
public static extern  System.IntPtr GetClipboardOwner() ;

/// Return Type: UINT->unsigned int
///lpszFormat: LPCWSTR->WCHAR*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="RegisterClipboardFormat", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
public static extern  uint RegisterClipboardFormat([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lpszFormat) ;

/// Return Type: DWORD->unsigned int
///hWnd: HWND->HWND__*
///processId: LPDWORD->DWORD*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetWindowThreadProcessId")]
public static extern  uint GetWindowThreadProcessId(System.IntPtr hWnd, out uint processId) ;

/// Return Type: BOOL->int
///dwProcessId: DWORD->unsigned int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="AllowSetForegroundWindow")]
public static extern  bool AllowSetForegroundWindow(uint dwProcessId) ;

/// Return Type: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetForegroundWindow")]
public static extern  System.IntPtr GetForegroundWindow() ;

/// Return Type: DWORD->unsigned int
[System.Runtime.InteropServices.DllImportAttribute("kernel32.dll", EntryPoint="GetCurrentProcessId")]
public static extern  uint GetCurrentProcessId() ;

/// Return Type: HWND->HWND__*
///hwndParent: HWND->HWND__*
///hwndChildAfter: HWND->HWND__*
///lpszClass: LPCTSTR->TCHAR*
///lpszWindow: LPCTSTR->TCHAR*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="FindWindowEx", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
public static extern  System.IntPtr FindWindowEx(System.IntPtr hwndParent, System.IntPtr hwndChildAfter, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpszClass, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpszWindow) ;

/// Return Type: LRESULT->LONG_PTR->int
///hWnd: HWND->HWND__*
///Msg: UINT->unsigned int
///wParam: WPARAM->UINT_PTR->unsigned int
///lParam: LPARAM->LONG_PTR->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="PostMessage", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public static extern  int PostMessage(System.IntPtr hWnd, int Msg, System.IntPtr wParam, System.IntPtr lParam) ;

/// Return Type: LRESULT->LONG_PTR->int
///hWnd: HWND->HWND__*
///Msg: UINT->unsigned int
///wParam: WPARAM->UINT_PTR->unsigned int
///lParam: LPARAM->LONG_PTR->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public static extern  int SendMessage(System.IntPtr hWnd, int Msg, System.IntPtr wParam, System.IntPtr lParam) ;

/// Return Type: BOOL->int
///hWnd: HWND->HWND__*
///lpString: LPCTSTR->TCHAR*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowText", CharSet=System.Runtime.InteropServices.CharSet.Unicode, SetLastError=true)]
public static extern  bool SetWindowText(System.IntPtr hWnd, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string lpString) ;

/// Return Type: LONG->int
///hwnd: HWND->HWND__*
///nIndex: int
///dwNewLong: LONG->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowLong", SetLastError=true)]
public static extern  int SetWindowLong(System.IntPtr hwnd, BELLERO.GWL nIndex, int dwNewLong) ;

/// Return Type: LONG->int
///hWnd: HWND->HWND__*
///nIndex: int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetWindowLong", SetLastError=true)]
public static extern  int GetWindowLong(System.IntPtr hWnd, BELLERO.GWL nIndex) ;

/// Return Type: BOOL->int
///hwnd: HWND->HWND__*
///crKey: COLORREF->DWORD->unsigned int
///bAlpha: BYTE->unsigned char
///dwFlags: DWORD->unsigned int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetLayeredWindowAttributes", SetLastError=true)]
public static extern  bool SetLayeredWindowAttributes(System.IntPtr hwnd, uint crKey, byte bAlpha, BELLERO.LWA dwFlags) ;

/// Return Type: BOOL->int
///hWnd: HWND->HWND__*
///nCmdShow: int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="ShowWindow", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public static extern  bool ShowWindow(System.IntPtr hWnd, int nCmdShow) ;

/// Return Type: BOOL->int
///hWnd: HWND->HWND__*
///hWndInsertAfter: HWND->HWND__*
///X: int
///Y: int
///cx: int
///cy: int
///uFlags: SETWINDOWPOS_FLAGS
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetWindowPos", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public static extern  bool SetWindowPos(System.IntPtr hWnd, System.IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, BELLERO.SWP uFlags) ;

/// Return Type: HWND->HWND__*
///hWndChild: HWND->HWND__*
///hWndNewParent: HWND->HWND__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="SetParent", ExactSpelling=true, CharSet=System.Runtime.InteropServices.CharSet.Unicode)]
public static extern  System.IntPtr SetParent(System.IntPtr hWndChild, System.IntPtr hWndNewParent) ;

/// Return Type: int
///hWnd: HWND->HWND__*
///hRgn: HRGN->HRGN__*
///bErase: BOOL->int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetUpdateRgn", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
public static extern  int GetUpdateRgn(System.IntPtr hWnd, System.IntPtr hRgn, bool bErase) ;

/// Return Type: BOOL->int
///hwnd: HWND->HWND__*
///hdcDst: HDC->HDC__*
///pptDst: POINT*
///psize: SIZE*
///hdcSrc: HDC->HDC__*
///pptSrc: POINT*
///crKey: COLORREF->DWORD->unsigned int
///pblend: BLENDFUNCTION*
///dwFlags: DWORD->unsigned int
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="UpdateLayeredWindow", SetLastError=true)]
public static extern  bool UpdateLayeredWindow(System.IntPtr hwnd, System.IntPtr hdcDst, [System.Runtime.InteropServices.InAttribute()] ref System.Drawing.Point pptDst, [System.Runtime.InteropServices.InAttribute()] ref System.Drawing.Size psize, System.IntPtr hdcSrc, [System.Runtime.InteropServices.InAttribute()] ref System.Drawing.Point pptSrc, uint crKey, [System.Runtime.InteropServices.InAttribute()] ref BELLERO.BLENDFUNCTION pblend, BELLERO.ULW dwFlags) ;

/// Return Type: BOOL->int
///hIcon: HICON->HICON__*
[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="DestroyIcon", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
public static extern  bool DestroyIcon(System.IntPtr hIcon) ;

		/// <summary>
		/// The low word of a packed message parameter; for 0x00C80064 this gives 0x64 = 100.
		/// </summary>
		public static int LOWORD(IntPtr l) { return (int)(l.ToInt64() & 0xFFFF); }
		/// <summary>
		/// The high word, taken after shifting 16 bits; for 0x00C80064 this gives 0xC8 = 200.
		/// </summary>
		public static int HIWORD(IntPtr l) { return (int)((l.ToInt64() >> 16) & 0xFFFF); }
		/// <summary>
		/// Casting through Int16 keeps the sign, so coordinates left of or above the origin on
		/// multi-monitor setups come out negative: a low word of 0xFFFF gives -1, not 65535.
		/// </summary>
		public static int GET_X_LPARAM(IntPtr lp) { return (int)(Int16)LOWORD(lp); }
		/// <summary>
		/// Signed like GET_X_LPARAM, so 0xFFFF in the high word yields -1.
		/// </summary>
		public static int GET_Y_LPARAM(IntPtr lp) { return (int)(Int16)HIWORD(lp); }
		
		/// <summary>
		/// Converts the native left/top/right/bottom rectangle to a width/height Rectangle; for
		/// example, right 640 and left 0 give a width of 640.
		/// </summary>
		public static bool GetClientRect(IntPtr hWnd, out Rectangle rect) {
			var r = new WinUtil.RECT();
			var ret = GetClientRect(hWnd, ref r);
			// The rectangle is filled even when the native call fails, so callers must check the
			// return value before trusting it.
			rect = new Rectangle(r.left, r.top, r.right-r.left, r.bottom-r.top);
			return ret;
		}
		
		/// <summary>
		/// True only when some window holds the mouse capture and that window belongs to this
		/// process; capture held by another process returns false.
		/// </summary>
		public static bool CurrentProcessHasCapture() {
			var winTop = WinApi.GetCapture();
			// GetCapture returns zero when no window in the calling thread holds capture.
			if(winTop == IntPtr.Zero) {
				return false;
			}
			else {
				var currentPid = WinApi.GetCurrentProcessId();
				uint winPid = 0;
				// If the lookup fails, winPid stays 0 and cannot match the current process id, so
				// the result is false.
				WinApi.GetWindowThreadProcessId(winTop, out winPid);
				return currentPid == winPid;
			}
		}
		
		/// <summary>
		/// Shows the control without activating it, so focus stays where it was.
		/// </summary>
		public static bool ShowNA(Control ctrl) {
			return WinApi.ShowWindow(
				ctrl.Handle,
				(int)BELLERO.SHOW.SHOWNA
				);
		}

		public static bool ShowRestore(Control ctrl) {
			return WinApi.ShowWindow(
				ctrl.Handle,
				(int)SHOW.RESTORE
				);
		}


		/// <summary>
		/// Pushes a per-pixel-alpha bitmap held in hdcSrc to a layered window at the bounds
		/// location and size, scaled by a constant alpha of 0 to 255.
		/// </summary>
		public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, Rectangle bounds, IntPtr hdcSrc, byte alpha)
		{
			// With SRC_ALPHA the source bitmap must carry premultiplied alpha; SourceConstantAlpha
			// then multiplies it, so 255 draws the bitmap as is and 128 draws it about half
			// transparent.
			var blend = new BLENDFUNCTION {
				BlendOp = AC.SRC_OVER,
				BlendFlags = 0,
				SourceConstantAlpha = alpha,
				AlphaFormat = AC.SRC_ALPHA,
			};
			// The source is read from its own origin, so the bitmap in hdcSrc must be at least
			// bounds.Size.
			Point zero = Point.Empty;
			Point topLoc = bounds.Location;
			Size size = bounds.Size;
			
			// A colour key of 0 is ignored because only ULW.ALPHA is passed, not a colour-key
			// flag.
			return WinApi.UpdateLayeredWindow(hwnd, hdcDst, ref topLoc, ref size, hdcSrc, ref zero, 0, ref blend, ULW.ALPHA);
		}
	}
}

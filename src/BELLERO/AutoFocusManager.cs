/*
 * Moves input focus to whichever window the mouse moves over, but only within the top-level frame
 * that already holds focus. AssignHandle subclasses a window and registers this object as an
 * application-wide message filter, and PreFilterMessage then checks each mouse move. When the
 * subclassed window receives WM.DESTROY, Dispose removes the filter and releases the handle.
 */
using System;

namespace BELLERO
{
	public class AutoFocusManager
		: System.Windows.Forms.NativeWindow
			, System.Windows.Forms.IMessageFilter
	{
		public void AssignHandle(IntPtr handle) {
			base.AssignHandle(handle);
			System.Windows.Forms.Application.AddMessageFilter(this);
		}

		public void ReleaseHandle() {
			// Guarded by a non-zero Handle, so calling Dispose after the window is destroyed, or
			// calling it twice, does nothing.
			if(this.Handle!=IntPtr.Zero){
				System.Windows.Forms.Application.RemoveMessageFilter(this);
				base.ReleaseHandle();
			}
		}

		/// <summary>
		/// ハンドルを解放したいときはこのコールを用いる
		/// コールしなくてもすべてのハンドルは適切に解放される
		/// </summary>
		public void Dispose() {
			ReleaseHandle();
		}
		#region -System.Windows.Forms.IMessageFilter

		/// <summary>
		/// 現在のフレーム内でマウスが移動したとき、
		/// 入力フォーカスを、マウスの下にあるウインドウに切り替える
		/// </summary>
		public bool PreFilterMessage(ref System.Windows.Forms.Message m) {
			// マウス移動でない場合
			if(m.Msg!=0x200){	// WM_MOUSEMOVE
				return false;
			}
			// 現在そのアプリには入力フォーカスがあるか
			// （多分アクティブなハンドルがそのアプリのウインドウにあるか）
			Win32Window curFocus = Win32Window.GetFocus();
			Win32Window curFrame = curFocus.GetTopLevelFrame();
			if(!curFrame.IsHandle){
				// ウインドウが見つからなかった場合
				return false;
			}
			// 現在の送信先ウインドウ
			Win32Window targetWnd = Win32Window.FromHandle(m.HWnd);
			Win32Window targetFrame = targetWnd.GetTopLevelFrame();
			// 送信先が現在のフレームと同じか
			if(!curFrame.Equals(targetFrame)){
				return false;
			}
			// 既に現ウインドウがその送信先ハンドルの子孫であるか
			if(targetWnd.IsOrChild(curFocus)){
				return false;
			}
			targetWnd.SetFocus();
			// Every path returns false, so the mouse move is still dispatched normally and the
			// focus change is only a side effect.
			return false;
		}
		#endregion

		#region -System.Windows.Forms.NativeWindow

		/// <summary>
		/// ウインドウが破棄されたら
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m) {
			base.WndProc(ref m);
			var message = (WM)m.Msg;
			switch(message){
			case WM.DESTROY:
				Dispose();
				break;
			}
		}
		#endregion

		[System.Diagnostics.Conditional("AUTO_FOCUS_LOG")]
		protected static void _Puts(string s) {
			Log.Puts(s);
		}
	}
}

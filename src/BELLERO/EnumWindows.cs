/*
 * Enumerates top-level or child windows through WinUtil and raises EnumWindow for each handle.
 * Subclasses can cancel before the enumeration starts and are notified after it finishes.
 */
using System;
using System.ComponentModel;

namespace BELLERO {

	#region EnumWindows

	public class EnumWindows {
		public			HandleEventHandler			EnumWindow;

		public bool Enum() {
			CancelEventArgs e = new CancelEventArgs();
			OnStartEnum(e);
			// A cancelled start returns true without enumerating and without calling OnEndEnum.
			if (e.Cancel)
				return true;
		    bool ret = BELLERO.WinUtil.EnumWindows(RawHandler, IntPtr.Zero);
			OnEndEnum();
			return ret;
		}

		public bool Enum(IntPtr parent) {
			CancelEventArgs e = new CancelEventArgs();
			OnStartEnum(e);
			if (e.Cancel)
				return true;
		    bool ret = BELLERO.WinUtil.EnumChildWindows(parent, RawHandler, IntPtr.Zero);
			OnEndEnum();
			return ret;
		}

		protected virtual void OnStartEnum(CancelEventArgs e) {
		}

		protected virtual void OnEndEnum() {
		}

		protected virtual void OnEnumWindow(HandleEventArgs e) {
			if (EnumWindow != null)
				EnumWindow(this, e);
		}

		private bool RawHandler(IntPtr handle, IntPtr lParam) {
			HandleEventArgs e = new HandleEventArgs(handle);
			OnEnumWindow(e);
			// When a handler sets Cancel, the callback returns false, which tells the enumerator
			// to stop.
			return !e.Cancel;
		}
	}
	#endregion
}

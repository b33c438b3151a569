/*
 * Event arguments carrying an IntPtr handle fixed at construction, plus the inherited Cancel flag
 * so handlers can veto the action.
 */
using System;
using System.ComponentModel;

namespace BELLERO {
	/// <summary>ハンドル付きイベント引数</summary>
	/// @since 1.1
	public class HandleEventArgs : CancelEventArgs {
		/// <summary>コンストラクタ</summary>
		public HandleEventArgs(IntPtr handle) {
			this.handle = handle;
		}

		/// <summary>ハンドル</summary>
		public IntPtr Handle {
			get { return handle; }
		}

		/// <summary>ハンドル</summary>
		protected IntPtr handle = IntPtr.Zero;
	}

}

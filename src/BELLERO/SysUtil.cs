/*
 * Win32 and MSI entry points, plus wrappers that ask Windows to keep the display or the system
 * awake.
 */
using System.Runtime.InteropServices;

namespace BELLERO {
	/// <summary>OS・システム関連</summary>
	public class SysUtil {
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

		[DllImport("msi.dll")]
		public static extern INSTALLSTATE MsiQueryProductState(string szProduct);

		[DllImport("kernel32.dll")]
		public static extern int GetCurrentThreadId();

		#region 実行状態

		/// <summary>ディスプレイのスリープを許さない</summary>
		public static EXECUTION_STATE SetDisplayRequired() {
			// Without ES_CONTINUOUS this only resets the display idle timer once; the previous
			// state is returned.
			return SetThreadExecutionState(EXECUTION_STATE.ES_DISPLAY_REQUIRED);
		}

		/// <summary>システムのスリープを許すかどうか設定</summary>
		/// 注意：アプリケーション終了時にRequiredでなければならない。
		/// そうしないと、システムスリープ状態でなくなる。
		/// @param required スリープさせないのなら<c>true</c>
		public static EXECUTION_STATE SetSystemRequired(bool required) {
			// ES_CONTINUOUS alone clears the continuous request set by the first branch, so the
			// system may sleep again.
			if (required) return SetThreadExecutionState(EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);
			else return SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);
		}

		#endregion
	}
}

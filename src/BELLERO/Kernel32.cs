/*
 * Declares P/Invoke entry points into kernel32 for loading modules, finding their exports, and
 * locking, sizing and freeing local and global memory handles.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO {
	/// <summary>
	/// kernel32 module and local/global memory calls.
	/// </summary>
	public static class Kernel32 {
		public const int NO_ERROR = 0;
		/// <summary>
		/// GlobalUnlock and LocalUnlock return false when the lock count reaches zero, with last
		/// error NO_ERROR, and also on an unlocked handle, with this code. SetLastError lets
		/// callers tell both apart from real failures.
		/// </summary>
		public const int ERROR_NOT_LOCKED = 158;

		/// <summary>
		/// CharSet.Auto binds the Unicode LoadLibraryW. A zero handle means failure, with the
		/// reason in Marshal.GetLastWin32Error.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr LoadLibrary(string lpFileName);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Export names are ANSI only.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool GlobalUnlock(IntPtr hMem);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalAlloc(LMEM uFlags, uint uBytes);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalFree(IntPtr hMem);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern IntPtr LocalLock(IntPtr hMem);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool LocalUnlock(IntPtr hMem);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern uint LocalSize(IntPtr hMem);
	}
}

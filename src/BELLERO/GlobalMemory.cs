/*
 * Owns one Win32 global memory handle, allocated as moveable, and frees it on Dispose or
 * finalization unless it was detached. A non-zero handle means ownership. Release clears the
 * handle only after GlobalFree succeeds, so a failed free leaves it in place and throws.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO {
	/// <summary>グローバルメモリを保持</summary>
	/// @attention
	///  - ハンドルを直接代入してはならない。代わりにAttachを使うこと。
	///  - ロックされているメモリは破棄されないので注意。
	public class GlobalMemory : IDisposable {
		/// <summary>メモリのハンドル。他に使えるものがない場合はIntPtr.Zeroになる。</summary>
		/// @attention 直接このフィールドに値を代入しないこと。代わりにAttachを用いる。
		private IntPtr handle = IntPtr.Zero;

		/// <summary>確保関数</summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern IntPtr GlobalAlloc(GMEM uFlags, UIntPtr dwBytes);

		/// <summary>解放関数</summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern IntPtr GlobalFree(IntPtr hMem);

		~GlobalMemory() {
			Dispose();
		}

		/// <summary>ハンドルを解放する</summary>
		public void Dispose() {
			Release();
		}

		/// <summary>解放関数を直接呼び出す</summary>
		/// <exception cref="Win32Exception">Win32Exception。同じハンドルで二度呼び出そうとすると、
		/// invalid handle例外が発生する。</exception>
		public void Release() {
			if (handle == IntPtr.Zero) return;

			// GlobalFree returns NULL on success and the handle itself on failure.
			if (GlobalFree(handle) != IntPtr.Zero)
				WinError.ThrowWin32Exception();

			// 成功したら
			handle = IntPtr.Zero;
		}

		/// <summary>GlobalAllocでメモリを割り当てる
		/// 既に確保されているハンドルは上書きされてしまうので注意してください</summary>
		/// <param name="size">割り当てるメモリのバイト数</param>
		public void Alloc(uint size) {
			// Any block already held is freed first, so the object never owns two blocks.
			Release();

			handle = GlobalAlloc(GMEM.MOVEABLE, new UIntPtr(size));
			if (handle == IntPtr.Zero)
				WinError.ThrowWin32Exception();
		}

		/// <summary>グローバルメモリをAllocし、unsigned intを格納する</summary>
		/// @param value 格納する値
		/// @attention 確保したメモリがロックされる
		public void AllocUint(uint value) {
			Alloc(4);
			// A moveable block must be locked to get a writable pointer; the locker is disposed
			// once the four bytes are written.
			using (GlobalLocker locker = new GlobalLocker()) {
				IntPtr pointer = locker.Lock(handle);
				if (pointer == IntPtr.Zero)
					WinError.ThrowWin32Exception();

				Memory.WriteUint(pointer, value);
			}
		}

		/// <summary>HGLOBAL</summary>
		public IntPtr Handle { get { return handle; } }

		/// <summary>ハンドルを解放しないようにして、渡す</summary>
		public IntPtr Detach() {
			// After detaching, the caller owns the handle, and neither Release nor the finalizer
			// will free it.
			IntPtr tmp = handle;
			handle = IntPtr.Zero;
			return tmp;
		}
	}
}

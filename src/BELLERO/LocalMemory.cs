/*
 * Owns one Win32 local memory handle, allocated moveable, and frees it on Dispose or finalization
 * unless detached. MemoryException is declared here for memory operations that fail without a
 * Win32 error. Release clears the handle only after LocalFree succeeds. Alloc and Attach free any
 * current block before taking the new one, and Detach hands ownership back to the caller.
 */
using System;

namespace BELLERO {
	/// <summary>メモリ操作例外</summary>
	/// @attention Win32例外ではなく、OSに対して正しく操作ができなかった時。
	public class MemoryException : Exception {
		/// <summary>コンストラクタ</summary>
		public MemoryException(string message)
			: base(message) {
		}
	}

	/// <summary>ローカルメモリを保持</summary>
	/// @attention
	///  - ハンドルを直接代入してはならない。代わりにAttachを使うこと。
	///  - ロックされているメモリは破棄されないので注意。
	public class LocalMemory : IDisposable {
		/// <summary>メモリのハンドル。他に使えるものがない場合はIntPtr.Zeroになる。</summary>
		/// @attention 直接このフィールドに値を代入しないこと。代わりにAttachを用いる。
		private IntPtr handle = IntPtr.Zero;

		~LocalMemory() {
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

			// LocalFree returns NULL on success; any other result throws and leaves the handle
			// owned.
			if (Kernel32.LocalFree(handle) != IntPtr.Zero)
				WinError.ThrowWin32Exception();

			// 成功したら
			handle = IntPtr.Zero;
		}

		/// <summary>LocalAllocでメモリを割り当てる
		/// 既に確保されているハンドルは上書きされてしまうので注意してください</summary>
		/// <param name="size">割り当てるメモリのバイト数</param>
		public void Alloc(uint size) {
			Release();

			handle = Kernel32.LocalAlloc(LMEM.MOVEABLE, size);
			if (handle == IntPtr.Zero)
				WinError.ThrowWin32Exception();
		}

		/// <summary>ローカルメモリをAllocし、unsigned intを格納する</summary>
		/// @param value 格納する値
		/// @attention 確保したメモリがロックされる
		public void AllocUint(uint value) {
			Alloc(4);
			// Locking yields the writable address of the moveable block; the locker is disposed
			// after the four bytes are written.
			using (LocalLocker locker = new LocalLocker()) {
				IntPtr pointer = locker.Lock(handle);
				if (pointer == IntPtr.Zero)
					WinError.ThrowWin32Exception();

				Memory.WriteUint(pointer, value);
			}
		}

		/// <summary>現在確保しているメモリのサイズ</summary>
		public uint Length { get { return Kernel32.LocalSize(handle); } }

		/// <summary>HLOCAL</summary>
		public IntPtr Handle { get { return handle; } }

		/// <summary>既存のハンドルと置き換える
		/// ※以前のハンドルは解放されます。</summary>
		/// @param handle pinvok経由で得たものでなければ、「ハンドルを閉じる」が正しく動かない。
		public void Attach(IntPtr handle) {
			// The attached handle will later be passed to LocalFree, so it must be one that
			// LocalFree accepts.
			Release();
			this.handle = handle;
		}

		/// <summary>ハンドルを解放しないようにして、渡す</summary>
		public IntPtr Detach() {
			IntPtr tmp = handle;
			handle = IntPtr.Zero;
			return tmp;
		}
	}
}

/*
 * Wraps a shell IEnumIDList and returns one item ID list per Next call until the enumerator
 * reports no more. Dispose hands it to ComUtil.Release.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO {

	#region EnumIDList

	public	class	EnumIDList : IDisposable {

		#region ライフ サイクル

		public EnumIDList(IEnumIDList p) {
			this.p = p;
		}
		#endregion

		#region Identify

		private	IEnumIDList		p;
		#endregion

		#region メソッド

		public void Dispose() {
			ComUtil.Release(ref p);
		}
		#endregion

		#region  Content

		public ItemIDList Next() {
			if (p == null)
				return null;

			int size = Marshal.SizeOf(typeof(IntPtr));
			// A pointer-sized CoTaskMem slot receives the fetched pidl. The slot is freed in
			// finally, but the pidl read from it is passed on to ItemIDList.FromPtr.
			IntPtr pidlIn = Marshal.AllocCoTaskMem(size);
			try {
				int fetched;
				int ret = p.Next(1, pidlIn, out fetched);
				if (ret < 0)
					Marshal.ThrowExceptionForHR(ret);

				// A negative HRESULT throws. Any other nonzero code, such as S_FALSE at the end of
				// the list, yields null.
				if (ret != 0)
					return null;
				IntPtr pidl = Marshal.ReadIntPtr(pidlIn);

				return ItemIDList.FromPtr(pidl);
			}
			finally {
				Marshal.FreeCoTaskMem(pidlIn);
			}
		}
		#endregion
	}
	#endregion
}

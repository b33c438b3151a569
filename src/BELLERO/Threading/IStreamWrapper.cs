using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace BELLERO.Threading {
	/// <summary>
	/// Hands a .NET stream to native code as a read-only COM IStream. The stream is shared, not
	/// owned: disposing it stays with the caller.
	/// </summary>
	public class IStreamWrapper : IStream {
		protected Stream stream;

		public IStreamWrapper(Stream s) {
			stream = s;
		}

		/// <summary>
		/// Reads until cb bytes or the end, since IStream reports a short count only at the end.
		/// </summary>
		public void Read(byte[] pv, int cb, IntPtr pcbRead) {
			int total = 0;
			while (total < cb) {
				int n = stream.Read(pv, total, cb - total);
				if (n <= 0) {
					break;
				}
				total += n;
			}
			if (pcbRead != IntPtr.Zero) {
				Marshal.WriteInt32(pcbRead, total);
			}
		}

		/// <summary>
		/// dwOrigin is STREAM_SEEK_SET, CUR or END, which are 0, 1 and 2 like SeekOrigin.
		/// </summary>
		public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition) {
			long pos = stream.Seek(dlibMove, (SeekOrigin)dwOrigin);
			if (plibNewPosition != IntPtr.Zero) {
				Marshal.WriteInt64(plibNewPosition, pos);
			}
		}

		public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag) {
			pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
			pstatstg.type = 2; // STGTY_STREAM
			pstatstg.cbSize = stream.Length;
		}

		public void Write(byte[] pv, int cb, IntPtr pcbWritten) { throw new NotSupportedException(); }
		public void SetSize(long libNewSize) { throw new NotSupportedException(); }
		public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten) { throw new NotSupportedException(); }
		public void Commit(int grfCommitFlags) { throw new NotSupportedException(); }
		public void Revert() { throw new NotSupportedException(); }
		public void LockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
		public void UnlockRegion(long libOffset, long cb, int dwLockType) { throw new NotSupportedException(); }
		public void Clone(out IStream ppstm) { throw new NotSupportedException(); }
	}
}

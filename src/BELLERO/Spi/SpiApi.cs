/*
 * Interop layout for archive entry records and memory-source or memory-destination flags. Pack = 1
 * leaves no padding between fields. The ByValTStr strings are inline character arrays of 8 and
 * 200.
 */
using System.Runtime.InteropServices;

namespace BELLERO.Spi
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct FileInfo
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
		public string method;
		public uint position;
		public uint compsize;
		public uint filesize;
		public uint timestamp;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
		public string path;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)]
		public string filename;
		public uint crc;
	}

	public enum InputFlag : uint
	{
		MemorySrc = 0x0001,
		MemoryDst = 0x0100
	}
}

using System;
using System.Runtime.InteropServices;
using System.Text;

namespace BELLERO.Spi
{
	/// <summary>
	/// Return codes of the plug-in entry points.
	/// </summary>
	public enum SusieError : int
	{
		NoError = 0,
	}

	/// <summary>
	/// The plug-in's own PictureInfo record (packed to 1 byte); hInfo is a HLOCAL of text or null.
	/// PictureInfo is the managed copy made from it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct _PictureInfo
	{
		public int left;
		public int top;
		public int width;
		public int height;
		public ushort x_density;
		public ushort y_density;
		public short colorDepth;
		public IntPtr hInfo;
	}

	// The entry points a plug-in exports; all are stdcall with ANSI strings.

	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int GetPluginInfoHandler(int infono, StringBuilder buf, int buflen);

	/// <summary>
	/// dw is the head of the file (at least 2 KB).
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int IsSupportedHandler(string filename, byte[] dw);

	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int GetPictureInfoHandler(byte[] buf, int len, InputFlag flag, out _PictureInfo lpInfo);

	/// <summary>
	/// pHBInfo and pHBm receive HLOCALs of the BITMAPINFO and of the pixel bits.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int GetPictureHandler(byte[] buf, int len, InputFlag flag, out IntPtr pHBInfo, out IntPtr pHBm,
		ProgressCallback lpPrgressCallback, int lData);

	/// <summary>
	/// lphInf receives a HLOCAL array of FileInfo ended by a record whose first byte is 0.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int GetArchiveInfoHandler(StringBuilder buf, int len, InputFlag flag, out IntPtr lphInf);

	/// <summary>
	/// len is the file's position in the archive; with InputFlag.MemoryDst, dest receives a HLOCAL.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Ansi)]
	public delegate int GetFileHandler(StringBuilder src, int len, out IntPtr dest, InputFlag flag,
		ProgressCallback prgressCallback, int lData);

	/// <summary>
	/// Called by the plug-in while it works; a non-zero return stops it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	public delegate int ProgressCallback(int nNum, int nDenom, int lData);
}

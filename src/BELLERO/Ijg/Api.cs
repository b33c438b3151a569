/*
 * Declares P/Invoke entry points into a native JPEG library that works on an opaque handle.
 * IjgFromStream creates the handle over a COM stream, and each other call takes that handle. With
 * PreserveSig false, a failing HRESULT from any call is thrown as a .NET exception.
 */
using System;
using System.Runtime.InteropServices;

namespace BELLERO.Ijg
{
	public static class Api
	{
		[DllImport("BelleroIjg.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = false)]
		public static extern void IjgFromStream(out nint handle, System.Runtime.InteropServices.ComTypes.IStream pStream);

		[DllImport("BelleroIjg.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = false)]
		public static extern void IjgClose(nint handle);

		[DllImport("BelleroIjg.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = false)]
		public static extern void IjgBegin(nint handle, int denom, out int width, out int height, out int pixelBytes);
		
		/// <summary>
		/// SizeParamIndex 3 makes the marshaller take the array length from cbBuffer, the
		/// zero-based fourth parameter, so cbBuffer must not exceed pBuffer.Length.
		/// </summary>
		[DllImport("BelleroIjg.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = false)]
		public static extern void IjgReadLines(nint handle, int lines, uint cbStride, uint cbBuffer, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] pBuffer);

		[DllImport("BelleroIjg.dll", CallingConvention = CallingConvention.Cdecl, PreserveSig = false)]
		public static extern void IjgEnd(nint handle);
		
	}
}

/*
 * Returns the native instance handle of the entry assembly by passing the first of its modules to
 * Marshal.GetHINSTANCE.
 */
using System;
using System.Windows.Forms;

using System.Reflection;
using System.Runtime.InteropServices;
using NBT = System.Reflection.BindingFlags;

namespace BELLERO{
public static class ApiUtil{
	//インスタンスハンドラを取得
	public static IntPtr GetInstanceHandle()
	{
		Module[] m = Assembly.GetEntryAssembly().GetModules();
		return Marshal.GetHINSTANCE(m[0]);
	}
} // class ApiUtil
} // namespace

using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using BELLERO;

namespace BELLERO {
	/// <summary>
	/// Raw Shell32 ITEMIDLIST functions. Lists returned by ILClone, ILCloneFirst, ILCombine,
	/// ILAppendID and ILCreateFromPathW are new allocations that must be released with ILFree;
	/// ILFindChild, ILFindLastID and ILGetNext return pointers into their argument and must not be
	/// freed.
	/// </summary>
	public class ShellApiIL {
		/// Return Type: LPITEMIDLIST
		///pidl: LPCITEMIDLIST
		///pmkid: LPCITEMIDLIST
		///fAppend: BOOL->int
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILAppendID")]
		public static extern System.IntPtr ILAppendID(System.IntPtr pidl, System.IntPtr pmkid, bool fAppend);
		
		/// Return Type: LPITEMIDLIST
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILClone")]
		public static extern System.IntPtr ILClone(System.IntPtr pidl);
		
		/// Return Type: LPITEMIDLIST
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILCloneFirst")]
		public static extern System.IntPtr ILCloneFirst(System.IntPtr pidl);
		
		/// Return Type: LPITEMIDLIST
		///pidl1: LPCITEMIDLIST
		///pidl2: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILCombine")]
		public static extern System.IntPtr ILCombine(System.IntPtr pidl1, System.IntPtr pidl2);
		
		/// Return Type: LPITEMIDLIST
		///pwszPath: LPCWSTR->WCHAR*
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILCreateFromPathW")]
		public static extern System.IntPtr ILCreateFromPathW([In()] [MarshalAs(UnmanagedType.LPWStr)] string pwszPath);
		
		/// Return Type: LPITEMIDLIST
		///pidlParent: LPCITEMIDLIST
		///pidlChild: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILFindChild")]
		public static extern System.IntPtr ILFindChild(System.IntPtr pidlParent, System.IntPtr pidlChild);
		
		/// Return Type: LPITEMIDLIST
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILFindLastID")]
		public static extern System.IntPtr ILFindLastID(System.IntPtr pidl);
		
		/// Return Type: void
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILFree")]
		public static extern void ILFree(System.IntPtr pidl);
		
		/// Return Type: LPITEMIDLIST
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILGetNext")]
		public static extern System.IntPtr ILGetNext(System.IntPtr pidl);
		
		/// Return Type: UINT->unsigned int
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILGetSize")]
		public static extern uint ILGetSize(System.IntPtr pidl);
		
		/// Return Type: BOOL->int
		///pidl1: LPCITEMIDLIST
		///pidl2: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILIsEqual")]
		public static extern bool ILIsEqual(System.IntPtr pidl1, System.IntPtr pidl2);
		
		/// Return Type: BOOL->int
		///pidlParent: LPCITEMIDLIST
		///pidlBelow: LPCITEMIDLIST
		///fImmediate: BOOL->int
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILIsParent")]
		public static extern bool ILIsParent(System.IntPtr pidlParent, System.IntPtr pidlBelow, bool fImmediate);
		
		/// Return Type: BOOL->int
		///pidl: LPCITEMIDLIST
		[DllImportAttribute("Shell32.DLL", EntryPoint = "ILRemoveLastID")]
		public static extern bool ILRemoveLastID(System.IntPtr pidl);
	}
}

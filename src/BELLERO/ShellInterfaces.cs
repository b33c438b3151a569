using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;

namespace BELLERO {
	/// <summary>
	/// The shell's folder object. The methods keep the native vtable order (BindToStorage and
	/// CreateViewObject only hold their slots) and return the HRESULT.
	/// </summary>
	[ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellFolder {
		[PreserveSig]
		int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
			ref uint pchEaten, out IntPtr ppidl, ref SFGAO pdwAttributes);
		[PreserveSig]
		int EnumObjects(IntPtr hwnd, int grfFlags, out IEnumIDList ppenumIDList);
		[PreserveSig]
		int BindToObject(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, out IShellFolder ppv);
		[PreserveSig]
		int BindToStorage(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, out IntPtr ppv);
		[PreserveSig]
		int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
		[PreserveSig]
		int CreateViewObject(IntPtr hwndOwner, [In] ref Guid riid, out IntPtr ppv);
		[PreserveSig]
		int GetAttributesOf(uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl,
			ref SFGAO rgfInOut);
		[PreserveSig]
		int GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl,
			[In] ref Guid riid, ref uint rgfReserved, out IntPtr ppv);
		[PreserveSig]
		int GetDisplayNameOf(IntPtr pidl, SHGDN uFlags, IntPtr lpName);
		[PreserveSig]
		int SetNameOf(IntPtr hwnd, IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] string pszName,
			SHGDN uFlags, out IntPtr ppidlOut);
	}

	/// <summary>
	/// Enumerator of a folder's children; Next returns S_FALSE (1) at the end.
	/// </summary>
	[ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IEnumIDList {
		[PreserveSig]
		int Next(int celt, IntPtr rgelt, out int pceltFetched);
	}

	/// <summary>
	/// The COM drop target a shell folder hands out through GetUIObjectOf (not the WinForms one).
	/// </summary>
	[ComImport, Guid("00000122-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDropTarget {
		void DragEnter([In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObj, uint grfKeyState, POINTL pt, ref uint pdwEffect);
		void DragOver(uint grfKeyState, POINTL pt, ref uint pdwEffect);
		void DragLeave();
		void Drop([In, MarshalAs(UnmanagedType.Interface)] IDataObject pDataObj, uint grfKeyState, POINTL pt, ref uint pdwEffect);
	}

	/// <summary>
	/// A shell link (.lnk); the object also implements IPersistFile. The methods the code doesn't
	/// call only hold their vtable slots.
	/// </summary>
	[ComImport, Guid("000214F9-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IShellLinkW {
		void GetPath([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszFile, int cch, IntPtr pfd, uint fFlags);
		void GetIDList(out IntPtr ppidl);
		void SetIDList(IntPtr pidl);
		void GetDescription(IntPtr pszName, int cch);
		void SetDescription(IntPtr pszName);
		void GetWorkingDirectory(IntPtr pszDir, int cch);
		void SetWorkingDirectory(IntPtr pszDir);
		void GetArguments([Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszArgs, int cch);
		void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string pszArgs);
		void GetHotkey(out ushort pwHotkey);
		void SetHotkey(ushort wHotkey);
		void GetShowCmd(out int piShowCmd);
		void SetShowCmd(int iShowCmd);
		void GetIconLocation(IntPtr pszIconPath, int cch, out int piIcon);
		void SetIconLocation(IntPtr pszIconPath, int iIcon);
		void SetRelativePath(IntPtr pszPathRel, uint dwReserved);
		void Resolve(IntPtr hwnd, uint fFlags);
		void SetPath([MarshalAs(UnmanagedType.LPWStr)] string pszFile);
	}

	/// <summary>
	/// CLSID_ShellLink.
	/// </summary>
	[ComImport, Guid("00021401-0000-0000-C000-000000000046")]
	public class ComShellLink {
	}

	/// <summary>
	/// The URL of an Internet shortcut (.url); the object also implements IPersistFile.
	/// </summary>
	[ComImport, Guid("CABB0DA0-DA57-11CF-9974-0020AFD79762"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IUniformResourceLocatorW {
		void SetURL([MarshalAs(UnmanagedType.LPWStr)] string pcszURL, uint dwInFlags);
		void GetURL([MarshalAs(UnmanagedType.LPWStr)] out string ppszURL);
	}

	/// <summary>
	/// CLSID_InternetShortcut.
	/// </summary>
	[ComImport, Guid("FBF23B40-E3F0-101B-8488-00AA003E56F8")]
	public class ComInternetShortcut {
	}

	/// <summary>
	/// AD_APPLY_* flags of IActiveDesktop.ApplyChanges; ALL is SAVE | HTMLGEN | REFRESH.
	/// </summary>
	[Flags]
	public enum AD_APPLY : uint {
		ALL = 0x00000007,
	}

	/// <summary>
	/// The Active Desktop object (CLSID_ActiveDesktop); GetWallpaper only holds its vtable slot.
	/// </summary>
	[ComImport, Guid("F490EB00-1240-11D1-9888-006097DEACF9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IActiveDesktop {
		[PreserveSig]
		int ApplyChanges(AD_APPLY dwFlags);
		[PreserveSig]
		int GetWallpaper(IntPtr pwszWallpaper, uint cchWallpaper, uint dwFlags);
		[PreserveSig]
		int SetWallpaper([MarshalAs(UnmanagedType.LPWStr)] string pwszWallpaper, int dwReserved);
	}

	/// <summary>
	/// The level whose default association is asked (Vista and later).
	/// </summary>
	public enum ASSOCIATIONLEVEL : int {
		EFFECTIVE = 1,
	}

	/// <summary>
	/// What kind of association the query string names.
	/// </summary>
	public enum ASSOCIATIONTYPE : int {
		FILEEXTENSION = 0,
	}

	/// <summary>
	/// Default-program associations (Vista and later); QueryCurrentDefault and QueryAppIsDefaultAll
	/// only hold their vtable slots.
	/// </summary>
	[ComImport, Guid("4E530B0A-E611-4C77-A3AC-9031D022281B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IApplicationAssociationRegistration {
		void QueryCurrentDefault(IntPtr pszQuery, ASSOCIATIONTYPE atQueryType, ASSOCIATIONLEVEL alQueryLevel, out IntPtr ppszAssociation);
		void QueryAppIsDefault([MarshalAs(UnmanagedType.LPWStr)] string pszQuery, ASSOCIATIONTYPE atQueryType,
			ASSOCIATIONLEVEL alQueryLevel, [MarshalAs(UnmanagedType.LPWStr)] string pszAppRegistryName,
			[MarshalAs(UnmanagedType.Bool)] out bool pfDefault);
		void QueryAppIsDefaultAll(ASSOCIATIONLEVEL alQueryLevel, IntPtr pszAppRegistryName, out int pfDefault);
		void SetAppAsDefault([MarshalAs(UnmanagedType.LPWStr)] string pszAppRegistryName,
			[MarshalAs(UnmanagedType.LPWStr)] string pszSet, ASSOCIATIONTYPE atSetType);
	}

	/// <summary>
	/// CLSID_ApplicationAssociationRegistration.
	/// </summary>
	[ComImport, Guid("591209C7-767B-42B2-9FBA-44EE4615F2C7")]
	public class ComApplicationAssociationRegistration {
	}

	/// <summary>
	/// The control panel's "Set program associations" page (Vista and later).
	/// </summary>
	[ComImport, Guid("1F76A169-F994-40AC-8FC8-0959E8874710"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IApplicationAssociationRegistrationUI {
		void LaunchAdvancedAssociationUI([MarshalAs(UnmanagedType.LPWStr)] string pszAppRegName);
	}

	/// <summary>
	/// CLSID_ApplicationAssociationRegistrationUI.
	/// </summary>
	[ComImport, Guid("1968106D-F3B5-44CF-890E-116FCB9ECEF1")]
	public class ComApplicationAssociationRegistrationUI {
	}
}

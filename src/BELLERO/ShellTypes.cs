using System;
using System.Runtime.InteropServices;

namespace BELLERO {
	/// <summary>
	/// SFGAO_* item attributes asked of and answered by IShellFolder.GetAttributesOf.
	/// </summary>
	[Flags]
	public enum SFGAO : uint {
		NONE            = 0,
		DROPTARGET      = 0x00000100,
		LINK            = 0x00010000,
		SHARE           = 0x00020000,
		HIDDEN          = 0x00080000,
		STREAM          = 0x00400000,
		FILESYSANCESTOR = 0x10000000,
		FILESYSTEM      = 0x40000000,
	}

	/// <summary>
	/// SHGDN_* name forms for IShellFolder.GetDisplayNameOf/SetNameOf; INFOLDER and FOREDITING or
	/// FORPARSING combine.
	/// </summary>
	[Flags]
	public enum SHGDN : uint {
		NORMAL     = 0,
		INFOLDER   = 0x0001,
		FOREDITING = 0x1000,
		FORPARSING = 0x8000,
	}

	/// <summary>
	/// SHGFI_* flags of SHGetFileInfo.
	/// </summary>
	[Flags]
	public enum SHGFI : uint {
		SMALLICON         = 0x000001,
		OPENICON          = 0x000002,
		PIDL              = 0x000008,
		USEFILEATTRIBUTES = 0x000010,
		SYSICONINDEX      = 0x004000,
	}

	/// <summary>
	/// SHCONTF_* flags of IShellFolder.EnumObjects: which children are listed.
	/// </summary>
	[Flags]
	public enum SHCONTF : uint {
		FOLDERS       = 0x0020,
		NONFOLDERS    = 0x0040,
		INCLUDEHIDDEN = 0x0080,
	}

	/// <summary>
	/// SHCNE_* event ids of SHChangeNotify.
	/// </summary>
	[Flags]
	public enum SHCNE : uint {
		ASSOCCHANGED = 0x08000000,
	}

	/// <summary>
	/// SHCNF_* flags of SHChangeNotify: how dwItem1 and dwItem2 are given.
	/// </summary>
	[Flags]
	public enum SHCNF : uint {
		IDLIST = 0x0000,
	}

	/// <summary>
	/// CSIDL_* special folder ids of SHGetFolderLocation/SHGetFolderPath.
	/// </summary>
	public enum CSIDL : int {
		DESKTOP    = 0x0000,
		PERSONAL   = 0x0005,
		MYPICTURES = 0x0027,
	}

	/// <summary>
	/// FILE_ATTRIBUTE_* bits, as SHGetFileInfo takes them with SHGFI.USEFILEATTRIBUTES.
	/// </summary>
	[Flags]
	public enum FILE_ATTRIBUTE : uint {
		DIRECTORY = 0x00000010,
		NORMAL    = 0x00000080,
	}

	/// <summary>
	/// FO_* operations of SHFileOperation (SHFILEOPSTRUCT.wFunc).
	/// </summary>
	public enum FO : uint {
		MOVE   = 0x0001,
		COPY   = 0x0002,
		DELETE = 0x0003,
		RENAME = 0x0004,
	}

	/// <summary>
	/// FOF_* flags of SHFileOperation; the native field is a WORD.
	/// </summary>
	[Flags]
	public enum FOF : ushort {
		RENAMEONCOLLISION = 0x0008,
		ALLOWUNDO         = 0x0040,
		NOERRORUI         = 0x0400,
	}

	/// <summary>
	/// STRRET.uType: which member of the STRRET union holds the name.
	/// </summary>
	public enum STRRET_TYPE : uint {
		WSTR = 0x0000,
	}

	/// <summary>
	/// SHGetFileInfo's result. The declarations in ShellApi bind to the ANSI entry, so the names are
	/// ANSI fixed-size strings.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct SHFILEINFO {
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = ShellApi.MAX_PATH)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	}

	/// <summary>
	/// SHFileOperation's argument. pFrom and pTo are double-null-terminated lists of paths.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct SHFILEOPSTRUCT {
		public IntPtr hwnd;
		public FO wFunc;
		public IntPtr pFrom;
		public IntPtr pTo;
		public FOF fFlags;
		[MarshalAs(UnmanagedType.Bool)]
		public bool fAnyOperationsAborted;
		public IntPtr hNameMappings;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string lpszProgressTitle;
	}

	/// <summary>
	/// SHBrowseForFolder's argument.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct BROWSEINFO {
		public IntPtr hwndOwner;
		public IntPtr pidlRoot;
		public IntPtr pszDisplayName;
		[MarshalAs(UnmanagedType.LPWStr)]
		public string lpszTitle;
		public uint ulFlags;
		public IntPtr lpfn;
		public IntPtr lParam;
		public int iImage;
	}

	/// <summary>
	/// Interface ids passed to IShellFolder.BindToObject/GetUIObjectOf and SHBindToParent.
	/// </summary>
	public static class ShellGUIDs {
		public static readonly Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
		public static readonly Guid IID_IDropTarget = new Guid("00000122-0000-0000-C000-000000000046");
		public static readonly Guid IID_IDataObject = new Guid("0000010E-0000-0000-C000-000000000046");
	}
}

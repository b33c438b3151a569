/*
 * Declares interop types that name Win32 values. They cover tree-view item masks and states, the
 * TVITEM record those flags fill, layered-window update and extended-window-style flags, a side
 * enumeration and a two-field wallpaper option record. Nothing here calls native code; the types
 * only give names and layouts to values passed elsewhere.
 */
using System;

namespace BELLERO
{
	public enum Side
	{
		Left,
		Top,
		Right,
		Bottom
	}

	[Flags]
	public enum TVIF : uint
	{
		TEXT              = 0x0001,
		IMAGE             = 0x0002,
		PARAM             = 0x0004,
		STATE             = 0x0008,
		HANDLE            = 0x0010,
		SELECTEDIMAGE     = 0x0020,
		CHILDREN          = 0x0040,
		INTEGRAL          = 0x0080,
		STATEEX           = 0x0100,
		EXPANDEDIMAGE     = 0x0200,
	}

	[Flags]
	public enum TVIS : uint
	{
		SELECTED          = 0x0002,    
		CUT               = 0x0004,
		DROPHILITED       = 0x0008,
		BOLD              = 0x0010,
		EXPANDED          = 0x0020,
		EXPANDEDONCE      = 0x0040,
		EXPANDPARTIAL     = 0x0080,
		OVERLAYMASK       = 0x0F00,    
		STATEIMAGEMASK    = 0xF000,
	}

	/// <summary>
	/// The fields must keep this order, because struct layout defaults to sequential and must match
	/// the native item record. mask tells which later fields are meaningful, and stateMask tells
	/// which bits of state to read or change.
	/// </summary>
	internal struct TVITEM
	{
		public TVIF mask;
		public nint hItem;
		public TVIS  state;
		public TVIS  stateMask;
		public nint pszText;
		public int   cchTextMax;
		public int   iImage;
		public int   iSelectedImage;
		public int   cChildren;
		public nint lParam;
	}

	[Flags]
	public enum TVSIL : uint
	{
		NORMAL = 0,
		STATE  = 2
	}

	[Flags]
	public enum ULW : uint
	{
		COLORKEY = 0x00000001,
		ALPHA    = 0x00000002,
		OPAQUE   = 0x00000004,
		EX_NORESIZE   = 0x00000008
	}
	
	[Flags]
	public enum WS_EX : uint
	{
		TRANSPARENT = 0x00000020,
		TOOLWINDOW = 0x00000080,
		LAYERED = 0x00080000,
		NOACTIVATE = 0x08000000
	}

	/// <summary>
	/// 壁紙表示オプション構造体
	/// </summary>
	public struct WALLPAPEROPT
	{
		/// <summary>
		/// dwSize				 typedef struct _wallpaperopt{
		/// UINT dwSize;		 構造体サイズ
		/// </summary>
		public uint dwSize;

		/// <summary>
		/// dwStyle				 UINT dwStyle;		 スタイル
		/// </summary>
		public uint dwStyle;
	}
}

using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Drawing;

namespace BELLERO {
  [StructLayout(LayoutKind.Sequential)]
  public struct POINTL {
    public int x;
    public int y;
    public POINTL(int x, int y) { this.x = x; this.y = y; }
  }

  /// <summary>
  /// シェルのAPI
  /// </summary>
  public class ShellApi {
    public const int S_OK = 0;
    public const int MAX_PATH = 260;
    /// <summary>
    /// STRRET is a 4-byte type field followed by a pointer-aligned union of MAX_PATH bytes: on 64-bit the union
    /// sits at offset 8 and is padded to 264, giving 272 (32-bit needs only 264).
    /// </summary>
    public const int STRRET_SIZE = 272; // 8 + MAX_PATH rounded up to 8

    /// <summary>
    /// SHGetFolderLocation
    /// </summary>
    /// <param name="hwndOwner">HWND_DESKTOP</param>
    /// <param name="nFolder">CSIDL_DESKTOP</param>
    /// <param name="hToken">0</param>
    /// <param name="dwReserved">0</param>
    /// <param name="ppidl">Result</param>
    /// <returns>成功:NOERROR , 失敗:エラーコード</returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHGetFolderLocation(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwReserved, out IntPtr ppidl);


    /// <summary>
    /// SHGetPathFromIDList
    /// </summary>
    /// <param name="pidl"></param>
    /// <param name="pszPath"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern bool SHGetPathFromIDList(IntPtr pidl, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszPath);

    /// <summary>
    /// SHGetFolderPath
    /// </summary>
    /// <param name="hwndOwner">HWND_DESKTOP</param>
    /// <param name="nFolder">フォルダ</param>
    /// <param name="hToken">0</param>
    /// <param name="dwFlags">SHGFP_TYPE_CURRENT</param>
    /// <param name="pszPath">Result</param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszPath);

    /// <summary>
    /// SHParseDisplayName
    /// </summary>
    /// <param name="pszName">表示名</param>
    /// <param name="pbc">null</param>
    /// <param name="ppidl">出力（親フォルダからの相対アドレス）R</param>
    /// <param name="sfgaoIn">0</param>
    /// <param name="psfgaoOut">出力(null)</param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHParseDisplayName([MarshalAs(UnmanagedType.LPWStr)] string pszName, IntPtr pbc, out IntPtr ppidl, SFGAO sfgaoIn, out SFGAO psfgaoOut);

    /// <summary>
    /// SHGetDesktopFolder
    /// </summary>
    /// <param name="ppv">出力(インターフェイスポインタ)</param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHGetDesktopFolder(
    [MarshalAs(UnmanagedType.Interface)]
	out IShellFolder ppv
    );

    /// <summary>
    /// SHBindToParent
    /// </summary>
    /// <param name="pidl">絶対アドレス</param>
    /// <param name="riid">マジョリティなIIDのどれか</param>
    /// <param name="ppv">親フォルダのインターフェイスを返すポインタ</param>
    /// <param name="ppidlLast">最後の子アドレスを示すポインタを返す</param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHBindToParent(
    IntPtr pidl,
    [MarshalAs(UnmanagedType.LPStruct)]
    Guid riid,
    [MarshalAs(UnmanagedType.Interface)]
    out IShellFolder ppv,
    out IntPtr ppidlLast);

    /// <summary>
    /// STRRET構造体をマネージ側で直接処理できるようにする
    /// </summary>
    /// <param name="pstr">STRRETのポインタ</param>
    /// <param name="pidl">名前を生成するアイテムのIDリスト</param>
    /// <param name="pbstr">Result(文字列)</param>
    /// <returns></returns>
    [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
    public static extern int StrRetToBSTR(
    IntPtr pstr,
    IntPtr pidl,
    [MarshalAs(UnmanagedType.BStr)]
    out string pbstr);

    /// <summary>
    /// StrRetToBuf
    /// </summary>
    /// <param name="pstr">STRRETのポインタ</param>
    /// <param name="pidl">名前を生成するアイテムのIDリスト</param>
    /// <param name="pszBuf">Result(文字列)</param>
    /// <param name="cchBuf">pszBufの文字数(260)</param>
    /// <returns></returns>
    [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
    public static extern int StrRetToBuf(
    IntPtr pstr,
    IntPtr pidl,
    [MarshalAs(UnmanagedType.LPWStr)]
    StringBuilder pszBuf,
    uint cchBuf);

    /// <summary>
    /// SHBrowseForFolder
    /// </summary>
    /// <param name="lbpi"></param>
    /// <returns>結果アドレス</returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr SHBrowseForFolder(ref BROWSEINFO lbpi);

    /// <summary>
    /// SHGetFileInfo
    /// </summary>
    /// <param name="pidl"></param>
    /// <param name="dwFileAttributes"></param>
    /// <param name="psfi"></param>
    /// <param name="cbSizeFileInfo"></param>
    /// <param name="uFlags"></param>
    /// <returns></returns>
    [DllImport("shell32.dll")]
    public static extern IntPtr SHGetFileInfo(
        IntPtr pidl,
        FILE_ATTRIBUTE dwFileAttributes,
        ref SHFILEINFO psfi,
        uint cbSizeFileInfo, SHGFI uFlags
        );

    /// <summary>
    /// /SHGetFileInfo
    /// </summary>
    /// <param name="path"></param>
    /// <param name="dwFileAttributes"></param>
    /// <param name="psfi"></param>
    /// <param name="cbSizeFileInfo"></param>
    /// <param name="uFlags"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Ansi)]
    public static extern IntPtr SHGetFileInfo(
        string path,
        FILE_ATTRIBUTE dwFileAttributes,
        ref SHFILEINFO psfi,
        uint cbSizeFileInfo, SHGFI uFlags
        );



    /// <summary>
    /// SHGetRealIDL
    /// </summary>
    /// <param name="psf"></param>
    /// <param name="pidlSimple"></param>
    /// <param name="ppidlReal"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHGetRealIDL(IShellFolder psf, IntPtr pidlSimple, out IntPtr ppidlReal);

    /// <summary>
    /// SHSimpleIDListFromPath
    /// </summary>
    /// <param name="pszPath"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr SHSimpleIDListFromPath(string pszPath);

    /// <summary>
    /// CreateBindCtx
    /// </summary>
    /// <param name="reserved"></param>
    /// <param name="ppbc"></param>
    /// <returns></returns>
    [DllImport("ole32.dll")]
    public static extern int CreateBindCtx(uint reserved, out IBindCtx ppbc);

    /// <summary>
    /// そのものズバリ{作成/名前変更/削除/移動/コピーなど}
    /// </summary>
    /// <param name="lpFileOp"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

    /// <summary>
    /// ShellExecute
    /// </summary>
    /// <param name="hwnd"></param>
    /// <param name="lpFile"></param>
    /// <param name="lpParameters"></param>
    /// <param name="lpDirectory"></param>
    /// <param name="nShowCmd"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr ShellExecute(IntPtr hwnd,
        string lpOperation, string lpFile, string lpParameters, string lpDirectory, SHOW nShowCmd);

    /// <summary>
    /// ExtractAssociatedIcon
    /// </summary>
    /// <param name="hInst"></param>
    /// <param name="lpIconPath"></param>
    /// <param name="lpiIcon"></param>
    /// <returns></returns>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, String lpIconPath, out ushort lpiIcon);

    /// <summary>
    /// SHChangeNotify
    /// </summary>
    /// <param name="wEventId"></param>
    /// <param name="uFlags"></param>
    /// <param name="dwItem1"></param>
    /// <param name="dwItem2"></param>
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern void SHChangeNotify(SHCNE wEventId, SHCNF uFlags, IntPtr dwItem1, IntPtr dwItem2);


    //------------------------------------------ 

    /// <summary>
    /// STRRET構造体を作る
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static IntPtr AllocStrRet(STRRET_TYPE type) {
      // Only the type field is written and the union is left as allocated; the caller owns the
      // memory and must free it with Marshal.FreeCoTaskMem.
      IntPtr pstr = Marshal.AllocCoTaskMem(STRRET_SIZE);
      Marshal.WriteInt32(pstr, (int)type);
      return pstr;
    }

    /// <summary>
    /// STRRET型の文字列を.NET文字列にする
    /// </summary>
    /// <param name="pstr"></param>
    /// <param name="pidl"></param>
    /// <returns></returns>
    public static string StrRetToString(IntPtr pstr, IntPtr pidl) {
      // Capacity STRRET_SIZE is passed as the character count, so the buffer holds at least MAX_PATH
      // characters.
      StringBuilder sb = new StringBuilder(STRRET_SIZE);

      // StrRetToBuf frees the string held inside a STRRET of type OLESTR, so the same STRRET must
      // not be converted twice.
      int hr = StrRetToBuf(pstr, pidl, sb, (uint)sb.Capacity);
      if (hr != 0) Marshal.ThrowExceptionForHR(hr);

      return sb.ToString();
    }

    /// <summary>
    /// HRESULT値からCOM固有の16ビットコードを取り出す
    /// </summary>
    /// <param name="hr"></param>
    /// <returns></returns>
    public static short GetHResultCode(int hr) {
      // Keeps the low 16 bits. Example: 0x80070005 gives 5.
      hr = hr & 0xFFFF;
      return (short)hr;
    }

    /// <summary>
    /// SHGetFileInfo()のオーバーロード
    /// </summary>
    /// <param name="pidl"></param>
    /// <param name="attr"></param>
    /// <param name="info"></param>
    /// <param name="flags"></param>
    /// <returns></returns>
    public static IntPtr SHGetFileInfo(IntPtr pidl, FILE_ATTRIBUTE attr, ref SHFILEINFO info, SHGFI flags) {
      // Fills in cbSizeFileInfo from the struct size so callers cannot pass a mismatched size.
      return SHGetFileInfo(pidl, attr, ref info, (uint)Marshal.SizeOf(info), flags);
    }

    /// <summary>
    /// SHGetFileInfo()のオーバーロード
    /// </summary>
    /// <param name="path"></param>
    /// <param name="attr"></param>
    /// <param name="info"></param>
    /// <param name="flags"></param>
    /// <returns></returns>
    public static IntPtr SHGetFileInfo(string path, FILE_ATTRIBUTE attr, ref SHFILEINFO info, SHGFI flags) {
      // This overload binds to the ANSI entry, so SHFILEINFO must use the matching layout.
      return SHGetFileInfo(path, attr, ref info, (uint)Marshal.SizeOf(info), flags);
    }

    /// <summary>
    /// ファイルに結合しているアイコンを取得
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static Icon ExtractAssociatedIcon(string path) {
      // If the call fails the handle is zero; Icon.FromHandle then throws, and finally has nothing
      // to release.
      IntPtr hInstance = ApiUtil.GetInstanceHandle();
      ushort iicon;
      IntPtr smallIcon = ExtractAssociatedIcon(hInstance, path, out iicon);

      try {
        // smallIconのIconをCloneして、WinApi.DestroyIcon(smallIcon)しないと
        // アイコンの情報が壊れて表示がバグる
        Icon icon = Icon.FromHandle(smallIcon);
        Icon result = (icon.Clone() as Icon);
        WinApi.DestroyIcon(smallIcon);
        // Zeroed after being destroyed so finally does not destroy it a second time.
        smallIcon = IntPtr.Zero;
        return result;
      } finally {
        if (smallIcon != IntPtr.Zero) WinApi.DestroyIcon(smallIcon);
      }

    }
  }
}

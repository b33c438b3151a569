/*
 * Process-wide cache of shell icon indexes, reached through Get. The single instance asks shell32
 * once, at construction, for the share and link overlay indexes, and asks SystemImageList for the
 * unknown-file, folder, open-folder and URL icon indexes. The overlay lookups then map a link or
 * share state, or the matching SFGAO bits, to the cached overlay index.
 */
namespace BELLERO {
using System;
using System.Runtime.InteropServices;

using System.Windows.Forms;


internal class ShellInfo
{
    /// <summary>
    /// Values passed as the icon index to SHGetIconOverlayIndexW with a null path; only SHARE and
    /// LINK are queried here.
    /// </summary>
    public enum IDO_SHGIOI : uint {
        SHARE       = 0x0FFFFFFF,
        LINK        = 0x0FFFFFFE,
        SLOWFILE    = 0xFFFFFFFD,
        DEFAULT     = 0xFFFFFFFC
    }
    
    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    public static extern int SHGetIconOverlayIndexW(IntPtr pszIconPath,
                                                    IDO_SHGIOI iIconIndex);
    

    static protected ShellInfo singleton = new ShellInfo();
    
    static public ShellInfo Get {
        get {
            return singleton;
        }
    }



    /// <summary>
    /// These starting values are overwritten by the constructor.
    /// </summary>
    public int ShareIconOverlayIndex    = 1;
    public int LinkIconOverlayIndex     = 2;
    public int UnknownFileIconIndex     = 3;
    public int FolderIconIndex          = 4;
    public int OpenFolderIconIndex      = 6;
    public int UrlIconIndex             = 7;

    public ShellInfo()
    {
        ShareIconOverlayIndex = SHGetIconOverlayIndexW(IntPtr.Zero,
                                                IDO_SHGIOI.SHARE);
        LinkIconOverlayIndex  = SHGetIconOverlayIndexW(IntPtr.Zero,
                                                IDO_SHGIOI.LINK);
        
        UnknownFileIconIndex = SystemImageList.GetUnknownFileIconIndex();
        FolderIconIndex = SystemImageList.GetFolderIconIndex(false);
        OpenFolderIconIndex = SystemImageList.GetFolderIconIndex(true);
        UrlIconIndex = SystemImageList.GetUrlIconIndex();
    }


    /// <summary>
    /// Link wins over share when both are set, and 0 is returned when neither is set.
    /// </summary>
    public int GetIconOverlayIndex(bool link, bool share)
    {
        if (link)  { return LinkIconOverlayIndex; }
        if (share) { return ShareIconOverlayIndex; }
        return 0;
    }

    public int GetIconOverlayIndex(SFGAO flags)
    {
        bool link = ((flags & SFGAO.LINK) != 0);
        bool share = ((flags & SFGAO.SHARE) != 0);
        return GetIconOverlayIndex(link, share);
    }
}


}

/*
 * Converts between text paths and shell item ID lists. Ordinary file system paths are resolved
 * directly by ItemIDList. Special paths start with "::" and name each level below the desktop by
 * its parsing name, separated by '/'. FromString walks such a path down from the desktop folder,
 * and ToString rebuilds one by climbing an ID list's parents. ToPath chains FromString with the ID
 * list's Path and keeps a trailing slash; the other helpers test for the special form, manage
 * trailing slashes and search desktop children by display name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using BELLERO.Properties;
using Print = System.Console;

namespace BELLERO {
    /// <summary>
    /// Parse Shell IDLIST
    /// </summary>
    public static class ILParser {
        /// <summary>
        /// debug
        /// </summary>
        public static string DebugString(ItemIDList idl) {
            // The raw pointer walk below needs idl pinned for its whole length, and the finally
            // block pairs each Pin with an Unpin.
            idl.Pin();
            try {
                StringBuilder buf = new StringBuilder();
                IntPtr p = idl.Ptr;
                while (true) {
                    // Each item begins with a 16-bit size that counts itself, and a zero size ends
                    // the list; for example, two items print as "(20)(14)(0)".
                    ushort size = (ushort)Marshal.ReadInt16(p);
                    buf.Append("(" + size + ")");
                    if (size == 0) {
                        break;
                    }
                    p = ItemIDList.GetNextPtr(p);
                }
                return buf.ToString();
            } finally {
                idl.Unpin();
            }
        }

        /// <summary>
        /// debug
        /// </summary>
        public static string ToString(ItemIDList idl) {
            List<string> res = new List<string>();
            // Climbing through parents yields names from the leaf upward, so each name is inserted
            // at the front to get root-first order.
            while (idl != null) {
                res.Insert(0, idl.GetDisplayName(SHGDN.INFOLDER | SHGDN.FORPARSING));
                idl = idl.Parent;
            }
            // This branch is reached only when idl was null from the start.
            if (res.Count <= 0) {
                return "::";
            }
            StringBuilder buf = new StringBuilder();
            // The first entry is the desktop root, which the "::" prefix stands for; for example,
            // [desktop, A, B] becomes "::/A/B".
            res.RemoveAt(0); // desktop
            buf.Append("::");
            foreach (string elem in res) {
                buf.Append("/");
                buf.Append(elem);
            }
            return buf.ToString();
        }

        /// <summary>
        /// Convert IDLIST to IDL. The last slash is ignored.
        /// </summary>
        /// <returns>null if any error occurs.</returns>
        public static ItemIDList FromString(string path, IntPtr hwnd
          , out bool lastSlash, out Exception err) {
            err = null;
            lastSlash = false;
            // An empty path means the desktop itself, and it counts as ending in a slash.
            if (String.IsNullOrEmpty(path)) {
                lastSlash = true;
                return ItemIDList.CreateDesktop(hwnd, out err);
            }
            if (ILParser.IsNormalPath(path)) {
                lastSlash = PathUtil.IsLastSlash(path);
                return ItemIDList.ExistAncestorFromPath(path, out err);
            }

            // "::/A/B/" splits into ["::","A","B",""], and the empty last part sets lastSlash and
            // lowers len to 3, so only A and B are parsed. "::A" fails the check below because
            // list[0] is "::A".
            string[] list = path.Split('/');
            if (list[0] != "::") {
                err = new Exception(
                  String.Format(
                    Properties.Resources.StringErrPathInvalid, path)
                  );
                return null;
            }
            int len = list.Length;
            if (String.IsNullOrEmpty(list[len - 1])) {
                lastSlash = true;
                len--;
            }

            ShellFolder cur = null;
            ItemIDList idl = ItemIDList.CreateDesktop(hwnd, out err);
            if (idl == null) {
                return null;
            }

            // Each segment is looked up inside the current folder and appended to idl, and the
            // method binds into it as a folder only when another segment follows, so the last
            // segment may name a non-folder item.
            try {
                cur = ShellFolder.FromIDList(idl);
                for (int i = 1; i < len; i++) {
                    ItemIDList sf = cur.ParseOrFindDisplayName(hwnd
                      , list[i], SHGDN.INFOLDER | SHGDN.FORPARSING);
                    if (sf == null) {
                        throw new FileNotFoundException(
                          String.Format(
                            Properties.Resources.StringErrFindDisplayName
                            , list[i])
                          );
                    }
                    idl += sf;
                    if (i < len - 1) {
                        ShellFolder nc = cur.BindToObject(sf);
                        Util.DisposeSet(ref cur, nc);
                    }
                }
            } catch (Exception e) {
                err = e;
            } finally {
                if (cur != null) {
                    cur.Dispose();
                }
            }
            return idl;
        }

        /// <summary>
        /// Convert IDLIST to string.
        /// </summary>
        public static string ToPath(string path) {
            return ILParser.ToPath(path, IntPtr.Zero);
        }

        /// <summary>
        /// Convert IDLIST to string.
        /// </summary>
        public static string ToPath(string path, IntPtr hwnd) {
            bool last;
            Exception err;
            // The error is discarded here, and only a null ID list produces a null result.
            ItemIDList idl = FromString(path, hwnd, out last, out err);
            if (idl == null) {
                return null;
            }
            string retPath = idl.Path();
            if (last) {
                PathUtil.AddLastSlash(ref retPath);
            }
            return retPath;
        }

        /// <summary>
        /// Check whether path is special path.
        /// </summary>
        public static bool IsSpecialPath(string path) {
            // True only when the text starts with "::"; an empty string or a single ':' counts as
            // a normal path.
            return path.Length >= 2
              && path[0] == ':' && path[1] == ':';
        }

        /// <summary>
        /// Check whether path is special path.
        /// </summary>
        public static bool IsNormalPath(string path) {
            return !IsSpecialPath(path);
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public static bool IsLastSlash(string path) {
            int len = path.Length;
            return len > 0 && path[len - 1] == '/';
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public static string AddLastSlash(string path) {
            int len = path.Length;
            if (len > 0 && path[len - 1] == '/') {
                return path;
            }
            // A slash is appended only when missing, so repeated calls leave one slash, and an
            // empty input becomes "/".
            return path + "/";
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public static void AddLastSlash(ref string path) {
            path = AddLastSlash(path);
        }

        /// <summary>
        /// find the folder which displayname=name in desktop.
        /// </summary>
        public static ItemIDList FindSpecialFolderByDisplayName(
          IntPtr hwnd, string name) {
            // Folders, non-folders and hidden items are all enumerated, so no desktop child is
            // skipped because of its type or attributes.
            SHCONTF flags = SHCONTF.FOLDERS
              | SHCONTF.NONFOLDERS
              | SHCONTF.INCLUDEHIDDEN;
            ShellFolder desktop = ShellFolder.GetDesktopFolder();

            try {
                EnumIDList e = desktop.EnumObjects(hwnd, flags);

                using (e) {
                    for (ItemIDList idl = e.Next(); idl != null; idl = e.Next()) {
                        string path = desktop.GetDisplayNameOf(idl, SHGDN.INFOLDER | SHGDN.FORPARSING);
                        // Children whose parsing name is a normal path are skipped, so only
                        // "::"-prefixed items are compared.
                        if (IsNormalPath(path)) {
                            continue;
                        }

                        // The comparison uses the plain in-folder display name, is exact and
                        // case-sensitive, and the first match is returned.
                        string dispName = desktop.GetDisplayNameOf(idl,
                          SHGDN.INFOLDER);
                        if (dispName == name) {
                            return idl;
                        }
                    }
                }
            } finally {
                // The desktop folder is disposed even when enumeration throws.
                desktop.Dispose();
            }
            return null;
        }
    }
}

using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace BELLERO
{
    public class UriUtil
    {
        public static string RemoveId(string src, out string id)
        {
            // Cutting at the last '#' keeps any earlier '#' in the base: for "a/b.html#x#y" the
            // base is "a/b.html#x" and id is "#y".
            int index = src.LastIndexOf('#');
            if (index < 0)
            {
                id = "";
                return src;
            }

            // The returned id keeps its leading '#', so "page.html#top" yields base "page.html"
            // and id "#top".
            id = src.Substring(index);
            return src.Substring(0, index);

        }

        public static Uri UriFromPathEx(string path)
        {
            try
            {
                // The single-argument constructor needs an absolute form, so text like "host/page"
                // throws UriFormatException and takes the fallback below.
                return new Uri(path);
            }
            catch (UriFormatException)
            {
                // http:// がない場合を考慮する
                if (!String.IsNullOrEmpty(path) && !path.Contains("://"))
                {
                    return new Uri("http://" + path);
                }
                // Empty text, or text that already has a scheme separator, rethrows the original
                // exception unchanged.
                throw;
            }
        }

        public static Uri UriFromPathWithFragment(string path)
        {
            int index = path.LastIndexOf('#');
            if (index < 0)
            {
                return UriFromPathEx(path);
            }

            // An existing file or folder whose own name contains '#' is taken whole, so its '#' is
            // not treated as a fragment.
            if (File.Exists(path) || Directory.Exists(path))
            {
                return UriFromPathEx(path);
            }

            Uri org = UriFromPathEx(path.Substring(0, index));
            return new Uri(org.AbsoluteUri + path.Substring(index));
        }

        public static PathTraitsUri Traits
        {
            get { return ts; }
        }
        public static bool StartsWith(string longer, string shorter)
        {
            return ts.StartsWith(longer, shorter);
        }
        public static bool EndsWith(string longer, string shorter)
        {
            return ts.EndsWith(longer, shorter);
        }
        /// <summary>
        /// With two string arguments, calls resolve to this overload rather than the static
        /// object.Equals that every class inherits, so the comparison follows the shared instance's
        /// rules.
        /// </summary>
        public static bool Equals(string x, string y)
        {
            return ts.Equals(x, y);
        }
        public static bool EqualPath(string x, string y)
        {
            return ts.EqualPath(x, y);
        }
        public static bool IsRoot(string path)
        {
            return ts.IsRoot(path);
        }
        public static bool IsDriveRoot(string path)
        {
            return ts.IsDriveRoot(path);
        }
        public static bool IsNetworkRoot(string path)
        {
            return ts.IsNetworkRoot(path);
        }
        public static bool IsDriveRootNoSlash(string path)
        {
            return ts.IsDriveRootNoSlash(path);
        }
        public static bool IsAncestor(string parent, string child)
        {
            return ts.IsAncestor(parent, child);
        }
        public static bool IsLastSlash(string path)
        {
            return ts.IsLastSlash(path);
        }
        /// <summary>
        /// The three CutLastSlash forms differ only in how the path travels: rewritten in place
        /// through ref, returned as a new string, or written to dst alongside a bool result.
        /// </summary>
        public static bool CutLastSlash(ref string path)
        {
            return ts.CutLastSlash(ref path);
        }
        public static string CutLastSlash(string path)
        {
            return ts.CutLastSlash(path);
        }
        public static bool CutLastSlash(out string dst, string src)
        {
            return ts.CutLastSlash(out dst, src);
        }
        public static string AddLastSlash(string path)
        {
            return ts.AddLastSlash(path);
        }
        public static void AddLastSlash(ref string path)
        {
            ts.AddLastSlash(ref path);
        }
        public static void AddLastSlash(StringBuilder sb)
        {
            ts.AddLastSlash(sb);
        }
        public static string Filename(string path)
        {
            return ts.Filename(path);
        }
        public static string FolderPath(string path)
        {
            return ts.FolderPath(path);
        }
        public static string FolderPath(string path, out string filename)
        {
            return ts.FolderPath(path, out filename);
        }
        public static string FolderPath(string path, out Filename filename)
        {
            return ts.FolderPath(path, out filename);
        }
        public static string FolderPath(string path, Filename filename)
        {
            return ts.FolderPath(path, filename);
        }
        public static string ExistFolderPath(string path)
        {
            return ts.ExistFolderPath(path);
        }
        public static string ExistFileOrFolderPath(string path, out bool isFolder)
        {
            return ts.ExistFileOrFolderPath(path, out isFolder);
        }
        public static string GetExistAncestor(string path, List<string> entries)
        {
            return ts.GetExistAncestor(path, entries);
        }
        public static string GetExistAncestor(string path, List<string> entries, out bool lastSlash)
        {
            return ts.GetExistAncestor(path, entries, out lastSlash);
        }
        public static string GetExistAncestor(string path, out string remain)
        {
            return ts.GetExistAncestor(path, out remain);
        }
        public static string Append(string x, string y)
        {
            return ts.Append(x, y);
        }
        public static void Append(ref string x, string y)
        {
            ts.Append(ref x, y);
        }
        public static void Append(StringBuilder sb, string str)
        {
            ts.Append(sb, str);
        }
        public static string Car(out string cdr, string path)
        {
            return ts.Car(out cdr, path);
        }
        public static string Relative(string path, string root)
        {
            return ts.Relative(path, root);
        }
        public static string Resolve(string path, string root)
        {
            return ts.Resolve(path, root);
        }
        public static string NormalizedFolderPath(string path)
        {
            return ts.NormalizedFolderPath(path);
        }
        public static string NormalizedPath(string path)
        {
            return ts.NormalizedPath(path);
        }

        /// <summary>
        /// Created once by the static initializer before any static member runs, and shared by all
        /// callers; nothing in this class reassigns it.
        /// </summary>
        private static PathTraitsUri ts = new PathTraitsUri();
    }
}

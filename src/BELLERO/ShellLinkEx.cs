using System;
using System.IO;

namespace BELLERO {
    /// <summary>
    /// A shell link that can also point at an entry inside an archive. The link itself then
    /// targets the archive file, so the shell can still follow it, and its arguments hold the
    /// entry path after SpecialFnameFirst: "C:\a.zip\sub\b.jpg" is saved as target "C:\a.zip"
    /// with arguments "^sub/b.jpg". Entry paths use '/', as archive entries name themselves.
    /// </summary>
    public class ShellLinkEx : ShellLink {
        public const string DefaultSpecialFnameFirst = "^";

        /// <summary>
        /// Marks the arguments as an entry path; null or empty saves every target as given.
        /// </summary>
        public string SpecialFnameFirst { get; set; }

        protected ShellLinkEx(IShellLinkW p) : base(p) {
            SpecialFnameFirst = DefaultSpecialFnameFirst;
        }

        public static new ShellLinkEx CreateInstance() {
            return new ShellLinkEx(CreateShellLinkW());
        }

        /// <summary>
        /// A path that runs on past an existing file is split into the file and the entry path.
        /// Reading gives the target alone; TargetFromPath gives the entry path too.
        /// </summary>
        public override string TargetPath {
            set {
                string entryPath = "";
                if (!String.IsNullOrEmpty(SpecialFnameFirst)) {
                    value = SplitEntry(value, out entryPath);
                }
                base.TargetPath = value;
                if (entryPath.Length > 0) {
                    Arguments = SpecialFnameFirst + entryPath;
                }
            }
        }

        /// <summary>
        /// The target of the link at path; entryPath is the entry inside it, or empty.
        /// </summary>
        public static string TargetFromPath(string path, out string entryPath) {
            return TargetFromPath(IntPtr.Zero, path, out entryPath, DefaultSpecialFnameFirst);
        }

        public static string TargetFromPath(string path, out string entryPath, string specialFnameFirst) {
            return TargetFromPath(IntPtr.Zero, path, out entryPath, specialFnameFirst);
        }

        /// <summary>
        /// Resolves the link first, so a moved target is found, with any dialog owned by hwnd.
        /// </summary>
        public static string TargetFromPath(IntPtr hwnd, string path, out string entryPath) {
            return TargetFromPath(hwnd, path, out entryPath, DefaultSpecialFnameFirst);
        }

        protected static string TargetFromPath(IntPtr hwnd, string path, out string entryPath, string specialFnameFirst) {
            using (ShellLinkEx link = CreateInstance()) {
                link.Load(path);
                if (hwnd != IntPtr.Zero) {
                    link.Resolve(hwnd);
                }
                entryPath = EntryFromArguments(link.Arguments, specialFnameFirst);
                return link.TargetPath;
            }
        }

        /// <summary>
        /// Splits "C:\a.zip\sub\b.jpg", where C:\a.zip is an existing file, into "C:\a.zip" and
        /// "sub/b.jpg". Any other path is returned whole, with an empty entry path.
        /// </summary>
        public static string SplitEntry(string path, out string entryPath) {
            string remain;
            string exist = PathUtil.GetExistAncestor(path, out remain);
            entryPath = "";
            if (remain.Length == 0 || !File.Exists(exist)) {
                return path;
            }
            entryPath = remain.Replace('\\', '/');
            return exist;
        }

        /// <summary>
        /// The entry path that arguments hold after specialFnameFirst; empty for other arguments.
        /// </summary>
        public static string EntryFromArguments(string arguments, string specialFnameFirst) {
            if (String.IsNullOrEmpty(specialFnameFirst)
                || !arguments.StartsWith(specialFnameFirst, StringComparison.Ordinal)) {
                return "";
            }
            return arguments.Substring(specialFnameFirst.Length);
        }
    }
}

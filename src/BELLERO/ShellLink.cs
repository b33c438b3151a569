/*
 * Wraps a shell link COM object behind IShortcutFile. CreateInstance builds the object or throws.
 * Load and Save go through the object's IPersistFile interface, and TargetPath and Arguments read
 * through fixed-size buffers. Load, Save, Resolve and the properties first call CheckDisposed,
 * which refuses a null object reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using BELLERO.Properties;

namespace BELLERO {
    /// <summary>
    /// Creates and reads shell links (.lnk), as InternetShortcut does .url files.
    /// </summary>
    public class ShellLink : IShortcutFile, IDisposable {
        protected IShellLinkW p;

        /// <summary>
        /// Protected so that derived classes such as ShellLinkEx can wrap the object that
        /// CreateShellLinkW makes.
        /// </summary>
        protected ShellLink(IShellLinkW p) {
            this.p = p;
        }

        public void Dispose() {
            ComUtil.Release(ref p);
        }

        #region Create
        public static ShellLink CreateInstance() {
            return new ShellLink(CreateShellLinkW());
        }

        protected static IShellLinkW CreateShellLinkW() {
            IShellLinkW lnk = null;
            try {
                // The direct cast throws if the object lacks IShellLinkW. The catch turns that,
                // and any creation failure, into the single COMException below.
                lnk = (IShellLinkW)new ComShellLink();
            } catch {
            }
            if (lnk == null) {
                throw new COMException(Resources.StringErrCreateShellLinkObj);
            }
            return lnk;
        }
        #endregion

        #region Load/Save
        public void Load(string path) {
            CheckDisposed();
            if (path == null) {
                throw new ArgumentNullException("path");
            }
            // Mode 0 opens the file for reading only.
            PersistFile.Load(path, 0);
        }

        public void Save(string path) {
            CheckDisposed();
            if (path == null) {
                throw new ArgumentNullException("path");
            }
            // With true, the saved file becomes the object's current file.
            PersistFile.Save(path, true);
        }
        #endregion

        #region Attributes
        public virtual string TargetPath {
            get {
                CheckDisposed();
                // GetPath writes at most MAX_PATH characters, terminator included, into the
                // buffer.
                StringBuilder sb = new StringBuilder(ShellApi.MAX_PATH);
                p.GetPath(sb, sb.Capacity, IntPtr.Zero, 0);
                return sb.ToString();
            }
            set {
                CheckDisposed();
                p.SetPath(value);
            }
        }

        public string Arguments {
            get {
                CheckDisposed();
                // Arguments longer than this 1024-character buffer come back cut to fit.
                StringBuilder sb = new StringBuilder(1024);
                p.GetArguments(sb, sb.Capacity);
                return sb.ToString();
            }
            set {
                CheckDisposed();
                p.SetArguments(value);
            }
        }
        #endregion

        /// <summary>
        /// Finds the target again if it has moved, asking the user through a dialog owned by hwnd
        /// when the shell cannot find it alone.
        /// </summary>
        public void Resolve(IntPtr hwnd) {
            CheckDisposed();
            p.Resolve(hwnd, 0);
        }

        public static bool IsLinkPath(string path) {
            if (String.IsNullOrEmpty(path)) {
                return false;
            }
            Filename f;
            // Only the extension of the split name is compared, ignoring case, so ".LNK" also
            // counts as a link.
            PathUtil.FolderPath(path, out f);
            return (string.Compare(f.Ext, ".lnk", true) == 0);
        }

        protected IPersistFile PersistFile {
            get {
                // The link object exposes IPersistFile as a second interface, and the as cast asks
                // COM for it.
                IPersistFile ppf = p as IPersistFile;
                if (ppf == null) {
                    throw new COMException(Resources.StringErrShellLinkToPersistFile);
                }
                return ppf;
            }
        }

        protected void CheckDisposed() {
            if (p == null) {
                // 0x80070057 is E_INVALIDARG, raised as an exception whenever the object reference
                // is null.
                Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
            }
        }
    }
}

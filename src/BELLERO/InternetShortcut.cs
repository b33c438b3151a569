/*
 * Wraps the shell's COM internet-shortcut object behind IUniformResourceLocatorW to read and write
 * the URL stored in a .url file. CreateInstance makes the COM object. Load and Save go through its
 * IPersistFile interface, and GetURL and SetURL (also exposed as TargetPath) act on the object's
 * current state. Every public method and property except Dispose first calls CheckDisposed, which
 * treats a null interface pointer as unusable. TargetFromPath runs the whole create, load, read
 * and release sequence in one call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using BELLERO.Properties;

namespace BELLERO {
    /// <summary>
    /// URLショートカット(.url)作成・取得
    /// </summary>
    internal class InternetShortcut : IShortcutFile, IDisposable {
        protected IUniformResourceLocatorW p;
        protected string path;

        public InternetShortcut(IUniformResourceLocatorW p) {
            this.p = p;
        }

        public void Dispose() {
            ComUtil.Release(ref p);
        }

        #region Create
        public static InternetShortcut CreateInstance() {
            IUniformResourceLocatorW lnk = null;
            // Any failure while creating or casting the COM object is swallowed here and reported
            // below as a COMException with a resource message, so callers see one exception type.
            try {
                lnk = (IUniformResourceLocatorW)new ComInternetShortcut();
            } catch {
            }
            if (lnk == null) {
                throw new COMException(Resources.StringErrCreateInternetShortcutObj);
            }
            return new InternetShortcut(lnk);
        }
        #endregion

        #region Load/Save
        /// <summary>
        /// .Fileローカルフォルダからロードする。
        /// </summary>
        public void Load(string path) {
            CheckDisposed();
            if (path == null) {
                throw new ArgumentNullException("path");
            }
            // The path is stored before loading, so it stays set even if the load throws; Save
            // does not update it.
            this.path = path;
            PersistFile.Load(path, 0);
        }
        /// <summary>
        /// .Fileローカルフォルダにセーブ。
        /// </summary>
        public void Save(string path) {
            CheckDisposed();
            if (path == null) {
                throw new ArgumentNullException("path");
            }
            // Passing true makes the saved file the object's current file.
            PersistFile.Save(path, true);
        }
        #endregion

        #region Attributes
        public string TargetPath {
            get { return GetURL(); }
            set { SetURL(value); }
        }
        #endregion

        public string GetURL() {
            CheckDisposed();
            string url;
            p.GetURL(out url);
            return url;
        }
        public void SetURL(string url) {
            SetURL(url, 0);
        }
        public void SetURL(string url, uint dwInFlags) {
            CheckDisposed();
            p.SetURL(url, dwInFlags);
        }

        public static string TargetFromPath(string path) {
            // The using block releases the COM object even if Load or GetURL throws.
            using (InternetShortcut item = CreateInstance()) {
                item.Load(path);
                return item.GetURL();
            }
        }

        public static bool IsLinkPath(string path) {
            if (String.IsNullOrEmpty(path)) {
                return false;
            }
            Filename f;
            PathUtil.FolderPath(path, out f);
            // The comparison ignores case, so both .url and .URL return true.
            return (string.Compare(f.Ext, ".url", true) == 0);
        }

        protected IPersistFile PersistFile {
            get {
                // The cast queries the COM object for IPersistFile; a null result means the object
                // does not provide it, and that becomes a COMException.
                IPersistFile ppf = p as IPersistFile;
                if (ppf == null) {
                    throw new COMException(Resources.StringErrShellLinkToPersistFile);
                }
                return ppf;
            }
        }

        protected void CheckDisposed() {
            if (p == null) {
                // Throws the exception Marshal maps from this fixed HRESULT, so a call with no
                // interface pointer fails here instead of dereferencing null.
                Marshal.ThrowExceptionForHR(unchecked((int)0x80070057));
            }
        }
    }
}

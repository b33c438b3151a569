/*
 * Manages file associations for one named application in the Windows registry. CreateInstance
 * picks an OS-specific subclass, and that subclass supplies the single-extension check, associate
 * and dissociate steps. The base class builds batch operations over arrays of extensions on top of
 * those steps. It also finds each extension's ProgID through the application's registered
 * capabilities path under HKLM. ChangeNotify lets the shell pick up changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Collections.Generic;

namespace BELLERO
{
    abstract public class AppAssocManager : IDisposable
    {
        /// <summary>
        /// Tests run newest first and the first true one decides, so their order matters when more
        /// than one holds. A system failing all four gets the XP manager.
        /// </summary>
        static public AppAssocManager CreateInstance(string appName)
        {
            if (OsInfo.IsAfter10) return new AppAssocManager10(appName);

            if (OsInfo.IsAfter8) return new AppAssocManager8(appName);

            if (OsInfo.IsAfter7) return new AppAssocManager7(appName);

            if (OsInfo.IsAfterVista) return new AppAssocManagerVista(appName);

            return new AppAssocManagerXp(appName);
        }


        public AppAssocManager(string appName)
        {
            AppName = appName;
        }

        public string AppName;

        public virtual void Dispose()
        {
        }

        public abstract bool IsAssociatedExt(string ext);

        public abstract void AssociateExt(string ext);
        public abstract void DissociateExt(string ext);


        public virtual bool CanIsAssociated
        {
            get { return true; }
        }

        public virtual bool CanAssociate
        {
            get { return true; }
        }

        public virtual bool CanDissociate
        {
            get { return true; }
        }

        /// <summary>
        /// Broadcasts SHCNE_ASSOCCHANGED so the shell refreshes anything that depends on
        /// associations.
        /// </summary>
        public virtual void ChangeNotify()
        {
            ShellApi.SHChangeNotify(SHCNE.ASSOCCHANGED, SHCNF.IDLIST, IntPtr.Zero, IntPtr.Zero);
        }


        /// <summary>
        /// Combines several extensions into one tri-state value. For example, two associated out of
        /// three gives count 2 and Indeterminate. An empty array gives Unchecked because the
        /// zero-count test comes first. When CanIsAssociated is false, no extension is queried.
        /// </summary>
        public CheckState IsAssociatedExts(string[] exts)
        {
            if (!CanIsAssociated) return CheckState.Indeterminate;

            int count = 0;

            foreach (string ext in exts)
            {
                if (IsAssociatedExt(ext)) count++;
            }

            if (count == 0) return CheckState.Unchecked;
            if (count == exts.Length) return CheckState.Checked;

            return CheckState.Indeterminate;
        }

        public void AssociateExts(string[] exts, CheckState action)
        {
            // Indeterminate means leave things as they are.
            if (action == CheckState.Indeterminate) return;

            bool associateOrDissociate = (action == CheckState.Checked);

            AppAssocException resultException = null;

            // Every extension is tried even after a failure. The first AppAssocException carries
            // the others merged into it, so the single throw after the loop covers all failures.
            foreach (string ext in exts)
            {
                try
                {
                    if (associateOrDissociate) AssociateExt(ext);
                    else DissociateExt(ext);
                }
                catch (AppAssocException aaE)
                {
                    if (resultException == null) resultException = aaE;
                    else resultException.Merge(aaE);
                }
                catch (Exception e)
                {
                    // Other exceptions are wrapped with the extension and direction so they merge
                    // like the rest.
                    AppAssocException newE = new AppAssocException(BELLERO.Properties.Resources.StringErrAppAssoc, ext, associateOrDissociate, e);
                    if (resultException == null) resultException = newE;
                    else resultException.Merge(newE);
                }
            }

            if (resultException != null) throw resultException;
        }


        public string CapPath
        {
            get { return CapPathFromAppName(AppName); }
        }

        /// <summary>
        /// A missing key, missing value or non-string value all end as an AppAssocException with
        /// the capabilities-path message.
        /// </summary>
        public virtual string CapPathFromAppName(string appName)
        {
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\RegisteredApplications");
                string path = key.GetValue(appName) as string;

                if (path == null) throw new Exception();

                key.Close();

                return path;
            }
            catch (Exception)
            {
                throw new AppAssocException(BELLERO.Properties.Resources.StringErrAppAssocCapPath);
            }
        }

        /// <summary>
        /// CapPath is read outside the try, so its own AppAssocException passes through unchanged.
        /// Failures in the FileAssociations lookup throw the file-association message instead. The
        /// extension is used as the value name exactly as passed.
        /// </summary>
        public virtual string ProgIDFromExt(string ext)
        {
            string tmp = CapPath;

            string capFileAssocPath = PathUtil.Append(CapPath, "FileAssociations");

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(capFileAssocPath);
                string progID = key.GetValue(ext) as string;

                if (progID == null) throw new Exception();

                key.Close();

                return progID;
            }
            catch (Exception)
            {
                throw new AppAssocException(BELLERO.Properties.Resources.StringErrAppAssocCapFileAssoc);
            }
        }

        /// <summary>
        /// Any failure along the way, including a missing capabilities entry, gives false instead
        /// of throwing.
        /// </summary>
        public virtual bool IsRegisteredProgID(string ext)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SOFTWARE\\Classes\\");

            try
            {
                sb.Append(ProgIDFromExt(ext));
                RegistryKey key = Registry.LocalMachine.OpenSubKey(sb.ToString());

                if (key == null) throw new Exception();

                key.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Stops at the first unregistered extension; an empty sequence gives true.
        /// </summary>
        public bool IsRegisteredProgIDs(IEnumerable<string> exts)
        {
            foreach (string ext in exts)
            {
                if (!IsRegisteredProgID(ext)) return false;
            }

            return true;
        }
    }
}

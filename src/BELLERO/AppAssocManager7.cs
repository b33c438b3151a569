/*
 * Specializes the Vista association manager so that an extension's association cannot be removed
 * here: an extension that is not associated is left alone, and one that is associated raises an
 * AppAssocException.
 */
using System;
using Print = System.Console;
using System.Windows.Forms;
using System.Security.Principal;
using BELLERO.Properties;
using Microsoft.Win32;

namespace BELLERO {
    /// <summary>
    /// Name should be enough.
    /// </summary>
    /// <remarks>Win8.1はサポートしていない。</remarks>
    public class AppAssocManager7 : AppAssocManagerVista {
        public AppAssocManager7(string appName) : base(appName) { }

        public override void DissociateExt(string ext) {
            if (!IsAssociatedExt(ext)) {
                return;
            }
            throw new AppAssocException(Resources.StringErrAppDissoc7, ext, true);
        }
    }
}

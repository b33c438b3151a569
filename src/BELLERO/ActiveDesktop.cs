/*
 * Sets the desktop wallpaper through the shell's Active Desktop COM object. Create makes the COM
 * instance from a fixed class id and wraps its IActiveDesktop interface, and every call turns a
 * negative HRESULT into an exception. The static SetWallpaper runs the needed order: create, set
 * the path, then apply all changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace BELLERO
{
    public class ActiveDesktop
    {
        private IActiveDesktop p;
        private static readonly Guid CLSID_ActiveDesktop = new Guid("{75048700-EF1F-11D0-9888-006097DEACF9}");

        public void SetWallpaper(string path, int dwReserved)
        {
            var result = p.SetWallpaper(path, dwReserved);
            // Only negative HRESULTs are failures; positive success codes pass through without
            // error.
            if (result < 0) Marshal.ThrowExceptionForHR(result);
        }

        public void ApplyChanges(AD_APPLY dwFlags)
        {
            var result = p.ApplyChanges(dwFlags);
            if (result < 0) Marshal.ThrowExceptionForHR(result);
        }

        private ActiveDesktop(IActiveDesktop p)
        {
            this.p = p;
        }

        public static ActiveDesktop Create()
        {
            var type = Type.GetTypeFromCLSID(CLSID_ActiveDesktop);
            return new ActiveDesktop((IActiveDesktop)(Activator.CreateInstance(type)));
        }

        public static void SetWallpaper(string path)
        {
            var c = Create();
            c.SetWallpaper(path, 0);
            c.ApplyChanges(AD_APPLY.ALL);
        }
    }
}

/*
 * Releases the runtime wrapper of a COM object and clears the caller's reference; a null reference
 * is ignored.
 */
using System.Runtime.InteropServices;
using System.Security;
namespace BELLERO {
public static class ComUtil {
    public static void Release<T>(ref T p) where T : class {
        if (p == null) { return; }
        Marshal.ReleaseComObject(p);
        p = null;
    }
}
}

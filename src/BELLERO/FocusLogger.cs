/*
 * Tracks one handle value from DebugUtil.GetFocus through a shared singleton: Check stores the
 * latest value and returns true only when it differs from the previous one, and NowStr formats it
 * in hexadecimal.
 */
using System;

namespace BELLERO
{
    public class FocusLogger
    {
        private static FocusLogger singleton = new FocusLogger();
        public static FocusLogger Get { get { return singleton; } }

        IntPtr now = IntPtr.Zero;

        public bool Check()
        {
            IntPtr next = DebugUtil.GetFocus();
            if (next == now)
                return false;
            now = next;
            return true;
        }

        public IntPtr Now { get { return now; } }
        public String NowStr { get {return Now.ToString("X");} }
    }
}

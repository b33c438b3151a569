/*
 * Wraps a Windows hook that is local to the current thread. CWPSTRUCT and CWPRETSTRUCT mirror the
 * message records that the call-window-procedure hooks pass through lParam, and each has a
 * readable ToString. A WindowsHook installs one hook, holds its handler delegate while the hook is
 * installed, forwards to the next hook through CallNextHook, and removes the hook in Unhook or
 * Dispose. Hook must run first, because CallNextHook and Unhook both use the handle it stores.
 */
using System;
using System.Runtime.InteropServices;
using Print = System.Console;

namespace BELLERO {
    /// <summary>
    /// Name should be enough.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CWPSTRUCT {
        /// <summary>
        /// The fields follow the native record's order, with lParam first, because the sequential
        /// layout is read straight from the hook's pointer.
        /// </summary>
        public IntPtr LParam;
        public IntPtr WParam;
        public Int32 Msg;
        public IntPtr HWnd;

        public override string ToString() {
            return "Msg: 0x" + Msg.ToString("x")
              + " HWnd: 0x" + HWnd.ToString("x")
              + " LParam: 0x" + LParam.ToString("x")
              + " WParam: 0x" + WParam.ToString("x");
        }
    }

    /// <summary>
    /// Name should be enough.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CWPRETSTRUCT {
        /// <summary>
        /// The layout is the same as CWPSTRUCT with the window procedure's result placed in front.
        /// </summary>
        public IntPtr Result;
        public IntPtr LParam;
        public IntPtr WParam;
        public Int32 Msg;
        public IntPtr HWnd;

        public override string ToString() {
            // The text is produced by the WinForms Message formatting rather than built by hand.
            return new System.Windows.Forms.Message {
                HWnd = HWnd,
                LParam = LParam,
                Msg = Msg,
                Result = Result,
                WParam = WParam
            }.ToString();
        }
    }

    /// <summary>
    /// This class makes the standard windows hook environment available.
    /// </summary>
    public class WindowsHook : IDisposable {
        /// <summary>
        /// Name should be enough.
        /// </summary>
        public static int WH_MSGFILTER = -1;
        /// <summary>
        /// These are the standard hook type ids taken by SetWindowsHookEx.
        /// </summary>
        public static int WH_GETMESSAGE = 3;
        public static int WH_CALLWNDPROC = 4;
        public static int WH_CALLWNDPROCRET = 12;

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public delegate IntPtr HookHandler(int nCode, IntPtr wParam
          , IntPtr lParam);

        private IntPtr hHook = IntPtr.Zero;
        /// <summary>
        /// The delegate is held in a field so that it stays reachable for as long as native code
        /// may call it.
        /// </summary>
        private HookHandler proc;
        private bool disposed = false;

        #region bind

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SetWindowsHookEx(int idHook, HookHandler lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(IntPtr hHook);

        [DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr CallNextHookEx(IntPtr hHook, int nCode, IntPtr wParam, IntPtr lParam);

        #endregion

        #region methods

        public void Dispose() {
            // A repeated Dispose does nothing, and the flag is set even if Unhook fails.
            if (this.disposed) {
                return;
            }
            Unhook();
            this.disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public bool Hook(HookHandler proc, int idHook) {
            this.proc = proc;
            // A zero module handle combined with the current thread id installs a hook for this
            // thread only, and a zero result means installation failed.
            int threadId = SysUtil.GetCurrentThreadId();
            hHook = SetWindowsHookEx(idHook, proc, IntPtr.Zero, threadId);
            return hHook != IntPtr.Zero;
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public IntPtr CallNextHook(int nCode, IntPtr wParam, IntPtr lParam) {
            // Handlers call this to pass the event on, and its return value is what a handler
            // normally returns.
            return CallNextHookEx(hHook, nCode, wParam, lParam);
        }

        /// <summary>
        /// Name should be enough.
        /// </summary>
        public bool Unhook() {
            bool ret = UnhookWindowsHookEx(hHook);
            if (ret) {
                // The delegate is released only after removal succeeds, because an installed hook
                // can still call it.
                this.proc = null;
            }
            return ret;
        }

        #endregion
    }
}

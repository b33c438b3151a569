/*
 * Declares user32 entry points for window enumeration, focus, window rectangles, z-order and
 * edit-control word breaking. It adds managed helpers that convert the native RECT to
 * System.Drawing.Rectangle, walk parent chains and produce signed wheel deltas. Some helpers call
 * through WinApi rather than the declarations here.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace BELLERO
{
    public class WinUtil
    {
        /// <summary>
        /// One wheel notch; WheelDelta(true) gives 120 and WheelDelta(false) gives -120.
        /// </summary>
        public const int WHEEL_DELTA = 120;
        public static IntPtr SC_KEYMENU = new IntPtr(61696);

        //--------------------------------------------------------

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnumWindows(EnumWindowsHandler handler, IntPtr lParam);

        public delegate bool EnumWindowsHandler(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool EnumChildWindows(IntPtr parent, EnumWindowsHandler handler, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetDlgCtrlID(IntPtr hwnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder s, int nMaxCount);

        //--------------------------------------------------------

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hwnd);

        //--------------------------------------------------------

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr hwnd, ref RECT lpRect);

        /// <summary>
        /// Fields follow the native RECT order (left, top, right, bottom) and use the default
        /// sequential layout of C# structs, so the struct can be passed by ref to GetWindowRect.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        public static int WheelDelta(bool positive)
        {
            return positive ? WinUtil.WHEEL_DELTA : -WinUtil.WHEEL_DELTA;
        }

        // SetWindowPos ///////////////////////////////////////////////

        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
        public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);
        public static readonly IntPtr HWND_TOP = new IntPtr(0);
        public static readonly IntPtr HWND_BOTTOM = new IntPtr(1);

        /// <summary>
        /// On failure the out rectangle is still assigned, as an empty one. On success the right
        /// and bottom edges become a size, e.g. left 10 and right 110 give width 100.
        /// </summary>
        public static bool GetWindowRect(IntPtr hwnd, out Rectangle rect)
        {
            var r = new RECT();
            if (!WinUtil.GetWindowRect(hwnd, ref r))
            {
                rect = new Rectangle(0, 0, 0, 0);
                return false;
            }
            rect = new Rectangle(r.left, r.top, r.right - r.left, r.bottom - r.top);
            return true;
        }

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, SWP uFlags);

        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, Rectangle rect, SWP uFlags)
        {
            // Width and Height are passed as cx and cy, so the Rectangle means position plus size,
            // not right and bottom edges.
            return WinUtil.SetWindowPos(hWnd, hWndInsertAfter, rect.X, rect.Y, rect.Width, rect.Height, uFlags);
        }

        public static bool BringAfter(IntPtr hWnd, IntPtr hWndInsertAfter)
        {
            // Changes only the z-order: NOSIZE and NOMOVE make the zero position and size
            // arguments ignored, and NOACTIVATE leaves activation as it is.
            return WinApi.SetWindowPos(hWnd, hWndInsertAfter, 0, 0, 0, 0, SWP.NOSIZE | SWP.NOMOVE | SWP.NOACTIVATE);
        }

        //--------------------------------------------------------

        public static bool IsAncestor(IntPtr hwndParent, IntPtr hwnd)
        {
            // Starts from hwnd's parent, so a window is never its own ancestor; the walk stops
            // when GetParent gives zero. A zero hwndParent therefore matches any nonzero hwnd once
            // the top is reached.
            while (hwnd != IntPtr.Zero)
            {
                hwnd = WinApi.GetParent(hwnd);
                if (hwndParent == hwnd)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike IsAncestor, this compares before stepping up, so hwnd itself also matches.
        /// </summary>
        public static bool IsOrAncestor(IntPtr hwndParent, IntPtr hwnd)
        {
            while (hwnd != IntPtr.Zero)
            {
                if (hwndParent == hwnd)
                {
                    return true;
                }
                hwnd = WinApi.GetParent(hwnd);
            }
            return false;
        }

        //--------------------------------------------------------

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWndControl, Int32 msgId, IntPtr wParam, EditWordBreakProc lParam);

        public delegate Int32 EditWordBreakProc(IntPtr lpch, Int32 ichCurrent, Int32 cch, Int32 code);
        /// <summary>
        /// The delegate is held in a static field so it stays reachable for as long as native code
        /// may call it.
        /// </summary>
        public static EditWordBreakProc editWordBreakProc = new EditWordBreakProc(WinUtil.NoWordBreakProc);
        public const int EM_SETWORDBREAKPROC = 0x00D0;

        /// <summary>
        /// Installs NoWordBreakProc on an edit control through EM_SETWORDBREAKPROC.
        /// </summary>
        public static void SetNoWordWrap(IntPtr hwnd)
        {
            WinUtil.SendMessage(hwnd, WinUtil.EM_SETWORDBREAKPROC, IntPtr.Zero, WinUtil.editWordBreakProc);
        }

        /// <summary>
        /// Ignores the text and the request code and always answers with the current position.
        /// </summary>
        public static int NoWordBreakProc(IntPtr lpch, int ichCurrent, int cch, int code)
        {
            return ichCurrent;
        }
    }
}

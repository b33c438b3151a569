/*
 * Platform invoke declarations for GDI memory device contexts, object selection, deletion and DIB
 * sections. SetLastError lets callers read failure codes through Marshal.GetLastWin32Error.
 */
namespace BELLERO
{
    using System;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    public class WinGdi
    {
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError=true)]
        public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        /// <summary>
        /// Returns the object that was selected in the device context before this call.
        /// </summary>
        [DllImport("gdi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hgdiobj);

        [DllImport("gdi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern int DeleteObject(IntPtr hobject);

        [DllImport("gdi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        public static extern int DeleteDC(IntPtr hdc);

        /// <summary>
        /// ppvBits receives a pointer to the bitmap's pixel memory. hSection and dwOffset describe
        /// an optional file mapping to place the bits in.
        /// </summary>
        [DllImport("gdi32.dll", SetLastError=true)]
        public static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO_NC info, DIB iUsage,
                                                     out IntPtr ppvBits, IntPtr hSection, uint dwOffset);
    }
}

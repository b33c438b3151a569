/*
 * Converts Win32 error codes into thrown Win32Exception instances. The parameterless forms read
 * Marshal.GetLastWin32Error, which reflects only P/Invoke calls declared with SetLastError;
 * ThrowWin32ExceptionIf throws only for a nonzero code. Three error-code constants are also
 * defined.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace BELLERO
{
    public class WinError
    {
        public const int ERROR_FILE_NOT_FOUND = 2;
        public const int ERROR_NOT_LOCKED = 158;
        public const int ERROR_ALREADY_EXISTS = 183;

        public static void ThrowWin32Exception()
        {
            int n = Marshal.GetLastWin32Error();
            ThrowWin32Exception(n);
        }

        public static void ThrowWin32ExceptionIf()
        {
            int n = Marshal.GetLastWin32Error();
            if (n != 0)
                ThrowWin32Exception(n);
        }

        public static void ThrowWin32Exception(int error)
        {
            throw new Win32Exception(error);
        }
    }
}

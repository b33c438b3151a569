/*
 * Holds at most one local memory handle locked through LocalLock and LocalUnlock. The lock is
 * released on Unlock, on Dispose or when the finalizer runs.
 */
namespace BELLERO
{
    using System;
    using System.Runtime.InteropServices;


    public class LocalLocker : IDisposable
    {
        public LocalLocker()
        {}


        ~LocalLocker()
        {
            Dispose();
        }


        public void Dispose()
        {
            Unlock();
        }


        public IntPtr Lock(IntPtr handle)
        {
            // Releases the handle locked earlier before locking the new one. The field is set only
            // when LocalLock returns a non-null pointer.
            Unlock();
            
            IntPtr p = Kernel32.LocalLock(handle);
            if (p == IntPtr.Zero)
                WinError.ThrowWin32Exception();
           
            this.handle = handle;
            return p;
        }


        public void Unlock()
        {
            if (handle == IntPtr.Zero)
                return;

            // LocalUnlock also returns false when the count reaches zero, with last error
            // NO_ERROR, or when nothing was locked. Neither case is treated as an error. Other
            // error codes are thrown.
            if (!Kernel32.LocalUnlock(handle))
            {
                int err = Marshal.GetLastWin32Error();
                switch (err)
                {
                case Kernel32.NO_ERROR:
                case Kernel32.ERROR_NOT_LOCKED:
                    // not error
                    break;

                default:
                    WinError.ThrowWin32Exception(err);
                    break;
                }
            }

            handle = IntPtr.Zero;
        }


        private IntPtr handle = IntPtr.Zero;
    }
}

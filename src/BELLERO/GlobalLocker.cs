/*
 * Keeps at most one global memory handle locked at a time through GlobalLock and GlobalUnlock. The
 * handle is released by Unlock, by Dispose or by the finalizer.
 */
namespace BELLERO
{
    using System;
    using System.Runtime.InteropServices;


    public class GlobalLocker : IDisposable
    {
        public GlobalLocker()
        {}


        ~GlobalLocker()
        {
            Dispose();
        }


        public void Dispose()
        {
            Unlock();
        }


        public IntPtr Lock(IntPtr handle)
        {
            // Any handle locked earlier is released before the new one is locked. The new handle
            // is recorded only after GlobalLock succeeds.
            Unlock();
            
            IntPtr p = Kernel32.GlobalLock(handle);
            if (p == IntPtr.Zero)
                WinError.ThrowWin32Exception();
           
            this.handle = handle;
            return p;
        }


        public void Unlock()
        {
            if (handle == IntPtr.Zero)
                return;

            // GlobalUnlock returns false both when the lock count drops to zero, where the last
            // error is NO_ERROR, and when the memory was not locked. Both count as success, and
            // any other error code is thrown.
            if (!Kernel32.GlobalUnlock(handle))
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

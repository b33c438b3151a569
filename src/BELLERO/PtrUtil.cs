/*
 * Converts between IntPtr and integers so that offsets and 32-bit values work in both 32- and
 * 64-bit processes, choosing the path by IntPtr.Size.
 */
using System;
using System.Drawing;

namespace BELLERO {
    public class PtrUtil {
        public static IntPtr Add(IntPtr ptr, int offset) {
            return new IntPtr(ptr.ToInt64() + offset);
        }

        public static IntPtr FromUint(uint value) {
            if (IntPtr.Size >= 8) {
                return new IntPtr((long)value);
            }
            return new IntPtr((int)value);
        }
        public static uint ToUint(IntPtr ptr) {
            if (IntPtr.Size >= 8) {
                return (uint)ptr.ToInt64();
            }
            return (uint)ptr.ToInt32();
        }
    }
}

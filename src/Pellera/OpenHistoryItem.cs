/*
 * A history entry whose identity is its path alone: ==, Equals and GetHashCode all use Path, so
 * two entries for the same path opened at different times are equal.
 */
using System;
using System.IO;

namespace Pellera {
    /// <summary>
    /// Name should be enough.
    /// </summary>
    public class OpenHistoryItem {
        public DateTime DateTime;
        public string Path;

        public override bool Equals(object o) {
            if (!(o is OpenHistoryItem)) {
                return false;
            }
            return this == (OpenHistoryItem)o;
        }

        public override int GetHashCode() {
            // The hash comes from Path so that it agrees with equality, and it throws when Path is
            // null.
            return Path.GetHashCode();
        }

        public static bool operator ==(OpenHistoryItem a, OpenHistoryItem b) {
            if (Object.ReferenceEquals(a, b)) {
                return true;
            }
            // The casts to object keep these null checks from recursing into this operator.
            if (((object)a == null) || ((object)b == null)) {
                return false;
            }
            return a.Path == b.Path;
        }

        public static bool operator !=(OpenHistoryItem a, OpenHistoryItem b) {
            return !(a == b);
        }
    }
}

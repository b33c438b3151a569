/*
 * Returns the earlier of two DateTime values, or x when they are equal.
 */
using System;

namespace BELLERO {
    public static class DateTimeUtil {
        public static DateTime Min(DateTime x, DateTime y) {
            return ((x > y) ? y : x);
        }
    }
}

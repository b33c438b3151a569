/*
 * Small generic helpers that resize, check and read the ends of a List<T> in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELLERO
{
    public static class ListUtil
    {
        public static void Truncate<T>(List<T> list, int count)
        {
            if (list.Count > count)
            {
                list.RemoveRange(count, list.Count - count);
            }
        }

        /// <summary>
        /// Makes target as long as template. A 5-item target with a 3-item template is cut to 3; a
        /// 1-item target gets template[1] and template[2] appended.
        /// </summary>
        public static void AdjustSize<T>(List<T> target, List<T> template)
        {
            if (target.Count > template.Count)
            {
                Truncate(target, template.Count);
            }
            else
            {
                Pad(target, template);
            }
        }

        public static void Pad<T>(List<T> target, List<T> template)
        {
            for (int i = target.Count; i < template.Count; i++)
            {
                target.Add(template[i]);
            }
        }

        public static bool Sorted<T>(List<T> list, IComparer<T> comp)
        {
            int n = list.Count;
            if (n <= 1) { return true; }    // これ超重要! うほ!
            for (int i = 0; i < n - 1; i++)
            {
                // Only adjacent pairs are compared, and equal neighbours pass, so ascending order
                // with duplicates counts as sorted.
                if (comp.Compare(list[i], list[i + 1]) > 0) { return false; }
            }
            return true;
        }

        public static T First<T>(List<T> list) where T : class
        {
            // Returns null on an empty list instead of throwing, which is why T must be a class.
            if (list.Count == 0)
            {
                return null;
            }

            return list[0];
        }

        public static T Last<T>(List<T> list) where T : class
        {
            if (list.Count == 0)
            {
                return null;
            }

            return list[list.Count - 1];
        }
    }
}

using System;
using System.Collections.Generic;

namespace BELLERO {
	public static class CollUtil {
		static Random random = new Random();

		/// <summary>
		/// A new list holding a clone of each item.
		/// </summary>
		public static List<T> DeepCopy<T>(List<T> src) where T : ICloneable {
			var dst = new List<T>(src.Count);
			foreach (T e in src) {
				dst.Add((T)e.Clone());
			}
			return dst;
		}

		/// <summary>
		/// Same items in the same order.
		/// </summary>
		public static bool Equals<T>(List<T> a, List<T> b) {
			if (a.Count != b.Count) {
				return false;
			}
			var comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < a.Count; ++i) {
				if (!comparer.Equals(a[i], b[i])) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The index of the entry closest to value; on a tie the first one. -1 for no entries.
		/// </summary>
		public static int NearestIndex(int[] values, int value) {
			int index = -1;
			long best = long.MaxValue;
			for (int i = 0; i < values.Length; ++i) {
				long d = Math.Abs((long)values[i] - value);
				if (d < best) {
					best = d;
					index = i;
				}
			}
			return index;
		}

		/// <summary>
		/// Puts the items in a random order, every order equally likely.
		/// </summary>
		public static void Shuffle<T>(List<T> list) {
			for (int i = list.Count - 1; i > 0; --i) {
				int j = random.Next(i + 1);
				T tmp = list[i];
				list[i] = list[j];
				list[j] = tmp;
			}
		}
	}
}

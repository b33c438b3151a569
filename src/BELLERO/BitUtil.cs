/*
 * Static helpers for uint bit masks and for BitArray values, which they turn into text, into
 * CharacterRange runs and back. BitArrayToRanges and RangesToBitArray invert each other for ranges
 * inside the array: the first collects each maximal run of a chosen value, and the second rebuilds
 * an array whose other bits hold the opposite value.
 */
namespace BELLERO {
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

public static class BitUtil {

	public static uint Set(uint x, uint mask, bool value) {
		return value ? x | mask : x & ~mask;
	}

	public static bool Test(uint x, uint mask) {
		// Test needs every bit of mask set, while Contains needs only one; with mask 0b0110 and x
		// 0b0100, Test is false and Contains is true.
		return (x & mask) == mask;
	}

	public static bool Contains(uint x, uint mask) {
		return (x & mask) != 0;
	}

	/// <summary>
	/// Parses hyphen-separated hex parts, e.g. "0A-FF" gives {10, 255}; a part that is not valid
	/// hex makes Convert.ToByte throw.
	/// </summary>
	public static byte[] FromString(string text) {
		string[] bytestexts = text.Split('-');
		byte[] bytes = new byte[bytestexts.Length];
		for (int i = 0; i < bytestexts.Length; ++i) {
			bytes[i] = Convert.ToByte(bytestexts[i], 16);
		}
		return bytes;
	}

	public static string ToStr(System.Collections.BitArray ba) {
		if (ba == null) { return "(null)"; }
		StringBuilder sb = new StringBuilder();
		foreach (bool value in ba) {
			sb.Append(value ? "1" : "0");
		}
		return sb.ToString();
	}

	public static CharacterRange[] TrueRanges(System.Collections.BitArray ba) {
		return BitArrayToRanges(ba, true);
	}

	public static CharacterRange[] FalseRanges(System.Collections.BitArray ba) {
		return BitArrayToRanges(ba, false);
	}

	/// <summary>
	/// Run-length scan: count grows while bits equal flag, and the first mismatch emits a range
	/// starting at i - count. The final run is flushed after the loop. For bits 0110 with flag true
	/// the result is one range (1, 2). Null or empty input gives an empty array.
	/// </summary>
	public static CharacterRange[] BitArrayToRanges(System.Collections.BitArray ba, bool flag) {
		if (ba == null || ba.Length == 0) { return new CharacterRange[] { }; }
		List<CharacterRange> ranges = new List<CharacterRange>();
		int max = ba.Length;
		int count = 0;

		for (int i = 0; i < max; ++i) {
			if (ba[i] == flag) {
				++count;
			} else if (count > 0) {
				ranges.Add(new CharacterRange(i - count, count));
				count = 0;
			}
		}
		if (count > 0) {
			ranges.Add(new CharacterRange(max - count, count));
		}
		return ranges.ToArray();
	}

	public static System.Collections.BitArray RangesToBitArray(int size, CharacterRange[] ranges, bool flag) {
		// Every bit starts as !flag, so bits outside the ranges hold the opposite value; a range
		// reaching past size throws from the indexer.
		System.Collections.BitArray ba = new System.Collections.BitArray(size, !flag);
		if (ranges == null) { return ba; }
		foreach (CharacterRange r in ranges) {
			for (int i = 0; i < r.Length; ++i) {
				ba[r.First + i] = flag;
			}
		}
		return ba;
	}

	public static bool Equals(System.Collections.BitArray a, System.Collections.BitArray b) {
		// Two nulls compare equal; a single null does not.
		if (a == null || b == null) { return a == b; }
		if (a.Length != b.Length) { return false; }
		int max = a.Length;
		for (int i = 0; i < max; ++i) {
			if (a[i] != b[i]) { return false; }
		}
		return true;
	}
}
}

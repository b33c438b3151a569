/*
 * Small integer and double helpers.
 */
namespace BELLERO {
	public class MathUtil {
		public static int Pow(int x, int y) {
			// Negative exponents go through Math.Pow and are truncated, so Pow(2, -1) is 0.
			// Otherwise x is multiplied y times with no overflow check.
			if(y < 0) {
				return (int)System.Math.Pow(x, y);
			}

			int r = 1;
			for(; y > 0; y--) {
				r *= x;
			}
			return r;
		}

		/// <summary>
		/// rate 0.0 -> x0, rate 1.0 -> x1
		/// </summary>
		public static int Linear(int x0, int x1, double rate) {
			return (int)((1.0 - rate) * x0 + rate * x1);
		}

		/// <summary>
		/// (x + y - 1) / y
		/// </summary>
		public static int Ceil(int x, int y) {
			// Rounds up only for positive x and y: Ceil(7, 3) = 9 / 3 = 3.
			return (x + y - 1) / y;
		}

		public static double Sigmoid(double x) {
			// Maps x from 0..1 onto the logistic curve over -6..6: 0 gives about 0.0025, 0.5 gives
			// 0.5, and 1 gives about 0.9975.
			return 1.0 / (1.0 + System.Math.Exp(-(x * 12.0 - 6.0)));
		}

		public static ushort Max(ushort x, ushort y, ushort z) {
			return System.Math.Max(System.Math.Max(x, y), z);
		}
	}
}

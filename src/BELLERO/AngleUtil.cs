/*
 * Folds integer degree angles into 0..359 and mirrors them, choosing the mirror axis from the
 * 45-degree sector the angle falls in.
 */
namespace BELLERO {
	public class AngleUtil {

		public static void Normalize(ref int angle) {
			while (angle < 0)
				angle += 360;
			while (angle >= 360)
				angle -= 360;
		}

		public static void LineSymmetrize(ref int angle) {
			Normalize(ref angle);
			// Sectors 1, 2, 5 and 6 (45 to 134 and 225 to 314) are negated. The others become 180
			// minus the angle, so 30 becomes 150. The results are not normalized again.
			switch (angle / 45) {
			case 1:
			case 2:
			case 5:
			case 6:
				VertSymmetrize(ref angle);
				break;
			default:
				HorzSymmetrize(ref angle);
				break;
			}
		}

		public static void HorzSymmetrize(ref int angle) {
			angle -= 90;	// Before 90 degree CCW
			angle = -angle;
			angle += 90;	// After 90 degree CCW
		}

		public static void VertSymmetrize(ref int angle) {
			angle = -angle;
		}
	}
}

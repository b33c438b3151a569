/*
 * Exposes one process-wide Counter instance through Get.
 */
namespace BELLERO {
public class ModalCounter : Counter {

	private static ModalCounter singleton = new ModalCounter();

	public static ModalCounter Get {
		get {
			return singleton;
		}
	}

}
}

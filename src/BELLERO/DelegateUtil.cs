/*
 * Binds typed delegates to a property's set_ or get_ accessor on a given object, found by name. A
 * T that doesn't match the property type, or a missing property, makes CreateDelegate throw.
 */
namespace BELLERO {
	public static class DelegateUtil {
		public static System.Action<T> CreateSetDelegate<T>(this object obj, string propertyName) {
			return System.Delegate.CreateDelegate(
				typeof(System.Action<T>), obj, "set_" + propertyName) as System.Action<T>;
		}

		public static System.Func<T> CreateGetDelegate<T>(this object obj, string propertyName) {
			return System.Delegate.CreateDelegate(
				typeof(System.Func<T>), obj, "get_" + propertyName) as System.Func<T>;
		}
	}
}

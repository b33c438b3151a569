/*
 * Compares the running Windows version from Environment.OSVersion with fixed thresholds; each
 * check returns false on any non-NT platform.
 */
namespace BELLERO {
using System;

public static class OsInfo {

	private static readonly Version Windows6Version = new Version(6, 0);

	public static bool IsAfterVista {
		get {
			OperatingSystem os = Environment.OSVersion;
			// Version comparison covers all components, so 6.0 and anything above it pass.
			return os.Platform == PlatformID.Win32NT && Windows6Version <= os.Version;
		}
	}

	public static bool IsAfter7 {
		get {
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform == PlatformID.Win32NT) {
				// Any major version above 6 passes; within major 6 the minor version decides, at
				// least 1 here and at least 2 in IsAfter8.
				if (os.Version.Major > 6) {
					return true;
				}
				if (os.Version.Major == 6) {
					return (os.Version.Minor >= 1);
				}
			}
			return false;
		}
	}

	public static bool IsAfter8 {
		get {
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform == PlatformID.Win32NT) {
				if (os.Version.Major > 6) {
					return true;
				}
				if (os.Version.Major == 6) {
					return (os.Version.Minor >= 2);
				}
			}
			return false;
		}
	}
	
	public static bool IsAfter10 {
		get {
			OperatingSystem os = Environment.OSVersion;
			// Only a major version of 10 or higher passes.
			if (os.Platform == PlatformID.Win32NT && os.Version.Major >= 10) {
				return true;
			}
			return false;
		}
	}

}
}

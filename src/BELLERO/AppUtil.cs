using System;

namespace BELLERO
{
	static class AppUtil
	{
		/// <summary>
		/// Relative paths then resolve against the system folder instead of the launch folder.
		/// </summary>
		public static void SetSafeCurrentDirectory() {
			// Mono has no system directory (SystemDirectory is empty): keep the current one there.
			if (Environment.SystemDirectory.Length > 0)
				Environment.CurrentDirectory = Environment.SystemDirectory;
		}
	}
}

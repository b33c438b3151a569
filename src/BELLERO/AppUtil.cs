using System;

namespace BELLERO
{
	static class AppUtil
	{
		/// <summary>
		/// Relative paths then resolve against the system folder instead of the launch folder.
		/// </summary>
		public static void SetSafeCurrentDirectory() {
			Environment.CurrentDirectory = Environment.SystemDirectory;
		}
	}
}

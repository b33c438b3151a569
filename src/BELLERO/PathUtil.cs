/*
 * Static front for one shared PathTraitsWindows instance. Every path method here forwards its
 * arguments unchanged to that instance. The two Traits selectors choose between that instance and
 * UriUtil.Traits, so callers who may be given URI-style paths can get the matching rules.
 */
namespace BELLERO {
	using System.Collections.Generic;
	using System.Text;

	public class PathUtil {
		/// <summary>
		/// True selects the URI traits and false selects the Windows traits held here.
		/// </summary>
		public static PathTraits TraitsUriOrWindows(bool uri) {
			if(uri) {
				return UriUtil.Traits;
			}

			return Traits;
		}

		/// <summary>
		/// Any forward slash anywhere in the string selects the URI traits, so a Windows path
		/// written with '/' separators, such as C:/a, is also handled as a URI path.
		/// </summary>
		public static PathTraits TraitsFromPath(string path) {
			if(path.IndexOf('/') >= 0) {
				return UriUtil.Traits;
			}

			return Traits;
		}

		/// <summary>
		/// Created once by the static initializer and shared by every caller. The forwarders below
		/// keep no state of their own, so their results are exactly those of PathTraitsWindows.
		/// </summary>
		private static PathTraitsWindows ts = new PathTraitsWindows();
		public static PathTraitsWindows Traits { get { return ts; } }

		/// <summary>
		/// Every forwarder from here down applies Windows rules whatever the input looks like. When
		/// the kind of path isn't known, call TraitsFromPath and use its methods instead.
		/// </summary>
		public static bool StartsWith(string longer, string shorter) {
			return ts.StartsWith(longer, shorter);
		}

		public static bool EndsWith(string longer, string shorter) {
			return ts.EndsWith(longer, shorter);
		}

		/// <summary>
		/// Called as PathUtil.Equals with two strings, this overload is chosen over the inherited
		/// static object.Equals, so the comparison follows the traits.
		/// </summary>
		public static bool Equals(string x, string y) {
			return ts.Equals(x, y);
		}

		public static bool EqualPath(string x, string y) {
			return ts.EqualPath(x, y);
		}

		public static bool IsRoot(string path) {
			return ts.IsRoot(path);
		}

		public static bool IsDriveRoot(string path) {
			return ts.IsDriveRoot(path);
		}

		public static bool IsNetworkRoot(string path) {
			return ts.IsNetworkRoot(path);
		}

		public static bool IsDriveRootNoSlash(string path) {
			return ts.IsDriveRootNoSlash(path);
		}

		public static bool IsAncestor(string parent, string child) {
			return ts.IsAncestor(parent, child);
		}

		public static bool IsLastSlash(string path) {
			return ts.IsLastSlash(path);
		}

		/// <summary>
		/// The three CutLastSlash forms differ only in how the result comes back: in place through
		/// ref, as the return value, or into dst with a bool returned.
		/// </summary>
		public static bool CutLastSlash(ref string path) {
			return ts.CutLastSlash(ref path);
		}

		public static string CutLastSlash(string path) {
			return ts.CutLastSlash(path);
		}

		public static bool CutLastSlash(out string dst, string src) {
			return ts.CutLastSlash(out dst, src);
		}

		/// <summary>
		/// AddLastSlash works the same way on a returned string, a ref string, or an existing
		/// StringBuilder.
		/// </summary>
		public static string AddLastSlash(string path) {
			return ts.AddLastSlash(path);
		}

		public static void AddLastSlash(ref string path) {
			ts.AddLastSlash(ref path);
		}

		public static void AddLastSlash(StringBuilder sb) {
			ts.AddLastSlash(sb);
		}

		public static string Filename(string path) {
			return ts.Filename(path);
		}

		public static string FolderPath(string path) {
			return ts.FolderPath(path);
		}

		/// <summary>
		/// These FolderPath overloads also pass a filename back through out, either as a string or
		/// as a Filename, or take a Filename as input.
		/// </summary>
		public static string FolderPath(string path, out string filename) {
			return ts.FolderPath(path, out filename);
		}

		public static string FolderPath(string path, out Filename filename) {
			return ts.FolderPath(path, out filename);
		}

		public static string FolderPath(string path, Filename filename) {
			return ts.FolderPath(path, filename);
		}

		public static string ExistFolderPath(string path) {
			return ts.ExistFolderPath(path);
		}

		public static string ExistFileOrFolderPath(string path, out bool isFolder) {
			return ts.ExistFileOrFolderPath(path, out isFolder);
		}

		/// <summary>
		/// The GetExistAncestor overloads differ in what they return besides the path: an entries
		/// list, plus optionally a lastSlash flag, or the remaining text through remain.
		/// </summary>
		public static string GetExistAncestor(string path, List<string> entries) {
			return ts.GetExistAncestor(path, entries);
		}

		public static string GetExistAncestor(string path, List<string> entries, out bool lastSlash) {
			return ts.GetExistAncestor(path, entries, out lastSlash);
		}

		public static string GetExistAncestor(string path, out string remain) {
			return ts.GetExistAncestor(path, out remain);
		}

		public static string Append(string x, string y) {
			return ts.Append(x, y);
		}

		public static void Append(ref string x, string y) {
			ts.Append(ref x, y);
		}

		public static void Append(StringBuilder sb, string str) {
			ts.Append(sb, str);
		}

		public static string Car(out string cdr, string path) {
			return ts.Car(out cdr, path);
		}

		public static string Relative(string path, string root) {
			return ts.Relative(path, root);
		}

		public static string Resolve(string path, string root) {
			return ts.Resolve(path, root);
		}

		public static string NormalizedFolderPath(string path) {
			return ts.NormalizedFolderPath(path);
		}

		public static string NormalizedPath(string path) {
			return ts.NormalizedPath(path);
		}
	}
}

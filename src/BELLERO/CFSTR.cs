namespace BELLERO
{
	/// <summary>
	/// Win32 クリップボードフォーマット名
	/// </summary>
	public class CFSTR
	{
		/// <summary>
		/// Format name used when registering the preferred drop effect clipboard format.
		/// </summary>
		public static readonly string PREFERREDDROPEFFECT = "Preferred DropEffect";
	}
}

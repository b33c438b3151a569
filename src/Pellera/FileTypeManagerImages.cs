using BELLERO;
using Pellera.Properties;

namespace UI
{
	/// <summary>
	/// The image file types the viewer decodes, as a file dialog filter and a file-name regex.
	/// </summary>
	static class FileTypeManagerImages
	{
		static readonly FileTypeManager manager = Create();

		public static string OpenFilter { get { return manager.OpenFilter; } }
		public static string FilterRegex { get { return manager.FilterRegex; } }

		public static FileTypeManager Create()
		{
			FileTypeManager m = new FileTypeManager();
			m.Add(Resources.StringTypeJpeg, new string[] { "jpg", "jpeg", "jpe", "jfif" });
			m.Add(Resources.StringTypePng, new string[] { "png" });
			m.Add(Resources.StringTypeGif, new string[] { "gif" });
			m.Add(Resources.StringTypeTiff, new string[] { "tiff", "tif" });
			m.Add(Resources.StringTypeBmp, new string[] { "bmp", "dib" });
			m.Add(Resources.StringTypeIco, new string[] { "ico" });
			m.Add(Resources.StringTypeHDPhoto, new string[] { "hdp", "wdp" });
			return m;
		}
	}
}

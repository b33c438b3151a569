/*
 * Stores a settings object as XML at the path built from its folder and file name, and loads it
 * back. Loading deserializes into a separate instance, then copies that instance's values onto the
 * live object through SetValues, so subclasses must implement SetValues to replace their own state
 * in place. Subclasses can override the file name or folder to choose where their file goes.
 */
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace BELLERO
{
	// 設定
	public abstract class BaseSettings
	{
		// 自分自身への全設定の上書き
		public abstract void SetValues(BaseSettings x);
		
		// ファイル名
		public virtual string _Filename { get { return AppInfo.ConfigName; } }

		// フォルダー名
		public virtual string _Folder { get { return AppInfo.DataPath; } }

		// パス
		public string _Path { get { return PathUtil.Append(_Folder, _Filename); } }

        // 全設定オブジェクトを保存する
		public static void SaveSettings<T>(T setting) where T : BaseSettings
		{
            // The writer is declared outside the try so the finally block can close it even when
            // serialization throws; the exception still reaches the caller.
            System.IO.StreamWriter fs = null;
            System.Xml.Serialization.XmlSerializer xs = null;

            try
            {
                xs = new System.Xml.Serialization.XmlSerializer(typeof(T));
				// false overwrites any existing file instead of appending to it.
				fs = new StreamWriter(setting._Path, false);
                
                xs.Serialize(fs, setting);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        // 全設定オブジェクトを復元する
		public static bool LoadSettings<T>(T setting) where T : BaseSettings
		{
            System.Xml.Serialization.XmlSerializer xs = null;
            System.IO.FileStream fs = null;
			// f stays false when the file does not exist, so the return value reports a missing
			// file and no exception is thrown.
			bool f = false; // 既存か

            try
            {
                xs = new System.Xml.Serialization.XmlSerializer(typeof(T));
				FileInfo fi = new FileInfo(setting._Path);
                if (fi.Exists)
                {
					fs = fi.OpenRead();
					T x = (T)xs.Deserialize(fs);
					// The deserialized object is a separate instance; copying its values into
					// setting keeps every existing reference to setting valid.
					setting.SetValues(x);
                    f = true;
                }
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return f;
        }
	}
}

/*
 * Wraps a Susie plugin DLL. FromPath loads the library, reads the plugin's type, version and
 * filter strings through GetPluginInfo, and then binds native exports to delegates: the picture
 * pair for the image type, or the archive pair for the archive type. The public methods pass work
 * to those delegates, feeding image data from memory and copying results out of local-memory
 * handles that the plugin returns. Load errors are caught and kept in err instead of being thrown,
 * so an instance returned by FromPath may be only partly set up. Dispose frees the module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BELLERO;
using WF = System.Windows.Forms;

namespace BELLERO.Spi
{
	using lptstr = System.Text.StringBuilder;

	/// <summary>susieプラグインをDLLのパスから生成して使う．</summary>
	public class SusiePlugin : IDisposable
	{
		/// <summary>プラグイン情報のindex．プラグインの種類の文字列を取得する．</summary>
		private const int GPI_TYPE = 0;
		/// <summary>プラグイン情報のindex．プラグインのバージョン文字列を取得する．</summary>
		private const int GPI_VERSION = 1;
		/// <summary>プラグイン情報のindex．拡張子の文字列を取得する．</summary>
		private const int GPI_FILTER_0 = 2;
		/// <summary>プラグイン情報のindex．拡張子の名前文字列を取得する．</summary>
		private const int GPI_FILTER_NAME_0 = 3;
		/// <summary>画像プラグインの種類の文字列</summary>
		public const string TYPE_SINGLE = "00IN";
		/// <summary>アーカイブプラグインの種類の文字列</summary>
		public const string TYPE_MULTI  = "00AM";

		//---------------------------
		//非公開プロパティ
		//---------------------------
		/// <summary>プラグインが読み込まれているパス</summary>
		protected string path;
		/// <summary>プラグインの種類．'00IN' か '00AM'．</summary>
		protected string type;
		/// <summary>プラグインのバージョン情報</summary>
		protected string version;
		/// <summary>サポートされている拡張子のリスト．</summary>
		protected string[] filters;
		/// <summary>サポートされているファイルの集合の名前のリスト．</summary>
		protected string[] filterNames;
		/// <summary>読み込み時のエラーを記録するための変数．</summary>
		protected Exception err;

		/// <summary>プラグインの DLL</summary>
		protected IntPtr hModule = IntPtr.Zero;
		/// <summary>情報取得関数 GetPluginInfo のアドレス</summary>
		protected IntPtr hGetPluginInfo = IntPtr.Zero;
		/// <summary>GetPluginInfo デリゲート</summary>
		private GetPluginInfoHandler getPluginInfo;
		/// <summary>IsSupported デリゲート</summary>
		private IsSupportedHandler isSupported;
		/// <summary>GetPicture デリゲート</summary>
		private GetPictureHandler getPicture;
		/// <summary>GetPictureInfo デリゲート</summary>
		private GetPictureInfoHandler getPictureInfo;
		/// <summary>圧縮ファイルに含まれるファイル名を問い合わせる GetArchiveInfo デリゲート</summary>
		private GetArchiveInfoHandler getArchiveInfo;
		/// <summary>圧縮ファイルに含まれるファイルを解凍する GetFile デリゲート</summary>
		private GetFileHandler getFile;

		/// <summary>プラグインが読み込まれているパス</summary>
		public string Path { get { return path; } }
		/// <summary>プラグインの種類．'00IN' か '00AM'．</summary>
		public string Type { get { return type; } }
		/// <summary>プラグインのバージョン情報</summary>
		public string Version { get { return version; } }
		/// <summary>サポートされている拡張子のリスト．</summary>
		public string[] Filters { get { return filters; } }
		/// <summary>サポートされているファイルの集合の名前のリスト．</summary>
		public string[] FilterNames { get { return filterNames; } }

		//---------------------------
		//初期化と終了
		//---------------------------

		/// <summary>DLL のパスからプラグインを読み込んで生成する．</summary>
		public static SusiePlugin FromPath(string path)
		{
			// FromPath does not throw on a load failure. LoadLibraryNoThrow stores the exception
			// in err, and its bool result is dropped here.
			SusiePlugin spi = new SusiePlugin();
			spi.LoadLibraryNoThrow(path);
			return spi;
		}
		/// <summary>FreeLibrary する．</summary>
		public void Dispose()
		{
			// Dispose can run more than once, because FreeLibrary returns early once hModule is
			// zero.
			FreeLibrary();
		}

		//---------------------------
		//対応情報の取得
		//---------------------------

		/// <summary>this が filename を読めるかを調べる</summary>
		public bool IsSupported(string filename, byte[] dw)
		{
			// The plugin reports support with a nonzero int. dw is handed to the plugin unchanged.
			return isSupported(filename, dw) != 0;
		}

		//---------------------------
		//画像の情報を得る
		//---------------------------

		/// <summary>
		/// Susie プラグインを使って，対象画像のヘッダ情報を取る．
		/// </summary>
		/// <param name="buf">
		/// 対象画像バイナリバッファ
		/// </param>
		/// <param name="info">PICTUREINFO構造体を含んだパックされた情報</param>
		/// <returns>成功時は 0. </returns>
		public int GetPictureInfo(byte[] buf, out PictureInfo info)
		{
			info = new PictureInfo();
			_PictureInfo nativeInfo;
			// InputFlag.MemorySrc makes the plugin read buf as in-memory image bytes, with
			// buf.Length as their size.
			int ret = getPictureInfo(
				buf, buf.Length, InputFlag.MemorySrc, out nativeInfo);
			
			// The header fields are copied whatever ret is, so callers must check the returned
			// status before trusting them.
			info.left = nativeInfo.left;
			info.top = nativeInfo.top;
			info.width = nativeInfo.width;
			info.height = nativeInfo.height;
			info.x_density = nativeInfo.x_density;
			info.y_density = nativeInfo.y_density;
			info.colorDepth = nativeInfo.colorDepth;
			
			// hInfo is an optional local-memory block of extra info. When it is zero, info.info is
			// left as the PictureInfo constructor set it.
			if( nativeInfo.hInfo!=IntPtr.Zero )
			{
				// The two using blocks end in reverse order: the locker is disposed before the
				// memory wrapper.
				using( LocalMemory mem = new LocalMemory() )
				using( LocalLocker lock_ = new LocalLocker() )
				{
					mem.Attach( nativeInfo.hInfo );
					uint memlen = mem.Length;
					// Marshal.Copy takes an int length, so a block larger than Int32.MaxValue is
					// rejected before the (int) cast below.
					if( memlen > Int32.MaxValue )
					{
						throw new Exception( BELLERO.Spi.Properties.Resources.StringErrSpiTooLargeInfoText );
					}
					IntPtr ptr = lock_.Lock( nativeInfo.hInfo );
					// The array is exactly the block's size. For example, a 40-byte block gives a
					// 40-element array.
					info.info = new byte[memlen];
					Marshal.Copy(ptr, info.info, 0, (int)memlen);
				}
			}

			return ret;
		}

		/// <summary>
		/// GetPicture() を呼ぶ．
		/// </summary>
		/// <param name="hBmpInfo">
		/// DIB ヘッダの ハンドル．
		/// </param>
		/// <param name="hBmpBits">
		/// DIB ボディの ハンドル．
		/// </param>
		/// <param name="buffer">
		/// 対象画像バイナリバッファ
		/// </param>
		/// <param name="callback">進捗通知用関数．</param>
		/// <param name="param">進捗通知用関数の引数</param>
		/// <returns>成功時は 0.</returns>
		public int GetPicture(out IntPtr hBmpInfo, out IntPtr hBmpBits, byte[] buffer, ProgressCallback callback, int param)
		{
			// The bitmap header and body handles come straight from the plugin. callback and param
			// are passed through for progress reports.
			return getPicture(buffer, buffer.Length, InputFlag.MemorySrc, out hBmpInfo, out hBmpBits, callback, param);
		}

		//---------------------------
		//アーカイブの操作
		//---------------------------
		
		/// <summary>
		/// GetArchiveInfo() を実行する．
		/// </summary>
		/// <param name="path">
		/// アーカイブのパス．
		/// </param>
		/// <param name="infos">FileInfo 構造体の配列．</param>
		public void GetArchiveInfo(string path, out FileInfo[] infos)
		{
			// infos stays null when the native call fails and the exception below is thrown.
			infos = null;
			// The path is placed in a StringBuilder of MAX_PATH capacity to match the lptstr
			// parameter of the delegate.
			lptstr cpath = new lptstr(ShellApi.MAX_PATH);
			cpath.Append(path);
			IntPtr hInfo;
			// A nonzero return becomes an exception that carries the plugin's code.
			int ret = getArchiveInfo(cpath, 0, 0, out hInfo);
			if (ret != 0)
				throw new Exception(
					string.Format(
						BELLERO.Spi.Properties.Resources.StringErrSpiGetArchiveInfo,
						ret
					)
				);

			List<FileInfo> list = new List<FileInfo>();
			using( LocalMemory mem = new LocalMemory() )
			using( LocalLocker lock_ = new LocalLocker() )
			{
				mem.Attach( hInfo );
				// off counts the bytes consumed, so every read is checked against the block length
				// memlen.
				uint off = 0;
				uint memlen = mem.Length;
				IntPtr ptr = lock_.Lock( hInfo );
				int fileInfoSize = Marshal.SizeOf(typeof(FileInfo));
				// The loop walks fixed-size FileInfo records. Say a record is 200 bytes and there
				// are two entries: the terminator's first byte sits at offset 400, so a block of
				// exactly 400 bytes throws at the off check instead of reading past its end.
				while( true ) // 配列の終端は先頭が 0 バイトの要素
				{
					if( off>=memlen )
					{
						throw new Exception( 
							BELLERO.Spi.Properties.Resources.StringErrSpiInvalidArchiveInfo
						);
					}
					// Only one byte is needed to detect the terminator. This test comes before the
					// full-record check, so a final terminator shorter than a whole record is
					// still accepted.
					byte first = Marshal.ReadByte(ptr);
					if( first==0 )
					{
						//配列終端
						break;
					}
					// A record that would run past the end of the block is rejected rather than
					// marshalled.
					if( off + fileInfoSize > memlen )
					{
						throw new Exception( 
							BELLERO.Spi.Properties.Resources.StringErrSpiInvalidArchiveInfo
						);
					}
					FileInfo info =
						(FileInfo)Marshal.PtrToStructure(ptr, typeof(FileInfo));
					list.Add(info);
					off += (uint)fileInfoSize;
					// ptr and off always advance together by one record size.
					ptr = PtrUtil.Add(ptr, fileInfoSize);
				}
				infos = list.ToArray();
			}
		}
		
		/// <summary>
		/// GetFile() の実行
		/// </summary>
		/// <param name="path">アーカイブのパス</param>
		/// <param name="position">読みだすファイルのアーカイブ内の位置．</param>
		/// <param name="hMem">解凍されたファイルのメモリハンドル．</param>
		/// <param name="callback">進捗通知用関数．</param>
		/// <param name="param">進捗通知用関数の引数．</param>
		/// <returns>成功時は 0.</returns>
		public int GetFile(string path, uint position, out IntPtr hMem, ProgressCallback callback, int param)
		{
			hMem = IntPtr.Zero;
			lptstr cpath = new lptstr(ShellApi.MAX_PATH);
			cpath.Append(path);
			// position is cast to int for the native call. InputFlag.MemoryDst asks for the
			// extracted file as a memory handle in hMem.
			return getFile(cpath, (int)position, out hMem, InputFlag.MemoryDst, callback, param);
		}

		//---------------------------
		//拡張子に関するユーティリティ関数
		//---------------------------

		/// <summary>
		/// SusiePlugin が読み込めるファイルの拡張子の候補を ';' で区切って一つの文字列にまとめる．
		/// </summary>
		/// <returns>候補の列挙</returns>
		public string CalcExtsString()
		{
			string[] exts = CalcExts();
			// For example, filters "*.jpg;*.jpeg" and "*.png" give the extensions ".jpg", ".jpeg"
			// and ".png", joined with ';'.
			return StrUtil.Cat(exts, ";", false);
		}

		/// <summary>
		/// SusiePlugin が読み込めるファイルの拡張子の候補を拡張子ごとに分けて&lt;文字配列&gt;で返す．
		/// </summary>
		/// <returns>候補の列挙</returns>
		public string[] CalcExts()
		{
			return CalcExts(this);
		}

		/// <summary>
		/// plugin が読み込めるファイルの拡張子の候補を拡張子ごとに分けて&lt;文字配列&gt;で返す．
		/// </summary>
		/// <param name="plugin">対象とするプラグイン</param>
		/// <returns>候補の列挙</returns>
		public static string[] CalcExts(SusiePlugin plugin)
		{
			// A filter entry can hold several patterns separated by ';'. Each pattern keeps only
			// the text from its last '.', so "*.tar.gz" yields ".gz" and a pattern with no dot is
			// dropped. Duplicates across entries are kept.
			char[] delim = { ';' };
			List<string> result = new List<string>();
			
			foreach (string nameExt in plugin.Filters)
			{
				string[] split = nameExt.Split(delim);
				foreach (string ext in split)
				{
					int pos = ext.LastIndexOf('.');
					if (pos >= 0)
						result.Add(ext.Substring(pos));
				}
			}
			return result.ToArray();
		}

		//---------------------------
		//非公開メソッド
		//---------------------------

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref GetPluginInfoHandler handler, string name)
		{
			// All six GetProcAddress overloads share this shape and differ only in the delegate
			// type. A missing export throws with its name in the message.
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (GetPluginInfoHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(GetPluginInfoHandler));
		}

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref IsSupportedHandler handler, string name)
		{
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (IsSupportedHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(IsSupportedHandler));
		}

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref GetPictureHandler handler, string name)
		{
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (GetPictureHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(GetPictureHandler));
		}

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref GetPictureInfoHandler handler, string name)
		{
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (GetPictureInfoHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(GetPictureInfoHandler));
		}

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref GetArchiveInfoHandler handler, string name)
		{
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (GetArchiveInfoHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(GetArchiveInfoHandler));
		}

		/// <summary>
		/// SusieApiのプロシージャを取得する．
		/// </summary>
		/// <param name="handler">デリゲートを代入するハンドラー．</param>
		/// <param name="name">プロシージャの公開名．</param>
		private void GetProcAddress(ref GetFileHandler handler, string name)
		{
			IntPtr ptr = Kernel32.GetProcAddress(this.hModule, name);
			if (ptr == IntPtr.Zero)
				throw new Exception(
					string.Format(
						BELLERO.Properties.Resources.StringErrGetProcAddress,
						name
					)
				);
			handler = (GetFileHandler)Marshal.GetDelegateForFunctionPointer(ptr, typeof(GetFileHandler));
		}

		/// <summary>
		/// GetPluginInfo() でプラグイン情報の文字列を取得する．
		/// </summary>
		/// <param name="info_no">情報の index</param>
		/// <param name="capacity">受け取るバッファの大きさ</param>
		/// <returns>取得した文字列</returns>
		private string GetPluginInfo(int info_no, int capacity)
		{
			lptstr info_text = new lptstr(capacity);
			int ret = 0;
			// The plugin writes into info_text and returns a count. A return of 0 means no info at
			// that index, and that case is turned into an exception.
			ret = getPluginInfo(info_no, info_text, info_text.Capacity);
			if (ret == 0)
				throw new Exception(
					string.Format(
						BELLERO.Spi.Properties.Resources.StringErrSpiGetInfo,
						info_no
					)
				);
			return info_text.ToString();
		}

		/// <summary>
		/// begin から 2 つおきにプラグイン情報を取得できる限り取得する．
		/// </summary>
		/// <param name="begin">最初の情報の index</param>
		/// <returns>取得した文字列の配列</returns>
		private string[] GetPluginInfoFilters(int begin)
		{
			List<string> list = new List<string>();
			try
			{
				// The loop ends only by exception: the first index where GetPluginInfo fails
				// throws, and the empty catch stops the list there. Indices step by 2 because
				// patterns and names alternate, so filters read 2, 4, 6… and names read 3, 5, 7….
				// Any other exception also ends the list silently.
				for(int index = begin; true; index+=2)
				{
					list.Add(GetPluginInfo(index, 256));
				}
			}
			catch
			{
			}
			return list.ToArray();
		}

		//---------------------------
		//読み込み・解放メソッド
		//---------------------------

		/// <summary>
		/// LoadLibrary し，プロパティを初期化する．
		/// </summary>
		/// <param name="path">読み込む DLL のパス</param>
		private void LoadLibrary(string path)
		{
			// Any module loaded earlier is released first, so one instance holds at most one
			// module. This call also clears err.
			FreeLibrary();
			// path is recorded before loading, so it is known even when loading fails.
			this.path = path;
			hModule = Kernel32.LoadLibrary(path);
			if( hModule == IntPtr.Zero )
			{
				// Converts the Win32 error left by LoadLibrary into a .NET exception.
				Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
			}

			// GetPluginInfo must be bound before the info queries below can run.
			GetProcAddress(ref getPluginInfo, "GetPluginInfo");
			type = GetPluginInfo(GPI_TYPE, 256);
			version = GetPluginInfo(GPI_VERSION, 256);
			filters = GetPluginInfoFilters(GPI_FILTER_0);
			filterNames = GetPluginInfoFilters(GPI_FILTER_NAME_0);

			GetProcAddress(ref isSupported, "IsSupported");
			// type decides which pair of exports is required. An unknown type throws after type,
			// version, the filters and IsSupported have already been set.
			if (type == TYPE_SINGLE)
			{
				GetProcAddress(ref getPicture, "GetPicture");
				GetProcAddress(ref getPictureInfo, "GetPictureInfo");
			}
			else if (type == TYPE_MULTI)
			{
				GetProcAddress(ref getArchiveInfo, "GetArchiveInfo");
				GetProcAddress(ref getFile, "GetFile");
			}
			else
			{
				throw new Exception(
					string.Format(
						BELLERO.Spi.Properties.Resources.StringErrSpiUnknownType,
						type
					)
				);
			}
		}

		/// <summary>
		/// LoadLibrary() する．
		/// </summary>
		/// <param name="path">読み込む DLL のパス</param>
		/// <returns>
		/// 読み込みが成功したら true, 失敗したら false．
		/// </returns>
		private bool LoadLibraryNoThrow(string path)
		{
			try 
			{
				LoadLibrary(path);
				return true;
			}
			catch (Exception e)
			{
				// If the failure comes after the DLL loaded, such as a missing export, hModule
				// stays set until FreeLibrary runs.
				err = e;
				return false;
			}
		}

		/// <summary>
		/// FreeLibrary する．
		/// </summary>
		private void FreeLibrary()
		{
			getPluginInfo = null;
			isSupported = null;
			getPicture = null;
			err = null;

			// A zero handle means nothing is loaded, so repeated calls do nothing further.
			if( hModule == IntPtr.Zero ) return;
			Kernel32.FreeLibrary(hModule);
			hModule = IntPtr.Zero;
		}
	}
}

using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace BELLERO
{
	/// <summary>
	/// <para>
	/// 区切り文字を考慮してパス文字列を扱うユーティリティクラス．
	/// </para>
	/// <para>
	/// string.StartsWith() / string.EndsWith() で
	/// "parent\child" と "parent\" を比較するときなど，
	/// 区切り文字の有無に注意が必要である．このクラスは，
	/// 区切り文字を考慮したパス操作のメソッドを提供している．
	/// </para>
	/// </summary>
	/// <remarks>
	/// 区切り文字の既定値は半角バックスラッシュである．
	/// パスの座標系はユーザ指定の座標系をそのまま用いる．
	/// <para>
	/// 同期：スレッドセーフ．
	/// </para>
	/// </remarks>
	public class PathTraits
	{
		/// <summary>	区切り文字とみなすバックスラッシュ文字	</summary>
		protected char slash = '\\';

		/// <summary>	文字列比較のときに大小文字を区別しない	</summary>
		protected bool ignoreCase = true;

		/// <summary>
		/// 区切り文字とマッチ条件を指定して構築
		/// </summary>
		/// <param name="slash">
		/// パスの区切りとして利用される文字．
		/// </param>
		/// <param name="ignoreCase">
		/// パスの比較で大小文字を無視する場合に真．
		/// </param>
		public PathTraits(char slash, bool ignoreCase)
		{
			// Both fields are set only here and never reassigned, so a shared instance answers
			// every call the same way from any thread.
			this.slash = slash;
			this.ignoreCase = ignoreCase;
		}
		/// <summary>
		/// 文字列比較で用いる System.StringComparison 値．
		/// </summary>
		public StringComparison SC { get { return ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture; } }

		/// <summary>
		/// longer が shorter で始まることを調べる．
		/// </summary>
		/// <param name="longer">
		/// 調べたいフルパス
		/// </param>
		/// <param name="shorter">
		/// 合致するか調べる部分パス
		/// </param>
		/// <returns>
		/// longer の先頭部分が shorter と一致する場合に真．
		/// </returns>
		public bool StartsWith(string longer, string shorter)
		{
			return longer.StartsWith(shorter, SC);
		}

		/// <summary>
		/// longer が shorter で終わることを調べる．
		/// </summary>
		/// <param name="longer">
		/// 調べたい長いパス
		/// </param>
		/// <param name="shorter">
		/// 合致するか調べる部分パス
		/// </param>
		/// <returns>
		/// longer の末尾部分が shorter と一致する場合に真．
		/// </returns>
		public bool EndsWith(string longer, string shorter)
		{
			return longer.EndsWith(shorter, SC);
		}

		/// <summary>
		/// 2 パスが等しいか確認する．
		/// </summary>
		/// <param name="x">比較対象のパス</param>
		/// <param name="y">比較対象のパス</param>
		/// <returns>一致する場合に真</returns>
		public bool Equals(string x, string y)
		{
			// Uses the current culture through string.Compare(string, string, bool), unlike
			// StartsWith and EndsWith, which go through SC with the invariant culture.
			return string.Compare(x, y, this.ignoreCase) == 0;
		}

		/// <summary>
		/// 末尾の区切り文字の有無を無視して等しいか確認する．
		/// </summary>
		/// <param name="x">比較対象のパス</param>
		/// <param name="y">比較対象のパス</param>
		/// <returns>
		/// x と y が等しいか，
		/// 一方が他方の末尾に区切り文字を付加したものと
		/// 等しい場合に真．
		/// </returns>
		public bool EqualPath(string x, string y)
		{
			// Equal lengths mean a trailing separator can only make a difference if both strings
			// carry one, so a plain comparison settles it.
			int lx = x.Length;
			int ly = y.Length;
			if (lx == ly)
				return this.Equals(x, y);

			string longer;
			int longerlen;
			string shorter;
			int shorterlen;
			if (ly > lx)
			{
				longer = y;
				longerlen = ly;
				shorter = x;
				shorterlen = lx;
			}
			else
			{
				longer = x;
				longerlen = lx;
				shorter = y;
				shorterlen = ly;
			}
			// Matches only a difference of exactly one trailing separator: "a\b" and "a\b\" are
			// equal, but "a\b" and "a\b\\" are not.
			return longerlen == shorterlen + 1 
				&& longer[shorterlen] == slash
				&& StartsWith(longer, shorter);
		}
		/// <summary>
		/// path がルートを表す文字列であることを調べる．
		/// </summary>
		/// <param name="path">
		/// 調べるパス
		/// </param>
		/// <returns>
		/// 以下の文字列であるとき，真
		/// <list type="bullet">
		/// <item>2 文字以下の文字列</item>
		/// <item>区切り文字を含まないか，最初の区切り文字が末尾にある文字列</item>
		/// <item>
		/// 区切り文字 2 つで始まり，3 文字目以降の最初の区切り文字が
		/// 無いか末尾にある文字列．
		/// </item>
		/// </list>
		/// </returns>
		public bool IsRoot(string path)
		{
			int len = path.Length;
			// Strings of two characters or fewer, such as "c:" or "\\", and the empty string all
			// count as a root.
			if (len<=2) return true;
			// network path
			if( path[0]==slash && path[1]==slash )
			{
				// Searching from index 2 skips the leading "\\" so the server name is reached;
				// "\\srv" and "\\srv\" are roots, "\\srv\share" is not.
				int share = path.IndexOf(slash, 2);
				return (share==len-1 || share<0);
			}
			// local path
			int drive = path.IndexOf(slash);
			// "c:" with nothing after it, or "c:\", is a root; "c:\a" is not.
			return (drive==len-1 || drive<0);
		}

		/// <summary>
		/// path がドライブルートを表す文字列であることを調べる．
		/// </summary>
		/// <param name="path">調べるパス</param>
		/// <returns>ドライブ文字で始まり，区切り文字で終わる 3 文字の文字列のとき，真</returns>
		public bool IsDriveRoot(string path)
		{
			int len = path.Length;
			if (len!=3) return false;
			// The first character is not checked, so any three-character string of the form "?:\"
			// passes.
			return path[1]==':' && path[2]==slash;
		}

		/// <summary>
		/// path がネットワークルートを表す文字列であることを調べる．
		/// </summary>
		/// <param name="path">
		/// 調べるパス
		/// </param>
		/// <returns>
		/// 区切り文字 2 つで始まり，
		/// "\\server\share" の形式で，区切り文字
		/// で終わってもよい文字列のとき，真．
		/// なおこのメソッドは，share の存在までは確認しない．
		/// </returns>
		public bool IsNetworkRoot(string path)
		{
			int len = path.Length;
			if( len < 5 ) return false;
			// does path start with "\\"
			if( path[0]!=slash || path[1]!=slash ) return false;
			int share = path.IndexOf(slash, 2);
			// A separator at index 2 or 3 means the server name is empty or one character long, so
			// "\\\x" and "\\a\x" are rejected.
			if( share<=3 ) return false;
			int sharee = path.IndexOf(slash, share+1);
			// "\\srv\share" and "\\srv\share\" pass; "\\srv\share\dir" fails because a second
			// separator appears before the end.
			return sharee<0 || sharee==len-1;
		}

		/// <summary>
		/// path がドライブルートを表す文字列であることを調べる．
		/// </summary>
		/// <param name="path">調べるパス</param>
		/// <returns>ドライブ文字(ex:Z:)で終わっている文字列のとき，真</returns>
		public bool IsDriveRootNoSlash(string path)
		{
			if (path==null) return false;
			int len = path.Length;
			if (len==0) return false;
			// Only the last character is tested, so "c:" and "abc:" both count.
			return path[len-1] == ':';
		}

		/// <summary>
		/// [parent] が [child] の先祖かどうかを調べる．
		/// </summary>
		/// <param name="parent">親パス</param>
		/// <param name="child">子パス</param>
		/// <returns>
		/// 先祖である場合に真．引数が等しければ真
		/// </returns>
		public bool IsAncestor(string parent, string child)
		{
			if (string.IsNullOrEmpty(parent)) return false;
			if (string.IsNullOrEmpty(child)) return false;
			// Removing the trailing separator from parent makes "c:\a\" and "c:\a" behave alike
			// when matched as a prefix of child.
			CutLastSlash(ref parent);
			if (!this.StartsWith(child, parent)) return false;
			if (child.Length == parent.Length) return true;
			// Requiring a separator right after the prefix stops "c:\ab" from being treated as a
			// descendant of "c:\a".
			return (child[parent.Length] == slash);
		}

		/// <summary>
		/// path がパス区切り文字である slash を
		/// 末尾に持っているか
		/// </summary>
		/// <param name="path">
		/// パス
		/// </param>
		/// <returns>
		/// slash を末尾に持っているか
		/// </returns>
		public bool IsLastSlash(string path)
		{
			if (path == null) return false;
			int len = path.Length;
			return len > 0 && path[len-1] == slash;
		}

		/// <summary>
		/// 末尾の区切り文字をパスから取り除く．ref 版．
		/// </summary>
		/// <param name="path">処理対象．処理済みの値に置き換えられる．</param>
		/// <returns>末尾に区切り文字が存在した場合は真．</returns>
		public bool CutLastSlash(ref string path)
		{
			// path is passed in as the source before the out parameter overwrites it, so the
			// original value is read first.
			return CutLastSlash(out path, path);
		}

		/// <summary>
		/// 末尾の '\' をパスから取り除く．
		/// </summary>
		/// <param name="path">処理対象</param>
		/// <returns>処理済み</returns>
		public string CutLastSlash(string path)
		{
			string cpath;
			CutLastSlash(out cpath, path);
			return cpath;
		}

		/// <summary>
		/// 末尾の区切り文字をパスから取り除く．
		/// </summary>
		/// <param name="dst">処理済み</param>
		/// <param name="src">処理対象</param>
		/// <returns>
		/// 末尾に \ が存在した場合は真．
		/// </returns>
		public bool CutLastSlash(out string dst, string src)
		{
			if (src == null)
			{
				dst = null;
				return false;
			}
			int len = src.Length;
			if (len > 0 && src[len-1] == slash)
			{
				// Only one trailing separator is removed: "a\\" becomes "a\".
				dst = src.Substring(0, len - 1);
				return true;
			}
			else
			{
				dst = src;
				return false;
			}
		}

		/// <summary>
		/// ref 版 AddLastSlash()
		/// </summary>
		/// <param name="path">処理対象</param>
		public void AddLastSlash(ref string path)
		{
			path = AddLastSlash(path);
		}

		/// <summary>
		/// path の末尾にパス区切り文字 slash を加える．
		/// </summary>
		/// <remarks>
		/// path が null の時はスラッシュだけを含む文字列が戻る．
		/// </remarks>
		/// <param name="path">
		/// パス
		/// </param>
		/// <returns>
		/// パスの末尾に ｢\｣ を付加したパスの文字列．
		/// </returns>
		public string AddLastSlash(string path)
		{
			// A null path yields just the separator, not null.
			if (path == null) return slash.ToString();
			int len = path.Length;
			if (len > 0 && path[len - 1] == slash) return path;
			return path + slash;
		}

		/// <summary>
		/// StringBuilder 版 AddLastSlash()
		/// </summary>
		/// <param name="sb">処理する StringBuilder</param>
		public void AddLastSlash(StringBuilder sb)
		{
			int len = sb.Length;
			if (len == 0) 
			{ 
				sb.Append(slash); 
				return; 
			}
			if (sb[len-1]!=slash) 
				sb.Append(slash);
		}

		/// <summary>
		/// path の一番右の slash より右の文字列を返す
		/// path が null の場合は null を返す．
		/// </summary>
		/// <param name="path">分割するパス</param>
		/// <returns>ファイル名を含んだ文字列</returns>
		public string Filename(string path)
		{
			if (path == null) return path;
			int sep = path.LastIndexOf(slash);
			// With no separator the whole string is the file name; a trailing separator gives an
			// empty file name.
			return (sep >= 0) ? path.Substring(sep+1) : path;
		}

		/// <summary>
		/// path の一番右の slash より左の文字列を返す
		/// </summary>
		/// <param name="path">分割するパス</param>
		/// <returns> パス </returns>
		public string FolderPath(string path)
		{
			string filename;
			return FolderPath(path, out filename);
		}
		/// <summary>
		/// パス末尾のファイル名を取り除いたパスの文字列を返す
		/// path が null の場合は null を返す．
		/// </summary>
		/// <param name="path">分割するパス</param>
		/// <param name="filename">ファイル名を含んだ文字列</param>
		/// <returns>ファイル名とその前の slash を除いたパス．</returns>
		public string FolderPath(string path, out string filename)
		{
			if (path == null)
			{
				filename = null;
				return path;
			}
			int sep = path.LastIndexOf(slash);
			if (sep >= 0)
			{
				filename = path.Substring(sep+1);
				return path.Substring(0, sep);
			}
			else
			{
				filename = path;
				// With no separator the folder part is empty, which ends the upward walks in
				// ExistFolderPath and GetExistAncestor.
				return string.Empty;				
			}
		}
		/// <summary>
		/// FolderPath() の別バージョン．
		/// </summary>
		/// <param name="path">パス</param>
		/// <param name="filename">
		/// ファイルパスに分割したときのファイル名．
		/// </param>
		/// <returns>
		/// ファイルパスに分割したときのディレクトリパス
		/// </returns>
		public string FolderPath(string path, out Filename filename)
		{
			filename = new Filename();
			return FolderPath(path, filename);
		}
		/// <summary>
		/// パス末尾のファイル名とその前のスラッシュを取り除いたパスの文字列を返す
		/// </summary>
		/// <param name="path">
		/// 処理対象
		/// </param>
		/// <param name="filename">
		/// 分割されたファイル名が格納される．
		/// </param>
		/// <returns>
		/// ファイル名を除いたパス
		/// </returns>
		public string FolderPath(string path, Filename filename)
		{
			// Unlike the out-string overload, a null path is not handled here and LastIndexOf
			// throws.
			int sep = path.LastIndexOf(slash);
			if (sep >= 0)
			{
				filename.SetString(path.Substring(sep + 1));
				return path.Substring(0, sep);
			}
			else
			{
				filename.SetString(path);
				return string.Empty;
			}
		}
		/// <summary>
		/// フォルダが存在するまで末尾の要素を取り除く．
		/// パスは末尾が \ で終っていてもよい．
		/// パスが存在しない場合は，空文字列を返す．
		/// </summary>
		/// <param name="path">
		/// 調べるパス
		/// </param>
		/// <returns>
		/// パスの検索結果
		/// </returns>
		public string ExistFolderPath(string path)
		{
			path = CutLastSlash(path);
			while (!string.IsNullOrEmpty(path))
			{
				if (Directory.Exists(path))
					break;
				// Each step removes one trailing element; "c:\a\b" becomes "c:\a", then "c:", then
				// "".
				path = FolderPath(path);// remove an end folder
			}
			// Turns a drive left over from the walk, such as "c:", back into "c:\"; an empty
			// result stays empty.
			return NormalizedPath(path);// fix c: to c:\
		}
		/// <summary>
		/// パスが存在するまで末尾を取り除く．
		/// パスは末尾が \ で終っていてもよい．
		/// パスが存在しない場合は，空文字列を返す．
		/// </summary>
		/// <param name="path">
		/// 調べるパス
		/// </param>
		/// <param name="isFolder">
		/// 存在する要素がファイルなら false. フォルダなら true．
		/// </param>
		/// <returns>
		/// パスの検索結果
		/// </returns>
		public string ExistFileOrFolderPath(string path, out bool isFolder)
		{
			isFolder = false;
			path = CutLastSlash(path);
			while (!string.IsNullOrEmpty(path))
			{
				isFolder = Directory.Exists(path);
				if (isFolder)
					break;
				// Tested only after Directory.Exists fails, so the walk stops at the first
				// existing entry of either kind.
				if (File.Exists(path))
				{
					isFolder = false;
					break;
				}
				path = FolderPath(path);// remove an end folder
			}
			return NormalizedPath(path);// fix c: to c:\
		}

		/// <summary>
		/// GetExistAncestor() のバージョン違い．
		/// </summary>
		/// <param name="path">探すパス</param>
		/// <param name="entries">
		/// 存在するパスを除いたファイル名部分がこの順で追加される．
		/// </param>
		/// <returns>
		/// 見つかった祖先．見つからない場合は path．
		/// </returns>
		public string GetExistAncestor(string path, List<string> entries)
		{
			bool lastSlash;
			return GetExistAncestor(path, entries, out lastSlash);
		}

		/// <summary>
		/// path の中に存在するフォルダまたはファイルが見つかるまで末尾の要素を取る．
		/// </summary>
		/// <param name="path">探すパス</param>
		/// <param name="entries">
		/// 存在するパスを除いたファイル名部分がこの順で追加される．
		/// </param>
		/// <param name="lastSlash">
		/// 検索前のパスが \ で終わっていた場合は真．
		/// </param>
		/// <returns>
		/// 見つかった祖先．見つからない場合は path．
		/// </returns>
		public string GetExistAncestor(string path, List<string> entries, out bool lastSlash)
		{
			string ancestor = path;
			lastSlash = this.CutLastSlash(ref ancestor);

			int count = 0;
			while( !string.IsNullOrEmpty(ancestor) )
			{
				// Each missing element is put at the front of entries, so for missing "c:\x\y\z"
				// under existing "c:\x", entries becomes ["y", "z"].
				if (File.Exists(ancestor) || Directory.Exists(ancestor) )
				{
					break;
				}
				else
				{
					string entry;
					ancestor = FolderPath(ancestor, out entry);
					entries.Insert(0, entry);
					count++;
				}
			}
			// If path itself exists, it is returned unchanged, keeping any trailing separator that
			// ancestor lost.
			return count==0 ? path : ancestor;
		}

		/// <summary>
		/// GetExistAncestor() の別バージョン．
		/// </summary>
		/// <param name="path">探すパス</param>
		/// <param name="remain">
		/// 存在するパス以降の，ファイル名部分がこの順で連結された文字列．
		/// </param>
		/// <returns>
		/// 見つかった祖先．見つからない場合は path．
		/// </returns>
		public string GetExistAncestor(string path, out string remain)
		{
			bool lastSlash;
			List<string> entries = new List<string>();
			string exist = GetExistAncestor(path, entries, out lastSlash);
			if (entries.Count <= 0)
			{
				remain = string.Empty;
				return path;
			}
			// lastSlash is passed to StrUtil.Cat so the remainder keeps the original trailing
			// separator.
			remain = BELLERO.StrUtil.Cat(entries, slash.ToString(), lastSlash);
			return exist;
		}

		/// <summary>
		/// パスを連結する．
		/// </summary>
		/// <param name="x">連結されるパス．変更されるのはこれ</param>
		/// <param name="y">連結するパス</param>
		/// <seealso cref="Append(string, string)"/>
		public void Append(ref string x, string y)
		{
			x = this.Append(x, y);
		}

		/// <summary>
		/// x と y を区切り文字 slash で連結する．
		/// </summary>
		/// <remarks>
		/// y が null の場合は x を，x が null または空の場合は y を返す．
		/// </remarks>
		/// <param name="x">先に結合するパス</param>
		/// <param name="y">後ろに結合するパス</param>
		/// <returns>
		/// x の後ろに区切り文字 slash を追加して， y を連結した文字列．
		/// </returns>
		public string Append(string x, string y)
		{
			if (y == null) return x;
			if (x == null) return y;
			int x_len = x.Length;
			// An empty x returns y as is, so no leading separator is added before a relative y.
			if (x_len == 0) return y;
			// Inserts a separator only when x does not already end with one: "c:" + "a" gives
			// "c:\a", "c:\" + "a" gives "c:\a".
			if (x[x_len - 1] != slash)
				return x + slash + y;
			else
				return x + y;
		}

		/// <summary>
		/// StringBuilder 版 Append()
		/// </summary>
		/// <param name="sb">パスを連結する StringBuilder</param>
		/// <param name="str">連結する文字列</param>
		public void Append(StringBuilder sb, string str)
		{
			int len = sb.Length;
			if (len == 0) 
			{
				sb.Append(str);
				return; 
			}
			if (sb[len-1]!=slash)
				sb.Append(slash);
			sb.Append(str);
		}

		/// <summary>
		/// パスの一番左の要素を返し，残りを cdr に格納する．
		/// </summary>
		/// <param name="cdr">
		/// 最初のスラッシュ以後の文字列．(ex:"c:\hoge\foo.txt" -> "hoge\foo.txt")
		/// </param>
		/// <param name="path">対象とするパス</param>
		/// <returns>
		/// 最初のスラッシュより左の文字列．(ex:"c:\hoge\foo.txt" -> "c:")
		/// </returns>
		public string Car(out string cdr, string path)
		{
			// Splits at the first separator; a network path "\\srv\s" returns "" with cdr
			// "\srv\s".
			int sep = path.IndexOf(slash);
			if (sep < 0)
			{
				cdr = string.Empty;
				return path;
			}
			cdr = path.Substring(sep + 1);
			return path.Substring(0, sep);
		}

		/// <summary>
		/// 指定したパスの子の相対パスを取得する．
		/// </summary>
		/// <param name="path">分割するパス</param>
		/// <param name="root">基準とするパス</param>
		/// <returns>
		/// パスが指定した基準の子でなければ，パスそのもの.
		/// </returns>
		public string Relative(string path, string root)
		{
			if( string.IsNullOrEmpty( path ) ) return path;
			if( string.IsNullOrEmpty( root ) ) return path;
			// A separator is added to root so "c:\ab" is not taken as a child of "c:\a".
			string rootWithSlash = AddLastSlash(root);
			if( path.Length<rootWithSlash.Length ) return path;
			return StartsWith( path, rootWithSlash ) ? path.Substring(rootWithSlash.Length) : path;
		}

		/// <summary>
		/// パスが絶対パスの時はその値を返し，
		/// 相対パスの時は引数のルートパスとマージして返す．
		/// </summary>
		/// <param name="path">変換するパス</param>
		/// <param name="root">基準とするパス</param>
		/// <returns>
		/// 絶対パスで指定されたパス
		/// </returns>
		public string Resolve(string path, string root)
		{
			if (path == null) return null;
			// Path.IsPathRooted treats "\x" as rooted too, so such a path is returned without
			// root.
			return (Path.IsPathRooted(path) 
				? path : Append(root, path));
		}
		
		/// <summary>
		/// フォルダ部分を取り出し，c: -> c:\ に正規化して
		/// パスを返す．
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns>フォルダ</returns>
		/// <remarks>
		/// Path.GetFullPath() は， relative path を，実行中のフォルダに対して
		/// フルパスに解決してしまうので， relative な zip path が全く意味の無い
		/// ものになってしまう．よってこのメソッドでは用いない．
		/// </remarks>
		public string NormalizedFolderPath(string path)
		{
			string fol = FolderPath(path);
			// A parent that is a bare drive, as for "c:\a.txt", becomes "c:\" rather than "c:".
			if (this.IsDriveRootNoSlash(fol))
				fol += slash;
			return fol;
		}

		/// <summary>
		/// c: -> c:\ に正規化してパスを返す．
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns>正規化されたパス</returns>
		public string NormalizedPath(string path)
		{
			if (this.IsDriveRootNoSlash(path))
				path += slash;
			return path;
		}
	}
}

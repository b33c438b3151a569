using System;
using System.Runtime.InteropServices;
using BELLERO;

namespace BELLERO
{
	/// <summary>
	/// パスでファイル名部分と，拡張子部分を分割するクラス．
	/// </summary>
	public class Filename : IComparable
	{
		/// <summary>拡張子"."も取り除いたファイル名部分の文字列</summary>
		private string _name;
		/// <summary>拡張子"."を含めた拡張子部分の文字列</summary>
		private string _ext;
		/// <summary>
		/// Compares embedded numbers by value, so "img2" sorts before "img10".
		/// </summary>
		[DllImport("shlwapi.dll", EntryPoint = "StrCmpLogicalW", CharSet = CharSet.Unicode, ExactSpelling = true)]
		private static extern int StrCmpLogicalW(string x, string y);
		//-------------------------------
		// 構築・分解・結合
		//-------------------------------

		/// <summary>
		/// 必要な初期化を行う．
		/// </summary>
		public Filename()
		{
			_name = "";
			_ext = "";
		}
		/// <summary>
		/// 指定した文字列をファイル名と拡張子に分解して構築
		/// </summary>
		/// <param name="value">
		/// ファイル名を含む文字列
		/// </param>
		public Filename(string value)
		{
			SetString(value);
		}
		/// <summary>
		/// パスから作るスタティックメソッド
		/// </summary>
		/// <param name="path">作る元になるパス</param>
		/// <returns>作ったファイル名</returns>
		public static Filename FromPath(string path)
		{
			Filename fname;
			PathUtil.FolderPath(path, out fname);
			return fname;
		}
		/// <summary>
		/// value をファイル名と拡張子に分割する．
		/// </summary>
		/// <param name="value">
		/// ファイル名＋拡張子を含む文字列
		/// </param>
		public void SetString(string value)
		{
			// Splits at the last dot: "a.tar.gz" gives Name "a.tar" and Ext ".gz"; ".bashrc" gives
			// Name "" and Ext ".bashrc".
			int dot = value.LastIndexOf('.');
			if (dot >= 0)
			{
				this._name = value.Substring(0, dot);
				this._ext = value.Substring(dot);
			}
			else
			{
				this._name = value;
				this._ext = string.Empty;
			}
		}

		//-------------------------------
		// 比較
		//-------------------------------

		/// <summary>
		/// ファイル名を比較する．
		/// </summary>
		/// <param name="other">比較対象</param>
		/// <returns>
		/// 自分のほうが大きい場合に正数，
		/// 等しい場合に0，
		/// 比較対象のオブジェクトの方が大きい場合に負数
		/// </returns>
		public int CompareTo(Filename other)
		{
			// Names are compared before extensions, so "a.png" sorts before "a1.jpg" even though
			// "a." would order otherwise as a whole string.
			int fname_cmp = StrCmpLogicalW(this._name,other._name);
			if (fname_cmp != 0) 
				return fname_cmp;
			else 
                return StrCmpLogicalW(this._ext, other._ext);
		}

		/// <summary>
		/// IComparable 用の比較
		/// </summary>
		/// <param name="obj">比較対象</param>
		/// <returns>比較結果．obj が Filename でなければ 0．</returns>
		public virtual int CompareTo(object obj)
		{
			Filename fname = obj as Filename;
			// A non-Filename argument compares as equal rather than throwing.
			if (fname == null) return 0;
			return CompareTo(fname);
		}

		//-------------------------------
		// プロパティ
		//-------------------------------

		/// <summary>
		/// 拡張子を除いたファイル名
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// 拡張子 ".ext"
		/// </summary>
		public string Ext
		{
			get { return _ext; }
		}

		/// <summary>
		/// 拡張子 ".ext" から"."を取り除いたもの
		/// </summary>
		public string NoDotExt
		{
			get 
			{
				if (string.IsNullOrEmpty(_ext))
					return _ext;
				return _ext[0]=='.' ? _ext.Substring(1) : _ext;
			}
		}

		/// <summary>
		/// 名前に使えない文字が含まれていないか確認する．
		/// </summary>
		public void CheckName()
		{
			// Only Name is checked, not Ext.
			char[] invalidNameCharas = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
			if (this.Name.IndexOfAny(invalidNameCharas) >= 0)
				throw new ArgumentException(
					string.Format(
						Properties.Resources.StringErrInvalidCharFname,
						this._name
					)
				);
		}

		/// <summary>
		/// Name と Ext をつなげて返す．
		/// </summary>
		/// <returns>結合された文字列</returns>
		public override string ToString()
		{
			return _name + _ext;
		}

		/// <summary>
		/// 2 ファイル名が等しいか確認する．
		/// </summary>
		/// <param name="other">比較対象のファイル名</param>
		/// <returns>等しい場合に真</returns>
		public bool Equals(Filename other)
		{
			// Ordinal and case-sensitive, unlike CompareTo, so two names can compare as 0 yet not
			// be Equal.
			return this._name==other._name && this._ext==other._ext;
		}
		/// <summary>
		/// 等値比較を行う．
		/// </summary>
		/// <param name="obj">
		/// 比較対象．
		/// </param>
		/// <returns>
		/// thisとobjが同じ文字列であるかを判定する．
		/// Name と Ext の両方比較する点に注意．
		/// </returns>
		public override bool Equals(object obj)
		{
			Filename fname = obj as Filename;
			if (fname == null) return false;
			return Equals(fname);
		}
		/// <summary>
		/// このファイル名の hashcode
		/// </summary>
		/// <returns>
		/// ToString() の結果の hashcode
		/// </returns>
		public override int GetHashCode()
		{
			// Because it hashes Name + Ext, objects that are Equal always get the same hash.
			return ToString().GetHashCode();
		}		
	}
}

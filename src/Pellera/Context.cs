/*
 * Runs three start-up checks once, when the singleton is created, and keeps each failure as an
 * exception instead of throwing. The checks are an MSI product-state query, a trial ZipFile
 * construction and reads from four resource classes. RaiseException later throws the first stored
 * failure in that order.
 */
using System;
using BELLERO;

namespace Pellera {
	/// <summary>解析開始時に初期化が必要な処理</summary>
	internal class Context {
		private static Context singleton = new Context();

		/// <summary>唯一のContext</summary>
		public static Context Get { get { return singleton; } }

		public BELLERO.InstallStateException XnaErr;
		public Exception ZipErr;
		public Exception RscErr;

		private delegate void Func();

		public Context() {
			XnaErr = Check(Properties.Resources.StringXnaProductID, Properties.Resources.StringXnaName);

			ZipErr = Check(ZipFunc);
			RscErr = Check(RscFunc);
		}

		/// <summary>実際に例外を発生させます</summary>
		public void RaiseException() {
			if (XnaErr != null)
				throw XnaErr;
			if (ZipErr != null)
				throw ZipErr;
			if (RscErr != null)
				throw RscErr;
		}

		/// <summary>試しに実行し、結果の例外を得ます</summary>
		private Exception Check(Func func) {
			try {
				func();
				return null;
			} catch (Exception e) {
				return e;
			}
		}

		/// <summary>XnaのインストールIDを確かめます</summary>
		private BELLERO.InstallStateException Check(string id, string name) {
			BELLERO.INSTALLSTATE state = BELLERO.SysUtil.MsiQueryProductState(id);
			// INSTALLSTATE.DEFAULT is the only state accepted; any other state, including absent
			// or unknown, becomes an exception naming the product.
			if (state == BELLERO.INSTALLSTATE.DEFAULT) return null;
			return new BELLERO.InstallStateException(name, state);
		}

		/// <summary>Zip.dllの疎通確認</summary>
		public void ZipFunc() {
			// Creating and disposing an empty ZipFile is enough to make a missing or unloadable
			// Ionic.Zip assembly fail here.
			using (new Ionic.Zip.ZipFile()) {
				// 何もしない
			}
		}

		/// <summary>リソースにアクセスできるか確認</summary>
		public void RscFunc() {
			var s1 = BELLERO.Properties.Resources.StringCaptionCreateFolder;
			var s2 = BELLERO.Archive.Properties.Resources.StringArchiverNotFound;
			var s3 = BELLERO.Imaging.Properties.Resources.StringErrUnknownDibBitCount;
			var s4 = BELLERO.Spi.Properties.Resources.StringErrGetPicture;
		}
	}
}

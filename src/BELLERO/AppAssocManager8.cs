/*
 * Reports whether an extension is tied to the viewer by checking whether the per-user Explorer
 * FileExts\<ext>\UserChoice registry key exists. Associating is not possible from code:
 * AssociateExt succeeds silently only when the key is already there, and otherwise throws
 * AppAssocException. Dissociating first checks the same key, then hands the work to
 * AppAssocManagerVista.DissociateExtImpl.
 */
using System.Text;
using Microsoft.Win32;

namespace BELLERO
{
    public class AppAssocManager8 : AppAssocManager
    {
        /// <summary>
        /// Path under HKEY_CURRENT_USER. It ends in a backslash so the extension can be appended
        /// directly.
        /// </summary>
        protected const string ExplorerFileExts = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\";

        public AppAssocManager8(string appName) : base(appName) { }

        ///////////////////////////////////////////////////////////////////////

        public override bool CanIsAssociated {
            get {
                // 7以前みたいな確認方法をしてみたら8でもビューワーの関連付けは確認できた
                return true;
            }
        }
        public override bool CanAssociate {
            get {
                // プログラム的に関連付け出来ない。
                return false;
            }
        }
        public override bool CanDissociate {
            // 解除は可能
            get { return true; }
        }

        public override bool IsAssociatedExt(string ext) {
            // ビューワーの拡張子上の関連付けの確認のみ

            // <KEY_CURRENT_USER>\Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\<ext>\UserChoice
            StringBuilder sb = new StringBuilder();
            sb.Append(ExplorerFileExts);
            sb.Append(ext);
            sb.Append(@"\");
            sb.Append("UserChoice");

            try {
                // OpenSubKey returns null for a missing key. Close then throws, and the catch
                // turns that into false, so reaching the return means the key opened.
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(sb.ToString());
                reg.Close();
                return true;
            } catch {
                return false;
            }
        }
        public override void AssociateExt(string ext) {
            // Only an already present UserChoice key lets this return without the exception.
            if (IsAssociatedExt(ext))
                return;

            // ユーザーハイブに文字列を設定してみたけど、関連付けはされない。
            throw new AppAssocException(
                Properties.Resources.StringErrAppAssocWin8,
                ext, true);
        }
        public override void DissociateExt(string ext) {
            // Nothing to remove when no UserChoice key exists.
            if (!IsAssociatedExt(ext))
                return;

            // XP(Vista?) と同じなのでそのまま使う
            AppAssocManagerVista.DissociateExtImpl(ext);
        }
    }
}

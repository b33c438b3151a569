namespace BELLERO.Spi.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pellera.BELLERO.Spi.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをすべての
        ///   リソース検索でオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   GetPicture が失敗した場合の文字列 ({0} はエラー番号)を検索します。
        /// </summary>
        internal static string StringErrGetPicture {
            get {
                return ResourceManager.GetString("StringErrGetPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetPictureInfo が失敗した場合の文字列 ({0} はエラー番号)を検索します。
        /// </summary>
        internal static string StringErrGetPictureInfo {
            get {
                return ResourceManager.GetString("StringErrGetPictureInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetArchiveInfo が失敗した場合の文字列 ({0} はエラー番号)を検索します。
        /// </summary>
        internal static string StringErrSpiGetArchiveInfo {
            get {
                return ResourceManager.GetString("StringErrSpiGetArchiveInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetFile が失敗した場合の文字列 ({0} はエラー番号)を検索します。
        /// </summary>
        internal static string StringErrSpiGetFile {
            get {
                return ResourceManager.GetString("StringErrSpiGetFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   GetPluginInfo が失敗した場合の文字列 ({0} は情報番号)を検索します。
        /// </summary>
        internal static string StringErrSpiGetInfo {
            get {
                return ResourceManager.GetString("StringErrSpiGetInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アーカイブ情報が不正な場合の文字列を検索します。
        /// </summary>
        internal static string StringErrSpiInvalidArchiveInfo {
            get {
                return ResourceManager.GetString("StringErrSpiInvalidArchiveInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プラグイン情報が大きすぎる場合の文字列を検索します。
        /// </summary>
        internal static string StringErrSpiTooLargeInfoText {
            get {
                return ResourceManager.GetString("StringErrSpiTooLargeInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   プラグインの種類が不明な場合の文字列 ({0} は種類)を検索します。
        /// </summary>
        internal static string StringErrSpiUnknownType {
            get {
                return ResourceManager.GetString("StringErrSpiUnknownType", resourceCulture);
            }
        }
    }
}

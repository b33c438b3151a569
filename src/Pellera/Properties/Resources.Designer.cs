namespace Pellera.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pellera.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _32 {
            get {
                object obj = ResourceManager.GetObject("_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _48 {
            get {
                object obj = ResourceManager.GetObject("_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AdLink {
            get {
                object obj = ResourceManager.GetObject("AdLink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AdLinkU {
            get {
                object obj = ResourceManager.GetObject("AdLinkU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_0 {
            get {
                object obj = ResourceManager.GetObject("ArialB_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_1 {
            get {
                object obj = ResourceManager.GetObject("ArialB_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_2 {
            get {
                object obj = ResourceManager.GetObject("ArialB_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_3 {
            get {
                object obj = ResourceManager.GetObject("ArialB_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_4 {
            get {
                object obj = ResourceManager.GetObject("ArialB_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_5 {
            get {
                object obj = ResourceManager.GetObject("ArialB_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_6 {
            get {
                object obj = ResourceManager.GetObject("ArialB_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_7 {
            get {
                object obj = ResourceManager.GetObject("ArialB_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_8 {
            get {
                object obj = ResourceManager.GetObject("ArialB_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_9 {
            get {
                object obj = ResourceManager.GetObject("ArialB_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_0 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_1 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_2 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_3 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_4 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_5 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_6 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_7 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_8 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ArialB_Blue_9 {
            get {
                object obj = ResourceManager.GetObject("ArialB_Blue_9", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BarDarkGrayVelvet {
            get {
                object obj = ResourceManager.GetObject("BarDarkGrayVelvet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BarDarkGreenVelvet {
            get {
                object obj = ResourceManager.GetObject("BarDarkGreenVelvet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BarWhiteVelvet {
            get {
                object obj = ResourceManager.GetObject("BarWhiteVelvet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BarYellowRibbon {
            get {
                object obj = ResourceManager.GetObject("BarYellowRibbon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BarYellowVelvet {
            get {
                object obj = ResourceManager.GetObject("BarYellowVelvet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnBack {
            get {
                object obj = ResourceManager.GetObject("BtnBack", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnForward {
            get {
                object obj = ResourceManager.GetObject("BtnForward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnFullscreen {
            get {
                object obj = ResourceManager.GetObject("BtnFullscreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnGrayClose {
            get {
                object obj = ResourceManager.GetObject("BtnGrayClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnGrayMinimize {
            get {
                object obj = ResourceManager.GetObject("BtnGrayMinimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnGrayPin {
            get {
                object obj = ResourceManager.GetObject("BtnGrayPin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnGrayRestore {
            get {
                object obj = ResourceManager.GetObject("BtnGrayRestore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnLoop {
            get {
                object obj = ResourceManager.GetObject("BtnLoop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnMenu {
            get {
                object obj = ResourceManager.GetObject("BtnMenu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnNext {
            get {
                object obj = ResourceManager.GetObject("BtnNext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnOpenParent {
            get {
                object obj = ResourceManager.GetObject("BtnOpenParent", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnPause {
            get {
                object obj = ResourceManager.GetObject("BtnPause", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnPlay {
            get {
                object obj = ResourceManager.GetObject("BtnPlay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnPrev {
            get {
                object obj = ResourceManager.GetObject("BtnPrev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnProgressive {
            get {
                object obj = ResourceManager.GetObject("BtnProgressive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnShowInfo {
            get {
                object obj = ResourceManager.GetObject("BtnShowInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnSkipNext {
            get {
                object obj = ResourceManager.GetObject("BtnSkipNext", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap BtnSkipPrev {
            get {
                object obj = ResourceManager.GetObject("BtnSkipPrev", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] DeselectCursor {
            get {
                object obj = ResourceManager.GetObject("DeselectCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FigureMenuPlayPanel {
            get {
                object obj = ResourceManager.GetObject("FigureMenuPlayPanel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static byte[] FolderCursor {
            get {
                object obj = ResourceManager.GetObject("FolderCursor", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhoto {
            get {
                object obj = ResourceManager.GetObject("FramePhoto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoB {
            get {
                object obj = ResourceManager.GetObject("FramePhotoB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoL {
            get {
                object obj = ResourceManager.GetObject("FramePhotoL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoLB {
            get {
                object obj = ResourceManager.GetObject("FramePhotoLB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoLT {
            get {
                object obj = ResourceManager.GetObject("FramePhotoLT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoR {
            get {
                object obj = ResourceManager.GetObject("FramePhotoR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoRB {
            get {
                object obj = ResourceManager.GetObject("FramePhotoRB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoRT {
            get {
                object obj = ResourceManager.GetObject("FramePhotoRT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FramePhotoT {
            get {
                object obj = ResourceManager.GetObject("FramePhotoT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadow {
            get {
                object obj = ResourceManager.GetObject("FrameShadow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowB {
            get {
                object obj = ResourceManager.GetObject("FrameShadowB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowL {
            get {
                object obj = ResourceManager.GetObject("FrameShadowL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FrameShadowLB {
            get {
                object obj = ResourceManager.GetObject("FrameShadowLB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowLT {
            get {
                object obj = ResourceManager.GetObject("FrameShadowLT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowR {
            get {
                object obj = ResourceManager.GetObject("FrameShadowR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowRB {
            get {
                object obj = ResourceManager.GetObject("FrameShadowRB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowRT {
            get {
                object obj = ResourceManager.GetObject("FrameShadowRT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FrameShadowT {
            get {
                object obj = ResourceManager.GetObject("FrameShadowT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lightBlueR {
            get {
                object obj = ResourceManager.GetObject("lightBlueR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lightBlueRB {
            get {
                object obj = ResourceManager.GetObject("lightBlueRB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lightR {
            get {
                object obj = ResourceManager.GetObject("lightR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap lightRB {
            get {
                object obj = ResourceManager.GetObject("lightRB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MojiByou {
            get {
                object obj = ResourceManager.GetObject("MojiByou", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading00 {
            get {
                object obj = ResourceManager.GetObject("NowLoading00", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading01 {
            get {
                object obj = ResourceManager.GetObject("NowLoading01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NowLoading02 {
            get {
                object obj = ResourceManager.GetObject("NowLoading02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading03 {
            get {
                object obj = ResourceManager.GetObject("NowLoading03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading04 {
            get {
                object obj = ResourceManager.GetObject("NowLoading04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading05 {
            get {
                object obj = ResourceManager.GetObject("NowLoading05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading06 {
            get {
                object obj = ResourceManager.GetObject("NowLoading06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading07 {
            get {
                object obj = ResourceManager.GetObject("NowLoading07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NowLoading08 {
            get {
                object obj = ResourceManager.GetObject("NowLoading08", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap peko_48_49 {
            get {
                object obj = ResourceManager.GetObject("peko_48_49", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SearchIcon {
            get {
                object obj = ResourceManager.GetObject("SearchIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SearchIconL {
            get {
                object obj = ResourceManager.GetObject("SearchIconL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string StringActiveFrameTypeBlueLight {
            get {
                return ResourceManager.GetString("StringActiveFrameTypeBlueLight", resourceCulture);
            }
        }
        
        internal static string StringActiveFrameTypeWhiteLight {
            get {
                return ResourceManager.GetString("StringActiveFrameTypeWhiteLight", resourceCulture);
            }
        }
        
        internal static string StringAppId {
            get {
                return ResourceManager.GetString("StringAppId", resourceCulture);
            }
        }
        
        internal static string StringBookmarkFolderName {
            get {
                return ResourceManager.GetString("StringBookmarkFolderName", resourceCulture);
            }
        }
        
        internal static string StringBottom {
            get {
                return ResourceManager.GetString("StringBottom", resourceCulture);
            }
        }
        
        internal static string StringCmdLineTooMany {
            get {
                return ResourceManager.GetString("StringCmdLineTooMany", resourceCulture);
            }
        }
        
        internal static string StringColExt {
            get {
                return ResourceManager.GetString("StringColExt", resourceCulture);
            }
        }
        
        internal static string StringColFilename {
            get {
                return ResourceManager.GetString("StringColFilename", resourceCulture);
            }
        }
        
        internal static string StringColVersion {
            get {
                return ResourceManager.GetString("StringColVersion", resourceCulture);
            }
        }
        
        internal static string StringCustomButtonTypeDeleteFolder {
            get {
                return ResourceManager.GetString("StringCustomButtonTypeDeleteFolder", resourceCulture);
            }
        }
        
        internal static string StringCustomButtonTypeNone {
            get {
                return ResourceManager.GetString("StringCustomButtonTypeNone", resourceCulture);
            }
        }
        
        internal static string StringDefaultBackFname {
            get {
                return ResourceManager.GetString("StringDefaultBackFname", resourceCulture);
            }
        }
        
        internal static string StringDefaultBackFolderName {
            get {
                return ResourceManager.GetString("StringDefaultBackFolderName", resourceCulture);
            }
        }
        
        internal static string StringDefaultNewFolder {
            get {
                return ResourceManager.GetString("StringDefaultNewFolder", resourceCulture);
            }
        }
        
        internal static string StringDisplayName {
            get {
                return ResourceManager.GetString("StringDisplayName", resourceCulture);
            }
        }
        
        internal static string StringErrArchiveListTask {
            get {
                return ResourceManager.GetString("StringErrArchiveListTask", resourceCulture);
            }
        }
        
        internal static string StringErrAssocInstallNeeded {
            get {
                return ResourceManager.GetString("StringErrAssocInstallNeeded", resourceCulture);
            }
        }
        
        internal static string StringErrBackPathCantRead {
            get {
                return ResourceManager.GetString("StringErrBackPathCantRead", resourceCulture);
            }
        }
        
        internal static string StringErrBackPathNotFound {
            get {
                return ResourceManager.GetString("StringErrBackPathNotFound", resourceCulture);
            }
        }
        
        internal static string StringErrBufferSizeOutOfRange {
            get {
                return ResourceManager.GetString("StringErrBufferSizeOutOfRange", resourceCulture);
            }
        }
        
        internal static string StringErrCreateShortcut {
            get {
                return ResourceManager.GetString("StringErrCreateShortcut", resourceCulture);
            }
        }
        
        internal static string StringErrDisableEdit {
            get {
                return ResourceManager.GetString("StringErrDisableEdit", resourceCulture);
            }
        }
        
        internal static string StringErrFilterNameEmpty {
            get {
                return ResourceManager.GetString("StringErrFilterNameEmpty", resourceCulture);
            }
        }
        
        internal static string StringErrFilterNameExists {
            get {
                return ResourceManager.GetString("StringErrFilterNameExists", resourceCulture);
            }
        }
        
        internal static string StringErrFilterRegexEmpty {
            get {
                return ResourceManager.GetString("StringErrFilterRegexEmpty", resourceCulture);
            }
        }
        
        internal static string StringErrFilterRegexInvalid {
            get {
                return ResourceManager.GetString("StringErrFilterRegexInvalid", resourceCulture);
            }
        }
        
        internal static string StringErrFormMainNull {
            get {
                return ResourceManager.GetString("StringErrFormMainNull", resourceCulture);
            }
        }
        
        internal static string StringErrImageFileTooHuge {
            get {
                return ResourceManager.GetString("StringErrImageFileTooHuge", resourceCulture);
            }
        }
        
        internal static string StringErrInvalidSortType {
            get {
                return ResourceManager.GetString("StringErrInvalidSortType", resourceCulture);
            }
        }
        
        internal static string StringErrInvalidTarget {
            get {
                return ResourceManager.GetString("StringErrInvalidTarget", resourceCulture);
            }
        }
        
        internal static string StringErrInvalidTargets {
            get {
                return ResourceManager.GetString("StringErrInvalidTargets", resourceCulture);
            }
        }
        
        internal static string StringErrNoBack {
            get {
                return ResourceManager.GetString("StringErrNoBack", resourceCulture);
            }
        }
        
        internal static string StringErrNoForward {
            get {
                return ResourceManager.GetString("StringErrNoForward", resourceCulture);
            }
        }
        
        internal static string StringErrNoIdlFound {
            get {
                return ResourceManager.GetString("StringErrNoIdlFound", resourceCulture);
            }
        }
        
        internal static string StringErrNoImageFolder {
            get {
                return ResourceManager.GetString("StringErrNoImageFolder", resourceCulture);
            }
        }
        
        internal static string StringErrNotSupported {
            get {
                return ResourceManager.GetString("StringErrNotSupported", resourceCulture);
            }
        }
        
        internal static string StringErrOpenNonLinkTarget {
            get {
                return ResourceManager.GetString("StringErrOpenNonLinkTarget", resourceCulture);
            }
        }
        
        internal static string StringErrOpenRootParent {
            get {
                return ResourceManager.GetString("StringErrOpenRootParent", resourceCulture);
            }
        }
        
        internal static string StringErrorArchiveEntryNotFound {
            get {
                return ResourceManager.GetString("StringErrorArchiveEntryNotFound", resourceCulture);
            }
        }
        
        internal static string StringErrorDropFiles {
            get {
                return ResourceManager.GetString("StringErrorDropFiles", resourceCulture);
            }
        }
        
        internal static string StringErrorDropHidden {
            get {
                return ResourceManager.GetString("StringErrorDropHidden", resourceCulture);
            }
        }
        
        internal static string StringErrorFileNotFound {
            get {
                return ResourceManager.GetString("StringErrorFileNotFound", resourceCulture);
            }
        }
        
        internal static string StringErrorOpenArchive {
            get {
                return ResourceManager.GetString("StringErrorOpenArchive", resourceCulture);
            }
        }
        
        internal static string StringErrorScrollDown {
            get {
                return ResourceManager.GetString("StringErrorScrollDown", resourceCulture);
            }
        }
        
        internal static string StringErrorScrollUp {
            get {
                return ResourceManager.GetString("StringErrorScrollUp", resourceCulture);
            }
        }
        
        internal static string StringErrorThreadCountOutOfRange {
            get {
                return ResourceManager.GetString("StringErrorThreadCountOutOfRange", resourceCulture);
            }
        }
        
        internal static string StringErrPasteDirectoryNotFound {
            get {
                return ResourceManager.GetString("StringErrPasteDirectoryNotFound", resourceCulture);
            }
        }
        
        internal static string StringErrShellItemListTask {
            get {
                return ResourceManager.GetString("StringErrShellItemListTask", resourceCulture);
            }
        }
        
        internal static string StringErrSkipArchiveRegexInvalid {
            get {
                return ResourceManager.GetString("StringErrSkipArchiveRegexInvalid", resourceCulture);
            }
        }
        
        internal static string StringErrViewMainNull {
            get {
                return ResourceManager.GetString("StringErrViewMainNull", resourceCulture);
            }
        }
        
        internal static string StringFavoriteFolderName {
            get {
                return ResourceManager.GetString("StringFavoriteFolderName", resourceCulture);
            }
        }
        
        internal static string StringFavoriteTab {
            get {
                return ResourceManager.GetString("StringFavoriteTab", resourceCulture);
            }
        }
        
        internal static string StringFilterMosaic {
            get {
                return ResourceManager.GetString("StringFilterMosaic", resourceCulture);
            }
        }
        
        internal static string StringFilterNone {
            get {
                return ResourceManager.GetString("StringFilterNone", resourceCulture);
            }
        }
        
        internal static string StringFilterUnsharp {
            get {
                return ResourceManager.GetString("StringFilterUnsharp", resourceCulture);
            }
        }
        
        internal static string StringFnameFilterName {
            get {
                return ResourceManager.GetString("StringFnameFilterName", resourceCulture);
            }
        }
        
        internal static string StringFnameFilterRegex {
            get {
                return ResourceManager.GetString("StringFnameFilterRegex", resourceCulture);
            }
        }
        
        internal static string StringFolderFnameFilterName {
            get {
                return ResourceManager.GetString("StringFolderFnameFilterName", resourceCulture);
            }
        }
        
        internal static string StringFolderFnameFilterRegex {
            get {
                return ResourceManager.GetString("StringFolderFnameFilterRegex", resourceCulture);
            }
        }
        
        internal static string StringFolderTab {
            get {
                return ResourceManager.GetString("StringFolderTab", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio16x9 {
            get {
                return ResourceManager.GetString("StringFrameRatio16x9", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio1x1 {
            get {
                return ResourceManager.GetString("StringFrameRatio1x1", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio2x3 {
            get {
                return ResourceManager.GetString("StringFrameRatio2x3", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio3x2 {
            get {
                return ResourceManager.GetString("StringFrameRatio3x2", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio3x4 {
            get {
                return ResourceManager.GetString("StringFrameRatio3x4", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio4x3 {
            get {
                return ResourceManager.GetString("StringFrameRatio4x3", resourceCulture);
            }
        }
        
        internal static string StringFrameRatio9x16 {
            get {
                return ResourceManager.GetString("StringFrameRatio9x16", resourceCulture);
            }
        }
        
        internal static string StringFrameRatioCustom {
            get {
                return ResourceManager.GetString("StringFrameRatioCustom", resourceCulture);
            }
        }
        
        internal static string StringFrameRatioMean {
            get {
                return ResourceManager.GetString("StringFrameRatioMean", resourceCulture);
            }
        }
        
        internal static string StringFrameRatioMedian {
            get {
                return ResourceManager.GetString("StringFrameRatioMedian", resourceCulture);
            }
        }
        
        internal static string StringFrameTypeNone {
            get {
                return ResourceManager.GetString("StringFrameTypeNone", resourceCulture);
            }
        }
        
        internal static string StringFrameTypePhoto {
            get {
                return ResourceManager.GetString("StringFrameTypePhoto", resourceCulture);
            }
        }
        
        internal static string StringFrameTypeShadow {
            get {
                return ResourceManager.GetString("StringFrameTypeShadow", resourceCulture);
            }
        }
        
        internal static string StringGridNone {
            get {
                return ResourceManager.GetString("StringGridNone", resourceCulture);
            }
        }
        
        internal static string StringHomepageUrl {
            get {
                return ResourceManager.GetString("StringHomepageUrl", resourceCulture);
            }
        }
        
        internal static string StringHowToContextMenuScroll {
            get {
                return ResourceManager.GetString("StringHowToContextMenuScroll", resourceCulture);
            }
        }
        
        internal static string StringInfoBkTypeDarkGrayVelvet {
            get {
                return ResourceManager.GetString("StringInfoBkTypeDarkGrayVelvet", resourceCulture);
            }
        }
        
        internal static string StringInfoFile {
            get {
                return ResourceManager.GetString("StringInfoFile", resourceCulture);
            }
        }
        
        internal static string StringInfoFolder {
            get {
                return ResourceManager.GetString("StringInfoFolder", resourceCulture);
            }
        }
        
        internal static string StringInfoPreviewFname {
            get {
                return ResourceManager.GetString("StringInfoPreviewFname", resourceCulture);
            }
        }
        
        internal static string StringInfoPreviewSize {
            get {
                return ResourceManager.GetString("StringInfoPreviewSize", resourceCulture);
            }
        }
        
        internal static string StringInfoSep {
            get {
                return ResourceManager.GetString("StringInfoSep", resourceCulture);
            }
        }
        
        internal static string StringInvertNone {
            get {
                return ResourceManager.GetString("StringInvertNone", resourceCulture);
            }
        }
        
        internal static string StringInvertX {
            get {
                return ResourceManager.GetString("StringInvertX", resourceCulture);
            }
        }
        
        internal static string StringInvertXY {
            get {
                return ResourceManager.GetString("StringInvertXY", resourceCulture);
            }
        }
        
        internal static string StringInvertY {
            get {
                return ResourceManager.GetString("StringInvertY", resourceCulture);
            }
        }
        
        internal static string StringLeft {
            get {
                return ResourceManager.GetString("StringLeft", resourceCulture);
            }
        }
        
        internal static string StringLLongPushActionFit {
            get {
                return ResourceManager.GetString("StringLLongPushActionFit", resourceCulture);
            }
        }
        
        internal static string StringLLongPushActionFull {
            get {
                return ResourceManager.GetString("StringLLongPushActionFull", resourceCulture);
            }
        }
        
        internal static string StringLLongPushActionOriginal {
            get {
                return ResourceManager.GetString("StringLLongPushActionOriginal", resourceCulture);
            }
        }
        
        internal static string StringLoadingImages {
            get {
                return ResourceManager.GetString("StringLoadingImages", resourceCulture);
            }
        }
        
        internal static string StringLoadingImagesRemain {
            get {
                return ResourceManager.GetString("StringLoadingImagesRemain", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectCustomFade {
            get {
                return ResourceManager.GetString("StringMenuEffectCustomFade", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectFade {
            get {
                return ResourceManager.GetString("StringMenuEffectFade", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectMonoFade {
            get {
                return ResourceManager.GetString("StringMenuEffectMonoFade", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectNone {
            get {
                return ResourceManager.GetString("StringMenuEffectNone", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectOverlap {
            get {
                return ResourceManager.GetString("StringMenuEffectOverlap", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectRandom {
            get {
                return ResourceManager.GetString("StringMenuEffectRandom", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectRippleFade {
            get {
                return ResourceManager.GetString("StringMenuEffectRippleFade", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectScroll {
            get {
                return ResourceManager.GetString("StringMenuEffectScroll", resourceCulture);
            }
        }
        
        internal static string StringMenuEffectWipe {
            get {
                return ResourceManager.GetString("StringMenuEffectWipe", resourceCulture);
            }
        }
        
        internal static string StringMenuRClickSetting {
            get {
                return ResourceManager.GetString("StringMenuRClickSetting", resourceCulture);
            }
        }
        
        internal static string StringMinUnit {
            get {
                return ResourceManager.GetString("StringMinUnit", resourceCulture);
            }
        }
        
        internal static string StringPellera0 {
            get {
                return ResourceManager.GetString("StringPellera0", resourceCulture);
            }
        }
        
        internal static string StringPellera1 {
            get {
                return ResourceManager.GetString("StringPellera1", resourceCulture);
            }
        }
        
        internal static string StringPellera2 {
            get {
                return ResourceManager.GetString("StringPellera2", resourceCulture);
            }
        }
        
        internal static string StringPellera3 {
            get {
                return ResourceManager.GetString("StringPellera3", resourceCulture);
            }
        }
        
        internal static string StringPellera4 {
            get {
                return ResourceManager.GetString("StringPellera4", resourceCulture);
            }
        }
        
        internal static string StringPellera5 {
            get {
                return ResourceManager.GetString("StringPellera5", resourceCulture);
            }
        }
        
        internal static string StringPellera6 {
            get {
                return ResourceManager.GetString("StringPellera6", resourceCulture);
            }
        }
        
        internal static string StringPellera7 {
            get {
                return ResourceManager.GetString("StringPellera7", resourceCulture);
            }
        }
        
        internal static string StringPellera8 {
            get {
                return ResourceManager.GetString("StringPellera8", resourceCulture);
            }
        }

        internal static string StringNoBackPath {
            get {
                return ResourceManager.GetString("StringNoBackPath", resourceCulture);
            }
        }
        
        internal static string StringNoNextFolder {
            get {
                return ResourceManager.GetString("StringNoNextFolder", resourceCulture);
            }
        }
        
        internal static string StringNoPrevFolder {
            get {
                return ResourceManager.GetString("StringNoPrevFolder", resourceCulture);
            }
        }
        
        internal static string StringNowListing {
            get {
                return ResourceManager.GetString("StringNowListing", resourceCulture);
            }
        }

        internal static string StringNowLoadingThumbnails {
            get {
                return ResourceManager.GetString("StringNowLoadingThumbnails", resourceCulture);
            }
        }
        
        internal static string StringOpenDialogTitle {
            get {
                return ResourceManager.GetString("StringOpenDialogTitle", resourceCulture);
            }
        }
        
        internal static string StringOpenModeLeftOpen {
            get {
                return ResourceManager.GetString("StringOpenModeLeftOpen", resourceCulture);
            }
        }
        
        internal static string StringOpenModeNone {
            get {
                return ResourceManager.GetString("StringOpenModeNone", resourceCulture);
            }
        }
        
        internal static string StringOpenModeRight {
            get {
                return ResourceManager.GetString("StringOpenModeRight", resourceCulture);
            }
        }
        
        internal static string StringOpenModeRightOpen {
            get {
                return ResourceManager.GetString("StringOpenModeRightOpen", resourceCulture);
            }
        }
        
        internal static string StringOpenMyPictures {
            get {
                return ResourceManager.GetString("StringOpenMyPictures", resourceCulture);
            }
        }
        
        internal static string StringOpenNone {
            get {
                return ResourceManager.GetString("StringOpenNone", resourceCulture);
            }
        }
        
        internal static string StringOpenRestore {
            get {
                return ResourceManager.GetString("StringOpenRestore", resourceCulture);
            }
        }
        
        internal static string StringOpenSpiFilter {
            get {
                return ResourceManager.GetString("StringOpenSpiFilter", resourceCulture);
            }
        }
        
        internal static string StringOpenSpiTitle {
            get {
                return ResourceManager.GetString("StringOpenSpiTitle", resourceCulture);
            }
        }
        
        internal static string StringPeriod0 {
            get {
                return ResourceManager.GetString("StringPeriod0", resourceCulture);
            }
        }
        
        internal static string StringPeriod500 {
            get {
                return ResourceManager.GetString("StringPeriod500", resourceCulture);
            }
        }
        
        internal static string StringPeriodMin1 {
            get {
                return ResourceManager.GetString("StringPeriodMin1", resourceCulture);
            }
        }

        internal static string StringPeriodMin5 {
            get {
                return ResourceManager.GetString("StringPeriodMin5", resourceCulture);
            }
        }
        
        internal static string StringPeriodSec1 {
            get {
                return ResourceManager.GetString("StringPeriodSec1", resourceCulture);
            }
        }
        
        internal static string StringPeriodSec10 {
            get {
                return ResourceManager.GetString("StringPeriodSec10", resourceCulture);
            }
        }
        
        internal static string StringPeriodSec2 {
            get {
                return ResourceManager.GetString("StringPeriodSec2", resourceCulture);
            }
        }

        internal static string StringPeriodSec3 {
            get {
                return ResourceManager.GetString("StringPeriodSec3", resourceCulture);
            }
        }
        
        internal static string StringPeriodSec5 {
            get {
                return ResourceManager.GetString("StringPeriodSec5", resourceCulture);
            }
        }
        
        internal static string StringQueryBufferSizeOutOfSafe {
            get {
                return ResourceManager.GetString("StringQueryBufferSizeOutOfSafe", resourceCulture);
            }
        }
        
        internal static string StringQueryYesNoDeleteVisibleFiles {
            get {
                return ResourceManager.GetString("StringQueryYesNoDeleteVisibleFiles", resourceCulture);
            }
        }
        
        internal static string StringQueryYesNoEraseHistory {
            get {
                return ResourceManager.GetString("StringQueryYesNoEraseHistory", resourceCulture);
            }
        }
        
        internal static string StringRawFilesName {
            get {
                return ResourceManager.GetString("StringRawFilesName", resourceCulture);
            }
        }
        
        internal static string StringRawFilesRegex {
            get {
                return ResourceManager.GetString("StringRawFilesRegex", resourceCulture);
            }
        }
        
        internal static string StringRDragActionRDragAndDrop {
            get {
                return ResourceManager.GetString("StringRDragActionRDragAndDrop", resourceCulture);
            }
        }
        
        internal static string StringRDragActionZooming {
            get {
                return ResourceManager.GetString("StringRDragActionZooming", resourceCulture);
            }
        }
        
        internal static string StringRegistExpired {
            get {
                return ResourceManager.GetString("StringRegistExpired", resourceCulture);
            }
        }
        
        internal static string StringRegistRemain {
            get {
                return ResourceManager.GetString("StringRegistRemain", resourceCulture);
            }
        }
        
        internal static string StringRegistUrl {
            get {
                return ResourceManager.GetString("StringRegistUrl", resourceCulture);
            }
        }
        
        internal static string StringRight {
            get {
                return ResourceManager.GetString("StringRight", resourceCulture);
            }
        }
        
        internal static string StringRowUnit {
            get {
                return ResourceManager.GetString("StringRowUnit", resourceCulture);
            }
        }
        
        internal static string StringSecUnit {
            get {
                return ResourceManager.GetString("StringSecUnit", resourceCulture);
            }
        }
        
        internal static string StringSelectFolder {
            get {
                return ResourceManager.GetString("StringSelectFolder", resourceCulture);
            }
        }
        
        internal static string StringSlideshowFinished {
            get {
                return ResourceManager.GetString("StringSlideshowFinished", resourceCulture);
            }
        }
        
        internal static string StringSlideshowStopped {
            get {
                return ResourceManager.GetString("StringSlideshowStopped", resourceCulture);
            }
        }
        
        internal static string StringSortTypeFileSize {
            get {
                return ResourceManager.GetString("StringSortTypeFileSize", resourceCulture);
            }
        }
        
        internal static string StringSortTypeFileSizeRev {
            get {
                return ResourceManager.GetString("StringSortTypeFileSizeRev", resourceCulture);
            }
        }
        
        internal static string StringSortTypeFname {
            get {
                return ResourceManager.GetString("StringSortTypeFname", resourceCulture);
            }
        }
        
        internal static string StringSortTypeFnameRev {
            get {
                return ResourceManager.GetString("StringSortTypeFnameRev", resourceCulture);
            }
        }
        
        internal static string StringSortTypeImageSize {
            get {
                return ResourceManager.GetString("StringSortTypeImageSize", resourceCulture);
            }
        }
        
        internal static string StringSortTypeImageSizeRev {
            get {
                return ResourceManager.GetString("StringSortTypeImageSizeRev", resourceCulture);
            }
        }
        
        internal static string StringSortTypeRandom {
            get {
                return ResourceManager.GetString("StringSortTypeRandom", resourceCulture);
            }
        }
        
        internal static string StringSortTypeRatio {
            get {
                return ResourceManager.GetString("StringSortTypeRatio", resourceCulture);
            }
        }
        
        internal static string StringSortTypeRatioRev {
            get {
                return ResourceManager.GetString("StringSortTypeRatioRev", resourceCulture);
            }
        }
        
        internal static string StringSortTypeUpdateTime {
            get {
                return ResourceManager.GetString("StringSortTypeUpdateTime", resourceCulture);
            }
        }
        
        internal static string StringSortTypeUpdateTimeRev {
            get {
                return ResourceManager.GetString("StringSortTypeUpdateTimeRev", resourceCulture);
            }
        }
        
        internal static string StringStopScrollAtBoth {
            get {
                return ResourceManager.GetString("StringStopScrollAtBoth", resourceCulture);
            }
        }
        
        internal static string StringStopScrollAtNextPage {
            get {
                return ResourceManager.GetString("StringStopScrollAtNextPage", resourceCulture);
            }
        }
        
        internal static string StringStopScrollAtNone {
            get {
                return ResourceManager.GetString("StringStopScrollAtNone", resourceCulture);
            }
        }
        
        internal static string StringStopScrollAtScrollEnd {
            get {
                return ResourceManager.GetString("StringStopScrollAtScrollEnd", resourceCulture);
            }
        }
        
        internal static string StringSusieFromProgramFolder {
            get {
                return ResourceManager.GetString("StringSusieFromProgramFolder", resourceCulture);
            }
        }
        
        internal static string StringTipSearch {
            get {
                return ResourceManager.GetString("StringTipSearch", resourceCulture);
            }
        }
        
        internal static string StringTop {
            get {
                return ResourceManager.GetString("StringTop", resourceCulture);
            }
        }
        
        internal static string StringTweetPostfix {
            get {
                return ResourceManager.GetString("StringTweetPostfix", resourceCulture);
            }
        }
        
        internal static string StringTweetPrefix {
            get {
                return ResourceManager.GetString("StringTweetPrefix", resourceCulture);
            }
        }
        
        internal static string StringTypeBmp {
            get {
                return ResourceManager.GetString("StringTypeBmp", resourceCulture);
            }
        }
        
        internal static string StringTypeGif {
            get {
                return ResourceManager.GetString("StringTypeGif", resourceCulture);
            }
        }

        internal static string StringTypeHDPhoto {
            get {
                return ResourceManager.GetString("StringTypeHDPhoto", resourceCulture);
            }
        }
        
        internal static string StringTypeIco {
            get {
                return ResourceManager.GetString("StringTypeIco", resourceCulture);
            }
        }
        
        internal static string StringTypeJpeg {
            get {
                return ResourceManager.GetString("StringTypeJpeg", resourceCulture);
            }
        }
        
        internal static string StringTypePng {
            get {
                return ResourceManager.GetString("StringTypePng", resourceCulture);
            }
        }
        
        internal static string StringTypeTiff {
            get {
                return ResourceManager.GetString("StringTypeTiff", resourceCulture);
            }
        }
        
        internal static string StringTypeZip {
            get {
                return ResourceManager.GetString("StringTypeZip", resourceCulture);
            }
        }
        
        internal static string StringUrlHowtoFileAssocs {
            get {
                return ResourceManager.GetString("StringUrlHowtoFileAssocs", resourceCulture);
            }
        }
        
        internal static string StringUrlIjg {
            get {
                return ResourceManager.GetString("StringUrlIjg", resourceCulture);
            }
        }
        
        internal static string StringUsageUrl {
            get {
                return ResourceManager.GetString("StringUsageUrl", resourceCulture);
            }
        }
        
        internal static string StringWheelScrollTypeLine {
            get {
                return ResourceManager.GetString("StringWheelScrollTypeLine", resourceCulture);
            }
        }
        
        internal static string StringWheelScrollTypePage {
            get {
                return ResourceManager.GetString("StringWheelScrollTypePage", resourceCulture);
            }
        }
        
        internal static string StringWrongPassword {
            get {
                return ResourceManager.GetString("StringWrongPassword", resourceCulture);
            }
        }
        
        internal static string StringXnaName {
            get {
                return ResourceManager.GetString("StringXnaName", resourceCulture);
            }
        }

        internal static string StringXnaProductID {
            get {
                return ResourceManager.GetString("StringXnaProductID", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TrackCenter {
            get {
                object obj = ResourceManager.GetObject("TrackCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TrackInk {
            get {
                object obj = ResourceManager.GetObject("TrackInk", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TrackLeft {
            get {
                object obj = ResourceManager.GetObject("TrackLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TrackRight {
            get {
                object obj = ResourceManager.GetObject("TrackRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TrackThumb {
            get {
                object obj = ResourceManager.GetObject("TrackThumb", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TrackThumbActive {
            get {
                object obj = ResourceManager.GetObject("TrackThumbActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}

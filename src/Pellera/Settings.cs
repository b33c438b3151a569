/*
 * Holds every user preference of the application in one singleton, which is written to and read
 * from the configuration file through BaseSettings. A load copies the deserialized values onto the
 * singleton with SetValues. It then brings numeric values into range and resets whole groups of
 * options to fixed defaults when ProductManager does not allow them. Helper methods derive values
 * the rest of the program reads: the starting path from the command line or from saved state,
 * margins and cell margins for a row count and zoom rate, the refresh interval, and sizes in
 * megabytes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using BELLERO;

namespace Pellera
{
    /// <summary>
    /// The public fields are what XmlSerializer writes. A field is restored by a load only if
    /// SetValues copies it, so a new field needs an assignment there too.
    /// </summary>
    public class Settings : BaseSettings, IPeriodSetting, WindowSetting
    {
        public bool IsMaximized = false;
        public bool IsFullscreen = false;
        public bool TopMostOnFullscreen = false;
        public bool TopMost = false;
        public bool IsMenuPinned = false;
        public bool IsSidePinned = false;
        /// <summary>
        /// Chooses which of the two saved starting locations CalcRestoreInitialPath returns; only
        /// Favorite selects the favorite path.
        /// </summary>
        public SideView InitialSideView = SideView.Undefined;
        public bool DisableEdit = false;

        public LLongPushAction LLongPushAction = LLongPushAction.None;
        public RDragAction RDragAction = RDragAction.None;
        public ZoomDirection ZoomDirection = ZoomDirection.Up;
        public bool InvertScroll = false;
        public bool TouchMode = false;

        /// <summary>
        /// After a load LevelMin is bounded to 0 through 255, and LevelMax to LevelMin through 255.
        /// </summary>
        public int LevelMin = 0;
        public double ColorBalanceR = 0;
        public double ColorBalanceG  = 0;
        public double ColorBalanceB = 0;

        /// <summary>
        /// Every constructor call replaces this with a time-based value; a load or SetValues then
        /// overwrites it with the saved seed.
        /// </summary>
        public int SortRandomSeed = 0;

        public bool MaintainSearchSetting = false;

        public RateType RateType = RateType.Shrink;
        /// <summary>
        /// 0 means no fixed zoom rate. GetMargin and GetCellMargin apply the configured margins
        /// only when the rate is 0, and a load bounds Rate to at least 0.
        /// </summary>
        public double Rate = 0;

        public bool UseMargin1 = false;
        public bool UseCellMargin = false;
        public bool UseCellMargin1 = false;
        public int CellMarginY = 0;

        public bool UseBackPath = false;

        public bool ShowInfo = false;

        public bool ShowContextMenuAll = false;

        /// <summary>
        /// Stored in bytes; BufferingSizeMByte reads and writes it in megabytes.
        /// </summary>
        public long BufferingSize = 0;

        public bool SlideShowLoop = false;

        public bool SlideShowAutoSkip = false;

        // ------------------------------------------
        // static
        // ------------------------------------------
        private static Settings singleton = new Settings();
        /// <summary>
        /// The static instance is built when the type is first used, so its constructor seeds
        /// SortRandomSeed before any load.
        /// </summary>
        public static Settings Get { get { return singleton; } }

        // ------------------------------------------
        public Rectangle NormalBounds = Default.NormalBounds;
        public Rectangle SelectFolderBounds = new Rectangle(0,0,0,0 );
        public int SidePanelWidth = 280;
        public int SearchPanelWidth = Default.SearchPanelWidth;
        public bool ShowScrollBar = true;
        public string Language = Default.Language;

        /// <summary>
        /// Restore is the default. CalcInitialPath uses this value only when no path is given on
        /// the command line.
        /// </summary>
        public InitialPathType InitialPathType = InitialPathType.Restore;
        public string FixedInitialPath = Default.FixedInitialPath;
        public string InitialPath = Default.InitialPath;
        public string InitialEntryPath = "";
        public string InitialFavoritePath = "";
        public string InitialFavoriteEntryPath = "";
        public string FavoritePath = Default.FavoritePath;
        public string BookmarkPath = Default.BookmarkPath;

        public OpenNextFlags OpenNextFlags = OpenNextFlags.SkipEmptyFolder;

        public bool QueryDeleteVisibleFiles = true;
        public bool ConfirmDrop = true;

        public WheelScrollType WheelScrollType = Default.WheelScrollType;
        public StopScroll StopScroll = Default.StopScroll;
        /// <summary>
        /// Bounded to 0 through 1000 after a load.
        /// </summary>
        public int StopScrollPeriod = 200;

        public int WheelSense = 1000;

        public int DragScrollWidth = 50;
        public int DragScrollFast = 100;
        public int DragScrollSlow = 500;

        public int PageActionPeriod = 1000;
        /// <summary>
        /// ScrollActionPeriod and ArrangeActionPeriod are reset to 1000 and 300 after a load unless
        /// ProductManager allows action periods.
        /// </summary>
        public int ScrollActionPeriod = 1000;
        public int ArrangeActionPeriod = 300;

        public EffectType EffectType = Default.EffectType;
        public double UnsharpAmount = 1.0;
        public double UnsharpRadius = 0.5;
        public int MosaicSize = 4;
        public int MosaicGridSize = 4;
        public int LevelMax = 225;
        public int SpotlightRadius = 300;
        public int SpotlightMin = 50;
        public int SpotlightPower = 7;

        public SortType SortType = Default.SortType;

        public SearchSetting SearchSetting = Default.SearchSetting;

        /// <summary>
        /// IsRightOpen tells which OpenMode values count as right-to-left.
        /// </summary>
        public OpenMode OpenMode = Default.OpenMode;
        public int Rows = 2;
        /// <summary>
        /// After a load ZoomingRows is bounded to 2 through Default.MaxRows, and RateRows to 1
        /// through Default.MaxRows.
        /// </summary>
        public int ZoomingRows = 5;
        public int RateRows = 5;
        public double FixedX = 0.5;
        public double FixedY = 0.5;

        /// <summary>
        /// GetMargin picks between Margin and Margin1 by row count and UseMargin1;
        /// CalcDefaultCellMargin derives cell margins from the result.
        /// </summary>
        public Margin Margin = Default.Margin;
        public Margin Margin1 = Default.Margin1;

        public Margin CellMargin = Default.CellMargin;
        public Margin CellMargin1 = Default.CellMargin1;
        public int CellMarginX = 1;

        public Margin InfoMargin = Default.InfoMargin;
        public int InfoTextColor = Default.InfoTextColor;
        public InfoBkType InfoBkType = Default.InfoBkType;
        public int ForeColor = Default.ForeColor;
        public int BackColor = Default.BackColor;
        public string BackPath = Default.BackPath;
        public FrameType FrameType = Default.FrameType;
        public ActiveFrameType ActiveFrameType = Default.ActiveFrameType;

        public bool ShowInfoIfSelected = true;
        public bool ShowFolderContextMenuAll = true;
        public bool ShowContextMenuHelp = true;

        public CustomButtonType CustomButtonType = Default.CustomButtonType;

        public FrameRatioType FrameRatioType = Default.FrameRatioType;
        public double FrameRatio = 1;
        public double CustomFrameRatio = 1;
        public double CustomFrameRatioWidth = 1;
        public double CustomFrameRatioHeight = 1;

        public SusiePathType SusiePathType = Default.SusiePathType;
        public string SusiePath = "";
        /// <summary>
        /// SetValues assigns these lists by reference, so a clone shares them with its source.
        /// </summary>
        public List<string> SusieIns = new List<string>();
        public List<string> SusieAms = new List<string>();

        /// <summary>
        /// After a load it is passed through Default.BoundThreadCount, and it is reset to 2 when
        /// optimization options are not allowed.
        /// </summary>
        public int ThreadCount = 2;
        public int ThumbnailSize = 240;
        /// <summary>
        /// Stored in bytes; BufferSizeMByte converts it.
        /// </summary>
        public long BufferSize = Default.BufferSize;
        public int BufferingCount = 20;

        public bool UsePageEffect1 = true;
        public PageEffect PageEffect = Default.PageEffect;
        public int WipePower = 7;
        public int WipeStep = 30;
        public int WipeStart = 190;
        public WipeOption WipeOption = Default.WipeOption;

        public int SlideShowPeriod = 1000;

        public bool UseMultimediaTimer = true;
        /// <summary>
        /// Bounded to 500 through 24000 after a load; CalcRefreshInterval divides 100000 by it.
        /// </summary>
        public int RefreshRate = 6000;

        /// <summary>
        /// MaxHistory limits the search history in memory and MaxSaveHistory limits the saved list;
        /// both go back to 20 after a load unless ProductManager allows other values.
        /// </summary>
        public int MaxHistory = 20;

        public int MaxSaveHistory = 20;

        public string SkipArchiveFnameRegex = Default.SkipArchiveFnameRegex;

        public string FontName = Default.FontName;

        public string ViewFontName = Default.ViewFontName;
        /// <summary>
        /// Tenths of a point: 90 gives a 9-point ViewFont.
        /// </summary>
        public int ViewFontSize = 90;

        public string Magic0 = "";
        public string Magic1 = "";
        public string Magic2 = "";
        public string Magic3 = "";

        public Settings() {
            // This also runs when XmlSerializer builds an instance during a load and when Clone
            // builds one. Each instance gets a time-based seed first, and any copied value
            // replaces it afterwards.
            SetSortRandomSeedFromTime();
        }

        public void SetSortRandomSeedFromTime() {
            // Keeps the low 32 bits of the tick count; the cast to int can make the seed negative.
            SortRandomSeed = (int)(DateTime.Now.Ticks & 0xffffffff);
        }

        /// <summary>
        /// Copies each public field from x. Field order does not matter here, because no value
        /// depends on another during the copy.
        /// </summary>
        public void SetValues( Settings x ) {
            NormalBounds = x.NormalBounds;
            SelectFolderBounds = x.SelectFolderBounds;
            SidePanelWidth = x.SidePanelWidth;
            SearchPanelWidth = x.SearchPanelWidth;

            IsMaximized = x.IsMaximized;
            IsFullscreen = x.IsFullscreen;
            TopMostOnFullscreen = x.TopMostOnFullscreen;
            TopMost = x.TopMost;
            IsMenuPinned = x.IsMenuPinned;
            IsSidePinned = x.IsSidePinned;
            ShowScrollBar = x.ShowScrollBar;

            Language = x.Language;

            InitialPathType = x.InitialPathType;
            FixedInitialPath = x.FixedInitialPath;
            InitialPath = x.InitialPath;
            InitialEntryPath = x.InitialEntryPath;
            InitialSideView = x.InitialSideView;
            InitialFavoritePath = x.InitialFavoritePath;
            InitialFavoriteEntryPath = x.InitialFavoriteEntryPath;
            FavoritePath = x.FavoritePath;
            BookmarkPath = x.BookmarkPath;

            WheelSense = x.WheelSense;
            DragScrollWidth = x.DragScrollWidth;
            DragScrollFast = x.DragScrollFast;
            DragScrollSlow = x.DragScrollSlow;
            PageActionPeriod = x.PageActionPeriod;
            ScrollActionPeriod = x.ScrollActionPeriod;
            ArrangeActionPeriod = x.ArrangeActionPeriod;

            OpenNextFlags = x.OpenNextFlags;
            DisableEdit = x.DisableEdit;
            QueryDeleteVisibleFiles = x.QueryDeleteVisibleFiles;
            WheelScrollType = x.WheelScrollType;
            StopScroll = x.StopScroll;
            StopScrollPeriod = x.StopScrollPeriod;
            LLongPushAction = x.LLongPushAction;
            RDragAction = x.RDragAction;
            ZoomDirection = x.ZoomDirection;
            InvertScroll = x.InvertScroll;
            TouchMode = x.TouchMode;
            ConfirmDrop = x.ConfirmDrop;

            SortType = x.SortType;
            SortRandomSeed = x.SortRandomSeed;

            EffectType = x.EffectType;
            UnsharpAmount = x.UnsharpAmount;
            UnsharpRadius = x.UnsharpRadius;
            MosaicSize = x.MosaicSize;
            MosaicGridSize = x.MosaicGridSize;
            LevelMin = x.LevelMin;
            LevelMax = x.LevelMax;
            SpotlightRadius = x.SpotlightRadius;
            SpotlightMin = x.SpotlightMin;
            SpotlightPower = x.SpotlightPower;
            ColorBalanceR = x.ColorBalanceR;
            ColorBalanceG = x.ColorBalanceG;
            ColorBalanceB = x.ColorBalanceB;

            SearchSetting = x.SearchSetting;
            MaintainSearchSetting = x.MaintainSearchSetting;

            OpenMode = x.OpenMode;
            Rows = x.Rows;
            ZoomingRows = x.ZoomingRows;

            RateType = x.RateType;
            Rate = x.Rate;
            RateRows = x.RateRows;

            FixedX = x.FixedX;
            FixedY = x.FixedY;

            Margin = x.Margin;
            UseMargin1 = x.UseMargin1;
            Margin1 = x.Margin1;

            UseCellMargin = x.UseCellMargin;
            CellMargin = x.CellMargin;
            UseCellMargin1 = x.UseCellMargin1;
            CellMargin1 = x.CellMargin1;
            CellMarginX = x.CellMarginX;
            CellMarginY = x.CellMarginY;

            InfoMargin = x.InfoMargin;
            InfoTextColor = x.InfoTextColor;
            InfoBkType = x.InfoBkType;
            ForeColor = x.ForeColor;
            BackColor = x.BackColor;
            UseBackPath = x.UseBackPath;
            BackPath = x.BackPath;
            FrameType = x.FrameType;
            ActiveFrameType = x.ActiveFrameType;

            ShowInfo = x.ShowInfo;
            ShowInfoIfSelected = x.ShowInfoIfSelected;
            ShowContextMenuAll = x.ShowContextMenuAll;
            ShowFolderContextMenuAll = x.ShowFolderContextMenuAll;
            ShowContextMenuHelp = x.ShowContextMenuHelp;

            CustomButtonType = x.CustomButtonType;
            FrameRatioType = x.FrameRatioType;
            FrameRatio = x.FrameRatio;
            CustomFrameRatio = x.CustomFrameRatio;
            CustomFrameRatioWidth = x.CustomFrameRatioWidth;
            CustomFrameRatioHeight = x.CustomFrameRatioHeight;

            SusiePathType = x.SusiePathType;
            SusiePath = x.SusiePath;
            SusieIns = x.SusieIns;
            SusieAms = x.SusieAms;

            ThreadCount = x.ThreadCount;
            ThumbnailSize = x.ThumbnailSize;
            BufferingCount = x.BufferingCount;
            BufferingSize = x.BufferingSize;
            BufferSize = x.BufferSize;

            UsePageEffect1 = x.UsePageEffect1;
            PageEffect = x.PageEffect;
            WipePower = x.WipePower;
            WipeStep = x.WipeStep;
            WipeStart = x.WipeStart;
            WipeOption = x.WipeOption;

            SlideShowPeriod = x.SlideShowPeriod;
            SlideShowLoop = x.SlideShowLoop;
            SlideShowAutoSkip = x.SlideShowAutoSkip;

            UseMultimediaTimer = x.UseMultimediaTimer;
            RefreshRate = x.RefreshRate;
            MaxHistory = x.MaxHistory;
            MaxSaveHistory = x.MaxSaveHistory;
            SkipArchiveFnameRegex = x.SkipArchiveFnameRegex;

            FontName = x.FontName;
            ViewFontName = x.ViewFontName;
            ViewFontSize = x.ViewFontSize;

            Magic0 = x.Magic0;
            Magic1 = x.Magic1;
            Magic2 = x.Magic2;
            Magic3 = x.Magic3;
        }

        public string M0 { get { return Magic0; } set { Magic0 = value; } }
        public string M1 { get { return Magic1; } set { Magic1 = value; } }
        public string M2 { get { return Magic2; } set { Magic2 = value; } }
        public string M3 { get { return Magic3; } set { Magic3 = value; } }

        /// <summary>
        /// The explicit implementations map WindowSetting onto the public fields, so window code
        /// reads and writes the same values that get saved.
        /// </summary>
        bool WindowSetting.IsFullscreen { get { return IsFullscreen; } set { IsFullscreen = value; } }
        bool WindowSetting.IsMaximized { get { return IsMaximized; } set { IsMaximized = value; } }
        Rectangle WindowSetting.NormalBounds { get { return NormalBounds; } set { NormalBounds = value; } }

        public Settings Clone() {
            Settings dst = new Settings();
            // The new instance's time seed is overwritten here with this instance's seed.
            dst.SetValues( this );
            return dst;
        }

        public int CalcRefreshInterval() {
            // A rate of 0 or less is replaced by 1 in the stored field, so the divisor is always
            // positive. Example: RefreshRate 6000 gives 100000 / 6000 = 16 after truncation.
            if (RefreshRate <= 0) RefreshRate = 1;
            return (int)( 100000.0 / RefreshRate );
        }

        // ----------------------------------------------------
        // path
        // ----------------------------------------------------
        public bool IsRestorePath() {
            // The first command-line argument is the program itself, so a length of 1 means no
            // path was passed.
            string[] args = Environment.GetCommandLineArgs();
            return args.Length <= 1 && InitialPathType == InitialPathType.Restore;
        }
        public string GetInitialPath( SideView sideView, out string entryPath ) {
            // The Folder and Favorite views each keep their own saved path and entry; any other
            // view gets the folder path with an empty entry.
            switch (sideView) {
                case SideView.Folder:
                    entryPath = InitialEntryPath; return InitialPath;
                case SideView.Favorite:
                    entryPath = InitialFavoriteEntryPath; return InitialFavoritePath;
            }
            entryPath = "";
            return InitialPath;
        }
        public string GetInitialPath( SideView sideView ) {
            string entryPath;
            return GetInitialPath( sideView, out entryPath );
        }
        public void SetInitialPath( SideView sideView, string path, string entryPath ) {
            // A null or empty path leaves the saved values unchanged, and views other than Folder
            // and Favorite store nothing.
            if (string.IsNullOrEmpty( path )) return;
            switch (sideView) {
                case SideView.Folder:
                    InitialPath = path;  InitialEntryPath = entryPath;
                    break;
                case SideView.Favorite:
                    InitialFavoritePath = path;  InitialFavoriteEntryPath = entryPath;
                    break;
            }
        }
        public string CalcRestoreInitialPath( out string entryPath ) {
            if (InitialSideView == SideView.Favorite) {
                entryPath = InitialFavoriteEntryPath;
                return InitialFavoritePath;
            }
            else {
                entryPath = InitialEntryPath;
                return InitialPath;
            }
        }
        public string CalcInitialPath( out string entryPath, out bool restore ) {
            entryPath = "";
            restore = false;

            string[] args = Environment.GetCommandLineArgs();
            // A path on the command line takes priority over InitialPathType, is normalized, gets
            // a trailing slash when it looks like a folder, and leaves restore false and entryPath
            // empty.
            if (args.Length > 1) {
                string path = PathUtil.NormalizedPath( args[1] );
                if (UI.FolderLike( path )) PathUtil.AddLastSlash( ref path );
                return path;
            }

            switch (InitialPathType) {
                case InitialPathType.None:
                // None falls through to the pictures folder.
                case InitialPathType.MyPictures:
                    return PathUtil.AddLastSlash( Environment.GetFolderPath( Environment.SpecialFolder.MyPictures ) );
                case InitialPathType.Restore:
                    restore = true;
                    return CalcRestoreInitialPath( out entryPath );
                case InitialPathType.Fixed:
                    return FixedInitialPath;
            }
            // Reached for any InitialPathType not handled above.
            return null;
        }
        public void PrepareFavoritePath() {
            string path = FavoritePath;
            // An empty path is replaced by the default and stored back before the folder is
            // created; Directory.CreateDirectory does nothing when the folder already exists.
            if (string.IsNullOrEmpty( path )) {
                FavoritePath = path = Default.FavoritePath;
            }
            Directory.CreateDirectory( path );
        }
        public void PrepareBookmarkPath() {
            string path = BookmarkPath;
            if (string.IsNullOrEmpty( path )) {
                BookmarkPath = path = Default.BookmarkPath;
            }
            Directory.CreateDirectory( path );
        }
        public long BufferSizeMByte {
            // Integer division truncates: 1572864 bytes reads back as 1 MB. The setter multiplies
            // in long arithmetic.
            get { return BufferSize / 1024 / 1024; }
            set { BufferSize = value * 1024 * 1024; }
        }
        public long BufferingSizeMByte {
            get { return BufferingSize / 1024 / 1024; }
            set { BufferingSize = value * 1024 * 1024; }
        }

        public bool IsAutoRatio {
            get {
                return FrameRatioType == FrameRatioType.Auto ||
                       FrameRatioType == FrameRatioType.Mean;
            }
        }
        public Margin GetMargin( double rate, int rows ) {
            // Any nonzero zoom rate removes the margins entirely.
            if (rate != 0.0) return Margin.Zero;
            return GetMargin( rows );
        }
        public Margin GetMargin( int rows ) {
            // Margin1 replaces Margin only for a single-row layout with UseMargin1 set.
            if (UseMargin1 && rows == 1) {
                return Margin1;
            }
            return Margin;
        }

        public Margin GetCellMargin( double rate, int rows ) {
            if (rate != 0.0) return Margin.Zero;
            return GetCellMargin( rows );
        }
        protected Margin CalcDefaultCellMargin( Margin margin ) {
            Margin m = new Margin();
            // Splits each gap between cells across its two sides without going past the outer
            // margin on that side. Left and Top get X / 2 and Right and Bottom get (X - 1) / 2.
            // Example: margin.X 4 gives Left 2 and Right 1, and margin.X 5 with margin.Left 1
            // gives Left 1 and Right 2.
            m.Left = (margin.X - 1 + 1) / 2;
            if (m.Left > margin.Left) m.Left = margin.Left;
            m.Right = (margin.X - 1) / 2;
            if (m.Right > margin.Right) m.Right = margin.Right;
            m.Top = (margin.Y - 1 + 1) / 2;
            if (m.Top > margin.Top) m.Top = margin.Top;
            m.Bottom = (margin.Y - 1) / 2;
            if (m.Bottom > margin.Bottom) m.Bottom = margin.Bottom;
            return m;
        }
        public Margin GetCellMargin( int rows ) {
            // A single row has its own override flag. Otherwise the cell margin is derived from
            // whichever outer margin GetMargin picks for that row count.
            if (rows == 1) {
                if (UseCellMargin1) return CellMargin1;
                return CalcDefaultCellMargin( GetMargin( rows ) );
            }
            else {
                if (UseCellMargin) return CellMargin;
                return CalcDefaultCellMargin( GetMargin( rows ) );
            }
        }

        public string CalcSusiePath() {
            switch (SusiePathType) {
                case SusiePathType.ProgramFolder: return AppInfo.ProgramFolderPath;
                case SusiePathType.Custom: return SusiePath;
            }
            // Any unhandled type falls back to the program folder.
            return AppInfo.ProgramFolderPath;
        }

        public int IncThreadCount( int inc ) {
            // Only the returned value changes; ThreadCount itself is not updated, and results
            // below 1 become 1.
            int count = ThreadCount + inc;
            if (count <= 0) count = 1;
            return count;
        }

        // ----------------------------------------------------
        // ViewFont
        // ----------------------------------------------------
        public Font ViewFont { get { return FontPool.Get.GetFont( ViewFontName, ViewFontSize / 10.0f ); } }

        // -------------------------------------------------------------

        public override void SetValues( BaseSettings x ) {
            // Throws InvalidCastException when x is not a Settings.
            SetValues( (Settings)x );
        }

        public void SaveSettings( IWin32Window owner ) {
            try {
                // Errors are shown in a dialog owned by owner and not rethrown, so the caller
                // cannot tell that the save failed.
                BaseSettings.SaveSettings( this );
            }
            catch (Exception ex) {
                FormError f = new FormError();
                f.ShowDialog( owner, "", ex );
            }
        }

        public bool LoadSettings( IWin32Window owner ) {
            try {
                // False means there is no configuration file; the singleton then keeps its
                // constructor defaults and none of the adjustments below run.
                if (!BaseSettings.LoadSettings<Settings>( this )) {
                    return false;
                }
                // An InitialPathType of zero becomes MyPictures, and StopScroll values above
                // AtBoth become AtBoth.
                if (InitialPathType == 0) InitialPathType = InitialPathType.MyPictures;
                if (StopScroll > StopScroll.AtBoth) StopScroll = StopScroll.AtBoth;

                Util.Bound( ref StopScrollPeriod, 0, 1000 );

                // Each ProductManager check below resets its group of options to fixed defaults
                // when the feature is not allowed, so saved values for that feature are discarded.
                if (!ProductManager.Get.CanActionPeriod()) {
                    ScrollActionPeriod = 1000;
                    ArrangeActionPeriod = 300;
                }

                Util.Bound( ref MosaicSize, 1, 4 );
                Util.Bound( ref LevelMin, 0, 255 );
                // LevelMax is bounded after LevelMin, so its lower limit is the LevelMin value
                // just bounded.
                Util.Bound( ref LevelMax, LevelMin, 255 );
                Util.BoundLower( ref SpotlightRadius, 0 );
                Util.Bound( ref SpotlightMin, 0, 255 );
                Util.BoundLower( ref SpotlightPower, 0 );

                Util.Bound( ref ZoomingRows, 2, Default.MaxRows );
                Util.BoundLower( ref Rate, 0.0 );
                Util.Bound( ref RateRows, 1, Default.MaxRows );

                Default.BoundThreadCount( ref ThreadCount );

                Util.BoundLower( ref WipePower, 0 );
                Util.Bound( ref WipeStep, 1, 360 );

                // With this range CalcRefreshInterval returns between 200 and 4.
                Util.Bound( ref RefreshRate, 500, 24000 );

                if (!ProductManager.Get.CanMaxHistory()) {
                    MaxHistory = 20;
                    MaxSaveHistory = 20;
                }
                if (!ProductManager.Get.CanDesign()) {
                    FontName = Default.FontName;
                    ViewFontName = Default.ViewFontName;
                    ViewFontSize = 90;
                    InfoTextColor = Default.InfoTextColor;
                    InfoBkType = Default.InfoBkType;
                    ForeColor = Default.ForeColor;
                    BackColor = Default.BackColor;
                    UseBackPath = false;
                    BackPath = Default.BackPath;
                    FrameType = Default.FrameType;
                    ActiveFrameType = Default.ActiveFrameType;
                }
                if (!ProductManager.Get.CanMargin()) {
                    Margin = Default.Margin;
                    Margin1 = Default.Margin1;
                    UseMargin1 = false;
                    UseCellMargin = false;
                    CellMargin = Default.CellMargin;
                    UseCellMargin1 = false;
                    CellMargin1 = Default.CellMargin1;
                    CellMarginX = 1;
                    CellMarginY = 0;
                    InfoMargin = Default.InfoMargin;
                }
                if (!ProductManager.Get.CanContextMenu()) {
                    ShowContextMenuAll = false;
                    ShowFolderContextMenuAll = true;
                    ShowContextMenuHelp = true;
                }
                if (!ProductManager.Get.CanOptimize()) {
                    ThreadCount = 2;
                    ThumbnailSize = 240;
                    BufferSize = Default.BufferSize;
                    BufferingCount = 20;
                    BufferingSize = 0;
                }
                // Runs after the design reset, so the font pool gets the default font name
                // whenever design options are not allowed.
                FontPool.Get.DefaultFontName = FontName;

                return true;
            }
            catch (Exception ex) {
                FormError f = new FormError();
                f.ShowDialog( owner, "", ex );
                // A file that cannot be read or deserialized is reported in a dialog and then
                // treated like a missing file.
                return false;
            }
        }

        public static bool IsRightOpen( OpenMode mode ) {
            // Right and RightOpen count as right-to-left; LeftOpen, None and any other value do
            // not.
            switch (mode) {
                case OpenMode.LeftOpen: return false;
                case OpenMode.RightOpen: return true;
                case OpenMode.Right: return true;
            }
            return false;
        }
    }
}

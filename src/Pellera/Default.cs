/*
 * Central table of default settings for display, editing, effects, search, scrolling, layout,
 * colours, threading, file access, page transitions, timers, history and registration. Simple
 * values are consts, and enum or object values are static readonly. The properties at the end
 * compute screen-, user- and memory-dependent defaults on every read. Colours are stored as ARGB
 * ints, and the path properties build on one another.
 */
using System;
using System.Drawing;
using System.IO;
using BELLERO;

namespace Pellera {

	class Default {

		#region 表示

		public	const	bool		IsMaximized = false;
		public	const	bool		TopMost = false;

		public	const	bool		IsFullscreen = false;
		public	const	bool		TopMostOnFullscreen = false;

		public	const	bool		IsMenuPinned = false;

		public	const bool		IsSidePinned = false;
		/// <summary>
		/// Unlike its neighbours, this is a mutable static, so any code can change this default at
		/// run time.
		/// </summary>
		public static int		SearchPanelWidth = -1;
		public	const bool		ShowScrollBar = true;
		#endregion

		#region 編集

		public	const	bool		DisableEdit = false;

		public	const	bool		QueryDeleteVisibleFiles = true;
		#endregion

		#region 効果

		/// <summary>
		/// Enum and object defaults use static readonly because C# const allows only primitive,
		/// string or null values.
		/// </summary>
		public static readonly	EffectType	EffectType = EffectType.None;

		public	const	double	UnsharpAmount = 1.0;
		public	const	double	UnsharpRadius = 0.5;
		public	const	int		MosaicSize = 4;
		public	const	int		MaxMosaicSize = 4;
		public	const	int		MosaicGridSize = 4;

		public	const	int		LevelMin = 0;
		public	const	int		LevelMax = 225;

		public	const	int		SpotlightRadius = 300;
		public	const	int		SpotlightMin = 50;
		public	const	int		SpotlightPower = 7;

		public	const	double	ColorBalanceR = 0;
		public	const	double	ColorBalanceG = 0;
		public	const	double	ColorBalanceB = 0;
		#endregion

		#region 検索

		public static readonly	SortType		SortType = SortType.Fname;
		public	const	bool		MaintainSearchSetting = false;
		public static readonly	SearchSetting	SearchSetting =
			new SearchSetting(
				"",
				SearchOption.IgnoreCase
			);
		#endregion

		#region マウス/スクロール

		public static readonly	OpenMode			OpenMode = OpenMode.None;
		public	const	int				MaxRows = 10;
		public	const	int				Rows = 2;
		public	const	int				ZoomingRows = 5;

		public static readonly	WheelScrollType	WheelScrollType = WheelScrollType.Line;

		public	const	bool				TouchMode = false;

		public	const	int				StopScrollPeriod = 200;

		public	const	int				WheelSense = 1000;

		public	const	int				DragScrollWidth = 50;
		public	const	int				DragScrollFast = 100;
		public	const	int				DragScrollSlow = 500;

		public	const	int				PageActionPeriod = 1000;
		public	const	int				ScrollActionPeriod = 1000;
		public	const	int				ArrangeActionPeriod = 300;

		public static readonly	StopScroll		StopScroll = StopScroll.AtBoth;
		#endregion

		#region レイアウト

		public	const	double				Rate = 0.0;
		public	const	int					RateRows = 5;

		public static readonly	Margin		Margin	= new Margin(16);
		public	const	bool				UseMargin1 = false;
		public static readonly	Margin		Margin1	= new Margin(16);

		public static readonly	Margin		CellMargin	= new Margin(8);
		public	const	bool				UseCellMargin = false;
		public static readonly	Margin		CellMargin1	= new Margin(8);
		public	const	bool				UseCellMargin1 = false;
		public	const	int					CellMarginX = 1;
		public	const	int					CellMarginY = 0;
		#endregion

		#region INFO

		public	const	bool					UseBackPath = false;
		public	const	bool					ShowInfo = false;

		public	const	bool					ShowInfoIfSelected = true;
		public	const	bool					ShowContextMenuAll = false;
		public	const	bool					ShowFolderContextMenuAll = true;
		public	const	bool					ShowContextMenuHelp = true;

		public static readonly	Margin			InfoMargin = new Margin(4);

		/// <summary>
		/// Opaque white packed by ToArgb into a signed int, so 0xFFFFFFFF is stored as -1.
		/// </summary>
		public static readonly	int				InfoTextColor =
			Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF).ToArgb();
		public static readonly	InfoBkType		InfoBkType = InfoBkType.DarkGrayVelvet;
		#endregion

		#region 色

		public static readonly	int				ForeColor =
			Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF).ToArgb();
		/// <summary>
		/// Opaque gray with all channels at 64, stored as 0xFF404040.
		/// </summary>
		public static readonly	int				BackColor =
			Color.FromArgb(0xFF, ( 64), ( 64), ( 64)).ToArgb();
		public static readonly	int				ErrorForeColor =
			Color.FromArgb(0xFF, (197), (  0), (  0)).ToArgb();

		public static readonly	ActiveFrameType	ActiveFrameType = ActiveFrameType.WhiteLight;
		public static readonly	FrameType			FrameType = FrameType.Shadow;

		public static readonly	CustomButtonType	CustomButtonType = CustomButtonType.None;
		#endregion

		#region バックページ

		public static readonly	FrameRatioType	FrameRatioType = FrameRatioType.Mean;

		public static readonly	SusiePathType	SusiePathType = SusiePathType.ProgramFolder;
		public	const	string				SusiePath = "";

		public	const	int					ThreadCount = 2;
		public	const	int					MinThreadCount = 1;
		public	const	int					MaxThreadCount = 10;

		public	const	int					ThumbnailSize = 240;
		#endregion

		#region ファイルアクセス

		/// <summary>
		/// The ^ and $ anchors make each alternative match only a whole name, so old_Thumbs.db does
		/// not match.
		/// </summary>
		public static readonly	string				SkipArchiveFnameRegex = @"^Thumbs.db$|^desktop.ini$";

		public	const	int					BufferingCount = 20;

		public	const	long					BufferingSize = 0;
		#endregion

		#region ページ切り替え

		public static readonly	PageEffect		PageEffect = PageEffect.Random;

		public	const	bool					UsePageEffect1 = true;

		public static readonly	WipeOption		WipeOption =
			WipeOption.InvertOnBack | WipeOption.InvertOnRight;
		public	const	int					WipePower = 7;
		public	const	int					WipeStep = 30;
		public	const	int					WipeStart = 190;

		public	const	int					SlideShowPeriod = 1000;
		#endregion

		#region タイマー

		public	const	bool					UseMultimediaTimer = true;
		public	const	int					RefreshRate = 6000;
		#endregion

		#region ヒストリー

		public	const	int					MaxHistory = 20;
		public	const	int					MaxSaveHistory = 20;
		#endregion

		#region テキスト表示

		public	const	int					ViewFontSize = 90;
		#endregion

		#region レジストレーション

		public	const	int					ShowQueryRegistMinutes = 5;
		#endregion

		#region その他

		/// <summary>
		/// Takes the screen under the mouse cursor, caps a 1024x768 size to that screen, and
		/// centres it there with SizeUtil.CenteringRect. On an 800x600 screen the size shrinks to
		/// 800x600.
		/// </summary>
		public static Rectangle	NormalBounds {
			get {
				Rectangle ret = System.Windows.Forms.Screen.FromPoint(System.Windows.Forms.Cursor.Position).Bounds;
				Size size = new Size(1024, 768);
				if (size.Width > ret.Width)
					size.Width = ret.Width;
				if (size.Height > ret.Height)
					size.Height = ret.Height;
				return SizeUtil.CenteringRect(ret, size);
			}
		}

		public static string Language {
			get {
				return "";
			}
		}

		/// <summary>
		/// FixedInitialPath and InitialPath compute the same value: the user's Pictures folder
		/// passed through PathUtil.AddLastSlash.
		/// </summary>
		public static string FixedInitialPath {
			get {
				string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				return PathUtil.AddLastSlash(path);
			}
		}

		public static string InitialPath {
			get {
				string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
				return PathUtil.AddLastSlash(path);
			}
		}

		public static string FavoritePath {
			get {
				// Joins the per-user app data folder with a folder name from resources.
				// BookmarkPath nests one level below this, so changing it moves bookmarks too.
				string path = PathUtil.Append(AppInfo.UserAppDataPath(), Properties.Resources.StringFavoriteFolderName);
				PathUtil.AddLastSlash(ref path);
				return path;
			}
		}

		public static string BookmarkPath {
			get {
				string path = PathUtil.Append(FavoritePath, Properties.Resources.StringBookmarkFolderName);
				PathUtil.AddLastSlash(ref path);
				return path;
			}
		}

		public static string BackPath {
			get {
				// Program folder, then a resource folder name, then a resource file name. Unlike
				// the folder properties, AddLastSlash is not applied here.
				string path = AppInfo.ProgramFolderPath;
				PathUtil.Append(ref path, Properties.Resources.StringDefaultBackFolderName);
				PathUtil.Append(ref path, Properties.Resources.StringDefaultBackFname);
				return path;
			}
		}

		public static long BufferSize {
			get {
				// The MemorySize result is multiplied by 1024, halved, and capped at 100 * 1048576
				// = 104,857,600. For example, 102,400 gives 52,428,800, which is under the cap and
				// returned as is.
				long size = (long)(SystemInfo.MemorySize() * 1024 / 2);
				return Math.Min(100 * (long)1048576, size);
			}
		}

		public static string FontName {
			get {
				// Read from the system menu font on every access, so it follows the current system
				// settings. ViewFontName reuses it unchanged.
				System.Drawing.Font defFont = System.Windows.Forms.SystemInformation.MenuFont;
				return defFont.Name;
			}
		}
	
		public static string ViewFontName {
			get {
				return FontName;
			}
		}
	
		#endregion

		#region メソッド

	
		/// <summary>
		/// Clamps a thread count in place to MinThreadCount..MaxThreadCount, which is 1 to 10,
		/// through Util.Bound.
		/// </summary>
		public static void BoundThreadCount(ref int threadCount) {
			Util.Bound(ref threadCount, MinThreadCount, MaxThreadCount);
		}
		#endregion
	}
}

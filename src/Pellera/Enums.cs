using System;

namespace Pellera
{
	// Values that a combo box or menu index is cast to follow the order in which its items are added.

	// TargetComparer order; SortCommand accepts 0 to 10 only
	public enum SortType
	{
		Fname,
		FnameRev,
		UpdateTime,
		UpdateTimeRev,
		FileSize,
		FileSizeRev,
		ImageSize,
		ImageSizeRev,
		Ratio,
		RatioRev,
		Random,
	}

		public enum OpenMode
	{
		None,
		LeftOpen,
		RightOpen,
		Right,
	}

		public enum RateType
	{
		Shrink,
		Fit,
		Full,
		Custom,
	}

	// Menu order of UI.CreateRatioMenuItems; Auto has no menu item
	public enum FrameRatioType
	{
		Mean,
		Median,
		Custom,
		Fixed_1x1,
		Fixed_4x3,
		Fixed_3x4,
		Fixed_3x2,
		Fixed_2x3,
		Fixed_16x9,
		Fixed_9x16,
		Auto,
	}

	// EffectMosaicCommand clears the low two bits as the filter mask
	[Flags]
	public enum EffectType
	{
		None = 0,
		Unsharp = 0x1,
		Mosaic = 0x2,
		FilterMask = Unsharp | Mosaic,
		Level = 0x4,
		Mono = 0x8,
		InvertColor = 0x10,
		ColorBalance = 0x20,
		ColorMask = Level | Mono | InvertColor | ColorBalance,
		InvertX = 0x40,
		InvertY = 0x80,
		InvertMask = InvertX | InvertY,
		Spotlight = 0x100,
	}

		enum EffectMenuType
	{
		FilterNone,
		Unsharp,
		Mosaic,
		Level,
		Mono,
		InvertColor,
		InvertNone,
		InvertX,
		InvertY,
		InvertXY,
		Spotlight,
		ColorBalance,
	}

	[Flags]
	public enum WipeOption
	{
		None = 0,
		Cyclic = 0x1,
		InvertOnBack = 0x2,
		InvertOnRight = 0x4,
	}

	public enum ActiveFrameType
	{
		WhiteLight,
		BlueLight,
	}

	public enum FrameType
	{
		None,
		Shadow,
		Photo,
	}

	public enum CustomButtonType
	{
		None,
		DeleteFolder,
	}

	public enum InfoBkType
	{
		DarkGrayVelvet,
	}

	// Settings.LoadSettings turns 0 into MyPictures
	public enum InitialPathType
	{
		None,
		MyPictures,
		Restore,
		Fixed,
	}

	// Tab order of PanelSide; -1 when no tab is selected
	public enum SideView
	{
		Undefined = -1,
		Folder,
		Favorite,
	}

	// None is the empty selection (-1) of the settings combo box
	public enum LLongPushAction
	{
		None = -1,
		Original,
		Fit,
		Full,
	}

	public enum RDragAction
	{
		None = -1,
		RDragAndDrop,
		Zooming,
	}

	public enum ZoomDirection
	{
		Left,
		Bottom,
		Right,
		Top,
		Up = Top,
	}

	public enum WheelScrollType
	{
		Line,
		Page,
	}

	public enum StopScroll
	{
		AtNone,
		AtScrollEnd,
		AtNextPage,
		AtBoth,
	}

	[Flags]
	public enum SearchOption
	{
		None = 0,
		IgnoreCase = 0x1,
	}

	public enum SusiePathType
	{
		ProgramFolder,
		Custom,
	}

	[Flags]
	public enum OpenNextFlags
	{
		None = 0,
		SkipEmptyFolder = 0x1,
	}

	enum DocChangeType
	{
		Load,
		Reload,
		Update,
		Sort,
		Back,
		Forward,
	}

	[Flags]
	enum ImageCacheOption
	{
		None = 0,
		CacheThumbnail = 0x1,
		CacheResized = 0x2,
		CachePart = 0x4,
		CacheAll = CacheThumbnail | CacheResized | CachePart,
	}

	delegate void DocChangeEventHandler(object sender, DocChangeEventArgs e);
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BELLERO;
using BELLERO.Archive;
using BELLERO.Spi;
using Pellera.Properties;

namespace Pellera
{
	/// <summary>
	/// Menu items shared by the menus of the main form and its panels, and the shell actions they
	/// start. Each menu item's Tag holds the value it stands for.
	/// </summary>
	static class UI
	{
		const int MenuWidth = 160;
		const int MenuHeight = 22;

		// Tag and index: the OpenMode value.
		public static ToolStripRadioButtonMenuItem[] CreateOpenModeMenuItems()
		{
			return MenuUtil.CreateToolStripRadioButtonMenuItems(MenuWidth, MenuHeight, new string[] {
				Resources.StringOpenModeNone, Resources.StringOpenModeLeftOpen,
				Resources.StringOpenModeRightOpen, Resources.StringOpenModeRight });
		}

		// Tag and index: the FrameRatioType value (Auto has no item).
		public static ToolStripRadioButtonMenuItem[] CreateRatioMenuItems()
		{
			return MenuUtil.CreateToolStripRadioButtonMenuItems(MenuWidth, MenuHeight, new string[] {
				Resources.StringFrameRatioMean, Resources.StringFrameRatioMedian, Resources.StringFrameRatioCustom,
				Resources.StringFrameRatio1x1, Resources.StringFrameRatio4x3, Resources.StringFrameRatio3x4,
				Resources.StringFrameRatio3x2, Resources.StringFrameRatio2x3,
				Resources.StringFrameRatio16x9, Resources.StringFrameRatio9x16 });
		}

		// Tag: the row count, 1 to Default.MaxRows; index: rows - 1.
		public static ToolStripRadioButtonMenuItem[] CreateRowMenuItems()
		{
			string[] texts = new string[Default.MaxRows];
			for (int i = 0; i < texts.Length; i++) texts[i] = (i + 1) + " " + Resources.StringRowUnit;
			ToolStripRadioButtonMenuItem[] items = MenuUtil.CreateToolStripRadioButtonMenuItems(MenuWidth, MenuHeight, texts);
			foreach (ToolStripRadioButtonMenuItem item in items) item.Tag = (int)item.Tag + 1;
			return items;
		}

		// Tag: the SortType value; each order and its reverse form a group.
		public static ToolStripItem[] CreateSortMenuItems()
		{
			return MenuUtil.CreateRadioButtonMenuItemsEx(MenuWidth, MenuHeight, new string[] {
				Resources.StringSortTypeFname, Resources.StringSortTypeFnameRev, "",
				Resources.StringSortTypeUpdateTime, Resources.StringSortTypeUpdateTimeRev, "",
				Resources.StringSortTypeFileSize, Resources.StringSortTypeFileSizeRev, "",
				Resources.StringSortTypeImageSize, Resources.StringSortTypeImageSizeRev, "",
				Resources.StringSortTypeRatio, Resources.StringSortTypeRatioRev, "",
				Resources.StringSortTypeRandom });
		}

		// Tag: the period in milliseconds, the presets of the settings page (100 to 1000).
		public static ToolStripRadioButtonMenuItem[] CreateActionPeriodMenuItems()
		{
			var periods = new NamedValues<NamedValue<int>, int>();
			for (int ms = 100; ms <= 1000; ms += 100) {
				periods.Push((ms / 1000.0).ToString("0.0") + " " + Resources.StringSecUnit, ms);
			}
			return periods.CreateRadioMenuItems();
		}

		// The image types and zip archives, for the open dialog.
		public static FileTypeManager FileTypeManager
		{
			get {
				if (fileTypeManager == null) {
					fileTypeManager = global::UI.FileTypeManagerImages.Create();
					fileTypeManager.Add(Resources.StringTypeZip, new string[] { "zip" });
				}
				return fileTypeManager;
			}
		}
		static FileTypeManager fileTypeManager;

		// A folder, or a file that one of the archivers opens as a folder.
		public static bool FolderLike(string path)
		{
			return Directory.Exists(path) || ArchiverManager.Get.CanOpen(path);
		}

		// File names are matched without regard to case.
		public static Regex CreateRegex(string pattern)
		{
			return new Regex(pattern, RegexOptions.IgnoreCase);
		}

		// Opens the first of the dropped paths.
		public static bool DropOpen(object sender, string[] pathes)
		{
			string path = pathes[0];
			if (FolderLike(path)) PathUtil.AddLastSlash(ref path);

			NaviHistory.Get.UpdateNow(true);
			DocChangeEventArgs e = new DocChangeEventArgs(DocChangeType.Load);
			e.Path = path;
			FormMain.Get.LoadFromPath(e);
			return true;
		}

		// Into the recycle bin, through the shell.
		public static void DeleteFiles(Control owner, string[] paths)
		{
			SHFileOperator op = new SHFileOperator();
			op.Hwnd = owner.Handle;
			op.Func = FO.DELETE;
			op.From = paths;
			op.Execute();
		}

		public static void CreateFolder(ShellTreeView view, ShellTreeNode node, string path)
		{
			FormCreateFolder f = new FormCreateFolder();
			f.FolderName = Resources.StringDefaultNewFolder;
			f.LocationNode = node;
			f.LocationControl = view;
			if (f.ShowDialog(view) != DialogResult.OK) return;
			try {
				Directory.CreateDirectory(PathUtil.Append(path, f.FolderName));
			}
			catch (Exception e) {
				new FormError().ShowDialog(view, "", e);
			}
		}

		public static void AddFavorite(Control owner, string path)
		{
			AddFavorite(owner, new string[] { path });
		}

		public static void AddFavorite(Control owner, TargetList targets)
		{
			List<string> paths = new List<string>();
			foreach (Target t in targets) paths.Add(t.PathForBrowse);
			AddFavorite(owner, paths.ToArray());
		}

		// Asks for a folder of the favourites and puts a shortcut to each path there.
		static void AddFavorite(Control owner, string[] paths)
		{
			try {
				Settings.Get.PrepareFavoritePath();
				FormSelectFolder f = new FormSelectFolder();
				f.RootIDList = ItemIDList.FromPath(Settings.Get.FavoritePath);
				f.SelectedIDList = f.RootIDList;
				if (f.ShowDialog(owner) != DialogResult.OK) return;

				string folder = f.SelectedIDList.Path();
				foreach (string path in paths) {
					string name = PathUtil.Filename(PathUtil.CutLastSlash(path));
					ShortcutUtil.CreateShortcutFile(PathUtil.Append(folder, name + ".lnk"), path);
				}
			}
			catch (Exception e) {
				new FormError().ShowDialog(owner, "", e);
			}
		}

		// Loads the Susie plug-ins of the settings and registers the archivers: zip, shortcuts,
		// then the archive plug-ins, each skipping the names of SkipArchiveFnameRegex.
		public static void ReloadSpi(FormMain main)
		{
			try {
				Settings settings = Settings.Get;
				Regex skip = CreateRegex(settings.SkipArchiveFnameRegex);

				SusiePluginManager.Get.Create(settings.SusieIns, settings.SusieAms);
				SusiePluginManager.Get.SearchFolder(settings.CalcSusiePath());

				ArchiverManager.Get.Clear();
				ArchiverZip zip = new ArchiverZip();
				zip.SkipFnameRegex = skip;
				ArchiverManager.Get.AddArchiver(zip);
				ArchiverManager.Get.AddArchiver(new ArchiverLink());
				ArchiverManager.Get.AddArchivers(SusiePluginManager.Get.PluginsAm.CreateArchivers(skip));
			}
			catch (Exception e) {
				new FormError().ShowDialog(main, "", e);
			}
		}
	}
}

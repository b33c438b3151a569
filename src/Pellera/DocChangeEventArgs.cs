/*
 * Carries the parameters of one document change: type, target path or archive entry, origin path,
 * and layout. The constructor records the current navigation path as FromPath, and IndexFromFname
 * later turns the names into positions in a TargetList. Other properties classify the change type
 * for history and update handling.
 */
using System;
using BELLERO;

namespace Pellera
{
    class DocChangeEventArgs : EventArgs
    {
        public DocChangeType Type;
        public string Path;
        public string EntryPath;
        public string FromPath;
        public bool EnsureVisibleFrom;
        public int Skip;
        public int Index;
        public string Fname;
        public int FromIndex;
        public SideView SideView;
        public ViewMainLayoutSetting LayoutSetting;

        public DocChangeEventArgs(DocChangeType type)
        {
            this.Type = type;
            Path = null;
            EntryPath = null;
            // FromPath is captured at construction, so it reflects where navigation stands when
            // the event is made, not when it is handled.
            this.FromPath = NaviItem.PathNow();
            EnsureVisibleFrom = false;
            this.Skip = 0;
            this.Index = -1;
            Fname = null;
            this.FromIndex = -1;
            SideView = SideView.Undefined;
            LayoutSetting = null;
        }

        public static DocChangeEventArgs CalcInitialEvent(Settings settings)
        {
            bool wallpaperMode;

            DocChangeEventArgs ce = new DocChangeEventArgs(DocChangeType.Load);
            // CalcInitialPath fills EntryPath directly through out and reports wallpaperMode for
            // the layout setting.
            ce.Path = settings.CalcInitialPath(out ce.EntryPath, out wallpaperMode);
            ce.LayoutSetting = new ViewMainLayoutSetting(settings, wallpaperMode);
            return ce;
        }

        public bool Clear
        {
            get { return true; }
        }

        public bool NeedImageInfo
        {
            get
            {
                if (LayoutSetting == null)
                    return false;
                return SortTypeUtil.NeedImageInfo(LayoutSetting.SortType);
            }
        }

        /// <summary>
        /// Sort, Forward and Back return false; every other type, Update included, returns true.
        /// </summary>
        public bool IsPushHistory
        {
            get
            {
                switch (Type)
                {
                    case DocChangeType.Sort:
                    case DocChangeType.Forward:
                    case DocChangeType.Back:
                        return false;

                    case DocChangeType.Update:
                    default:
                        return true;
                }
            }
        }

        public bool IsUpdateLike
        {
            get
            {
                switch (Type)
                {
                    case DocChangeType.Update:
                    case DocChangeType.Reload:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Index comes from Fname or EntryPath, FromIndex from FromPath; each is -1 when nothing
        /// matches.
        /// </summary>
        public void IndexFromFname(TargetList targets)
        {
            Index = IndexFromFname(targets, Fname, EntryPath);
            FromIndex = IndexFromPath(targets, FromPath);
        }

        /// <summary>
        /// Inside an archive only an exact EntryPath match counts; outside one only an exact
        /// ShellItem.ParseName match. Empty search keys or a null list give -1.
        /// </summary>
        protected static int IndexFromFname(TargetList targets, string fname, string entryPath)
        {
            if (targets == null)
                return -1;

            bool inArchive = targets.Archiver != null;
            if (inArchive && !String.IsNullOrEmpty(entryPath))
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    if (targets[i].EntryPath == entryPath)
                        return i;
                }
            }
            if (!inArchive && !String.IsNullOrEmpty(fname))
            {
                for (int i = 0; i < targets.Count; i++)
                {
                    if (targets[i].ShellItem.ParseName == fname)
                        return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Finds which target the origin path lies under, only outside archives. Both paths get a
        /// trailing slash before comparison; an origin whose folder is the listed folder itself, or
        /// one outside it, gives -1. Otherwise the part after the listed folder goes through
        /// UriUtil.Car and the result is looked up as a file name.
        /// </summary>
        protected static int IndexFromPath(TargetList targets, string path)
        {
            if (targets == null)
                return -1;

            bool inArchive = targets.Archiver != null;
            if (!inArchive && !String.IsNullOrEmpty(path))
            {
                string folderPath = BELLERO.UriUtil.FolderPath(path);
                BELLERO.UriUtil.AddLastSlash(ref folderPath);
                string pathForRestore = targets.PathForRestore;
                BELLERO.UriUtil.AddLastSlash(ref pathForRestore);
                if (StrUtil.EqualsNoCase(folderPath, pathForRestore))
                    return -1;
                if (!StrUtil.StartsWithNoCase(path, pathForRestore))
                    return -1;
                string more = path.Substring(pathForRestore.Length);
                string rest;
                string car = UriUtil.Car(out rest, more);
                return IndexFromFname(targets, car, null);
            }

            return -1;
        }
    }
}

/*
 * A list of Target items that also carries where they came from: a shell item for the folder and
 * an archiver. Copy and Filter fill the list from another list in two steps, first the elements
 * and then that context. Other members keep per-item index, selection and random numbers in step
 * with list order, and compute the frame aspect ratio. Several members turn the items into paths,
 * shell ID lists or a data object for clipboard or drag use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace Pellera
{
    //==========================================================================
    class TargetList : List<Target>, IDisposable
    {
        //======================================================================
        protected BELLERO.ShellItem           shellItem = null;
        protected BELLERO.Archive.Archiver    archiver  = null;

        //======================================================================
        public TargetList() : base()
        {
        }

        //======================================================================
        public void Sort(SortType type)
        {
            // The comparer is disposed as soon as the sort finishes.
            using (TargetComparer comparer = new TargetComparer(this, type))
            {
                Sort(comparer);
            }
        }

        //======================================================================
        public void Copy(TargetList src)
        {
            CopyElements(src);
            CopyInfo     (src);
        }
        public void CopyElements(TargetList src)
        {
            Clear();
            // Adds the same Target objects, so both lists share instances afterwards.
            foreach (Target v in src) Add(v);
        }
        public void CopyInfo(TargetList src)
        {
            ShellItem = src.ShellItem;
            Archiver  = src.Archiver;
        }
        public void ClearInfo()
        {
            ShellItem = null;
            Archiver  = null;
        }

        //======================================================================
        public void Filter(TargetList src, Regex regex)
        {
            FilterElements(src, regex);
            CopyInfo     (src);
        }
        public void FilterElements(TargetList src, Regex regex)
        {
            // A null regex means no filtering, so every element is copied.
            if (regex == null)
            {
                CopyElements(src);
                return;
            }

            Clear();
            foreach (Target v in src)
            {
                if (TargetUtil.IsMatch(v, regex)) Add(v);
            }
        }
        public void RemoveElements(Regex regex)
        {
            if (regex == null) return;

            // Walks from the end so RemoveAt never shifts an element that has not been checked
            // yet.
            for (int i = Count - 1; i >= 0; --i)
            {
                if (TargetUtil.IsMatch(this[i], regex)) RemoveAt(i);
            }
        }
        /// <summary>
        /// Maps an index into old onto this list by subtracting one for each earlier old item that
        /// is gone; e.g. old [a,b,c,d] with index 3 and this [a,c,d] gives 2. An empty list gives
        /// -1.
        /// </summary>
        public void AdjustIndex(ref int index, TargetList old)
        {
            if (Count == 0)
            {
                index = -1;
                return;
            }

            // i keeps the starting index because index itself is decremented inside the loop.
            for (int i = index, to = 0; to < i; ++to)
            {
                if (!Contains(old[to])) --index;
            }
        }

        //======================================================================
        public BELLERO.ShellItem ShellItem
        {
            get { return shellItem; }
            set { shellItem = value; }
        }
        public string PathForRestore
        {
            get
            {
                // Without a shell item the restore folder is the empty string; otherwise it is the
                // folder's ParsePath passed through AddLastSlash.
                if (ShellItem == null) return "";
                return BELLERO.ILParser.AddLastSlash(ShellItem.ParsePath);
            }
        }
        public string GetPathForRestore(out string entryPath, Target target = null)
        {
            entryPath = "";
            string folder = PathForRestore;

            if (target != null)
            {
                // A plain file gets its name appended to the folder, e.g. "C:\Pics\" and "a.jpg";
                // an archive entry keeps the folder and returns its entry path separately.
                if (String.IsNullOrEmpty(target.EntryPath) && target.ShellItem != null)
                    folder += target.ShellItem.ParseName;
                entryPath = target.EntryPath;
            }

            return folder;
        }
        public BELLERO.Archive.Archiver Archiver
        {
            get { return archiver; }
            set { archiver = value; }
        }

        //======================================================================
        public virtual void Dispose()
        {
            // Elements copied from another list are the same objects, so this also disposes them
            // for that list.
            foreach (Target v in this) v.Dispose();
        }
        public void ReleaseInfoTextures()
        {
            foreach (Target v in this) v.ReleaseInfoTextures();
        }
        public void SetCut(bool cut)
        {
            foreach (Target v in this) v.IsCut = cut;
        }
        
        //======================================================================
        public int FirstFolderLikeIndex
        {
            get
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (this[i].IsFolderLike) return i;
                }
                // -1 when the list is empty or every item is folder-like.
                return -1;
            }
        }
        public int FirstNonFolderLikeIndex
        {
            get
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (!this[i].IsFolderLike) return i;
                }
                return -1;
            }
        }
        public int NonFolderLikeCount
        {
            get
            {
                int num = 0;
                foreach (Target v in this)
                {
                    if (!v.IsFolderLike) ++num;
                }
                return num;
            }
        }
        /// <summary>
        /// Filters are tried in order, and each compiled regex scans from the first non-folder-like
        /// item to the end. The first match of the earliest matching filter wins, and filters with
        /// a null regex are skipped. With no match it falls back to the first non-folder-like item,
        /// and it returns -1 when there is none.
        /// </summary>
        public int GetFolderPreviewIndex(List<BELLERO.NamedRegex> filters)
        {
            int firstIndex = FirstNonFolderLikeIndex;
            if (firstIndex < 0) return -1;

            foreach (var filter in filters)
            {
                var regex = filter.CompiledRegex;
                if (regex != null)
                {
                    for (int i = firstIndex; i < Count; ++i)
                    {
                        if (TargetUtil.IsMatch(this[i], regex))
                            return i;
                    }
                }
            }

            return firstIndex;
        }

        //======================================================================
        public void SetSelectedIndices(int index)
        {
            // Gives every target the same value, unlike UpdateSelectedIndices, which gives each
            // target its own position.
            foreach (Target v in this) v.SetSelectedIndex(index);
        }
        public void UpdateSelectedIndices()
        {
            for (int i = Count, it = 0; it < i; ++it)
            {
                this[it].SetSelectedIndex(it);
            }
        }
        public void UpdateIndices()
        {
            for (int i = Count, it = 0; it < i; ++it)
            {
                this[it].SetIndex(it);
            }
        }
        public void UpdateRandomNos(int seed)
        {
            // Each RandomNo lies in 0..Count-1, and values can repeat, so this is not a
            // permutation. The same seed over the same count reproduces the same numbers.
            int size = Count;
            Random rnd = new Random(seed);
            foreach (Target v in this)
                v.RandomNo = rnd.Next(size);
        }

        //======================================================================
        public string[] GetPathes()
        {
            int num = Count;
            // All or nothing: an empty list, or any archive entry, yields null instead of a
            // partial array.
            if (num <= 0) return null;

            string[] array = new string[num];
            for (int i = 0; i < num; ++i)
            {
                if (this[i].ArchiveEntry != null) return null;
                array[i] = this[i].Path;
            }
            return array;
        }
        public void GetPathesEx(System.Collections.IList pathes)
        {
            foreach (Target v in this)
            {
                var entry = v.ArchiveEntry;
                if (entry != null)
                {
                    // A link entry contributes its EntryPath alone; other entries join the
                    // archive's Path with the entry path converted to backslashes, e.g.
                    // "dir/a.jpg" becomes "dir\a.jpg".
                    if (entry is BELLERO.Archive.ArchiveEntryLink)
                    {
                        pathes.Add(entry.EntryPath);
                    }
                    else
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append(entry.Path);
                        BELLERO.PathUtil.Append(sb, entry.EntryPath.Replace('/', '\\'));
                        pathes.Add(sb.ToString());
                    }
                }
                else
                {
                    pathes.Add(v.Path);
                }
            }
        }
        /// <summary>
        /// Every item is resolved relative to the first item's FolderForBrowse, and only the first
        /// item is checked for being an archive entry. On every null return sf is still null; on
        /// success the caller owns sf and must dispose it, as GetDataObject does.
        /// </summary>
        public List<BELLERO.ItemIDList> GetIDLists(out BELLERO.ShellFolder sf, IntPtr hwnd)
        {
            sf = null;
            if (Count == 0) return null;

            if (this[0].ArchiveEntry != null) return null;

            string dir = this[0].FolderForBrowse;

            BELLERO.ItemIDList pidl = BELLERO.ItemIDList.FromPath(dir);
            if (pidl == null) return null;

            sf = BELLERO.ShellFolder.FromIDList(pidl);
            if (sf == null) return null;

            List<BELLERO.ItemIDList> result = new List<BELLERO.ItemIDList>();

            BELLERO.SFGAO inout;
            BELLERO.ItemIDList pidlChild;
            foreach (Target v in this)
            {
                // Reset each time because ParseDisplayName takes the attribute flags by reference.
                inout = 0;
                pidlChild = sf.ParseDisplayName(hwnd, v.ShellItem.ParseName, ref inout);
                result.Add(pidlChild);
            }

            return result;
        }
        public System.Windows.Forms.DataObject GetDataObject(IntPtr hwnd)
        {
            if (Count <= 0) return null;

            BELLERO.ShellFolder sf = null;
            try
            {
                List<BELLERO.ItemIDList> pidlChilds = GetIDLists(out sf, hwnd);
                // Without shell ID lists, e.g. for archive entries, a plain file drop list built
                // from GetPathesEx is offered instead.
                if (pidlChilds == null)
                {
                    StringCollection stringc = new StringCollection();
                    GetPathesEx(stringc);

                    System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
                    dataObject.SetFileDropList(stringc);
                    return dataObject;
                }

                return sf.GetDataObject(hwnd, pidlChilds);
            }
            finally
            {
                // Runs on every exit path, including the fallback return and exceptions, so the
                // folder is always released here.
                if (sf != null) sf.Dispose();
            }
        }

        //======================================================================
        public double CalcRatioMedian()
        {
            List<double> ls = new List<double>();
            foreach (Target v in this)
            {
                // Only targets with a known size take part; an empty sample gives 1.0.
                if (v.IsSize)
                    ls.Add(v.Ratio);
            }
            ls.Sort();

            if (ls.Count == 0) return 1.0;
            // Picks the upper middle for even counts, e.g. sorted [1.0, 1.5] gives 1.5.
            return ls[ls.Count / 2];
        }
        public double CalcRatioMean()
        {
            int num    = 0;
            double sum = 0.0;
            foreach (Target v in this)
            {
                if (v.IsSize)
                {
                    ++num;
                    sum += v.Ratio;
                }
            }

            // With no sized targets this avoids dividing by zero and returns 1.0.
            if (num == 0) return 1.0;
            return sum / num;
        }
        public double CalcRatio(FrameRatioType type, double customFrameRatio)
        {
            switch (type)
            {
                // Any unlisted type falls back to 1.0, and Custom returns the supplied ratio
                // unchanged.
                default:                 return 1.0;
                case FrameRatioType.Median:      return CalcRatioMedian();
                case FrameRatioType.Mean:        return CalcRatioMean();
                case FrameRatioType.Custom:      return customFrameRatio;
                case FrameRatioType.Fixed_1x1:   return 1.0;
                case FrameRatioType.Fixed_3x2:   return 3.0 / 2.0;
                case FrameRatioType.Fixed_2x3:   return 2.0 / 3.0;
                case FrameRatioType.Fixed_4x3:   return 4.0 / 3.0;
                case FrameRatioType.Fixed_3x4:   return 3.0 / 4.0;
                case FrameRatioType.Fixed_16x9:  return 16.0 / 9.0;
                case FrameRatioType.Fixed_9x16:  return 9.0 / 16.0;
            }
        }
    };
}

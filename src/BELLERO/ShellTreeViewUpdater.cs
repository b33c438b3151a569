/*
 * Keeps a ShellTreeView in step with the file system. Refresh collects the paths of expanded
 * folders, sorts them, drops those nested under another kept path, and reconciles the watcher list
 * to one recursive FileSystemWatcher per remaining path. Watcher events, raised on other threads,
 * add the changed item's folder to a sorted, duplicate-free updates list under a lock on that
 * list. OnTimer, called periodically, drains the list once either Idle object reports idle, marks
 * matching nodes invalid and asks the view to reset its tasks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELLERO
{
    public class ShellTreeViewUpdater
    {
        private ShellTreeView view;
        private string viewName = "";
        /// <summary>
        /// Kept sorted by Path in the same order as the sorted path list, which UpdateWatchers
        /// needs to merge the two in one pass.
        /// </summary>
        private List<FileSystemWatcher> watchers;
        /// <summary>
        /// Pending folder paths, sorted and unique; the list object is also the lock shared by the
        /// event handlers, ProcessUpdates and watcher reconciliation.
        /// </summary>
        private List<string> updates = new List<string>();

        /// <summary>
        /// notifyIdle is restarted by every event, processIdle only by the first event into an
        /// empty list; both are restarted after each OnTimer run.
        /// </summary>
        Idle notifyIdle = new Idle(500);
        Idle processIdle = new Idle(5000);

        public ShellTreeViewUpdater(ShellTreeView view)
        {
            this.view = view;
            watchers = new List<FileSystemWatcher>();
        }

        public void Refresh()
        {
            // The name is kept only for NotifyPuts log lines.
            viewName = view.Name;
            RefreshImpl();
        }

        /// <summary>
        /// ProcessUpdates runs when either Idle object reports idle at the current GlobalWatch
        /// time; both are then restarted, so the next run waits for one of them again.
        /// </summary>
        public void OnTimer(object sender, EventArgs e)
        {
            long now = GlobalWatch.ElapsedMs();
            if (!notifyIdle.IsIdle(now) && !processIdle.IsIdle(now))
                return;
            ProcessUpdates();
            notifyIdle.Do(now);
            processIdle.Do(now);
        }

        #region Path

        /// <summary>
        /// Depth-first walk adding each visited node's non-empty path. A collapsed non-root node is
        /// skipped together with its subtree, while a root is visited even when collapsed so its
        /// children are reached. The foreach casts every child to ShellTreeNode.
        /// </summary>
        protected void EnumPathes(List<string> pathes, ShellTreeNode node, bool isRoot)
        {
            if (!isRoot && !node.IsExpanded)
                return;
            string path = node.GetPath();
            if (!String.IsNullOrEmpty(path))
                pathes.Add(path);

            // 以下は、child を列挙しなくていいパス
            if (PathUtil.IsDriveRoot(path))
                return;

            if (PathUtil.IsNetworkRoot(path))
                return;

            foreach (ShellTreeNode child in node.Nodes)
                EnumPathes(pathes, child, false);
        }

        protected void EnumPathes(List<string> pathes, TreeNodeCollection nodes, bool isRoot)
        {
            foreach (ShellTreeNode child in nodes)
                EnumPathes(pathes, child, isRoot);
        }

        /// <summary>
        /// Expects a sorted list and removes each entry nested under the entry before it, keeping
        /// only top-level folders. An entry is nested when the earlier path is its prefix and that
        /// prefix ends at a backslash. Example: [C:\a, C:\a\b, C:\ab] keeps C:\a, drops C:\a\b, and
        /// keeps C:\ab because the character after C:\a is b. After a removal i stays put, so the
        /// next entry is compared with the same parent.
        /// </summary>
        protected void RemoveChildPathes(List<string> pathes)
        {
            int i = 1;
            while (i < pathes.Count) {
                int a = pathes[i - 1].Length;
                int b = pathes[i].Length;
                if (a < b)
                    if (pathes[i-1][a-1] == '\\' || pathes[i][a] == '\\')
                        if (pathes[i - 1] == pathes[i].Substring(0, a)) {
                            pathes.RemoveAt(i);
                            continue;
                        }
                i++;
            }
        }
        #endregion Path

        #region Logger

        protected void Puts(List<FileSystemWatcher> watchers, string title)
        {
            Log.Puts(title + " {");
            foreach (FileSystemWatcher watcher in watchers)
                Log.Puts("  " + watcher.Path);
            Log.Puts("}");
        }

        protected void Puts(List<string> pathes, string title)
        {
            Log.Puts(title + " {");
            foreach (string path in pathes)
                Log.Puts("  " + path);
            Log.Puts("}");
        }

        /// <summary>
        /// Calls to this and the next three methods are dropped at compile time unless WATCHER_LOG,
        /// PATH_LOG, UPDATES_LOG or NOTIFY_LOG, respectively, is defined where the call is
        /// compiled.
        /// </summary>
        [System.Diagnostics.Conditional("WATCHER_LOG")]
        protected void WatcherPuts(List<FileSystemWatcher> watchers, string title)
        {
            Puts(watchers, title);
        }

        [System.Diagnostics.Conditional("PATH_LOG")]
        protected void PathPuts(List<string> pathes, string title)
        {
            Puts(pathes, title);
        }

        [System.Diagnostics.Conditional("UPDATES_LOG")]
        protected void UpdatesPuts(string title)
        {
            Puts(updates, title);
        }

        [System.Diagnostics.Conditional("NOTIFY_LOG")]
        protected void NotifyPuts(string str)
        {
            Log.Puts(viewName + ": " + str);
        }

        #endregion Logger

        #region Watcher

        /// <summary>
        /// Creates a recursive watcher, inserts it at index and advances index past it. Any
        /// exception, such as one from a folder that does not exist, leaves the list and index
        /// unchanged, so that path goes unwatched.
        /// </summary>
        protected void InsertInc(ref int index, string path)
        {
            try {
                FileSystemWatcher itemEx = new FileSystemWatcher(path);
                itemEx.IncludeSubdirectories = true;
                itemEx.Changed   += new FileSystemEventHandler(OnChanged);
                itemEx.Created   += new FileSystemEventHandler(OnChanged);
                itemEx.Deleted   += new FileSystemEventHandler(OnChanged);
                itemEx.Renamed   += new RenamedEventHandler(OnRenamed);
                // Limits events to file and folder name changes (create, delete, rename); changes
                // to content, size or times raise none.
                itemEx.NotifyFilter = NotifyFilters.FileName|NotifyFilters.DirectoryName;     // コレがないとダメ。どうして？
                itemEx.EnableRaisingEvents = true;
                watchers.Insert(index, itemEx);
                index = index + 1 ;
            } catch (Exception) {
            }
        }

        protected void RemoveAt(int index)
        {
            watchers[index].EnableRaisingEvents = false;
            watchers.RemoveAt( index );
        }

        /// <summary>
        /// Merges the sorted paths into the sorted watchers: for each path, watchers sorting before
        /// it are removed, an equal watcher is kept, otherwise a new one is inserted at i; watchers
        /// left after the last path are removed. x is reset to 1 after each removal so an emptied
        /// list leads to insertion. String.Compare and the List.Sort in RefreshImpl both use
        /// current-culture order. Example: watchers [A, C], paths [B, C] removes A, inserts B and
        /// keeps C.
        /// </summary>
        protected void UpdateWatchers(List<string> pathes)
        {
            int i = 0;
            int x;
            foreach (string path in pathes) {
                x = 1;
                while (i < watchers.Count) {
                    x = String.Compare(watchers[i].Path, path);
                    if (x >= 0)
                        break;
                    RemoveAt(i);
                    x = 1;
                }
                if (x != 0)
                    InsertInc(ref i, path);
                else
                    i++;
            }
            while (i < watchers.Count)
                RemoveAt(i);
        }
        #endregion Watcher

        #region Refresh

        /// <summary>
        /// With a HiddenRoot, that node is the root and the visible top-level nodes count as
        /// non-root, so collapsed ones are skipped; without one, every top-level node is walked.
        /// Watchers are rebuilt while holding the same lock as the event handlers and
        /// ProcessUpdates.
        /// </summary>
        protected void RefreshImpl()
        {
            List<string> pathes = new List<string>();
            if (view.HiddenRoot != null) {
                EnumPathes(pathes, view.HiddenRoot, true);
                EnumPathes(pathes, view.Nodes, false);
            } else {
                EnumPathes(pathes, view.Nodes, true);
            }
            pathes.Sort();
            RemoveChildPathes(pathes);
            lock (updates) {
                UpdateWatchers(pathes);
            }
            return;
        }
        #endregion Refresh

        #region ProcessUpdate

        /// <summary>
        /// Callers hold the lock. Binary-search insertion keeps the list sorted and unique; null or
        /// empty paths are ignored. Example: with [C:\a, C:\c], BinarySearch for C:\b returns -2,
        /// whose complement 1 is the insert position.
        /// </summary>
        protected void AddUpdate(string path)
        {
            if (String.IsNullOrEmpty(path))
                return;
            int index;
            index = updates.BinarySearch(path);
            if (index >= 0)
                return;     // Found
            index = ~index;
            updates.Insert(index, path);
        }

        /// <summary>
        /// Returns true only if at least one node matched path.
        /// </summary>
        protected bool ProcessUpdate(string path)
        {
            // １つのパスが別のタブにもある可能性がある。すべてのタブから探す。
            List<ShellTreeNode> nodes;
            view.FindPath(out nodes, path);
            if (nodes.Count == 0)
                return false;
            foreach (ShellTreeNode node in nodes)
                node.IsInvalid = true;
            return true;
        }

        /// <summary>
        /// All pending paths are handled and cleared under the lock; ResetTasks is called once,
        /// after the lock is released, and only if some node was marked.
        /// </summary>
        protected void ProcessUpdates()
        {
            bool done = false;
            lock (updates) {
                foreach (string path in updates) {
                    if (ProcessUpdate(path))
                        done = true;
                }
                updates.Clear();
            }
            if (done)
                view.ResetTasks();
        }

        #endregion ProcessUpdate

        #region Notify
        /// <summary>
        /// Records the folder containing the changed item rather than the item itself.
        /// </summary>
        protected void OnChanged(Object source, FileSystemEventArgs e)
        {
            lock (updates) {
                bool isEmpty = (updates.Count == 0);
                AddUpdate( PathUtil.FolderPath(e.FullPath) );
                long now = GlobalWatch.ElapsedMs();
                notifyIdle.Do(now);
                if (isEmpty)
                    processIdle.Do(now);
            }
        }

        /// <summary>
        /// Both the old and new parent folders are recorded; when they are equal, AddUpdate drops
        /// the second.
        /// </summary>
        protected void OnRenamed(Object source, RenamedEventArgs e)
        {
            lock (updates) {
                bool isEmpty = (updates.Count == 0);
                AddUpdate( PathUtil.FolderPath(e.OldFullPath) );
                AddUpdate( PathUtil.FolderPath(e.FullPath) );
                long now = GlobalWatch.ElapsedMs();
                notifyIdle.Do(now);
                if (isEmpty)
                    processIdle.Do(now);
            }
        }

        #endregion Notify
    }
}

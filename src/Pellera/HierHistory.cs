/*
 * Keeps a stack of navigation points ordered by folder depth, so going up a level can restore the
 * state saved for the parent. Push drops every entry at the same or a deeper level before adding
 * the new one, so depth strictly increases toward the top. Pop discards entries that are not
 * shallower than the current location and moves the current path up one folder. It reuses the
 * saved entry only if that entry names the parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

using BELLERO;

namespace Pellera {
    class HierHistory {
        public static HierHistory Get {
            get { return singleton; }
        }

        public void PushNow() {
            Push(NaviItem.FromNow());
        }

        /// <summary>
        /// filename receives the name that UriUtil.FolderPath splits off while moving up from the
        /// current folder.
        /// </summary>
        public NaviItem Pop(out string filename) {
            NaviItem now = NaviItem.FromNow();
            int level = Level(now);
            while ((Items.Count > 0) && (Level(Items.Peek()) >= level)) {
                Items.Pop();
            }
            string naviPath = UriUtil.FolderPath(now.Path);
            string newPath = UriUtil.FolderPath(naviPath, out filename);
            now.Path = UriUtil.AddLastSlash(newPath);
            now.EntryPath = null;
            // With no saved parent, the returned item keeps the current state but drops its layout
            // setting.
            if (Items.Count <= 0) {
                now.LayoutSetting = null;
                return now;
            }
            NaviItem prior = Items.Pop();
            string priorPath = UriUtil.FolderPath(prior.Path);
            // A saved entry that is shallower but names a different folder is discarded, and a
            // fresh item for the parent is returned instead.
            if (newPath != priorPath) {
                return now;
            }
            return prior;
        }

        protected void Push(NaviItem item) {
            if (item == null) return;
            int itemLevel = Level(item);
            while ((Items.Count > 0) && (Level(Items.Peek()) >= itemLevel)) {
                Items.Pop();
            }
            Items.Push(item);
        }

        /// <summary>
        /// Depth is the slash count minus one, floored at zero; for example, a path with four
        /// slashes is level 3. A null item counts as -1.
        /// </summary>
        protected int Level(NaviItem item) {
            if (item == null) return -1;
            int count = StrUtil.CountOf(item.Path, '/');
            if (count > 0) count--;
            return count;
        }

        /// <summary>
        /// Dumps the stack to the log only in builds that define CHANGE_LOG; in other builds, calls
        /// to it are removed.
        /// </summary>
        [Conditional("CHANGE_LOG")]
        protected void ChangePuts() {
            StringBuilder msg = new StringBuilder();
            DebugUtil.AppendCallStack(msg, 1, 8, " - ");
            msg.Append("{\n");
            foreach (NaviItem item in Items) {
                string path = DebugUtil.ReversedPath(item.Path);
                switch (item.SideView) {
                case SideView.Favorite:
                    msg.Append("☆");
                    break;
                case SideView.Undefined:
                    msg.Append("？");
                    break;
                }
                msg.Append("[" + item.EntryPath + "]");
                msg.Append(path);
                msg.Append("\n");
            }
            Log.Puts(msg.ToString());
        }

        protected Stack<NaviItem> Items = new Stack<NaviItem>();
        private static HierHistory singleton = new HierHistory();
    }
}

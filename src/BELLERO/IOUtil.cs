/*
 * Finds a FileSystemWatcher by its watched directory: FindIndex wraps the path in a
 * FileSystemWatcherPathFinder and passes the finder's Equals as the predicate for List.FindIndex.
 */
using BELLERO.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace BELLERO {
    public class IOUtil {
        /// <summary>
        /// When path does not exist, return -1.
        /// </summary>
        public static int FindIndex(List<FileSystemWatcher> watchers, string path) {
            FileSystemWatcherPathFinder finder = new FileSystemWatcherPathFinder(path);
            return watchers.FindIndex(new Predicate<FileSystemWatcher>(finder.Equals));
        }
    }

    public class FileSystemWatcherPathFinder {
        protected string path;

        public FileSystemWatcherPathFinder(string path) {
            this.path = path;
        }

        public bool Equals(FileSystemWatcher watcher) {
            // String == is ordinal and case-sensitive, so paths that differ only in case or in a
            // trailing separator do not match.
            return watcher.Path == this.path;
        }
    }
}

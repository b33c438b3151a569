/*
 * Builds a sorted TargetList for the location in Idl. If ArchiverManager returns an archiver for
 * the path, the archive's entries are listed through ArchiveListTask. Otherwise the shell items
 * are enumerated through ShellItemListTask. Either way each item is wrapped in a Target and the
 * list is sorted with TargetComparer. Terminate sets the terminated flag and stops both subtasks;
 * the loops check the flag per item and return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BELLERO;
using BELLERO.Imaging;
using BELLERO.Archive;

namespace Pellera
{
    class TargetListTask : Task, IShellListTask
    {
        protected ShellItemListTask shellListTask = new ShellItemListTask();
        protected ArchiveListTask archiveListTask = new ArchiveListTask();
        protected ItemIDList idl;
        public TargetList List;
        public bool IsArchive;
        readonly SortType SortType;

        public ItemIDList Idl {
            get { return idl; }
            set { idl = value; }
        }

        public override void Terminate() {
            // The flag is set before the subtasks are stopped, so the per-item loops here stop
            // even when a subtask has already finished.
            terminated.set();

            lock (shellListTask) {
                shellListTask.Terminate();
            }
            lock (archiveListTask) {
                archiveListTask.Terminate();
            }
        }
        public override void Exec() {
            // A false result from ExecImpl, such as after termination, leaves isCompleted false.
            // An exception is stored in Err and still counts as completed.
            isCompleted = false;
            try {
                if (ExecImpl())
                    isCompleted = true;
            } catch (Exception ex) {
                Log.Puts(ex);
                Err = ex;
                isCompleted = true;
            }
        }
        public override bool ExecImpl() {
            if (List != null) {
                // Any list from an earlier run is disposed before rebuilding.
                List.Dispose();
                List = null;
            }
            IsArchive = false;

            bool done = false;

            // アーカイブ
            string path = idl.Path();
            using (Archiver archiver = ArchiverManager.Get.CreateArchiver(path)) {
                if (archiver != null) {
                    IsArchive = true;
                    // An archive path never falls back to shell enumeration, even when listing it
                    // fails.
                    if (!ListArchive(archiver, path))
                        return false;
                    done = true;
                }
            }
            // アーカイブ以外
            if (!done) {
                if (!ListShellItem())
                    return false;
            }

            return true;
        }
        public int Count {
            get {
                if (List == null)
                    return 0;
                // Counts only non-folder-like targets, and is 0 while no list exists.
                return List.NonFolderLikeCount;
            }
        }

        protected bool ListArchive(Archiver archiver, string path) {
            archiveListTask.Path = path;
            archiveListTask.Exec(archiver);
            if (archiveListTask.Err != null) {
                // Wraps the subtask's error with the path that failed.
                throw new Exception(Properties.Resources.StringErrArchiveListTask + ": " + path,
                    archiveListTask.Err);
            }
            if (archiveListTask.Entries == null)
                return true;

            List = new TargetList();
            List.ShellItem = ShellItem.FromIDList(idl);
            List.Archiver = archiver;
            foreach (ArchiveEntry entry in archiveListTask.Entries) {
                // Termination returns false with List only partly filled.
                if (terminated)
                    return false;
                Target target = new Target();
                target.Create(entry);
                List.Add(target);
            }
            using (TargetComparer cmp = new TargetComparer(List, this.SortType)) {
                List.Sort(cmp);
            }
            return true;
        }

        protected bool ListShellItem() {
            shellListTask.Idl = idl;
            // Folders and files are both requested. Shell sorting is off because TargetComparer
            // sorts afterward.
            shellListTask.EnumFlags = SHCONTF.FOLDERS | SHCONTF.NONFOLDERS;
            shellListTask.CacheFlags = SFGAO.FILESYSANCESTOR | SFGAO.FILESYSTEM;
            shellListTask.Sort = false;

            // パスを解析できないアイテムは弾くようになったので、リストは空っぽになることもある。
            // その場合は処理を終了する。
            if (shellListTask.Idl == null)
                return true;

            shellListTask.Exec();
            // An incomplete subtask, for example one that was terminated, makes this task return
            // false as well.
            if (!shellListTask.IsCompleted)
                return false;
            if (shellListTask.Err != null) {
                throw new Exception(Properties.Resources.StringErrShellItemListTask + ": " + idl.PathForParsing,
                    shellListTask.Err);
            }
            if (shellListTask.Items == null)
                return true;

            List = new TargetList();
            List.ShellItem = ShellItem.FromIDList(idl);
            foreach (ShellItem shellItem in shellListTask.Items) {
                if (terminated)
                    return false;
                Target target = new Target();
                target.Create(shellItem);
                List.Add(target);
            }
            using (TargetComparer cmp = new TargetComparer(List, this.SortType)) {
                List.Sort(cmp);
            }
            return true;
        }
    }
}

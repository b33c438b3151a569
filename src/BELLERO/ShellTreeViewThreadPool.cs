/*
 * Schedules background listing of shell folders for a ShellTreeView and applies the results to its
 * nodes. ResetTasks walks the tree parent before child, descending only into expanded nodes, puts
 * invalid nodes in a first queue and nodes needing cache in a second, queues the first ahead of
 * the second, and starts the workers. ProcessFinishedTasks copies each finished task's folders and
 * files into the node whose ID list matches, then rebuilds the queue if any matched node is
 * expanded. InProcessFinishedTasks stops ResetTasks while results are being applied.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace BELLERO {
  public class ShellTreeViewThreadPool : ThreadPool<ShellListTask> {
    //　処理速度測定用1
    [Conditional("MEASURE_PROCESS")]
    void LogInit() {
      watch = Stopwatch.StartNew();
    }
    [Conditional("MEASURE_PROCESS")]
    void LogTickBegin() {
      tick = watch.ElapsedMilliseconds;
    }
    [Conditional("MEASURE_PROCESS")]
    void LogTickEnd(string str) {
      Log.Puts(str + "\t" + (watch.ElapsedMilliseconds - tick));
    }

    //　処理速度測定用2
    [Conditional("START_LOG")]
    void StartLog(Queue<ShellListTask> tasks0, Queue<ShellListTask> tasks1) {
      Log.Puts(viewName + ": Start {");
      foreach (ShellListTask task in tasks0) {
        Log.Puts("  0: " + task.Idl.PathForDebug());
      }
      foreach (ShellListTask task in tasks1) {
        Log.Puts("  1: " + task.Idl.PathForDebug());
      }
      Log.Puts("}");
    }

    //　処理速度測定用3
    [Conditional("FINISHED_LOG")]
    void FinishedLog(string title, ShellListTask task) {
      // Compiled only with FINISHED_LOG; lists the display names of a task's files and folders,
      // relative to its folder.
      Log.Puts(viewName + ": " + title + " " + task.Idl.PathForDebug() + " {");
      if (task.Err == null) {
        ShellFolder folder = ShellFolder.FromIDList(task.Idl);
        try {
          foreach (ItemIDList file in task.files) {
            try {
              Log.Puts("  F:" + folder.GetDisplayNameOf(file));
            } catch (Exception e) {
              Log.Puts("  F: exception " + e.Message);
            }
          }
          foreach (ItemIDList file in task.folders) {
            try {
              Log.Puts("  D:" + folder.GetDisplayNameOf(file));
            } catch (Exception e) {
              Log.Puts("  F: exception " + e.Message);
            }
          }
        } finally {
          if (folder != null) ((IDisposable)folder).Dispose();
        }
      }
      Log.Puts("}");
    }

    #region メンバー
    private string viewName = "";
    public bool InProcessFinishedTasks;
    public ShellListTask.CheckHandler Check;
    Stopwatch watch;
    long tick;
    #endregion

    /// <summary>
    /// Worker threads get the apartment state ShellFolder.ApartmentStateFor returns.
    /// </summary>
    public ShellTreeViewThreadPool() : base(ShellFolder.ApartmentStateFor()) {
    }

    //Idlのアドレスが親⇒子の順番になるようにタスクが返される
    private ShellListTask CreateTask(ShellTreeNode node) {
      ShellListTask task = new ShellListTask();
      // The absolute ID list lets ProcessFinishedTasks find the node again with view.FindNode.
      task.Idl = node.GetAbsoluteIDList();
      if (Check != null) {
        task.Check = Check;
      }
      return task;
    }

    private void PushTasks(ShellTreeNode node, Queue<ShellListTask> tasks0, Queue<ShellListTask> tasks1) {
      // A node that is neither invalid nor needing cache gets no task, but its children are still
      // visited if it is expanded.
      if (node.IsInvalid) {
        tasks0.Enqueue(CreateTask(node));
      } else if (node.NeedCache) {
        tasks1.Enqueue(CreateTask(node));
      }
      // Collapsed subtrees are not scanned.
      if (!node.IsExpanded) return;

      foreach (ShellTreeNode childNode in node.Nodes) {
        PushTasks(childNode, tasks0, tasks1);
      }
    }

    private void PushTasks(TreeNodeCollection nodes, Queue<ShellListTask> tasks0, Queue<ShellListTask> tasks1) {
      foreach (ShellTreeNode node in nodes) {
        PushTasks(node, tasks0, tasks1);
      }
    }


    /// <summary>
    /// Terminate signals running tasks and drops pending ones; Clear then joins the threads, so
    /// this blocks until each worker finishes its current task.
    /// </summary>
    public void ClearTasks(ShellTreeView view) {
      Terminate();
      Clear();
    }

    public void ResetTasks(ShellTreeView view) {
      // Skips a reset requested while results are being applied.
      if (InProcessFinishedTasks) return;

      ClearTasks(view);
      this.viewName = view.Name;

      LogInit();
      LogTickBegin();

      //Idlのアドレスが親⇒子の順番になるようにタスクを入れる
      //優先(アドレスの若い順)0：キャッシュ無し　1：キャッシュ有り
      Queue<ShellListTask> tasks0 = new Queue<ShellListTask>();
      Queue<ShellListTask> tasks1 = new Queue<ShellListTask>();
      if (view.HiddenRoot != null) PushTasks(view.HiddenRoot, tasks0, tasks1);
      PushTasks(view.Nodes, tasks0, tasks1);
      // With no invalid node there is nothing new to reveal, so automatic scrolling to the
      // selection is turned off.
      if (tasks0.Count == 0) {
        view.AutoEnsureVisible = false;
      }
      AddTasks(tasks0);
      AddTasks(tasks1);

      StartLog(tasks0, tasks1);
      LogTickEnd("ShellTreeViewThreadPool.ResetTasks()");

      Start();
    }

    public void ProcessFinishedTasks(ShellTreeView view) {
      if (FinishedCount == 0) return;

      LogInit();
      LogTickBegin();

      InProcessFinishedTasks = true;
      bool changed = false;

      //Idlのアドレスが親⇒子の順番で入っている
      lock (thisLock) {
        // The pool lock keeps workers from adding to FinishedTasks while it is enumerated.
        foreach (ShellListTask task in FinishedTasks) {
          ShellTreeNode node = view.FindNode(task.Idl);

          if (node != null) {
            // The hidden root counts as expanded.
            bool nowExpanded = node.IsExpanded || node.IsHiddenRoot;

            //展開状態が変わっている
            if (nowExpanded) changed = true;

            // A failed listing leaves the node with empty folder and file lists.
            if (task.Err != null) {
              node.Folders = new List<ItemIDList>();
              node.Files = new List<ItemIDList>();
            } else {
              node.Folders = task.folders;
              node.Files = task.files;
            }
            try {
              // Exceptions are logged so one node's failure does not stop the remaining results.
              view.UpdateChildren(node, !nowExpanded);
            } catch (Exception e) {
              Log.Puts(e.ToString());
            }
          }
        }
        FinishedCount -= FinishedTasks.Count;
        FinishedTasks.Clear();
      }

      LogTickEnd("ShellTreeViewThreadPool.ProcessFinishedTasks()");

      if (view.AutoEnsureVisible) {
        TreeNode selectedNode = view.SelectedNode;
        if (selectedNode != null) {
          selectedNode.EnsureVisible();
        }
      }

      // Cleared before the call below, which would otherwise return at once.
      InProcessFinishedTasks = false;

      if (changed) {
        ResetTasks(view);
      }
    }
  }
}

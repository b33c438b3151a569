/*
 * Moves a folder listing forward or backward through the tree of target folders in depth-first
 * order and runs a ListTask at each stop. CalcNextPath and CalcPrevPath update Path and keep two
 * parallel stacks: one holds each visited level's sorted children, the other the current index in
 * that list. Later steps reuse these stacks instead of re-reading the parent folder. ExecImpl
 * lists Path directly when Skip is zero; otherwise it steps Skip times and counts only folders
 * whose listing yields items.
 */
namespace BELLERO {
using System;
using System.IO;
using System.Collections.Generic;

public class ListNextTask : Task {
	public int Skip = 0;
	public string Path = null;
	public ListTask ListTask;

	protected Stack<int> stackIndex; //folder index filenames
	protected Stack<List<FilenameAttr>> stack; //folder filenames
	/// <summary>
	/// Returns the entries of folderPath that ListTask accepts as target folders, sorted, with the
	/// folderPath prefix cut off; callers pass the path with a trailing separator. A missing folder
	/// gives an empty list.
	/// </summary>
	public List<FilenameAttr> GetChildren(string folderPath) {
		List<FilenameAttr> children = new List<FilenameAttr>();
		if (!Directory.Exists(folderPath)) {
			return children;
		}
		string[] names = Directory.GetFileSystemEntries(folderPath);
		int cutSize = folderPath.Length;

		FileAttributes attr;
		foreach (string name in names) {
			attr = File.GetAttributes(name);
			if (ListTask.IsTargetFolder(name, attr)) {
				children.Add(new FilenameAttr(name.Substring(cutSize), attr));
			}
		}
		children.Sort();
		return children;
	}

	/// <summary>
	/// Steps to the previous folder in depth-first order: the deepest last descendant of the
	/// previous sibling, or the parent when there is no previous sibling.
	/// </summary>
	public void CalcPrevPath() {
		Path = PathUtil.CutLastSlash(Path);
		FilenameAttr backAttr = new FilenameAttr();
		backAttr.Attributes = File.GetAttributes(Path);
		Path = PathUtil.FolderPath(Path, backAttr);
		if (Path.Length == 0) {
			// Throws when Path has no parent folder.
			throw new Exception(Properties.Resources.StringNoPrevFolder);
		}
		string force = PathUtil.AddLastSlash(Path);

		// With a remembered level, the sibling list on top of the stack is reused. An index below
		// zero means the first child was current, so that level is dropped and the parent becomes
		// the result.
		if (stack.Count > 0) {
			int prevIndex = stackIndex.Pop();
			--prevIndex;

			if (prevIndex < 0) {
				stack.Pop();
				return;
			} else {
				stackIndex.Push(prevIndex);
				Path = force + stack.Peek()[prevIndex];
			}
		} else {
			List<FilenameAttr> children = GetChildren(force);
			if (children.Count <= 0) { return; }
			// Without a remembered level, backAttr is searched for among the parent's children. A
			// miss yields the complement of the insertion point, so ~index - 1 is the entry before
			// it; insertion point 3 gives 2.
			int prevIndex = children.BinarySearch(backAttr);
			if (prevIndex < 0) {
				prevIndex = ~prevIndex - 1;
			} else {
				--prevIndex;
			}
			if (prevIndex < 0) { return; }
			stackIndex.Push(prevIndex);
			stack.Push(children);
			Path = force + children[prevIndex];
		}

		// Descends from the chosen sibling along each level's last child until a folder has no
		// target children, pushing every level it passes.
		for (; ; ) {
			force = PathUtil.AddLastSlash(Path);
			List<FilenameAttr> children = GetChildren(force);
			if (children.Count <= 0) { break; }
			int cur = children.Count - 1;
			stackIndex.Push(cur);
			stack.Push(children);
			Path = force + children[cur];
		}
	}

	/// <summary>
	/// Steps to the next folder in depth-first order: the first child when there is one, otherwise
	/// the next sibling at the nearest ancestor level that has one.
	/// </summary>
	public void CalcNextPath() {
		Path = PathUtil.CutLastSlash(Path);
		string force = PathUtil.AddLastSlash(Path);
		List<FilenameAttr> children = GetChildren(force);
		if (children.Count > 0) {
			stackIndex.Push(0);
			stack.Push(children);
			Path = force + children[0];
			return;
		}

		// Climbs one level per pass; reaching a folder with no parent throws.
		for (; ; ) {
			FilenameAttr backAttr = new FilenameAttr();
			backAttr.Attributes = File.GetAttributes(Path);
			Path = PathUtil.FolderPath(Path, backAttr);
			if (Path.Length == 0) {
				throw new Exception(Properties.Resources.StringNoNextFolder);
			}
			force = PathUtil.AddLastSlash(Path);

			if (stack.Count > 0) {
				int nextIndex = stackIndex.Pop();
				++nextIndex;
				if (nextIndex < stack.Peek().Count) {
					stackIndex.Push(nextIndex);
					Path = force + stack.Peek()[nextIndex];
					return;
				} else {
					// This level is exhausted, so it is dropped and the next pass climbs from the
					// parent.
					stack.Pop();
				}
			} else {
				children = GetChildren(force);
				if (children.Count > 0) {
					// A miss gives the insertion point directly, and a hit gives the following
					// entry.
					int nextIndex = children.BinarySearch(backAttr);
					if (nextIndex < 0) {
						nextIndex = ~nextIndex;
					} else {
						++nextIndex;
					}
					if (nextIndex < children.Count) {
						stackIndex.Push(nextIndex);
						stack.Push(children);
						Path = force + children[nextIndex];
						return;
					}
					// No Return! retry by parent!
				}
			}
		}
	}

	public ListNextTask(ListTask listTask) {
		this.ListTask = listTask;
		this.stackIndex = new Stack<int>();
		this.stack = new Stack<List<FilenameAttr>>();
	}

	/// <summary>
	/// Skip 0 lists Path as it is and copies ListTask's error. A negative Skip steps backward and a
	/// positive one forward, |Skip| times.
	/// </summary>
	public override bool ExecImpl() {
		if (Skip == 0) {
			DebugUtil.CallStackLines(0);
			ListTask.Path = Path;
			ListTask.Exec();
			this.Err = ListTask.Err;
			return ListTask.IsCompleted;
		} else {
			bool isPrev = (Skip < 0);
			int count = Math.Abs(Skip);
			while (count > 0) {
				if (isPrev) {
					CalcPrevPath();
				} else {
					CalcNextPath();
				}
				ListTask.Path = Path;
				ListTask.Exec();
				// Folders with an empty listing don't count toward Skip, so stepping continues
				// past them until the Calc methods throw at the edge of the tree.
				if (ListTask.Count > 0) {
					--count;
				}
			}
			return ListTask.IsCompleted;
		}
	}
}
}

using System;
using System.Collections.Generic;
using BELLERO;

namespace Pellera {
	/// <summary>
	/// Lists the folder Idl into ListTask, or with Skip the folder that many steps away in
	/// depth-first order (negative Skip goes back), walking the shell namespace. Only what Check
	/// calls a folder is visited. With SkipEmptyFolder a step counts only when the folder holds
	/// items. The shell twin of ListNextTask.
	/// </summary>
	class ShellListNextTask : Task {
		public int Skip = 0;
		public bool SkipEmptyFolder;
		public ItemIDList Idl;
		public ShellListTask.CheckHandler Check;

		protected TargetListTask listTask;

		public ShellListNextTask(TargetListTask listTask) {
			this.listTask = listTask;
		}

		public TargetListTask ListTask {
			get { return listTask; }
		}

		public override void Terminate() {
			base.Terminate();
			listTask.Terminate();
		}

		public override bool ExecImpl() {
			try {
				return ListNext();
			} catch (TerminatedException) {
				return false;
			}
		}

		protected bool ListNext() {
			bool isPrev = (Skip < 0);
			int count = Math.Abs(Skip);
			for (;;) {
				if (terminated) {
					return false;
				}
				if (count == 0) {
					listTask.Idl = Idl;
					listTask.Exec();
					return listTask.IsCompleted;
				}
				Idl = isPrev ? CalcPrev(Idl) : CalcNext(Idl);
				if (!SkipEmptyFolder) {
					--count;
					continue;
				}
				listTask.Idl = Idl;
				listTask.Exec();
				if (!listTask.IsCompleted) {
					return false;
				}
				if (listTask.Count > 0) {
					--count;
					if (count == 0) {
						return true;
					}
				}
			}
		}

		/// <summary>
		/// The folders Check accepts in a folder, as IDs relative to it, in shell order. A folder
		/// that cannot be listed has none.
		/// </summary>
		protected List<ItemIDList> GetChildren(ItemIDList folder) {
			ShellListTask task = new ShellListTask();
			task.Idl = folder;
			if (Check != null) {
				task.Check = Check;
			}
			task.Exec();
			if (task.Err != null || task.folders == null) {
				return new List<ItemIDList>();
			}
			return task.folders;
		}

		protected int IndexOf(List<ItemIDList> children, ItemIDList parent, ItemIDList idl) {
			for (int i = 0; i < children.Count; i++) {
				if (parent + children[i] == idl) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The first child, or else the next sibling of this folder or of the nearest ancestor
		/// that has one.
		/// </summary>
		protected ItemIDList CalcNext(ItemIDList idl) {
			List<ItemIDList> children = GetChildren(idl);
			if (children.Count > 0) {
				return idl + children[0];
			}
			for (;;) {
				if (terminated) {
					throw new TerminatedException();
				}
				ItemIDList parent = idl.Parent;
				if (parent == null) {
					throw new Exception(Properties.Resources.StringNoNextFolder);
				}
				List<ItemIDList> siblings = GetChildren(parent);
				int index = IndexOf(siblings, parent, idl);
				if (index >= 0 && index + 1 < siblings.Count) {
					return parent + siblings[index + 1];
				}
				idl = parent;
			}
		}

		/// <summary>
		/// The deepest last descendant of the previous sibling, or the parent before the first
		/// sibling.
		/// </summary>
		protected ItemIDList CalcPrev(ItemIDList idl) {
			ItemIDList parent = idl.Parent;
			if (parent == null) {
				throw new Exception(Properties.Resources.StringNoPrevFolder);
			}
			List<ItemIDList> siblings = GetChildren(parent);
			int index = IndexOf(siblings, parent, idl);
			if (index <= 0) {
				return parent;
			}
			idl = parent + siblings[index - 1];
			for (;;) {
				if (terminated) {
					throw new TerminatedException();
				}
				List<ItemIDList> children = GetChildren(idl);
				if (children.Count == 0) {
					return idl;
				}
				idl = idl + children[children.Count - 1];
			}
		}
	}
}

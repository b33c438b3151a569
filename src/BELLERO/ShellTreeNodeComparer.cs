/*
 * Orders shell tree nodes with folders first, then by the shell folder's own CompareIDs. The root
 * variant compares only the last ID of each node's list. Each comparer owns its ShellFolder and
 * disposes it.
 */
namespace BELLERO {
	using System.Collections.Generic;
	using System.Windows.Forms;

	public class ShellTreeNodeComparer : IComparer<ShellTreeNode>, IComparer<TreeNode>, System.IDisposable {
		protected ShellFolder shellFolder;

		public ShellFolder ShellFolder {
			get { return this.shellFolder; }
		}

		public ShellTreeNodeComparer(ShellFolder shellFolder) {
			this.shellFolder = shellFolder;
		}

		public void Dispose() {
			this.shellFolder.Dispose();
		}

		public virtual int Compare(ShellTreeNode a, ShellTreeNode b) {
			int cc = a.IsFolder.CompareTo(b.IsFolder);
			if(cc != 0) {
				// For IsFolder, true compares greater than false, so negating the result puts
				// folders ahead of files.
				return -cc;
			}
			return this.shellFolder.CompareIDs(a.IDList, b.IDList);
		}

		public int Compare(TreeNode a, TreeNode b) {
			return this.Compare(a as ShellTreeNode, b as ShellTreeNode);
		}
	}


	public class ShellTreeNodeRootComparer : ShellTreeNodeComparer {
		public ShellTreeNodeRootComparer(ShellFolder shellFolder) : base(shellFolder) {}

		public override int Compare(ShellTreeNode a, ShellTreeNode b) {
			int cc = a.IsFolder.CompareTo(b.IsFolder);
			if(cc != 0) {
				return -cc;
			}

			// Ptr is read only between Pin and Unpin. The finally block releases both pins even
			// when CompareIDs throws.
			a.IDList.Pin();
			b.IDList.Pin();

			int sc;
			try {
				sc = this.shellFolder.CompareIDs(ItemIDList.FindLastID(a.IDList.Ptr), ItemIDList.FindLastID(b.IDList.Ptr));
			}finally {
				a.IDList.Unpin();
				b.IDList.Unpin();
			}
			return sc;
		}
	}
}

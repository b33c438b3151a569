using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BELLERO {
	/// <summary>
	/// Folder tree over the shell namespace. Reload roots it at a folder, shown as the one top
	/// node or kept hidden with its children on top. Nodes hold the folders Check accepts; a
	/// folder SkipChildren picks never opens. Children are listed on ShellTreeViewThreadPool
	/// and applied on a timer, and ShellTreeViewUpdater marks folders that change on disk for
	/// listing again. Labels rename through the shell, the clipboard and delete commands act on
	/// the context-menu node or else the selected one, and drops go to the shell's drop target.
	/// </summary>
	public class ShellTreeView : TreeView, IEditable {
		public delegate bool SkipChildrenHandler(ShellFolder shellFolder, ItemIDList idl);

		public event TreeViewEventHandler AfterRename;
		public event TreeViewEventHandler BeforeDelete;
		public event TreeViewEventHandler AfterDelete;
		public event TreeViewEventHandler BeforePaste;
		public event TreeViewEventHandler AfterPaste;
		public event TreeViewEventHandler BeforeDragDrop;
		public event TreeViewEventHandler AfterDragDrop;

		public ShellListTask.CheckHandler Check;
		public SkipChildrenHandler SkipChildren;

		protected ShellTreeViewThreadPool pool = new ShellTreeViewThreadPool();
		protected ShellTreeViewUpdater updater;
		protected System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		protected ShellDropEx shellDrop = new ShellDropEx();

		protected ShellTreeNode hiddenRoot;
		protected ShellTreeNode contextMenuNode;
		protected ShellTreeNode rightClickNode;
		protected ShellTreeNode fileCountNode;
		protected ShellTreeNode dropNode;
		protected ShellTreeNode cutNode;
		protected ContextMenuStrip hookedMenu;
		protected bool contextMenuActive;
		protected bool rightClicked;
		protected bool dragging;
		protected bool editing;
		protected bool quiet;

		protected bool allowDrag = true;
		protected bool allowEdit = true;
		protected bool autoEnsureVisible;

		public ShellTreeView() {
			updater = new ShellTreeViewUpdater(this);
			timer.Interval = 100;
			timer.Tick += OnTimer;
		}

		public event EventHandler ThreadStarted {
			add { pool.ThreadStarted += value; }
			remove { pool.ThreadStarted -= value; }
		}

		public bool AllowDrag {
			get { return allowDrag; }
			set { allowDrag = value; }
		}

		/// <summary>
		/// Cut, delete, paste and rename are refused while this is off.
		/// </summary>
		public bool AllowEdit {
			get { return allowEdit; }
			set { allowEdit = value; }
		}

		/// <summary>
		/// While set, the selection is scrolled into view each time listed children arrive.
		/// </summary>
		public bool AutoEnsureVisible {
			get { return autoEnsureVisible; }
			set { autoEnsureVisible = value; }
		}

		public ShellTreeNode HiddenRoot {
			get { return hiddenRoot; }
		}

		/// <summary>
		/// The node the open context menu was opened on, or null (also on empty space).
		/// </summary>
		public ShellTreeNode ContextMenuNode {
			get { return contextMenuNode; }
		}

		public ShellTreeNode ContextMenuOrHiddenRootNode {
			get { return contextMenuNode ?? hiddenRoot; }
		}

		/// <summary>
		/// The node the edit commands act on.
		/// </summary>
		protected ShellTreeNode EditNode {
			get { return contextMenuActive ? contextMenuNode : SelectedNode as ShellTreeNode; }
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				timer.Dispose();
				pool.ClearTasks(this);
				hiddenRoot = null;
				Nodes.Clear();
				updater.Refresh();
			}
			base.Dispose(disposing);
		}

		protected override void OnHandleCreated(EventArgs e) {
			base.OnHandleCreated(e);
			// The image indices of the nodes are those of the shell's small icon list.
			WinApi.SendMessage(Handle, WinApi.TVM_SETIMAGELIST, new IntPtr((int)TVSIL.NORMAL), SystemImageList.GetImageList());
			foreach (ShellTreeNode node in Nodes) {
				node.OnInsert();
			}
			timer.Start();
		}

		protected override void OnHandleDestroyed(EventArgs e) {
			timer.Stop();
			base.OnHandleDestroyed(e);
		}

		void OnTimer(object sender, EventArgs e) {
			pool.ProcessFinishedTasks(this);
			updater.OnTimer(sender, e);
		}

		// ---------------------------------------
		// Loading
		// ---------------------------------------

		/// <summary>
		/// Roots the tree at the desktop.
		/// </summary>
		public void Reload(bool addRoot) {
			Reload(ItemIDList.CreateDesktop(IntPtr.Zero), addRoot);
		}

		/// <summary>
		/// Roots the tree at idl: with addRoot it is the one top node, opened; otherwise it stays
		/// hidden and its children are the top nodes. A selected folder that is still in the tree
		/// stays selected.
		/// </summary>
		public void Reload(ItemIDList idl, bool addRoot) {
			ShellTreeNode selected = SelectedNode as ShellTreeNode;
			ItemIDList selectedIdl = (selected != null) ? selected.GetAbsoluteIDList() : null;

			ClearTasks();
			BeginUpdate();
			try {
				SetCutNode(null);
				hiddenRoot = null;
				fileCountNode = null;
				Nodes.Clear();

				ShellTreeNode root;
				IntPtr relative;
				using (ShellFolder parent = ShellFolder.BindToParent(idl, out relative)) {
					root = new ShellTreeNode(parent, null, idl);
				}
				root.IsFolder = true;
				ListNow(root);
				if (addRoot) {
					Nodes.Add(root);
					if (IsHandleCreated) {
						root.OnInsert();
					}
					UpdateChildren(root, false);
					root.Expand();
				} else {
					root.IsHiddenRoot = true;
					hiddenRoot = root;
					UpdateChildren(root, false);
				}
			} finally {
				EndUpdate();
			}

			if (selectedIdl != null) {
				ShellTreeNode node = OpenPath(selectedIdl);
				if (node != null) {
					quiet = true;
					try {
						SelectedNode = node;
					} finally {
						quiet = false;
					}
				}
			}
			ResetTasks();
			updater.Refresh();
		}

		/// <summary>
		/// Lists a folder on this thread, as the pool would.
		/// </summary>
		protected void ListNow(ShellTreeNode node) {
			ShellListTask task = new ShellListTask();
			task.Idl = node.GetAbsoluteIDList();
			if (Check != null) {
				task.Check = Check;
			}
			task.Exec();
			bool ok = (task.Err == null && task.files != null);
			node.Folders = ok ? task.folders : new List<ItemIDList>();
			node.Files = ok ? task.files : new List<ItemIDList>();
		}

		/// <summary>
		/// Brings the children of node in line with its listed folders (the top nodes for the
		/// hidden root). A closed node only keeps a placeholder when it has folders, so it shows
		/// that it opens. Otherwise nodes still listed keep their state, gone ones are removed and
		/// new ones are put in the listing's order.
		/// </summary>
		public void UpdateChildren(ShellTreeNode node, bool collapse) {
			node.IsInvalid = false;
			if (node.IsFileCount) {
				UpdateText(node);
			}
			List<ItemIDList> folders = node.Folders ?? new List<ItemIDList>();
			bool top = node.IsHiddenRoot;
			TreeNodeCollection nodes = top ? Nodes : node.Nodes;

			if (collapse && !top) {
				if (folders.Count == 0) {
					nodes.Clear();
				} else if (nodes.Count != 1 || !node.HasDummy) {
					nodes.Clear();
					nodes.Add(ShellTreeNode.CreateDummy());
				}
				return;
			}

			ItemIDList parentIdl = node.GetAbsoluteIDList();
			using (ShellFolder folder = ShellFolder.FromIDList(parentIdl)) {
				int i = 0;
				foreach (ItemIDList child in folders) {
					bool found = false;
					while (i < nodes.Count) {
						ShellTreeNode current = (ShellTreeNode)nodes[i];
						int cmp = current.IsDummy ? -1 : folder.CompareIDs(ItemIDList.FindLastID(current.IDList.Ptr), child.Ptr);
						if (cmp < 0) {
							RemoveChild(node, nodes, i);
							continue;
						}
						found = (cmp == 0);
						break;
					}
					if (!found) {
						ShellTreeNode created = CreateChild(folder, parentIdl, child, top);
						nodes.Insert(i, created);
						if (IsHandleCreated) {
							created.OnInsert();
						}
					}
					i++;
				}
				while (i < nodes.Count) {
					RemoveChild(node, nodes, i);
				}
			}
		}

		/// <summary>
		/// A gone node that holds the selection hands it to its parent first, so the view shows the
		/// parent: Mono's TreeView would select the next node instead.
		/// </summary>
		protected void RemoveChild(ShellTreeNode node, TreeNodeCollection nodes, int i) {
			if (!node.IsHiddenRoot && SelectedNode != null && TreeViewUtil.IsOrChild(nodes[i], SelectedNode)) {
				SelectedNode = node;
			}
			nodes.RemoveAt(i);
		}

		/// <summary>
		/// A top node holds its absolute ID list, any other one its ID relative to the parent.
		/// </summary>
		protected ShellTreeNode CreateChild(ShellFolder folder, ItemIDList parentIdl, ItemIDList child, bool top) {
			ShellTreeNode node = top ? new ShellTreeNode(folder, null, parentIdl + child) : new ShellTreeNode(folder, parentIdl, child);
			node.IsFolder = true;
			if (SkipChildren != null && SkipChildren(folder, child)) {
				// Nothing under it is listed, so it never opens.
				node.Folders = new List<ItemIDList>();
				node.Files = new List<ItemIDList>();
			} else {
				node.Nodes.Add(ShellTreeNode.CreateDummy());
			}
			return node;
		}

		public void ClearTasks() {
			pool.ClearTasks(this);
		}

		public void ResetTasks() {
			pool.Check = Check;
			pool.ResetTasks(this);
		}

		// ---------------------------------------
		// Finding
		// ---------------------------------------

		protected static bool IsAncestor(ItemIDList parent, ItemIDList idl) {
			idl.Pin();
			try {
				return parent.IsParent(idl.Ptr, false);
			} finally {
				idl.Unpin();
			}
		}

		/// <summary>
		/// The node for an absolute ID list, the hidden root included, or null.
		/// </summary>
		public ShellTreeNode FindNode(ItemIDList idl) {
			if (hiddenRoot != null && hiddenRoot.GetAbsoluteIDList() == idl) {
				return hiddenRoot;
			}
			return Walk(idl, false);
		}

		/// <summary>
		/// Every node, the hidden root included, whose file system path is path.
		/// </summary>
		public void FindPath(out List<ShellTreeNode> nodes, string path) {
			nodes = new List<ShellTreeNode>();
			if (hiddenRoot != null && PathUtil.EqualPath(hiddenRoot.GetPath() ?? "", path)) {
				nodes.Add(hiddenRoot);
			}
			FindPath(nodes, Nodes, path);
		}

		protected void FindPath(List<ShellTreeNode> found, TreeNodeCollection nodes, string path) {
			foreach (ShellTreeNode node in nodes) {
				if (node.IsDummy) {
					continue;
				}
				string nodePath = node.GetPath();
				if (!String.IsNullOrEmpty(nodePath) && PathUtil.EqualPath(nodePath, path)) {
					found.Add(node);
				}
				FindPath(found, node.Nodes, path);
			}
		}

		/// <summary>
		/// Whether idl lies in this tree: below the hidden root, or at or below the top node.
		/// </summary>
		public bool CanSelectNode(ItemIDList idl) {
			if (idl == null) {
				return false;
			}
			if (hiddenRoot != null) {
				return IsAncestor(hiddenRoot.GetAbsoluteIDList(), idl);
			}
			foreach (ShellTreeNode node in Nodes) {
				ItemIDList abs = node.GetAbsoluteIDList();
				if (abs != null && (abs == idl || IsAncestor(abs, idl))) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Selects the node of idl, listing the folders on the way. A folder the tree does not
		/// hold (one Check leaves out) clears the selection instead of selecting a parent, which
		/// would open that parent.
		/// </summary>
		public void SelectNode(ItemIDList idl, bool expand) {
			ShellTreeNode node = OpenPath(idl);
			autoEnsureVisible = (node != null);
			SelectedNode = node;
			if (node != null) {
				if (expand) {
					node.Expand();
				}
				node.EnsureVisible();
			}
			ResetTasks();
			updater.Refresh();
		}

		/// <summary>
		/// The node of idl, or null; each folder on the way is listed and filled if it was not.
		/// </summary>
		protected ShellTreeNode OpenPath(ItemIDList idl) {
			return idl == null ? null : Walk(idl, true);
		}

		/// <summary>
		/// Goes down the tree through the ancestors of idl to its node; with open, each folder
		/// on the way is listed and filled if it was not.
		/// </summary>
		ShellTreeNode Walk(ItemIDList idl, bool open) {
			TreeNodeCollection nodes = Nodes;
			for (;;) {
				ShellTreeNode next = null;
				foreach (ShellTreeNode node in nodes) {
					ItemIDList abs = node.GetAbsoluteIDList();
					if (abs == null) {
						continue;
					}
					if (abs == idl) {
						return node;
					}
					if (IsAncestor(abs, idl)) {
						next = node;
						break;
					}
				}
				if (next == null) {
					return null;
				}
				if (open && next.Folders == null) {
					ListNow(next);
				}
				if (open && next.HasDummy) {
					UpdateChildren(next, false);
				}
				nodes = next.Nodes;
			}
		}

		// ---------------------------------------
		// Tree events
		// ---------------------------------------

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e) {
			// Children already listed are filled at once; others come from the pool.
			ShellTreeNode node = e.Node as ShellTreeNode;
			if (node != null && node.HasDummy && node.Folders != null) {
				UpdateChildren(node, false);
			}
			base.OnBeforeExpand(e);
		}

		protected override void OnAfterExpand(TreeViewEventArgs e) {
			base.OnAfterExpand(e);
			ResetTasks();
			updater.Refresh();
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e) {
			base.OnAfterCollapse(e);
			ResetTasks();
			updater.Refresh();
		}

		/// <summary>
		/// The selected folder shows its file count. A selection restored by Reload raises no
		/// AfterSelect.
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e) {
			if (fileCountNode != null) {
				fileCountNode.IsFileCount = false;
				UpdateText(fileCountNode);
			}
			fileCountNode = e.Node as ShellTreeNode;
			if (fileCountNode != null) {
				fileCountNode.IsFileCount = true;
				UpdateText(fileCountNode);
			}
			if (!quiet) {
				base.OnAfterSelect(e);
			}
		}

		protected void UpdateText(ShellTreeNode node) {
			if (node.TreeView != this) {
				return;
			}
			try {
				node.UpdateText();
			} catch (Exception e) {
				Log.Puts(e.ToString());
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				rightClickNode = GetNodeAt(e.Location) as ShellTreeNode;
				rightClicked = true;
			}
			base.OnMouseDown(e);
		}

		protected override void OnContextMenuStripChanged(EventArgs e) {
			if (hookedMenu != null) {
				hookedMenu.Opening -= ContextMenu_Opening;
				hookedMenu.Closed -= ContextMenu_Closed;
			}
			hookedMenu = ContextMenuStrip;
			if (hookedMenu != null) {
				hookedMenu.Opening += ContextMenu_Opening;
				hookedMenu.Closed += ContextMenu_Closed;
			}
			base.OnContextMenuStripChanged(e);
		}

		/// <summary>
		/// A menu opened by the mouse is for the node under it, or for none on empty space; one
		/// opened from the keyboard is for the selected node.
		/// </summary>
		void ContextMenu_Opening(object sender, CancelEventArgs e) {
			contextMenuNode = rightClicked ? rightClickNode : SelectedNode as ShellTreeNode;
			rightClicked = false;
			contextMenuActive = true;
		}

		/// <summary>
		/// Cleared only after a clicked item has run its command.
		/// </summary>
		void ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
			if (IsHandleCreated) {
				BeginInvoke((MethodInvoker)ClearContextMenuNode);
			} else {
				ClearContextMenuNode();
			}
		}

		void ClearContextMenuNode() {
			contextMenuNode = null;
			contextMenuActive = false;
		}

		/// <summary>
		/// The side panel stays while a label is edited, a drag runs or the drop menu is open.
		/// </summary>
		public void AutoHide_Hide(object sender, CancelEventArgs e) {
			if (editing || dragging || dropNode != null || MenuUtil.AvoidAutoHide(shellDrop.HereMenu)) {
				e.Cancel = true;
			}
		}

		// ---------------------------------------
		// Rename
		// ---------------------------------------

		/// <summary>
		/// Refused for the tree's own top node, drive and share roots, items without a file
		/// system path, and while editing is not allowed.
		/// </summary>
		protected bool CanEdit(ShellTreeNode node) {
			if (!allowEdit || node == null || node.IsDummy || node.IDList == null) {
				return false;
			}
			if (node.Parent == null && hiddenRoot == null) {
				return false;
			}
			string path = node.GetPath();
			return !String.IsNullOrEmpty(path) && System.IO.Path.GetPathRoot(path) != path;
		}

		protected bool CanRename(ShellTreeNode node) {
			return LabelEdit && CanEdit(node);
		}

		public bool CanRename() {
			return CanRename(EditNode);
		}

		public void Rename() {
			ShellTreeNode node = EditNode;
			if (CanRename(node)) {
				node.BeginEdit();
			}
		}

		/// <summary>
		/// The label shows the display name, maybe with a file count; editing starts from the name
		/// the shell renames by.
		/// </summary>
		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e) {
			if (!CanRename(e.Node as ShellTreeNode)) {
				e.CancelEdit = true;
				return;
			}
			base.OnBeforeLabelEdit(e);
			if (e.CancelEdit) {
				return;
			}
			editing = true;
			try {
				ItemIDList idl = ((ShellTreeNode)e.Node).GetAbsoluteIDList();
				TreeViewUtil.SetTextBeforeLabelEdit(this, idl.GetDisplayName(SHGDN.FOREDITING | SHGDN.INFOLDER));
			} catch (Exception ex) {
				Log.Puts(ex.ToString());
			}
		}

		/// <summary>
		/// The edited text is not kept as such: the node takes the name the shell gave it.
		/// </summary>
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e) {
			editing = false;
			base.OnAfterLabelEdit(e);
			if (e.CancelEdit || e.Label == null) {
				return;
			}
			e.CancelEdit = true;
			try {
				RenameNode((ShellTreeNode)e.Node, e.Label);
			} catch (Exception ex) {
				new FormError().ShowDialog(this, "", ex);
			}
		}

		protected void RenameNode(ShellTreeNode node, string name) {
			ItemIDList idl = node.GetAbsoluteIDList();
			ItemIDList parentIdl = idl.Parent;
			ItemIDList renamed;
			idl.SetNameOf(Handle, name, out renamed);
			if (renamed == null) {
				// The shell gave no new ID: the parent is listed again.
				ShellTreeNode parent = (node.Parent as ShellTreeNode) ?? hiddenRoot;
				parent.IsInvalid = true;
				ResetTasks();
				return;
			}
			bool top = (node.Parent == null);
			node.IDList = top ? parentIdl + renamed : renamed;
			using (ShellFolder folder = ShellFolder.FromIDList(parentIdl)) {
				ShellTreeNodeComparer comparer = top ? new ShellTreeNodeRootComparer(folder) : new ShellTreeNodeComparer(folder);
				TreeViewUtil.FixPosition(node, comparer, true);
			}
			if (AfterRename != null) {
				AfterRename(this, new TreeViewEventArgs(node));
			}
		}

		// ---------------------------------------
		// IEditable
		// ---------------------------------------

		protected static bool CanCopy(ShellTreeNode node) {
			if (node == null || node.IsDummy || node.IDList == null) {
				return false;
			}
			string path = node.GetPath();
			return !String.IsNullOrEmpty(path) && System.IO.Path.GetPathRoot(path) != path;
		}

		protected bool CanPasteTo(ShellTreeNode node) {
			if (!allowEdit || node == null || node.IsDummy || node.IDList == null) {
				return false;
			}
			return Directory.Exists(node.GetPath()) && Clipboard.ContainsFileDropList();
		}

		public bool CanCut() {
			return CanEdit(EditNode);
		}

		public bool CanCopy() {
			return CanCopy(EditNode);
		}

		public bool CanDelete() {
			return CanEdit(EditNode);
		}

		public bool CanPaste() {
			return CanPasteTo(EditNode);
		}

		public bool CanPasteLink() {
			return CanPasteTo(EditNode);
		}

		public void Cut() {
			ShellTreeNode node = EditNode;
			if (CanEdit(node)) {
				SetClipboard(node, DragDropEffects.Move);
				SetCutNode(node);
			}
		}

		public void Copy() {
			ShellTreeNode node = EditNode;
			if (CanCopy(node)) {
				SetClipboard(node, DragDropEffects.Copy);
				SetCutNode(null);
			}
		}

		/// <summary>
		/// The shell's data object for the item, with the effect a paste should take.
		/// </summary>
		protected void SetClipboard(ShellTreeNode node, DragDropEffects effect) {
			DataObject data = node.GetAbsoluteIDList().GetDataObject(Handle);
			ClipboardUtil.SetPreferredDropEffect(data, effect);
			Clipboard.SetDataObject(data, true);
		}

		/// <summary>
		/// The cut node is drawn dimmed until another cut, a copy or the paste that moves it.
		/// </summary>
		protected void SetCutNode(ShellTreeNode node) {
			if (cutNode != null && cutNode.TreeView == this && IsHandleCreated) {
				TreeViewUtil.SetItemCut(cutNode, false);
				TreeViewUtil.FixCutNodeTransparency(cutNode);
			}
			cutNode = node;
			if (node != null && IsHandleCreated) {
				TreeViewUtil.SetItemCut(node, true);
			}
		}

		/// <summary>
		/// To the recycle bin, through the shell, which asks first.
		/// </summary>
		public void Delete() {
			ShellTreeNode node = EditNode;
			if (!CanEdit(node)) {
				return;
			}
			string path = node.GetPath();
			TreeViewEventArgs e = new TreeViewEventArgs(node);
			if (BeforeDelete != null) {
				BeforeDelete(this, e);
			}
			try {
				SHFileOperator op = new SHFileOperator();
				op.Hwnd = Handle;
				op.Func = FO.DELETE;
				op.Flags = FOF.ALLOWUNDO;
				op.SetFrom(path);
				op.Execute();
			} finally {
				if (AfterDelete != null) {
					AfterDelete(this, e);
				}
			}
			if (!Directory.Exists(path) && !File.Exists(path)) {
				node.Remove();
			}
		}

		public void Paste() {
			PasteImpl(false);
		}

		public void PasteLink() {
			PasteImpl(true);
		}

		/// <summary>
		/// The clipboard's files go into the node's folder, moved, copied or linked as the
		/// clipboard prefers (SHFileOperatorEx).
		/// </summary>
		protected void PasteImpl(bool link) {
			ShellTreeNode node = EditNode;
			if (!CanPasteTo(node)) {
				return;
			}
			SHFileOperatorEx op = new SHFileOperatorEx();
			op.Hwnd = Handle;
			if (!op.SetPasteParamFromClipboard(link, node.GetPath())) {
				return;
			}
			TreeViewEventArgs e = new TreeViewEventArgs(node);
			if (BeforePaste != null) {
				BeforePaste(this, e);
			}
			try {
				op.Execute();
			} finally {
				if (AfterPaste != null) {
					AfterPaste(this, e);
				}
			}
			if (op.FuncEx == FO_EX.MOVE) {
				SetCutNode(null);
			}
		}

		// ---------------------------------------
		// Drag and drop
		// ---------------------------------------

		protected override void OnItemDrag(ItemDragEventArgs e) {
			base.OnItemDrag(e);
			ShellTreeNode node = e.Item as ShellTreeNode;
			if (!allowDrag || node == null || node.IsDummy || node.IDList == null) {
				return;
			}
			try {
				DataObject data = node.GetAbsoluteIDList().GetDataObject(Handle);
				if (data == null) {
					return;
				}
				dragging = true;
				try {
					DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
				} finally {
					dragging = false;
				}
			} catch (Exception ex) {
				new FormError().ShowDialog(this, "", ex);
			}
		}

		protected override void OnDragEnter(DragEventArgs e) {
			base.OnDragEnter(e);
			DragImpl(e, false);
		}

		protected override void OnDragOver(DragEventArgs e) {
			base.OnDragOver(e);
			DragImpl(e, false);
		}

		protected override void OnDragDrop(DragEventArgs e) {
			base.OnDragDrop(e);
			DragImpl(e, true);
		}

		protected override void OnDragLeave(EventArgs e) {
			base.OnDragLeave(e);
			SetDropNode(null, null, false);
		}

		protected void DragImpl(DragEventArgs e, bool drop) {
			ShellTreeNode node = GetNodeAt(PointToClient(new Point(e.X, e.Y))) as ShellTreeNode;
			if (node != null && (node.IsDummy || node.IDList == null)) {
				node = null;
			}
			SetDropNode(node, e, drop);
		}

		/// <summary>
		/// The shell's drop target follows the node under the cursor: the old one always gets its
		/// leave before the new one its enter.
		/// </summary>
		protected void SetDropNode(ShellTreeNode node, DragEventArgs e, bool drop) {
			if (node != dropNode && dropNode != null) {
				TreeViewUtil.SetItemDropHilite(dropNode, false);
				shellDrop.DragLeave(EventArgs.Empty);
				dropNode = null;
			}
			if (node == null) {
				if (e != null) {
					e.Effect = DragDropEffects.None;
				}
				return;
			}
			if (node != dropNode) {
				dropNode = node;
				TreeViewUtil.SetItemDropHilite(node, true);
				shellDrop.DragEnter(this, node.GetAbsoluteIDList(), e);
			} else if (!drop) {
				shellDrop.DragOver(e);
			}
			if (drop) {
				Drop(e);
			}
		}

		protected void Drop(DragEventArgs e) {
			ShellTreeNode node = dropNode;
			TreeViewUtil.SetItemDropHilite(node, false);
			dropNode = null;
			TreeViewEventArgs args = new TreeViewEventArgs(node);
			if (BeforeDragDrop != null) {
				BeforeDragDrop(this, args);
			}
			try {
				shellDrop.DragDrop(e);
			} finally {
				if (AfterDragDrop != null) {
					AfterDragDrop(this, args);
				}
			}
		}
	}
}

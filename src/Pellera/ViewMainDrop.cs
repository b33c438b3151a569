/*
 * Passes shell drag-and-drop on the main view to a ShellDropEx. Each drag event works out a target
 * folder ID list, and SetDropTarget sends enter, over, leave and drop to the shell as that target
 * changes or stays the same. A folder-like cell under the pointer is the target, and otherwise the
 * folder being shown. Archives and entries with no shell item refuse the drop, and Dropping stays
 * true from DragEnter until DragDrop or DragLeave.
 */
namespace Pellera {
	using System.Diagnostics;
	using System.Drawing;
	using BELLERO;
	using System.Windows.Forms;

	class ViewMainDrop {
		private bool dropping;
		public bool Dropping { get { return dropping; } }
		private ViewMain view;

		private ItemIDList dropTarget;
		private ShellDropEx shellDrop = new ShellDropEx();

		public ViewMainDrop(ViewMain view) {
			this.view = view;
		}

		public void DragEnter(object sender, DragEventArgs e) {
			dropping = true;
			DragDropImpl(sender, e, false);
		}

		public void DragOver(object sender, DragEventArgs e) {
			DragDropImpl(sender, e, false);
		}

		public void DragDrop(object sender, DragEventArgs e) {
			DragDropImpl(sender, e, true);
			// Cleared after a drop, so the next drag starts with a new DragEnter on the shell
			// side.
			this.dropTarget = null;

			dropping = false;
		}

		public void DragLeave(object sender, System.EventArgs e) {
			// With no target held, the shell never got DragEnter, so no DragLeave is sent to it.
			if(this.dropTarget == null) {
				dropping = false;
				return;
			}

			shellDrop.DragLeave(e);
			this.dropTarget = null;

			dropping = false;
		}

		protected void Drop(DragEventArgs e) {
			if(Settings.Get.ConfirmDrop) {
				FormConfirmDrop dlg = new FormConfirmDrop();
				DialogResult dr = dlg.ShowDialog(view);

				// A declined confirmation sets the effect to None, and the shell drop is never
				// reached.
				if(dr != DialogResult.OK) {
					e.Effect = DragDropEffects.None;
					return;
				}
			}

			shellDrop.DragDrop(e);
		}

		protected void SetDropTarget(ItemIDList idl, DragEventArgs e, bool drop) {
			if(dropTarget == idl) {
				if(this.dropTarget != null) {
					if(drop) {
						Drop(e);
					} else {
						shellDrop.DragOver(e);
					}
				} else {
					e.Effect = DragDropEffects.None;
				}
				return;
			}

			// A change of target first leaves the old one and then enters the new one. A drop that
			// arrives on a new target is entered and dropped in the same call.
			if(this.dropTarget != null) {
				shellDrop.DragLeave(e);
			}

			this.dropTarget = idl;
			if(idl != null) {
				shellDrop.DragEnter(view, idl, e);
				if(drop) {
					Drop(e);
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		protected void DragDropImpl(object sender, DragEventArgs e, bool drop) {
			// The drop is refused while there is no layout, no targets, an archive, or no shell
			// item.
			if(view.LayoutNow == null || view.Targets == null ||
				view.Targets.Archiver != null || view.Targets.ShellItem == null)
			{
				SetDropTarget(null, e, drop);
				return;
			}

			Point ptScreen = new Point(e.X, e.Y);
			Point pt = view.PointToClient(ptScreen);
			bool isCell = view.LayoutNow.Param.OnCells(pt);

			int targetIndex = view.LayoutNow.FindTargetIndex(pt);

			Frame targetFrame = view.LayoutNow.FrameFromTargetIndex(targetIndex);

			if(isCell && targetFrame != null && targetFrame.Target.IsFolderLike) {
				if(targetFrame.Target.Archiver != null ||
					targetFrame.Target.ShellItem == null)
				{
					SetDropTarget(null, e, drop);
					return;
				}

				SetDropTarget(targetFrame.Target.ShellItem.AbsoluteIdl, e, drop);
			} else if(view.DragStartPoint.HasValue && e.KeyState == 1) {
				// ドラッグ中左ドラッグ
				SetDropTarget(null, e, drop);
			} else {
				// カレントにドロップ
				SetDropTarget(view.Targets.ShellItem.AbsoluteIdl, e, drop);
			}
		}

		/// <summary>
		/// Calls are removed unless CORE_LOG is defined.
		/// </summary>
		[Conditional("CORE_LOG")]
		protected void CorePuts(string str) {
			Log.Puts(str);
		}
	}
}

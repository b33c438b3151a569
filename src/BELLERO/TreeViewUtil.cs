/*
 * Tree view helpers for System.Windows.Forms.TreeNode: ancestry tests, a handle probe, re-sorting
 * one node among its siblings, and Win32 messages that set item state bits or the label-edit text
 * on the native control. Every state setter goes through SetItemState, which packs a TVITEM and
 * sends TVM_SETITEMW, so it acts only while the tree view exists and is not being disposed.
 * FixCutNodeTransparency paints a cut node's row white, clipped to the pending update region when
 * there is one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BELLERO
{
	// TreeViewExtended用の拡張メソッド集
	public class TreeViewUtil
	{
		/// <summary>
		/// Walks up the Parent chain and returns true when a strict ancestor is parent. A null
		/// child gives false. The walk ends on a null Parent, which then equals a null parent, so
		/// with a null parent any non-null child counts as its descendant.
		/// </summary>
		public static bool IsChild(TreeNode parent, TreeNode child)
		{
			for (;;)
			{
				if (child == null) break;
				child = child.Parent;
				if (child == parent) return true;
			}
			return false;
		}

		/// <summary>
		/// Like IsChild, but also true when both arguments are the same node.
		/// </summary>
		public static bool IsOrChild(TreeNode parent, TreeNode child)
		{
			if (child == parent) return true;
			return IsChild(parent, child);
		}

		/// <summary>
		/// Reading Handle forces the native item to be created; any exception from that is
		/// swallowed and reported as false.
		/// </summary>
		public static bool IsHandle(TreeNode node)
		{
			try {
				IntPtr forceCreate = node.Handle;
				return (node.Handle != IntPtr.Zero);
			} catch { }
			return false;
		}

		// 子フォルダのとき、前か後ろに位置を変える
		// 再帰処理不可
		public static void FixPosition(
			TreeNode node,
			IComparer<TreeNode> comparer,
			bool keepSelected)
		{
			// Top-level nodes live in the TreeView's own Nodes, nested ones in their parent's
			// Nodes.
			TreeNodeCollection tnc =
				(node.Parent == null) ? node.TreeView.Nodes : node.Parent.Nodes;
			int index = tnc.IndexOf(node);
			// A node missing from that collection is left alone.
			if (index < 0) return;
			// count is taken before any removal; the unselected path below scans only count - 1
			// slots because the node is out of the list by then.
			int count = tnc.Count;

			// ソート順的に問題があるならばソートする
			if ((index == 0 || comparer.Compare(tnc[index - 1], node) <= 0) &&
				(index == count - 1 || comparer.Compare(node, tnc[index + 1]) <= 0)) return;

			// ソートする
			node.TreeView.BeginUpdate();
			// BeginUpdate has already run, so both branches below must reach the EndUpdate at the
			// end.
			bool selected = (node.TreeView.SelectedNode == node);
			if (selected && keepSelected)
			{
				// 実は選択したままだと、うまいぐあいにソートする方法がない
				// 近いところを移動しながらソートするしかない。
				for (int i = index - 1; i >= 0; i--)
				{
					// Larger predecessors are moved behind the node one swap at a time, so the
					// selected node never leaves the collection; siblings [a, c, b] with b
					// selected become [a, b, c] after one swap.
					if (comparer.Compare(tnc[i], node) <= 0) break;
					TreeNode tmpNode = tnc[i];
					tnc.RemoveAt(i);
					tnc.Insert(i + 1, tmpNode);
				}
				for (int i = index + 1; i < count; i++)
				{
					// Mirror of the loop above: each smaller successor is moved to just before the
					// node.
					if (comparer.Compare(tnc[i], node) >= 0) break;
					TreeNode tmpNode = tnc[i];
					tnc.RemoveAt(i);
					tnc.Insert(i - 1, tmpNode);
				}
			}
			else
			{
				// いったん選択を外して削除
				if (selected) node.TreeView.SelectedNode = null;
				tnc.RemoveAt(index);
				// 挿入
				int newIndex;
				// Finds the first remaining sibling not less than the node; if there is none,
				// newIndex ends at count - 1 and the node is appended. For [a, c, b], removing b
				// leaves [a, c]; a < b and c >= b, so b goes back at 1.
				for (newIndex = 0; newIndex < count - 1; newIndex++)
				{
					if (comparer.Compare(tnc[newIndex], node) >= 0) break;
				}
				tnc.Insert(newIndex, node);
				if (selected) node.TreeView.SelectedNode = node;
			}

			node.TreeView.EndUpdate();
		}

		public static void SetItemState(TreeNode node, TVIS state, TVIS stateMask)
		{
			// The message needs the control's Handle, so nodes with no tree view, or a disposed or
			// disposing one, are skipped.
			if (node == null) return;
			if (node.TreeView == null) return;
			if (node.TreeView.IsDisposed || node.TreeView.Disposing) return;

			TVITEM item = new TVITEM();
			// HANDLE makes hItem identify the item and STATE limits the update to state bits; only
			// the bits set in stateMask change.
			item.mask = TVIF.STATE | TVIF.HANDLE;
			item.hItem = node.Handle;
			item.state = state;
			item.stateMask = stateMask;

			// SendMessage takes a raw pointer, so the struct is marshalled into unmanaged memory,
			// which is freed in finally even if sending throws.
			IntPtr ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(item));
			try
			{
				Marshal.StructureToPtr(item, ptr, false);
				WinApi.SendMessage(node.TreeView.Handle, WinApi.TVM_SETITEMW, IntPtr.Zero, ptr);
			}
			finally
			{
				Marshal.FreeCoTaskMem(ptr);
			}
		}

		public static void SetItemDropHilite(TreeNode node, bool on)
		{
			// Passing 0 under the same mask clears only this bit and keeps the other state bits.
			SetItemState(node, on ? TVIS.DROPHILITED : 0, TVIS.DROPHILITED);
		}

		public static void SetItemCut(TreeNode node, bool on)
		{
			SetItemState(node, on ? TVIS.CUT : 0, TVIS.CUT);
		}

		// 1〜15で指定する
		public static void SetOverlayIndex(TreeNode node, int index)
		{
			// The overlay index sits in the state bits from bit 8 upward, so index 2 becomes
			// 0x200; index 0 clears the overlay.
			TVIS state = (TVIS)(index << 8);
			SetItemState(node, state, TVIS.OVERLAYMASK);
		}

		// TVN_BEGINLABELEDIT で直後に呼び出す
		public static void SetTextBeforeLabelEdit(TreeView view, string text)
		{
			// TVM_GETEDITCONTROL returns zero when no edit box is open, and then nothing is
			// changed.
			IntPtr textHandle = new IntPtr(
				WinApi.SendMessage(view.Handle, WinApi.TVM_GETEDITCONTROL, IntPtr.Zero, IntPtr.Zero));
			if (textHandle == IntPtr.Zero) return;
			WinApi.SetWindowText(textHandle, text);
		}

		// カットのとき文字の透過表示が残ってしまうのを解決する
		public static void FixCutNodeTransparency(TreeNode cutNode)
		{
			if (cutNode == null) return;
			TreeView view = cutNode.TreeView;
			if (view == null) return;
			Graphics g = view.CreateGraphics();

			Region region = new Region(new Rectangle(0, 0, 0, 0));
			IntPtr hRegion = region.GetHrgn(g);
			// GetUpdateRgn copies the window's invalid area into hRegion. A result of 2 or more
			// means a non-empty region, and the fill is clipped to it; otherwise the fill is not
			// clipped.
			int complexity = WinApi.GetUpdateRgn(view.Handle, hRegion, false);
			if (2 <= complexity)
			{
				using (Region clip = Region.FromHrgn(hRegion)) g.Clip = clip;
			}

			// The node's row is widened to the full client width so the fill covers the whole
			// line.
			Rectangle rect = cutNode.Bounds;
			rect.X = view.ClientRectangle.X;
			rect.Width = view.ClientRectangle.Width;
			SolidBrush brush = new SolidBrush(Color.White);
			g.FillRectangle(brush, rect);
			brush.Dispose();
			region.ReleaseHrgn(hRegion);
			region.Dispose();
			g.Dispose();
		}
	}
}

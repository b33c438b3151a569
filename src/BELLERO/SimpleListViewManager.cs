/*
 * Keeps a List<T> as the source of truth for a ListView and optional delete, up and down buttons.
 * The buttons edit the list, then UpdateCtrl rebuilds every row through CreateListViewItem and
 * re-evaluates which buttons are enabled. Selection changes in the view only re-evaluate the
 * buttons. Data and View must both be set before any button or selection event arrives, since the
 * handlers use them without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BELLERO
{
    public interface ISimpleListViewItemData
    {
        /// <summary>
        /// Called for every item each time the list is redisplayed.
        /// </summary>
        ListViewItem CreateListViewItem();
    }

    /// <summary>
    /// 簡易ListView管理
    /// </summary>
    public class SimpleListViewManager<T> where T : ISimpleListViewItemData
    {
        // data
        List<T> data;
        public List<T> Data { get { return data; } set { data = value; } }

        // display
        ListView view;
        public ListView View
        {
            get { return view; }
            set
            {
                view = value;
                view.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(view_ItemSelectionChanged);
            }
        }

        public bool SameCount
        {
            get { return view.Items.Count == data.Count; }
        }

        // delete
        Button deleteButton;
        public Button DeleteButton
        {
            get { return deleteButton; }
            set { deleteButton = value; if (deleteButton != null) { deleteButton.Click += new EventHandler(Delete_Click); } }
        }
        public void DeleteSelectedItems()
        {
            ListView.SelectedIndexCollection indices = view.SelectedIndices;

            int n = indices.Count;
            // Removes from the highest index down so the indices still to be removed stay valid.
            // The view's indices do not change until UpdateCtrl rebuilds it.
            for (int i = n - 1; i >= 0; i--)
            {
                data.RemoveAt(indices[i]);
            }

            UpdateCtrl();
        }

        // move up
        Button upButton;
        public Button UpButton
        {
            get { return upButton; }
            set { upButton = value; if (upButton != null) { upButton.Click += new EventHandler(Up_Click); } }
        }
        public void MoveUpSelectedItems()
        {
            ListView.SelectedIndexCollection indices = view.SelectedIndices;
            int n = indices.Count;
            if (n <= 0) { return; }

            // 挿入位置
            int dest = indices[0] - 1;

            // 最上段なら変更しない
            if (dest < 0) { return; }

            // 移動分を別リストに作り、本体リストから削除
            List<T> moveData = new List<T>();
            // Walking backwards keeps the remaining indices valid, and inserting at the front
            // keeps the moved items in their original order.
            for (int i = n - 1; i >= 0; i--)
            {
                moveData.Insert(0, data[indices[i]]);
                data.RemoveAt(indices[i]);
            }

            // 挿入
            data.InsertRange(dest, moveData);

            // UIに反映
            UpdateCtrl();
            // Rebuilding drops the selection, so the moved rows are selected again; selecting 2
            // and 3 moves them to 1 and 2.
            for (int i = 0; i < n; i++)
            {
                view.Items[dest + i].Selected = true;
            }
        }

        // move down
        Button downButton;
        public Button DownButton
        {
            get { return downButton; }
            set { downButton = value; if (downButton != null) { downButton.Click += new EventHandler(Down_Click); } }
        }
        public void MoveDownSelectedItems()
        {
            ListView.SelectedIndexCollection indices = view.SelectedIndices;
            int n = indices.Count;
            if (n <= 0) { return; }

            // 最下段なら変更しない
            if (indices[n - 1] + 1 >= data.Count) { return; }

            // 挿入位置
            int dest = indices[n - 1] + 2 - n;

            // 移動分を別リストに作り、本体リストから削除
            List<T> moveData = new List<T>();
            for (int i = n - 1; i >= 0; i--)
            {
                moveData.Insert(0, data[indices[i]]);
                data.RemoveAt(indices[i]);
            }

            // 挿入
            data.InsertRange(dest, moveData);

            // UIに反映
            UpdateCtrl();
            // The insert index counts positions after removal: selecting 2 and 3 of five items
            // gives dest 3+2-2=3, so they land at 3 and 4. The arithmetic relies on a contiguous
            // selection, the only case in which UpdateCtrlEnabled enables the buttons.
            for (int i = 0; i < n; i++)
            {
                view.Items[dest + i].Selected = true;
            }
        }

        public void UpdateCtrlEnabled()
        {
            // 選択しているか
            ListView.SelectedIndexCollection indices = view.SelectedIndices;
            bool bSelected = indices.Count > 0;

            // 選択しているならその選択範囲の上下の項目が選択できるか
            bool bSuccessive = ListViewUtil.IsSuccessiveSelection(indices);
            bool bSelectable_u = !ListViewUtil.IsTopSelected(view);
            bool bSelectable_d = !ListViewUtil.IsBottomSelected(view);

            // UIを管理
            if (deleteButton != null) { deleteButton.Enabled = bSelected; }
            // Up and down need a contiguous selection that does not already touch the top or
            // bottom; delete only needs some selection.
            if (upButton != null) { upButton.Enabled = (bSuccessive && bSelectable_u); }
            if (downButton != null) { downButton.Enabled = (bSuccessive && bSelectable_d); }
        }

        public void UpdateCtrl()
        {
            // データからListViewへ反映
            int n = data.Count;
            ListViewItem[] items = new ListViewItem[n];
            for (int i = 0; i < n; i++)
            {
                // Rows are created anew from the data each time, so any row state not produced by
                // CreateListViewItem, including selection, is lost.
                items[i] = data[i].CreateListViewItem();
            }

            // 一気に反映させた方が若干速い
            view.Items.Clear();
            view.Items.AddRange(items);

            UpdateCtrlEnabled();
        }

        #region events

        protected void view_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateCtrlEnabled();
        }

        protected void Delete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItems();
        }

        protected void Up_Click(object sender, EventArgs e)
        {
            MoveUpSelectedItems();
        }

        protected void Down_Click(object sender, EventArgs e)
        {
            MoveDownSelectedItems();
        }

        #endregion

    }
}

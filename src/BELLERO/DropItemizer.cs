/*
 * Turns a control's drag events into per-item events. Attach stores three host callbacks and hooks
 * the control's drag events. Each handler hit-tests the pointer, compares the hit with the item
 * the host reports as highlighted, moves the highlight through the host, and raises the item
 * events with the item as sender. The host keeps the highlighted item, not this class, and items
 * are compared by reference.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BELLERO
{
    /// <summary>
    /// ドロップを行単位に変換する
    /// </summary>
    public class DropItemizer
    {
        // イベント
        public event DragEventHandler DragEnterItem;
        public event DragEventHandler DragOverItem;
        public event DragEventHandler DragDropItem;
        public event EventHandler DragLeaveItem;

        // デリゲート
        public delegate object HitTestItemHandler(Point pt);
        public delegate object GetDropHilightItemHandler();
        public delegate void SetDropHilightItemHandler(object obj);

        // メンバ
        protected HitTestItemHandler HitTestItem;
        protected GetDropHilightItemHandler GetDropHilightItem;
        protected SetDropHilightItemHandler SetDropHilightItem;

        /// <summary>
        /// Must run before any drag reaches the control, because the handlers call all three
        /// callbacks without null checks.
        /// </summary>
        public void Attach(Control ctrl, HitTestItemHandler hitTestItem, GetDropHilightItemHandler getDropHilightItem, SetDropHilightItemHandler setDropHilightItem)
        {
            HitTestItem = hitTestItem;
            GetDropHilightItem = getDropHilightItem;
            SetDropHilightItem = setDropHilightItem;

            ctrl.DragEnter += new System.Windows.Forms.DragEventHandler(OnDragEnter);
            ctrl.DragOver += new System.Windows.Forms.DragEventHandler(OnDragOver);
            ctrl.DragDrop += new System.Windows.Forms.DragEventHandler(OnDragDrop);
            ctrl.DragLeave += new System.EventHandler(OnDragLeave);
        }

        /// <summary>
        /// Entering the control directly over an item raises DragEnterItem at once.
        /// </summary>
        protected void OnDragEnter(object sender, DragEventArgs e)
        {
            OnDragOver(sender, e);
        }

        protected void OnDragOver(object sender, DragEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);

            object dest = HitTestItem(pt);
            object current = GetDropHilightItem();

            if (dest == current)
            {
                // TTは変わってない
                if (dest != null)
                {
                    if(DragOverItem != null) 
                    { 
                        DragOverItem(dest, e);
                    }
                }
                else
                {
                    // Over empty space with nothing highlighted, nothing may be dropped.
                    e.Effect = DragDropEffects.None;
                }
                return;
            }

            // ハイライトを切り替える
            SetDropHilightItem(dest);

            // The highlight moves before the events, so handlers already see the new item as
            // highlighted, and leave comes before enter. On a switch only DragEnterItem fires, not
            // DragOverItem, so e.Effect for the new item can only be set there.
            if (current != null)
            {
                // アイテムのハイライトを消してしまう
                if (DragLeaveItem != null) 
                { 
                    DragLeaveItem(current, e);
                }
            }

            // アイテムにドラッグが乗ったのを通知
            if (dest != null)
            {
                if (DragEnterItem != null) 
                { 
                    DragEnterItem(dest, e);
                }
            }
        }

        /// <summary>
        /// A drop onto an item other than the highlighted one first replays leave and enter, so
        /// handlers see enter before drop. After DragDropItem the highlight is cleared.
        /// </summary>
        protected void OnDragDrop(object sender, DragEventArgs e)
        {
            Point pt = new Point(e.X, e.Y);

            object dest = HitTestItem(pt);
            object current = GetDropHilightItem();

            if (dest == current)
            {
                if (dest != null)
                {
                    // ドロップしたのを通知
                    if (DragDropItem != null) { DragDropItem(dest, e); }

                    // ハイライトを切る
                    SetDropHilightItem(null);
                }
                return;
            }

            // ハイライトを切り替える
            SetDropHilightItem(dest);

            if (current != null)
            {
                // アイテムのハイライトを消してしまう
                if (DragLeaveItem != null) { DragLeaveItem(current, e); }
            }

            // アイテムにドラッグが乗ったのを通知
            if (dest != null)
            {
                if (DragEnterItem != null) { DragEnterItem(dest, e); }
                if (DragDropItem != null) { DragDropItem(dest, e); }

                // ハイライトを切る
                SetDropHilightItem(null);
            }
        }

        /// <summary>
        /// Clears the highlight and tells the last item when the drag leaves the control; with
        /// nothing highlighted there is nothing to undo.
        /// </summary>
        protected void OnDragLeave(object sender, EventArgs e)
        {
            object current = GetDropHilightItem();

            if (current == null)
            {
                return;
            }

            // ハイライトを切り替える
            SetDropHilightItem(null);

            // 飛び去った場合の処理
            if (DragLeaveItem != null) { DragLeaveItem(current, e); }
        }

    }
}

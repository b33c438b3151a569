/*
 * Extends ShellDrop so that right-button drags and link drags of files are handled here, while
 * every other drop goes to the base class. DragEnter and DragOver record the target folder, the
 * control and the latest key state. DragDrop then either shows a copy, move, shortcut or cancel
 * menu, or creates shortcuts at once. ProcessDrop runs the chosen file operation through
 * SHFileOperatorEx and always ends with Cleanup, which clears the shared drop state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELLERO {
    /// <summary>
    /// ドロップすると色々メニュー出したり処理を自分で書く版のIDropTarget。
    /// </summary>
    public class ShellDropEx : ShellDrop{
        #region HereMenu
        ContextMenuStrip hereMenu;
        ToolStripMenuItem CopyHereMenuItem;
        ToolStripMenuItem MoveHereMenuItem;
        ToolStripMenuItem LinkHereMenuItem;
        ToolStripSeparator CancelSeparator;
        ToolStripMenuItem CancelHereMenuItem;

        /// <summary>
        /// Builds the drop menu; its Closed handler clears the pending drop when the menu shuts
        /// without an item being clicked.
        /// </summary>
        void InitializeComponent() {
            this.hereMenu = new ContextMenuStrip();
            this.MoveHereMenuItem = new ToolStripMenuItem();
            this.CopyHereMenuItem = new ToolStripMenuItem();
            this.LinkHereMenuItem = new ToolStripMenuItem();
            this.CancelSeparator = new ToolStripSeparator();
            this.CancelHereMenuItem = new ToolStripMenuItem();
            this.hereMenu.SuspendLayout();
            // 
            // hereMenu
            // 
            this.hereMenu.Items.AddRange(new ToolStripItem[] {
            this.CopyHereMenuItem,
            this.MoveHereMenuItem,
            this.LinkHereMenuItem,
            this.CancelSeparator,
            this.CancelHereMenuItem});
            this.hereMenu.Name = "hereMenu";
            this.hereMenu.Size = new System.Drawing.Size(202, 120);
            this.hereMenu.Closed += new ToolStripDropDownClosedEventHandler(this.HereMenu_Closed);
            // 
            // MoveHereMenuItem
            // 
            this.MoveHereMenuItem.Name = "MoveHereMenuItem";
            this.MoveHereMenuItem.Size = new System.Drawing.Size(201, 22);
            this.MoveHereMenuItem.Text = "ここに移動(&M)";
            this.MoveHereMenuItem.Click += new System.EventHandler(this.MoveHere_Click);
            // 
            // CopyHereMenuItem
            // 
            this.CopyHereMenuItem.Name = "CopyHereMenuItem";
            this.CopyHereMenuItem.Size = new System.Drawing.Size(201, 22);
            this.CopyHereMenuItem.Text = "ここにコピー(&C)";
            this.CopyHereMenuItem.Click += new System.EventHandler(this.CopyHere_Click);
            // 
            // LinkHereMenuItem
            // 
            this.LinkHereMenuItem.Name = "LinkHereMenuItem";
            this.LinkHereMenuItem.Size = new System.Drawing.Size(201, 22);
            this.LinkHereMenuItem.Text = "ショートカットをここに作成(&S)";
            this.LinkHereMenuItem.Click += new System.EventHandler(this.LinkHere_Click);
            // 
            // CancelSeparator
            // 
            this.CancelSeparator.Name = "CancelSeparator";
            this.CancelSeparator.Size = new System.Drawing.Size(198, 6);
            // 
            // CancelHereMenuItem
            // 
            this.CancelHereMenuItem.Name = "CancelHereMenuItem";
            this.CancelHereMenuItem.Size = new System.Drawing.Size(201, 22);
            this.CancelHereMenuItem.Text = "キャンセル";
            this.CancelHereMenuItem.Click += new System.EventHandler(this.CancelHere_Click);
            this.hereMenu.ResumeLayout(false);
        }

        #endregion

        ItemIDList toIdl;
        Control control;
        /// <summary>
        /// Key state from the latest DragEnter or DragOver, read at drop time to tell which mouse
        /// button did the drag.
        /// </summary>
        int lastKeyState;
        string toPath;
        string[] fromPathes;

        public ShellDropEx() {
            InitializeComponent();
        }

        public ContextMenuStrip HereMenu {
            get { return this.hereMenu; }
        }

        public new void DragEnter(Control control, ItemIDList item, DragEventArgs e) {
            this.toIdl = item;
            this.control = control;
            this.lastKeyState = e.KeyState;
            base.DragEnter(control, item, e);
        }

        public new void DragOver(DragEventArgs e) {
            this.lastKeyState = e.KeyState;
            base.DragOver(e);
        }

        public new void DragDrop(DragEventArgs e) {
            // The button is taken from the stored key state because the drop itself happens as the
            // button is released.
            DragMouseButton mouseButton = DragUtil.SingleMouseButton(lastKeyState);
            bool isRightOnly = (mouseButton == DragMouseButton.R);
            bool isLink = DragUtil.IsKeyStateLink(e.KeyState);

            // && binds tighter than ||, so this falls back to the base drop when the drag is
            // neither right-only nor link-keyed, or when no target item was recorded.
            if (!isRightOnly && !isLink || toIdl == null) {
                base.DragDrop(e);
                return;
            }

            object obj = e.Data.GetData(DataFormats.FileDrop);
            fromPathes = obj as string[];
            toPath = toIdl.Path();

            // Data that is not a file list, or a target without a filesystem path, goes to the
            // base class instead.
            if (fromPathes == null || String.IsNullOrEmpty(toPath)) {
                base.DragDrop(e);
                return;
            }

            if (isRightOnly) {
                // Right Button
                if (hereMenu == null) {
                    base.DragDrop(e);
                    return;
                }
                // This menu runs the operation later, from the item handlers; the fields set above
                // must survive until ProcessDrop, or the menu closing without a choice, clears them.
                Point pt = new Point(e.X, e.Y);
                // DragEventArgs gives screen coordinates, so the drop point is converted to the
                // control's client coordinates to place the menu.
                Point pt2 = control.PointToClient(pt);
                hereMenu.Show(control, pt2);
                return;
            }

            // on Link
            if (!DragUtil.IsLink(e.AllowedEffect)) {
                base.DragDrop(e);
                return;
            }

            ProcessDrop(DragDropEffects.Link);
            dropTarget = null;
        }

        void Cleanup() {
            dropTarget = null;
            toIdl = null;
            control = null;
            lastKeyState = 0;
            toPath = null;
            fromPathes = null;
        }

        bool ProcessDrop(DragDropEffects effect) {
            Log.Puts("ProcessDrop");

            try {
                var shf = new SHFileOperatorEx();
                // The control's handle becomes the owner window of the shell operation, so control
                // must still be set when a menu item is clicked.
                shf.Hwnd = control.Handle;
                shf.From = fromPathes;
                shf.SetTo(toPath);
                switch (effect) {
                case DragDropEffects.None:
                    // Cancel returns without running anything, and finally still calls Cleanup.
                    return true;
                case DragDropEffects.Copy:
                    shf.FuncEx = FO_EX.COPY;
                    // Copy and shortcut creation rename on a name clash; move has no such flag.
                    shf.Flags = FOF.RENAMEONCOLLISION | FOF.ALLOWUNDO;
                    break;
                case DragDropEffects.Link:
                    shf.FuncEx = FO_EX.LINK;
                    shf.Flags = FOF.RENAMEONCOLLISION | FOF.ALLOWUNDO;
                    break;
                case DragDropEffects.Move:
                    shf.FuncEx = FO_EX.MOVE;
                    shf.Flags = FOF.ALLOWUNDO;
                    break;
                default:
                    return false;
                }
                shf.Execute();
                return true;
            } catch {
                return false;
            } finally {
                // Runs on every path, so the fields set in DragDrop serve exactly one operation.
                Cleanup();
            }
        }

        void CopyHere_Click(object sender, EventArgs e) {
            ProcessDrop(DragDropEffects.Copy);
        }
        void MoveHere_Click(object sender, EventArgs e) {
            ProcessDrop(DragDropEffects.Move);
        }
        void LinkHere_Click(object sender, EventArgs e) {
            ProcessDrop(DragDropEffects.Link);
        }
        void CancelHere_Click(object sender, EventArgs e) {
            ProcessDrop(DragDropEffects.None);
        }
        void HereMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
            // A click goes through ProcessDrop, which cleans up itself; any other close reason,
            // such as the keyboard or a click elsewhere, drops the pending operation here.
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked) {
                Cleanup();
            }
        }
    }
}

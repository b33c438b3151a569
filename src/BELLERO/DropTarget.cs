//! \file		BELLERO/Drop.cs
//! \brief		ドロップ対象実装時に必要となるヘルパ

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using Print = System.Console;

namespace BELLERO {
    /// <summary>
    /// Name should be enough.
    /// Do not receive the file from the cloud directly.
    /// </summary>
    /// <remarks>
    /// remove FileDescriptor
    /// </remarks>
    public class DropTarget : System.Windows.Forms.IDropTarget {
        /// <summary>
        /// The COM drop target that every WinForms drag event is forwarded to; the wrapper keeps no
        /// other state.
        /// </summary>
        private IDropTarget p;

        #region ctor
        public DropTarget(IDropTarget p) {
            this.p = p;
        }
        #endregion

        #region otherInterface
        /// <remarks>
        /// Files sent to Recycle Bin causes exception.
        /// </remarks>
        public void OnDragDrop(DragEventArgs e) {
            // Only data that also implements the COM IDataObject can be forwarded, and anything
            // else is answered with None, so no drop is offered.
            System.Runtime.InteropServices.ComTypes.IDataObject data = e.Data as System.Runtime.InteropServices.ComTypes.IDataObject;
            if (data == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            // AllowedEffect goes in as the offer, the target overwrites the value in place with
            // the effect it chooses, and that value becomes e.Effect.
            uint effect = (uint)e.AllowedEffect;
            // e.X and e.Y are screen coordinates, which is what the COM point parameter takes.
            POINTL pt = new POINTL(e.X, e.Y);
            p.Drop(
              data
              , (uint)e.KeyState
              , pt
              , ref effect);
            e.Effect = (DragDropEffects)effect;
        }

        public void OnDragEnter(DragEventArgs e) {
            System.Runtime.InteropServices.ComTypes.IDataObject data = e.Data as System.Runtime.InteropServices.ComTypes.IDataObject;
            if (data == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            uint effect = (uint)e.AllowedEffect;
            POINTL pt = new POINTL(e.X, e.Y);
            p.DragEnter(
              data
              , (uint)e.KeyState
              , pt
              , ref effect);
            e.Effect = (DragDropEffects)effect;
        }

        /// <summary>
        /// Leaving returns no effect, so the call is simply forwarded.
        /// </summary>
        public void OnDragLeave(EventArgs e) {
            p.DragLeave();
        }

        public void OnDragOver(DragEventArgs e) {
            // The COM DragOver takes no data object, so this handler does no cast or None check.
            uint effect = (uint)e.AllowedEffect;
            POINTL pt = new POINTL(e.X, e.Y);
            p.DragOver(
              (uint)e.KeyState
              , pt
              , ref effect);
            e.Effect = (DragDropEffects)effect;
        }
        #endregion
    }
}

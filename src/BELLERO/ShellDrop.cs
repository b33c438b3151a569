/*
 * Relays Windows Forms drag-and-drop events to the shell drop target of one item. DragEnter binds
 * the item's parent folder, checks that the item reports SFGAO.DROPTARGET and stores the folder's
 * drop target for it. DragOver, DragDrop and DragLeave then forward to that stored target, and
 * DragDrop and DragLeave clear it to end the session. Every method swallows exceptions, so a shell
 * failure never reaches the form's event handler.
 */
namespace BELLERO {

using System;
using System.Windows.Forms;


public class ShellDrop
{
    protected DropTarget dropTarget;

    
    public void DragEnter(Control control, ItemIDList item, DragEventArgs e)
    {
        try {
            // A target still held from an earlier enter, not yet ended by a drop or a leave,
            // blocks a new session, and the effect becomes None.
            if (dropTarget != null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            if (item == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            // Pin and Unpin bracket the use of relativePath, which is taken from the item; the
            // finally block runs Unpin on the early return too.
            item.Pin();
            try {
                IntPtr relativePath;
                using (ShellFolder parent
                                       = ShellFolder.BindToParent(item,
                                                out relativePath)) {
                    // Only the DROPTARGET bit is requested; if it is not set on return, the item
                    // cannot take a drop.
                    SFGAO flags = SFGAO.DROPTARGET;
                    parent.GetAttributesOf(relativePath, ref flags);
                    if ((flags & SFGAO.DROPTARGET) == 0) {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    dropTarget = parent.GetDropTarget(control.Handle,
                                                      relativePath);
                }
            }
            finally {
                item.Unpin();
            }
            
            // GetDropTarget may give nothing, and then the drag is refused.
            if (dropTarget == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            dropTarget.OnDragEnter(e);
        }
        catch {
        }
    }

    public void DragOver(DragEventArgs e)
    {
        try {
            if (dropTarget == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            dropTarget.OnDragOver(e);
        }
        catch (Exception) {
        }
    }
    
    public void DragDrop(DragEventArgs e)
    {
        try {
            if (dropTarget == null) {
                e.Effect = DragDropEffects.None;
                return;
            }
            
            dropTarget.OnDragDrop(e);
            // Clearing the target after the drop lets the next DragEnter start a fresh session.
            dropTarget = null;
        }
        catch (Exception) {
        }
    }
    
    public void DragLeave(EventArgs e)
    {
        try {
            if (dropTarget == null) {
                return;
            }
            dropTarget.OnDragLeave(e);
            dropTarget = null;
        }
        catch (Exception) {
        }
    }
}


}

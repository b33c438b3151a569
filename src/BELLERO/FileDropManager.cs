/*
 * Hooks a control's drag events so files dragged onto it are offered to the Open event. Enter,
 * Over and Drop all go through DragImpl. DragImpl advertises Copy while a plain left-button file
 * drag is in progress. On drop it reports Copy only when a subscriber accepts the paths.
 */
namespace BELLERO
{
    using System.Windows.Forms;


    public class FileDropManager
    {
        public delegate bool OpenHandler(object sender , string[] pathes);
        public event OpenHandler Open;


        public Control Control
        {
            get { return control; }

            // Unsubscribes from the previous control before subscribing to the new one, so
            // switching controls never leaves two controls wired to this manager.
            set {
                if (control != null) {
                    control.DragEnter -= DragEnter;
                    control.DragOver  -= DragOver;
                    control.DragDrop  -= DragDrop;
                }

                control = value;

                control.DragEnter += DragEnter;
                control.DragOver  += DragOver;
                control.DragDrop  += DragDrop;
            }
        }


        protected void DragEnter(object sender , System.Windows.Forms.DragEventArgs e)
        {
            DragImpl(e , DragType.Enter);
        }


        protected void DragOver(object sender , System.Windows.Forms.DragEventArgs e)
        {
            DragImpl(e , DragType.Over);
        }


        protected void DragDrop(object sender , System.Windows.Forms.DragEventArgs e)
        {
            DragImpl(e , DragType.Drop);
        }


        /// <summary>
        /// Rejects the drag whenever the source does not allow Copy. KeyState bit 1 is the left
        /// mouse button. During Enter and Over the state must be exactly 1: left button held with
        /// no modifier keys or other buttons. On Drop it must be 0, meaning nothing is held.
        /// </summary>
        protected void DragImpl(System.Windows.Forms.DragEventArgs e , DragType type)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) != DragDropEffects.Copy) {
                e.Effect = DragDropEffects.None;
                return;
            }
            if ((type != DragType.Drop) && (e.KeyState != 1)) {
                e.Effect = DragDropEffects.None;
                return;
            }
            if ((type == DragType.Drop) && (e.KeyState != 0)) {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Data that is not a file list leaves Effect as it was.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] pathes = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (pathes.Length == 0) {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Enter and Over only advertise Copy. The paths reach Open only on Drop.
                if (type != DragType.Drop) {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }

                // Drop

                if ((Open == null) || !Open.Invoke(this, pathes)) {
                    // With no subscribers, or when Open returns false, the drop is reported as
                    // None. Open is a multicast delegate, so Invoke returns the last handler's
                    // result.
                    e.Effect = DragDropEffects.None;
                    return;
                }

                e.Effect = DragDropEffects.Copy;
            }
        }


        //----

        protected enum DragType
        {
            Enter ,
            Over  ,
            Drop  ,
        };


        //----

        protected Control control;
    }
}

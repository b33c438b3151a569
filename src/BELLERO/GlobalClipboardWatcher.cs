/*
 * Holds one process-wide ClipboardWatcher, created at type initialization and reached through Get.
 */
using System.Windows.Forms;

namespace BELLERO
{
    public class GlobalClipboardWatcher
    {
        public static ClipboardWatcher singleton = new ClipboardWatcher();
        public static ClipboardWatcher Get { get { return singleton; } }
    }
}

/*
 * Orders ItemIDLists through a shell folder's CompareIDs. Null lists sort first, and two nulls
 * compare equal. The dispose flag decides whether this comparer owns the folder and disposes it.
 */
namespace BELLERO
{
    using System.Collections.Generic;


    public class ItemIDListComparer : IComparer<ItemIDList> , System.IDisposable
    {
        public ItemIDListComparer(ShellFolder shellFolder, bool dispose)
        {
            this.shellFolder = shellFolder;
            this.dispose = dispose;
        }


        public void Dispose()
        {
            if (dispose && shellFolder != null) {
                shellFolder.Dispose();
            }
        }


        public int Compare(ItemIDList idl1, ItemIDList idl2)
        {
            if (idl1 == null) {
                if (idl2 != null)
                    return -1;
                else
                    return 0;
            }

            if (idl2 == null)
                return 1;

            // Both lists are pinned so their Ptr addresses stay valid during CompareIDs. The
            // finally block unpins them even if the comparison throws.
            idl1.Pin();
            idl2.Pin();

            try {
                return shellFolder.CompareIDs(idl1.Ptr, idl2.Ptr);
            }
            finally {
                idl1.Unpin();
                idl2.Unpin();
            }
        }


        private bool dispose;
        private ShellFolder shellFolder;
    }
}

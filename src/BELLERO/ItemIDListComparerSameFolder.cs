/*
 * Compares ItemIDLists by only the last ID of each, using the given folder's CompareIDs, so the
 * items are treated as children of that folder. Dispose always disposes the folder, so the
 * comparer owns it.
 */
namespace BELLERO
{
    using System.Collections.Generic;


    public class ItemIDListComparerSameFolder : IComparer<ItemIDList> , System.IDisposable
    {
        public ItemIDListComparerSameFolder(ShellFolder shellFolder)
        {
            this.shellFolder = shellFolder;
        }

        public void Dispose()
        {
            shellFolder.Dispose();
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

            idl1.Pin();
            idl2.Pin();

            try {
                // FindLastID is called on pinned pointers, since both lists stay pinned until the
                // finally block.
                return shellFolder.CompareIDs(ItemIDList.FindLastID(idl1.Ptr), ItemIDList.FindLastID(idl2.Ptr));
            }
            finally {
                idl1.Unpin();
                idl2.Unpin();
            }
        }


        private ShellFolder shellFolder;
    }
}

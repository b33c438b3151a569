/*
 * Background task that enumerates the children of the folder given by Idl, hidden ones included,
 * into Items as ShellItem objects. It can cache selected attribute flags on each item and sort the
 * result with a ShellItemComparer bound to the same folder. ExecImpl builds a new Items list on
 * each run and returns false as soon as terminated is seen, leaving the list partly filled.
 */
namespace BELLERO {
using System;
using System.Collections.Generic;


using Ionic.Zip;


public class ShellItemListTask : ListTask
{
    public ItemIDList Idl;
    public List<ShellItem> Items;
    
    public SHCONTF EnumFlags = (SHCONTF.FOLDERS | SHCONTF.NONFOLDERS
                                                | SHCONTF.INCLUDEHIDDEN);
    public SFGAO CacheFlags = (SFGAO.HIDDEN | SFGAO.FILESYSANCESTOR
                                            | SFGAO.FILESYSTEM);
    public bool Sort = true;
    
    
    public ShellItemListTask() {
    }

    public override bool ExecImpl()
    {
        Items = new List<ShellItem>();
        Err = null;

        using (ShellFolder SF = ShellFolder.FromIDList(Idl)) {
            using (EnumIDList enumerator
                                   = SF.EnumObjects(IntPtr.Zero,
                                                    EnumFlags)) {
                while (true) {
                    // Cancellation is checked before each child, so a long enumeration can stop
                    // between items.
                    if (terminated) {
                        return false;
                    }
                    
                    ShellItem item = new ShellItem(Idl, enumerator.Next());
                    // A ShellItem whose Idl is null marks the end of the enumeration.
                    if (item.Idl == null) {
                        break;
                    }
                    // Setting CacheFlags to 0 skips the attribute query for each item.
                    if (CacheFlags != 0) {
                        SFGAO flags = CacheFlags;
                        // flags goes in as the requested mask and comes back with the bits the
                        // folder reports; SetFlags receives both.
                        SF.GetAttributesOf(item.Idl, ref flags);
                        item.SetFlags(CacheFlags, flags);
                    }
                    Items.Add(item);
                }

                // The sort runs only after the full list is built and does not check terminated.
                if (Sort) {
                    ShellItemComparer compar = new ShellItemComparer(SF,
                                                                     false);
                    Items.Sort(compar);
                }
            }
        }
        
        return true;
    }
    
    public override int Count
    {
        get {
            // Before the first run Items is null, so Count reports 0.
            if (Items == null) { return 0; }
            else { return Items.Count; }
        }
    }

}


}

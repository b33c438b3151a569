/*
 * Background task that enumerates the folder in Idl, hidden items included, and splits its
 * children into files and folders through a replaceable Check callback. The default check decides
 * by shell attributes: file-system ancestors are folders, other file-system items are files, and
 * all others are skipped. ExecImpl builds both lists anew on each run, returns false when
 * terminated is set, and can sort each list with an ItemIDListComparer. DummyExec makes empty
 * lists and marks the task complete without enumerating.
 */
namespace BELLERO {

using System;
using System.Collections.Generic;
using System.Diagnostics;


public class ShellListTask : Task, IShellListTask
{
    /// <summary>
    /// Classifies one child as a file, a folder or a non-target; the shell folder is passed in so
    /// the callback can ask for attributes of the child ID list.
    /// </summary>
    public delegate SLT_CHECK CheckHandler(ShellFolder shellFolder,
                                           ItemIDList idl);
    public CheckHandler Check;
    

    protected ItemIDList idl;
    public List<ItemIDList> files, folders;

    public bool Sort = true;
    
    
    public ShellListTask() {
        // CheckDefault is used unless a caller replaces Check before running the task.
        Check = new CheckHandler(CheckDefault);
    }


    public ItemIDList Idl
    {
        get {
            return idl;
        }
        set {
            idl = value;
        }
    }

    /// <summary>
    /// Reading this before ExecImpl or DummyExec has created the lists throws a
    /// NullReferenceException.
    /// </summary>
    public int Count
    {
        get {
            return (files.Count + folders.Count);
        }
    }


    public static SLT_CHECK CheckDefault(ShellFolder shellFolder,
                                         ItemIDList idl)
    {
        // Three attributes are requested in one call, and the result is tested below in order.
        SFGAO fs = (SFGAO.HIDDEN | SFGAO.FILESYSANCESTOR | SFGAO.FILESYSTEM);
        shellFolder.GetAttributesOf(idl, ref fs);
        
        // Tested first, so an item with both FILESYSANCESTOR and FILESYSTEM counts as a folder.
        if ((fs & SFGAO.FILESYSANCESTOR) != 0) {
            return SLT_CHECK.FOLDER;
        }
        
        // An item with neither bit goes into neither list.
        if ((fs & SFGAO.FILESYSTEM) == 0) {
            return SLT_CHECK.NON_TARGET;
        }
        
        return SLT_CHECK.FILE;
    }

    /// <summary>
    /// Leaves the same state as a real run but with empty lists, so Count reads 0 and the task
    /// reads as complete.
    /// </summary>
    public void DummyExec()
    {
        try {
            files = new List<ItemIDList>();
            folders = new List<ItemIDList>();
            Err = null;
            isCompleted = true;
        } catch (Exception e) {
            Err = e;
            isCompleted = true;
        }
    }
    
    public override bool ExecImpl()
    {
        files = new List<ItemIDList>();
        folders = new List<ItemIDList>();
        Err = null;

        SHCONTF flags = (SHCONTF.FOLDERS | SHCONTF.NONFOLDERS
                                         | SHCONTF.INCLUDEHIDDEN);

        GlobalWatch.ElapsedMs();
        
        using (ShellFolder shellFolders = ShellFolder.FromIDList(idl)) {
            using (EnumIDList enumerator
                                    = shellFolders.EnumObjects(
                                            IntPtr.Zero, flags)) {
                while (true) {
                    if (terminated) {
                        return false;
                    }
                    
                    // A null child from Next marks the end of the enumeration.
                    ItemIDList child = enumerator.Next();

                    if (child == null) {
                        break;
                    }

                    // Any exception from Check leaves the child as NON_TARGET, so a single failing
                    // item is skipped and the listing goes on.
                    SLT_CHECK type = SLT_CHECK.NON_TARGET;
                    try {
                        type = Check(shellFolders, child);
                    }
                    catch {
                    }
                    
                    switch (type) {
                    case SLT_CHECK.NON_TARGET:
                        continue;
                    case SLT_CHECK.FILE:
                        files.Add(child);
                        continue;
                    case SLT_CHECK.FOLDER:
                        folders.Add(child);
                        continue;
                    }
                }

                // One comparer bound to the enumerated folder sorts both lists; terminated is
                // checked again between the two sorts, so a cancel need not wait for the second
                // sort.
                if (Sort) {
                    ItemIDListComparer compar
                        = new ItemIDListComparer(shellFolders, false);
                    files.Sort(compar);

                    if (terminated) {
                        return false;
                    }
                    
                    folders.Sort(compar);
                }
                
                return true;
            }
        }
    }
    
    /// <summary>
    /// Calls to this are removed unless FREEZE_LOG is defined. It logs the milliseconds since prev
    /// with the text and the folder's parsing name, then moves prev forward.
    /// </summary>
    [Conditional("FREEZE_LOG")]
    private void FreezeLog(string text, ref long prev)
    {
        long now = GlobalWatch.ElapsedMs();
        Log.Puts((now - prev) + ", " + text + ", " + idl.GetDisplayName(
                                                    SHGDN.FORPARSING));
        prev = now;
    }

    /// <summary>
    /// The same timing log, but it names a child of sf by its parsing name instead of the folder.
    /// </summary>
    [Conditional("FREEZE_LOG")]
    private void FreezeLog(string text, ShellFolder sf, ItemIDList child,
                           ref long prev)
    {
        long now = GlobalWatch.ElapsedMs();
        string childName = sf.GetDisplayNameOf(child, SHGDN.FORPARSING);
        Log.Puts((now - prev) + ", " + text + ", " + childName);
        prev = now;
    }
}


}

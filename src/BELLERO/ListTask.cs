/*
 * Abstract base for listing tasks that carry a Path and a Count. Its folder test accepts a
 * directory only when it is neither System nor Hidden.
 */
namespace BELLERO {
using System.IO;


public abstract class ListTask : Task
{
    public string Path;

    public abstract int Count { get; }

    public virtual bool IsTargetFolder(string path, FileAttributes attr)
    {
        if (((attr & FileAttributes.System) != 0) ||
            ((attr & FileAttributes.Hidden) != 0)) {
            return false;
        }

        return ((attr & FileAttributes.Directory) != 0);
    }
}


}

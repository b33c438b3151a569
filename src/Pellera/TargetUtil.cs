/*
 * Tests a target's name against a regex, using the archive entry path if there is one and
 * otherwise the shell item name; a target with neither never matches.
 */
using System.Text.RegularExpressions;
using BELLERO;
using BELLERO.Archive;
namespace Pellera {
static class TargetUtil {
    public static bool IsMatch(Target t, Regex regex) {
        string str;
        if (t.ArchiveEntry != null) {
            str = t.ArchiveEntry.EntryPath;
        } else if (t.ShellItem != null) {
            str = t.ShellItem.Name;
        } else {
            return false;
        }
        return regex.IsMatch(str);
    }
}
}

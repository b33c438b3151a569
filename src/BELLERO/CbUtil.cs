/*
 * Adds an item to a WinForms ComboBox unless Items already contains an equal one.
 */
using System.Windows.Forms;

namespace BELLERO
{
    public static class CbUtil
    {
        public static void AddUnique(ComboBox cb, object item)
        {
            if (cb.Items.Contains(item))
                return;

            cb.Items.Add(item);
        }
    }
}

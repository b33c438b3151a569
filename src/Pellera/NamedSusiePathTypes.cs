/*
 * Supplies a shared list of named Susie path choices for a combo box and turns the selected choice
 * into a starting folder path.
 */
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    class NamedSusiePathTypes : NamedValues<NamedValue<SusiePathType>, SusiePathType>
    {
        private static NamedSusiePathTypes singleton = new NamedSusiePathTypes();
        public static NamedSusiePathTypes Get { get { return singleton; } }

        public NamedSusiePathTypes() {
            Push( Properties.Resources.StringSusieFromProgramFolder, SusiePathType.ProgramFolder );
        }
        public string CalcInitialPath( ComboBox cb ) {
            int index = cb.SelectedIndex;
            // With no list item selected the index is negative, so the text typed into the combo
            // box is returned as the path.
            if (index < 0 || index >= Count) return cb.Text;

            return CalcInitialPath( this[index].Value );
        }
        public static string CalcInitialPath( SusiePathType type ) {
            switch (type) {
                case SusiePathType.ProgramFolder: return AppInfo.ProgramFolderPath;
            }
            return AppInfo.ProgramFolderPath;
        }
    }
}

/*
 * Records a navigation point (path, entry path, selected side view and a layout snapshot) taken
 * from the main view, and replays it into a DocChangeEventArgs. FromNow captures the current state
 * and CopyTo hands it to a document change. Equality and hashing use path, entry path and side
 * view but ignore the layout setting, so two captures of the same place with different layouts
 * count as equal.
 */
using System;
using BELLERO;
using BELLERO.Archive;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Pellera
{
    class NaviItem : ArchivePath
    {
        public ViewMainLayoutSetting LayoutSetting;
        public SideView SideView = SideView.Undefined;
        public NaviItem( string path, string entryPath ) : base( path, entryPath ) {
        }
        public void CopyTo( DocChangeEventArgs e ) {
            e.Path = Path;
            e.EntryPath = EntryPath;
            e.SideView = SideView;
            e.LayoutSetting = LayoutSetting;
        }
        /// <summary>
        /// The entry path is discarded; only the outer path is returned.
        /// </summary>
        public static string PathNow() {
            string entryPath;
            return FormMain.Get.MainView.GetPathForRestore( out entryPath );
        }
        public static NaviItem FromNow() {
            ViewMain main = FormMain.Get.MainView;
            SideView sideView = main.SidePanel.SelectedView;
            string entryPath;
            string path = main.GetPathForRestore( out entryPath );
            NaviItem item = new NaviItem( path, entryPath );
            item.SideView = sideView;
            item.LayoutSetting = new ViewMainLayoutSetting();
            main.StoreSetting( item.LayoutSetting );
            return item;
        }

        public override bool Equals( Object o ) {
            if (!(o is NaviItem)) return false;
            return this == (NaviItem)o;
        }
        public override int GetHashCode() {
            return ToString().GetHashCode();
        }
        public static bool operator ==( NaviItem a, NaviItem b ) {
            if (Object.ReferenceEquals( a, b )) return true;

            if (((object)a == null) || ((object)b == null)) return false;

            // A NaviItem never equals a plain ArchivePath through Equals, but comparing two
            // NaviItems held in ArchivePath-typed variables picks the base operator, which ignores
            // SideView.
            return a.Path == b.Path &&
                a.EntryPath == b.EntryPath &&
                a.SideView == b.SideView;
        }
        public static bool operator !=( NaviItem a, NaviItem b ) {
            return !(a == b);
        }
        public override string ToString() {
            return Path + ":" + EntryPath + ":" + SideView;
        }
    }
}

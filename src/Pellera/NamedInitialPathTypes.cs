/*
 * Holds a single shared table that pairs localized display names with InitialPathType values. The
 * table is built once by the static field initializer and reached through Get, and the constructor
 * pushes MyPictures first, then Restore.
 */
namespace Pellera
{
    //==========================================================================
    class NamedInitialPathTypes : BELLERO.NamedValues<BELLERO.NamedValue<InitialPathType>, InitialPathType>
    {
        //======================================================================
        static NamedInitialPathTypes singleton = new NamedInitialPathTypes();
        public static NamedInitialPathTypes Get
        {
            get { return singleton; }
        }

        //======================================================================
        public NamedInitialPathTypes() : base()
        {
            Push(Properties.Resources.StringOpenMyPictures, InitialPathType.MyPictures);
            Push(Properties.Resources.StringOpenRestore   , InitialPathType.Restore   );
        }
    };
}

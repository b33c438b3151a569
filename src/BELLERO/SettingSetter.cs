/*
 * Declares an abstract base that takes a settings object plus three parameterless update
 * operations.
 */
namespace BELLERO
{
    public abstract class SettingSetter
    {
        public abstract void SetSettings( object settings );
        public abstract void UpdateCtrl();
        public abstract void UpdateEnableCtrl();
        public abstract void UpdateData();
    }
}

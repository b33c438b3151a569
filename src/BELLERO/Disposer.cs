/*
 * Runs the init handler at construction and the disp handler on Dispose, so a using block brackets
 * a pair of actions with the same event args.
 */
namespace BELLERO
{
    using System;
    using System.Windows.Forms;


    public class Disposer : IDisposable
    {
        public Disposer(EventHandler init, EventHandler disp, EventArgs args)
        {
            init(this, args);
            this.disp = disp;
            this.args = args;
        }

        public void Dispose()
        {
            // Clearing disp after the first call makes later Dispose calls do nothing.
            if (disp == null)
                return;
            disp(this, args);
            disp = null;
            args = null;
        }


    //----

        private EventHandler disp;
        private EventArgs args;
    }
}

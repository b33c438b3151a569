/*
 * Base task whose Exec runs ExecImpl and records completion. A false return leaves the task
 * incomplete so it can be run again. An exception is stored in Err and also counts as completion.
 * Terminate sets the TerminateSign.
 */
namespace BELLERO
{
    using System;
    using System.Windows.Forms;


    public class Task : ITask
    {
        // virtual
        public virtual void Terminate()
        {
            terminated.set();
        }

        // virtual
        public virtual void Exec()
        {
            // The flag is reset first, so a repeated Exec reports completion only for this run.
            isCompleted = false;

            try {
                if (ExecImpl())
                    isCompleted = true;
            }
            catch (Exception e) {
                Err = e;
                isCompleted = true;
            }
        }

        // virtual
        public virtual bool ExecImpl()
        {
            return true;
        }

        public bool IsCompleted
        {
            get { return isCompleted; }
        }

        public bool isCompleted;
        public Exception Err;
        protected TerminateSign terminated = new TerminateSign();
    }
}

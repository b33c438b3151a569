/*
 * Guarded add and remove helpers for WinForms control collections, plus an exception type that
 * carries the control involved. The Control overloads forward to the collection overloads through
 * parent.Controls, and each returns whether the collection was changed. ControlException.Throw
 * picks the exception type by whether a control was given.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
    public static class ControlUtil
    {
        /// <summary>
        /// Returns false and leaves the collection alone when target is not in it, so calling it
        /// twice is harmless.
        /// </summary>
        public static bool RemoveIf(Control.ControlCollection ctrls, Control target)
        {
            if (!ctrls.Contains(target))
                return false;
            ctrls.Remove(target);
            return true;
        }

        public static bool RemoveIf(Control parent, Control target)
        {
            return RemoveIf(parent.Controls, target);
        }

        /// <summary>
        /// Returns false without adding when target is already present, so repeated calls add a
        /// control only once.
        /// </summary>
        public static bool AddIf(Control.ControlCollection ctrls, Control target)
        {
            if (ctrls.Contains(target))
                return false;
            ctrls.Add(target);
            return true;
        }

        public static bool AddIf(Control parent, Control target)
        {
            return AddIf(parent.Controls, target);
        }
    }

    public class ControlException : Exception
    {
        public Control Control;

        public ControlException(Control control, string message) : base(message)
        {
            this.Control = control;
        }

        public ControlException(Control control, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Control = control;
        }

        /// <summary>
        /// With a null control this throws a plain Exception, so catch blocks written for
        /// ControlException will not see it.
        /// </summary>
        public static void Throw(Control control, string message)
        {
            if (control != null)
                throw new ControlException(control, message);
            else
                throw new Exception(message);
        }

        public static void Throw(Control control, string message, Exception innerException)
        {
            if (control != null)
                throw new ControlException(control, message, innerException);
            else
                throw new Exception(message, innerException);
        }
    }
}

/*
 * Wraps a volatile stop flag; its true and false operators let an instance be tested directly in
 * an if, and a null reference counts as not set.
 */
namespace BELLERO
{
	public class TerminateSign
	{
		/// <summary>
		/// volatile makes a set() on one thread visible to a test of the flag on another thread.
		/// </summary>
		protected volatile bool sign = false;

		public void set()
		{
			sign = true;
		}

		public void clear()
		{
			sign = false;
        }

        public static bool operator true( TerminateSign x )
        {
            return (((object)x == null) ? false : x.sign);
        }

        public static bool operator false( TerminateSign x )
        {
            return (((object)x == null) || !x.sign);
        }

        public static bool operator !( TerminateSign x )
        {
            return (((object)x == null) || !x.sign);
        }
	}
}

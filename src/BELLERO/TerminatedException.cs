/*
 * Exception whose message is always the StringErrTerminated resource text.
 */
using System;

namespace BELLERO {
	/// <summary>中断された例外</summary>
	public class TerminatedException : Exception {
		public TerminatedException()
			: base(Properties.Resources.StringErrTerminated) {
		}
	}
}

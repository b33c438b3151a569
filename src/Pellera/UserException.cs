using System;

#if TRIAL
using BELLERO.BrowserHelper;
#endif

namespace Pellera
{
	// User 例外
	class UserException : Exception
	{
		public UserException(string message)
			: base(message)
		{
		}
	}
}

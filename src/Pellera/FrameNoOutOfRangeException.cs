/*
 * Parameterless exception type that carries no message or data of its own.
 */
using System;

namespace Pellera
{
	class FrameNoOutOfRangeException : System.Exception
	{
		public FrameNoOutOfRangeException() : base()
		{
		}
	}
}

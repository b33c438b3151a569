/*
 * Selects a GDI object into a device context and, on Dispose or finalization, selects back the
 * object it replaced, so one instance tracks at most one selection at a time.
 */
using System;

namespace BELLERO
{
	public class ObjectSelector : IDisposable
	{
		~ObjectSelector()
		{
			Dispose();
		}

		public void Dispose()
		{
			if ( oldObj == IntPtr.Zero )
				return;

			WinGdi.SelectObject( dc, oldObj );
			dc = oldObj = IntPtr.Zero;
		}

		public void SelectObject( IntPtr dc, IntPtr obj )
		{
			Dispose();

			oldObj = WinGdi.SelectObject( dc, obj );
			if ( oldObj == IntPtr.Zero )
				WinError.ThrowWin32Exception();

			this.dc = dc;
		}

		protected IntPtr dc = IntPtr.Zero;
		protected IntPtr oldObj = IntPtr.Zero;
	}
}

namespace BELLERO {
	using System.Windows.Forms;

	/// <summary>
	/// These are the signed int forms of COM error codes.
	/// </summary>
	public class HResult {
		public const int E_INVALIDARG = -2147024809; //BAD PARAMETER
		public const int E_NOTIMPL = -2147467263;    //UNDEFINED METHOD

		// S_OK = 0
		// copied from winerror.h
	}
}

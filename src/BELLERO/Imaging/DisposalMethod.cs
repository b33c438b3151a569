/*
 * Frame disposal modes for animated images; zero, the default, is Undefined.
 */
namespace BELLERO.Imaging
{
	public enum DisposalMethod
	{
		Undefined = 0,
		None = 1,
		Background = 2,
		Previous = 3,
		NonCompose = 4
	}
}

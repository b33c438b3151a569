/*
 * Declares the handler signature for events that carry HandleEventArgs.
 */
namespace BELLERO {
	public delegate void HandleEventHandler(object sender, HandleEventArgs e);
}

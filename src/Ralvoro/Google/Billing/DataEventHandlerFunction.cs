/*
 * Handler type for listeners that receive the dispatched CEvent.
 */
namespace Ralvoro.Google.Billing
{
	public delegate void DataEventHandlerFunction(CEvent e);
}

/*
 * Fallback blotter item that holds only the raw protocol event type number.
 */
namespace Mobile.Domain.Blotter.Events
{
	public interface IUnknownBlotterItem: IBlotterItem
	{
		int ProtocolEventType { get; }
	}
}

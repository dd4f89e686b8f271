/*
 * Blotter item for a closed position; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IPositionClosedBlotterItem: IBlotterItem
	{
		IPositionClosedEventInfo EventInfo { get; }
	}
}

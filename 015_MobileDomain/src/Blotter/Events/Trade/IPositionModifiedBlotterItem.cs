/*
 * Blotter item for a modified position; details are in EventInfo.
 */
namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IPositionModifiedBlotterItem: IBlotterItem
	{
		IPositionModifiedEventInfo EventInfo { get; }
	}
}

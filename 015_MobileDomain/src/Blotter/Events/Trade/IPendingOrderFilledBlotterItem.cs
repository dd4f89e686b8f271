using Common.Domain;
using Common.Domain.Symbols;

namespace Mobile.Domain.Blotter.Events.Trade
{
	/// <summary>
	/// Blotter item for a filled pending order; details are in EventInfo.
	/// </summary>
	public interface IPendingOrderFilledBlotterItem: IBlotterItem
	{
		IPendingOrderFilledEventInfo EventInfo { get; }
	}
}

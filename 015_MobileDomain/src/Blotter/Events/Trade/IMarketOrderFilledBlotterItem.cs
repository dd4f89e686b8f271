/*
 * Blotter item for a filled market order; details are in EventInfo.
 */
using Common.Domain;
using Common.Domain.Symbols;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IMarketOrderFilledBlotterItem: IBlotterItem
	{
		IMarketOrderFilledEventInfo EventInfo { get; }
	}
}

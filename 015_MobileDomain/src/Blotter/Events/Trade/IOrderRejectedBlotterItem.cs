using Common.Domain;
using Common.Domain.Symbols;

namespace Mobile.Domain.Blotter.Events.Trade
{
	/// <summary>
	/// Blotter item for a rejected order; details are in EventInfo.
	/// </summary>
	public interface IOrderRejectedBlotterItem: IBlotterItem
	{
		IOrderRejectedEventInfo EventInfo { get; }
	}
}

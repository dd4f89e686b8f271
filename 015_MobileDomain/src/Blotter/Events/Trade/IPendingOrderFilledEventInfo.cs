/*
 * Details of a filled pending order, carrying both the order id and the position id. It also has
 * the symbol, side, order type, optional take profit and stop loss, size with units, order price
 * and account credentials.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Trade;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IPendingOrderFilledEventInfo
	{
		string SymbolName { get; }
		
		TradeSide TradeSide { get; }
		
		OrderType OrderType { get; }
		
		double? TakeProfit { get; }
		
		double? StopLoss { get; }
		
		long OrderId { get; }
		
		long PositionId { get; }
		
		IBlotterSize Size { get; }
		
		string MeasurementUnits { get; }
		
		double OrderPrice { get; }
		
		ITraderCredentials TraderCredentials { get; }
	}
}

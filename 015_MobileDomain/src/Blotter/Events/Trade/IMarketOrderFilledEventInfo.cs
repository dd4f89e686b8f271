/*
 * Details of a filled market order: symbol, side, optional take profit and stop loss, position id,
 * size with measurement units, position price and the account's credentials.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IMarketOrderFilledEventInfo
	{
		string SymbolName { get; }
		
		TradeSide TradeSide { get; }
		
		double? TakeProfit { get; }
		
		double? StopLoss { get; }
		
		long PositionId { get; }
		
		IBlotterSize Size { get; }

		string MeasurementUnits { get; }

		double PositionPrice { get; }
		
		ITraderCredentials TraderCredentials { get; }
	}
}

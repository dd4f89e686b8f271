/*
 * Details of a closed position: close type, deal type and id, execution price and net profit. It
 * also has the symbol, side, optional take profit and stop loss, position id, size with units and
 * account credentials.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IPositionClosedEventInfo
	{
		PositionClosedType PositionClosedType { get; }
		
		double ExecutionPrice { get; }
		
		DealType DealType { get; }
		
		long DealId { get; }

		decimal NetProfit { get; }
		
		string SymbolName { get; }
		
		TradeSide TradeSide { get; }
		
		double? TakeProfit { get; }
		
		double? StopLoss { get; }
		
		long PositionId { get; }
		
		IBlotterSize Size { get; }
		
		ITraderCredentials TraderCredentials { get; }
		
		string MeasurementUnits { get; }
	}
}

/*
 * Describes one blotter event about a modified position: what kind of change it was, the symbol,
 * trade side, optional take-profit and stop-loss levels, position id, size and trader credentials.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IPositionModifiedEventInfo
	{
		PositionModifiedType PositionModifiedType { get; }

		string SymbolName { get; }

		TradeSide TradeSide { get; }

		double? TakeProfit { get; }

		double? StopLoss { get; }

		long PositionId { get; }

		IBlotterSize Size { get; }

		ITraderCredentials TraderCredentials { get; }
	}
}

/*
 * Immutable details of a position change: modification type, size, symbol, side, optional take
 * profit and stop loss, position id and credentials. Unlike the fill and close infos, it has no
 * price or measurement units.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PositionModifiedEventInfo : IPositionModifiedEventInfo
	{
		public PositionModifiedEventInfo(PositionModifiedType positionModifiedType, IBlotterSize size, string symbolName, TradeSide tradeSide, double? takeProfit,
			double? stopLoss, long positionId, ITraderCredentials traderCredentials)
		{
			PositionModifiedType = positionModifiedType;
			Size = size;
			SymbolName = symbolName;
			TradeSide = tradeSide;
			TakeProfit = takeProfit;
			StopLoss = stopLoss;
			PositionId = positionId;
			TraderCredentials = traderCredentials;
		}

		public string SymbolName { get; }
		public TradeSide TradeSide { get; }
		public double? TakeProfit { get; }
		public double? StopLoss { get; }
		public long PositionId { get; }
		public IBlotterSize Size { get; }
		public ITraderCredentials TraderCredentials { get; }
		public PositionModifiedType PositionModifiedType { get; }
	}
}

/*
 * Immutable details of a market order fill, with each constructor argument copied unchecked into a
 * get-only property. Take profit and stop loss are nullable, so a fill may carry neither. The
 * position id and price are non-nullable.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class MarketOrderFilledEventInfo : IMarketOrderFilledEventInfo
	{
		public MarketOrderFilledEventInfo(IBlotterSize size, string symbolName, TradeSide tradeSide, double? takeProfit, double? stopLoss,
			long positionId, string measurementUnits, double positionPrice, ITraderCredentials traderCredentials)
		{
			TraderCredentials = traderCredentials;
			SymbolName = symbolName;
			TradeSide = tradeSide;
			TakeProfit = takeProfit;
			StopLoss = stopLoss;
			PositionId = positionId;
			MeasurementUnits = measurementUnits;
			PositionPrice = positionPrice;
			Size = size;
		}

		public string SymbolName { get; }
		public TradeSide TradeSide { get; }
		public double? TakeProfit { get; }
		public double? StopLoss { get; }
		public long PositionId { get; }
		/// <summary>
		/// Typed as the IBlotterSize abstraction, so it may be a stake-based
		/// SpreadBettingBlotterSize or any other implementation.
		/// </summary>
		public IBlotterSize Size { get; }
		public string MeasurementUnits { get; }
		public double PositionPrice { get; }
		public ITraderCredentials TraderCredentials { get; }
	}
}

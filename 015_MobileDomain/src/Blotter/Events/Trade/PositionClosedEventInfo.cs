/*
 * Immutable details of a position close. It holds the close type, the deal type and id, the
 * execution price, net profit and units, together with the shared symbol, side, size, optional
 * take profit and stop loss, position id and credentials. All are copied unchecked from the
 * constructor.
 */
using Common.Domain;
using Common.Domain.Account;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PositionClosedEventInfo : IPositionClosedEventInfo
	{
		public PositionClosedEventInfo(PositionClosedType positionClosedType, double executionPrice, DealType dealType, long dealId, IBlotterSize size, string symbolName, TradeSide tradeSide,
			double? takeProfit, double? stopLoss, long positionId, decimal netProfit, string measurementUnits, ITraderCredentials traderCredentials)
		{
			PositionClosedType = positionClosedType;
			ExecutionPrice = executionPrice;
			DealType = dealType;
			DealId = dealId;
			NetProfit = netProfit;
			MeasurementUnits = measurementUnits;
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
		public string MeasurementUnits { get; }
		public PositionClosedType PositionClosedType { get; }
		public double ExecutionPrice { get; }
		public DealType DealType { get; }
		/// <summary>
		/// Stored next to PositionId; this class does not check how the two ids relate.
		/// </summary>
		public long DealId { get; }
		/// <summary>
		/// Decimal, while ExecutionPrice is double; no conversion between them happens here.
		/// </summary>
		public decimal NetProfit { get; }
	}
}

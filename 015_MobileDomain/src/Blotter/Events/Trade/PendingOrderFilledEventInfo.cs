/*
 * Immutable details of a pending order fill. Each constructor argument is copied unchecked into a
 * get-only property. Take profit and stop loss are nullable, and the order price is a non-nullable
 * double.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Trade;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class PendingOrderFilledEventInfo : IPendingOrderFilledEventInfo
	{
		public PendingOrderFilledEventInfo(IBlotterSize size, string symbolName, TradeSide tradeSide, OrderType orderType, double? takeProfit,
			double? stopLoss, long orderId, long positionId, string measurementUnits, double orderPrice, ITraderCredentials traderCredentials)
		{
			Size = size;
			TraderCredentials = traderCredentials;
			SymbolName = symbolName;
			TradeSide = tradeSide;
			OrderType = orderType;
			TakeProfit = takeProfit;
			StopLoss = stopLoss;
			OrderId = orderId;
			PositionId = positionId;
			MeasurementUnits = measurementUnits;
			OrderPrice = orderPrice;
		}

		public string SymbolName { get; }
		public TradeSide TradeSide { get; }
		public OrderType OrderType { get; }
		public double? TakeProfit { get; }
		public double? StopLoss { get; }
		/// <summary>
		/// Both the order id and the position id are kept, so one entry links the filled order to a
		/// position.
		/// </summary>
		public long OrderId { get; }
		public long PositionId { get; }
		public IBlotterSize Size { get; }
		public string MeasurementUnits { get; }
		public double OrderPrice { get; }
		public ITraderCredentials TraderCredentials { get; }
	}
}

/*
 * Immutable details of a rejected order: symbol, side, order type, optional take profit and stop
 * loss, order id, price, reject reason and credentials. Each is copied unchecked from the
 * constructor into a get-only property.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Trade;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public class OrderRejectedEventInfo : IOrderRejectedEventInfo
	{
		public OrderRejectedEventInfo(IBlotterSize size, decimal lotSize, string symbolName, TradeSide tradeSide, OrderType orderType, double? takeProfit,
			double? stopLoss, long orderId, decimal price, string rejectReason, ITraderCredentials traderCredentials)
		{
			TraderCredentials = traderCredentials;
			SymbolName = symbolName;
			OrderType = orderType;
			TakeProfit = takeProfit;
			StopLoss = stopLoss;
			OrderId = orderId;
			Size = size;
			Price = price;
			RejectReason = rejectReason;
			TradeSide = tradeSide;
			LotSize = lotSize;
		}

		public ITraderCredentials TraderCredentials { get; }
		public string SymbolName { get; }
		public OrderType OrderType { get; }
		public double? TakeProfit { get; }
		public double? StopLoss { get; }
		public long OrderId { get; }
		public IBlotterSize Size { get; }
		/// <summary>
		/// Decimal here, while the fill and close infos store their prices as double.
		/// </summary>
		public decimal Price { get; }
		public string RejectReason { get; }
		public TradeSide TradeSide { get; }

		/// <summary>
		/// Set from its own argument, separately from Size; the two are not related in this class.
		/// </summary>
		public decimal LotSize { get; }
	}
}

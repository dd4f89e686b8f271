/*
 * Details of a rejected order: symbol, side, order type, optional take profit and stop loss, order
 * id, size, lot size, price, reject reason and account credentials; the price here is decimal, not
 * double.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Trade;

namespace Mobile.Domain.Blotter.Events.Trade
{
	public interface IOrderRejectedEventInfo
	{
		string SymbolName { get; }
		
		TradeSide TradeSide { get; }
		
		OrderType OrderType { get; }
		
		double? TakeProfit { get; }
		
		double? StopLoss { get; }
		
		long OrderId { get; }
		
		IBlotterSize Size { get; }
		
		decimal Price { get; }
		
		string RejectReason { get; }
		
		ITraderCredentials TraderCredentials { get; }
		
		decimal LotSize { get; }
	}
}

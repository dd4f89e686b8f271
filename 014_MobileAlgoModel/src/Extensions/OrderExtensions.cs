/*
 * Turns a domain pending order into the PendingOrderData message, converting decimal amounts to
 * double and mapping the trade command to both an order kind and a side. Nullable prices, pip
 * distances and trigger methods stay null when unset. Both command mappings throw
 * ArgumentOutOfRangeException for any command they don't list.
 */
using System;
using dorlaTor.API;
using Common.Domain.Legacy;
using Common.Domain.Trading.Orders;
using Mobile.CrossDomain.Messages.ToSmallDomain.PendingOrders;

namespace Mobile.AlgoModel.Extensions
{
	public static class OrderExtensions
	{
		/// <summary>
		/// Copies an order into the message form, converting decimals to doubles and domain enums
		/// to dorlaTor enums.
		/// </summary>
		public static PendingOrderData ToPendingOrderData(this IOrder pendingOrder)
		{
			double? stopLoss = (double?) pendingOrder.StopLoss;
			double? takeProfit = (double?) pendingOrder.TakeProfit;

			DateTime? expiryTime = pendingOrder.ExpireDate;

			PendingOrderType pendingOrderType = GetPendingOrderType(pendingOrder.TradeCommand);
			double targetPrice = (double) pendingOrder.EntryPrice;
			double quantityLots = (double) pendingOrder.CurrentSize.Volume;
			// The explicit decimal to long conversion drops any fraction of the lot size and
			// throws OverflowException if the value doesn't fit.
			long symbolLotSize = (long) pendingOrder.SymbolModel.LotSize;
			long id = pendingOrder.Id;
			TradeType tradeType = GetTradeType(pendingOrder.TradeCommand);

			string symbol = pendingOrder.SymbolModel.Name;
			string label = pendingOrder.Label;
			string comment = pendingOrder.Comment;

			// The stop-loss and take-profit distances in pips go into the constructor's
			// trailing-distance parameters, changed only by the conversion to double.
			double? stopLossInPipsTrailingStopLossDistance = (double?) pendingOrder.StopLossInPips;
			double? takeProfitInPipsTrailingStopLossDistance = (double?) pendingOrder.TakeProfitInPips;

			bool hasTrailingStop = pendingOrder.IsStopLossTrailing;

			StopTriggerMethod? stopLossTriggerMethod = pendingOrder.StopLossTriggerMethod.ToDorlaTorStopTriggerMethod();
			StopTriggerMethod? stopTriggerMethod = pendingOrder.StopTriggerMethod.ToDorlaTorStopTriggerMethod();
			double? slippageInPips = (double?) pendingOrder.SlippageInPips;

			return new PendingOrderData(
				id,
				pendingOrderType,
				targetPrice,
				quantityLots,
				symbolLotSize,
				tradeType,
				symbol,
				stopLoss,
				takeProfit,
				stopLossInPipsTrailingStopLossDistance,
				takeProfitInPipsTrailingStopLossDistance,
				hasTrailingStop,
				expiryTime,
				label,
				comment,
				stopLossTriggerMethod,
				stopTriggerMethod,
				slippageInPips);
		}

		/// <summary>
		/// Buy and Sell become MarketRange; the StopOrLimit commands, which GetTradeType accepts,
		/// are not listed here and throw.
		/// </summary>
		private static PendingOrderType GetPendingOrderType(TradeCommand tradeCommand)
		{
			switch (tradeCommand)
			{
				case TradeCommand.BuyLimit:
				case TradeCommand.SellLimit:
					return PendingOrderType.Limit;
				case TradeCommand.BuyStop:
				case TradeCommand.SellStop:
					return PendingOrderType.Stop;
				case TradeCommand.BuyStopLimit:
				case TradeCommand.SellStopLimit:
					return PendingOrderType.StopLimit;
				case TradeCommand.Buy:
				case TradeCommand.Sell:
					return PendingOrderType.MarketRange;
				default:
					throw new ArgumentOutOfRangeException(nameof(tradeCommand));
			}
		}

		/// <summary>
		/// Only the side is taken from the command, so every Buy variant gives Buy and every Sell
		/// variant gives Sell.
		/// </summary>
		private static TradeType GetTradeType(TradeCommand tradeCommand)
		{
			switch (tradeCommand)
			{
				case TradeCommand.BuyLimit:
				case TradeCommand.Buy:
				case TradeCommand.BuyStop:
				case TradeCommand.BuyStopLimit:
				case TradeCommand.BuyStopOrLimit:
					return TradeType.Buy;
				case TradeCommand.SellLimit:
				case TradeCommand.Sell:
				case TradeCommand.SellStop:
				case TradeCommand.SellStopLimit:
				case TradeCommand.SellStopOrLimit:
					return TradeType.Sell;
				default:
					throw new ArgumentOutOfRangeException(nameof(tradeCommand));
			}
		}
	}
}

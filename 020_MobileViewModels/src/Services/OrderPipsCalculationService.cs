/*
 * Gives an order's take-profit or stop-loss distance in pips. It prefers the pips value already
 * stored on the order and otherwise derives one from the absolute price through
 * IPipsCalculationService. Both public methods feed the same helper.
 */
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services
{
	[Export(InstanceKind.Single, typeof(IOrderPipsCalculationService))]
	public class OrderPipsCalculationService : IOrderPipsCalculationService
	{
		private readonly IPipsCalculationService _pipsCalculationService;

		public OrderPipsCalculationService(IPipsCalculationService pipsCalculationService)
		{
			_pipsCalculationService = pipsCalculationService;
		}

		public decimal? GetTakeProfitProtectionInPips(IOrder order)
		{
			var takeProfitAbsolute = order.TakeProfit;
			var takeProfitInPips = order.TakeProfitInPips;

			return GetProtection(
				order,
				takeProfitInPips,
				takeProfitAbsolute);
		}

		public decimal? GetStopLossProtectionInPips(IOrder order)
		{
			var stopLossAbsolute = order.StopLoss;
			var stopLossInPips = order.StopLossInPips;

			return GetProtection(
				order,
				stopLossInPips,
				stopLossAbsolute);
		}

		private decimal? GetProtection(
			IOrder pendingOrder,
			decimal? protectionInPips,
			decimal? absoluteProtection)
		{
			// A stored pips value wins even when an absolute price is also present.
			if (protectionInPips != null)
			{
				return protectionInPips;
			}
			if (absoluteProtection != null)
			{
				// Passes the direction as a buy flag, together with the entry price, the target
				// price and the symbol's pip size.
				return _pipsCalculationService.CalculateProfitInPips(
					pendingOrder.TradeSide == Common.Domain.TradeSide.Buy,
					pendingOrder.EntryPrice,
					absoluteProtection.Value,
					pendingOrder.SymbolModel.DigitsInfo.PipSize
				);
			}

			// Null when the order has neither form of protection set.
			return null;
		}
	}
}

/*
 * Represents the take-profit on a pending order. Both commands resend the order's entry price,
 * size, expiry, trigger method and slippage unchanged, with the stop-loss rebuilt from the order's
 * current values. Removal passes null for the take-profit. Modification casts the double price to
 * decimal? and builds a new take-profit from it. Unlike the stop-loss variant, it has no state
 * source, so it stays removable by the base default.
 */
using Common.Domain.Protection;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Domain.Protection.TakeProfit
{
	public class TakeProfitPendingOrderProtection : PendingOrderProtectionBase
	{
		public override string Title { get; } = MobileStrings.TP;

		public override ProtectionType ProtectionType { get; } = ProtectionType.TakeProfit;

		public TakeProfitPendingOrderProtection(IOrder order, ITradeCommandFactory tradeCommandFactory, ITradingCommandService tradingCommandService, IOrderProtectionFactory orderProtectionFactory)
			: base(order, tradeCommandFactory, tradingCommandService, orderProtectionFactory)
		{
		}

		public override decimal? ProtectionPrice => Order.TakeProfit;
		
		protected override ITradeCommand CreateRemoveProtectionCommand()
		{
			var newStopLoss = OrderProtectionFactory.CreateStopLoss(Order);

			return TradeCommandFactory.ModifyOrderCommand(false, Order, Order.EntryPrice, Order.SubmittedSize, Order.ExpireDate, Order.StopTriggerMethod, newStopLoss, null, Order.SlippageInPips);
		}

		protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
		{
			// A null incoming price is passed on as null to CreateTakeProfit.
			var newTakeProfit = OrderProtectionFactory.CreateTakeProfit((decimal?) newProtectionPrice, Order);
			var newStopLoss = OrderProtectionFactory.CreateStopLoss(Order);

			return TradeCommandFactory.ModifyOrderCommand(false, Order, Order.EntryPrice, Order.SubmittedSize, Order.ExpireDate, Order.StopTriggerMethod, newStopLoss, newTakeProfit, Order.SlippageInPips);
		}
	}
}

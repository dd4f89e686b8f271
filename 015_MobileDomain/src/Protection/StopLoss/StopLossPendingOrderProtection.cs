/*
 * Represents the stop-loss on a pending order. Every change is sent as a full modify-order command
 * that resends the order's entry price, size, expiry, trigger method and slippage unchanged. The
 * take-profit is rebuilt from the order, and only the stop-loss is dropped or replaced. A
 * stop-loss state source for the order's symbol is kept eager. Its invalidation raises Updated, so
 * listeners re-read IsRemovable, which is true only under full access. Dispose detaches that
 * handler and disposes the source before running the base disposal.
 */
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Core.Container;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Domain.Protection.StopLoss
{
	public class StopLossPendingOrderProtection : PendingOrderProtectionBase
	{
		private readonly IEagerValueSource<Common.Domain.Protection.StopLoss.StopLossState> _stopLossStateValueSource;

		public StopLossPendingOrderProtection(IOrder order,
			ITradeCommandFactory tradeCommandFactory,
			ITradingCommandService tradingCommandService,
			IOrderProtectionFactory orderProtectionFactory,
			IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
			: base(order, tradeCommandFactory, tradingCommandService, orderProtectionFactory)
		{
			_stopLossStateValueSource = stopLossStateValueSourceFactory.Create(order.SymbolModel).AsEager();
			_stopLossStateValueSource.Invalidated += OnStopLossStateValueInvalidated;
		}

		public override string Title
		{
			get
			{
				// The trailing flag is checked first, so a trailing order reads TSL even when it
				// is also guaranteed; otherwise non-guaranteed reads SL and guaranteed reads GSL.
				return Order.IsStopLossTrailing ? MobileStrings.TSL :
					!Order.IsGuaranteedStopLoss ? MobileStrings.SL : MobileStrings.GSL;
			}
		}

		public override ProtectionType ProtectionType { get; }

		public override decimal? ProtectionPrice => Order.StopLoss;

		public override bool IsRemovable => _stopLossStateValueSource.Value == StopLossState.FullAccess;

		public bool IsGuaranteedStopLoss => Order.IsGuaranteedStopLoss;

		private void OnStopLossStateValueInvalidated()
		{
			RaiseUpdated();
		}

		protected override ITradeCommand CreateRemoveProtectionCommand()
		{
			var newTakeProfit = OrderProtectionFactory.CreateTakeProfit(Order);
			
			// Passing null as the stop-loss argument removes it, and recreating the take-profit
			// from the order keeps that side as it is.
			return TradeCommandFactory.ModifyOrderCommand(false, Order, Order.EntryPrice, Order.SubmittedSize, Order.ExpireDate, Order.StopTriggerMethod, null, newTakeProfit, Order.SlippageInPips);
		}

		protected override ITradeCommand CreateModifyProtectionCommand(double? newProtectionPrice)
		{
			var newTakeProfit = OrderProtectionFactory.CreateTakeProfit(Order);
			// The double price is cast to decimal? here; a null price reaches CreateStopLoss as
			// null.
			var newStopLoss = OrderProtectionFactory.CreateStopLoss((decimal?) newProtectionPrice, Order);

			return TradeCommandFactory.ModifyOrderCommand(false, Order, Order.EntryPrice, Order.SubmittedSize, Order.ExpireDate, Order.StopTriggerMethod, newStopLoss, newTakeProfit, Order.SlippageInPips);
		}

		/// <summary>
		/// Unsubscribing before disposing the source stops a late invalidation from raising Updated
		/// on an object being torn down.
		/// </summary>
		public override void Dispose()
		{
			_stopLossStateValueSource.Invalidated -= OnStopLossStateValueInvalidated;
			_stopLossStateValueSource.Dispose();

			base.Dispose();
		}
	}
}

/*
 * Singleton factory that builds stop-loss and take-profit protections for pending orders. Each new
 * protection gets the same shared trade command factory, trading command service and order
 * protection factory that this factory received by injection. Only the stop-loss variant also gets
 * the factory for per-symbol stop-loss state value sources.
 */
using Common.Domain.Protection;
using Common.Domain.Protection.StopLoss;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection.StopLoss;
using Mobile.Domain.Protection.TakeProfit;

namespace Mobile.Domain.Protection
{
    [Export(InstanceKind.Single, typeof(IPendingOrderProtectionFactory))]
    public class PendingOrderProtectionFactory : IPendingOrderProtectionFactory
    {
        private readonly IOrderProtectionFactory _orderProtectionFactory;
        private readonly IFactory<ISymbol, IStopLossStateValueSource> _stopLossStateValueSourceFactory;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;

        public PendingOrderProtectionFactory(
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IOrderProtectionFactory orderProtectionFactory,
            IFactory<ISymbol, IStopLossStateValueSource> stopLossStateValueSourceFactory)
        {
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
            _orderProtectionFactory = orderProtectionFactory;
            _stopLossStateValueSourceFactory = stopLossStateValueSourceFactory;
        }

        public IPendingOrderProtection CreateStopLossProtection(IOrder order)
        {
            // Returns a new instance on every call and caches nothing, so callers own the result
            // and its disposal.
            return new StopLossPendingOrderProtection(order, _tradeCommandFactory, _tradingCommandService, _orderProtectionFactory, _stopLossStateValueSourceFactory);
        }

        public IPendingOrderProtection CreateTakeProfitProtection(IOrder order)
        {
            // Same as the stop-loss case, but without the stop-loss state value source factory.
            return new TakeProfitPendingOrderProtection(order, _tradeCommandFactory, _tradingCommandService, _orderProtectionFactory);
        }
    }
}

/*
 * Adapts a pending order into a protection: symbol, side, size and entry price are read from the
 * order on every access, and the order's Updated event is relayed as this protection's own update
 * notification until Dispose detaches it.
 */
using Common.Domain;
using Common.Domain.Equality;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Orders;

namespace Mobile.Domain.Protection
{
    public abstract class PendingOrderProtectionBase : ProtectionBase, IPendingOrderProtection
    {
        protected readonly IOrder Order;

        protected PendingOrderProtectionBase(
            IOrder order,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService,
            IOrderProtectionFactory orderProtectionFactory)
            : base(tradeCommandFactory, tradingCommandService)
        {
            OrderProtectionFactory = orderProtectionFactory;
            Order = order;
            // Subscribing here requires a non-null order, and the order keeps a reference to this
            // object until Dispose removes the handler.
            Order.Updated += OnOrderUpdated;
        }

        protected IOrderProtectionFactory OrderProtectionFactory { get; }
        public override ISymbol Symbol => Order.SymbolModel;
        public override TradeSide TradeSide => Order.TradeSide;
        public override Size Size => Order.SubmittedSize;
        public override decimal EntryPrice => Order.EntryPrice;

        private void OnOrderUpdated()
        {
            RaiseUpdated();
        }

        public override void Dispose()
        {
            Order.Updated -= OnOrderUpdated;
        }
    }
}

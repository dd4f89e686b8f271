/*
 * Computes whether a pending order's entry price is still valid against the current spot bid and
 * ask, under the main thread kind. It recalculates lazily: quote changes on the order's symbol and
 * invalidation of the edited entry price both call Invalidate. CalculateValue then builds the
 * trade command from the order's side and type and checks the price with TradeOperationHelper.
 * Dispose must be called to detach both handlers.
 */
using Common.Domain;
using Common.Domain.Extensions;
using Common.Domain.Legacy;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading.Orders;
using Common.Domain.ValueSources;
using Common.ViewModels.Validation;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    public class OrderIsValidValueSource : ValueSourcePerDependency<bool>, IOrderIsValidValueSource
    {
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
        private readonly IOrder _order;
        private readonly ISymbol _symbolModel;

        public OrderIsValidValueSource(
            IOrder order,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource) : base(ThreadKind.Main)
        {
            _order = order;
            // The symbol is captured once, so the same instance that was subscribed is the one
            // unsubscribed in Dispose.
            _symbolModel = order.SymbolModel;
            _entryPriceValidatableValueSource = entryPriceValidatableValueSource;

            _symbolModel.QuotesChanged += OnQuotesChanged;
            _entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableChanged;
        }

        private void OnQuotesChanged(QuoteType obj)
        {
            Invalidate();
        }

        private void OnEntryPriceValidatableChanged()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            var command = _order.TradeSide.ToTradeCommand(_order.OrderType.ToPendingOrderType());
            // When the validatable source holds a value, say 1.2345, that value is cast to decimal
            // and checked instead of the order's stored price. A null value falls back to
            // _order.EntryPrice.
            var entryPrice = _entryPriceValidatableValueSource.Value != null
                ? (decimal) _entryPriceValidatableValueSource.Value.Value
                : _order.EntryPrice;
            return TradeOperationHelper.IsEntryPriceValidForSpot(command, _symbolModel.Bid, _symbolModel.Ask, entryPrice);
        }

        public override void Dispose()
        {
            // Handlers are detached before base.Dispose so that no event can invalidate a disposed
            // source.
            _entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableChanged;
            _symbolModel.QuotesChanged -= OnQuotesChanged;

            base.Dispose();
        }
    }
}

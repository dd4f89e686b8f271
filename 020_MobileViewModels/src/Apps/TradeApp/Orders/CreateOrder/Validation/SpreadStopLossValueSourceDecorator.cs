/*
 * Wraps a nullable minimum-distance value source and subtracts the symbol's current spread from
 * its value. It invalidates itself whenever the wrapped source invalidates or the quotes change.
 * It owns the wrapped source and disposes it along with itself.
 */
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    public class SpreadStopLossValueSourceDecorator : ValueSourcePerDependency<decimal?>
    {
        readonly IValueSourcePerDependency<decimal?> _internalValueSource;
        readonly ISymbolContext _symbolContext;

        public SpreadStopLossValueSourceDecorator(ISymbolContext symbolContext, IValueSourcePerDependency<decimal?> internalValueSource)
        {
            _internalValueSource = internalValueSource;

            _symbolContext = symbolContext;

            _symbolContext.QuotesChanged += OnQuotesChanged;

            _internalValueSource.Invalidated += OnInternalInternalValueSourceInvalidated;
        }

        void OnInternalInternalValueSourceInvalidated()
        {
            Invalidate();
        }

        void OnQuotesChanged(QuoteType _)
        {
            Invalidate();
        }

        /// <summary>
        /// The arithmetic is lifted, so a null inner value yields null. Example: an inner value of
        /// -10 and a spread of 2 give -12.
        /// </summary>
        protected override decimal? CalculateValue() => _internalValueSource.Value - _symbolContext.Value.Spread;

        /// <summary>
        /// Both event subscriptions are removed before the inner source is disposed.
        /// </summary>
        public override void Dispose()
        {
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _internalValueSource.Invalidated -= OnInternalInternalValueSourceInvalidated;
            _internalValueSource.Dispose();
            base.Dispose();
        }
    }
}

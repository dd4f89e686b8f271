/*
 * Computes the ordinary stop-loss price for a market order on the current target, using a
 * stop-loss price limit source that this instance creates from the factory and later disposes. A
 * change in the limit source, the target context or the trade side invalidates the cached value,
 * so the base class calls CalculateValue again. The three subscriptions made in the constructor
 * are removed in Dispose before the limit source itself is disposed.
 */
using System;
using Common.Domain;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Targets.Trade
{
    /// <summary>
    /// Same clamp as the guaranteed stop-loss: Sell takes the higher of the limit and pivot, Buy the
    /// lower, so the stop is the pivot unless that is nearer the price than the limit allows.
    /// </summary>
    public class StopLossValueSource : ValueSourcePerDependency<decimal?>, IStopLossValueSource
    {
        private readonly IPriceLimitValueSource _priceLimitValueSource;
        private readonly ITargetContext         _targetContext;
        private readonly IContext<TradeSide>    _tradeSideContext;

        public StopLossValueSource(
            ISymbolContext symbolContext,
            ITargetContext targetContext,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IContext<TradeSide> tradeSideContext)
        {
            _targetContext = targetContext;
            _tradeSideContext = tradeSideContext;
            // The limit source is built for the same symbol and trade side contexts this instance
            // watches, so both see the same side.
            _priceLimitValueSource = stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            _priceLimitValueSource.Invalidated += PriceLimitsValueSourceOnInvalidated;
            _targetContext.Changed += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        public override void Dispose()
        {
            // Unsubscribing before disposing the limit source stops a late invalidation from
            // reaching this instance.
            _priceLimitValueSource.Invalidated -= PriceLimitsValueSourceOnInvalidated;
            _targetContext.Changed -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _priceLimitValueSource.Dispose();
            base.Dispose();
        }

        private void PriceLimitsValueSourceOnInvalidated() => Invalidate();

        protected override decimal? CalculateValue()
        {
            var limit = _priceLimitValueSource.Value;

            // Without a target the stop-loss is null, whatever the side.
            if (_targetContext.Target == null)
                return null;

            var pivot = _targetContext.Target.Pivot;

            switch (_tradeSideContext.Value)
            {
                // Sell, limit 1.30, pivot 1.25 gives 1.30.
                case TradeSide.Sell:
                    return Math.Max(limit, pivot);
                case TradeSide.Buy:
                    // Buy, limit 1.20, pivot 1.25 gives 1.20.
                    return Math.Min(limit, pivot);
                // Trade side values other than Sell and Buy throw instead of producing a price.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

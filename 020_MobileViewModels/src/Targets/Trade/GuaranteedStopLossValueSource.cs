/*
 * Produces the guaranteed stop-loss price for a market order on the current target, and recomputes
 * it when the price limit, the target or the trade side changes. The constructor gets a
 * market-order price limit source from the factory. It then connects all three change signals to
 * Invalidate, so the base class reruns CalculateValue. Dispose removes those subscriptions and
 * disposes the limit source, which this instance created and owns.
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
    /// Price limit clamped by the target pivot: for Sell the higher of the two, for Buy the lower.
    /// </summary>
    public class GuaranteedStopLossValueSource : ValueSourcePerDependency<decimal?>, IGuaranteedStopLossValueSource
    {
        /// <summary>
        /// Created in the constructor for this symbol and trade side, and disposed together with
        /// this instance.
        /// </summary>
        private readonly IPriceLimitValueSource _priceLimitValueSource;
        private readonly ITargetContext _targetContext;
        private readonly IContext<TradeSide> _tradeSideContext;

        public GuaranteedStopLossValueSource(
            ISymbolContext symbolContext,
            ITargetContext targetContext,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            IContext<TradeSide> tradeSideContext)
        {
            _targetContext = targetContext;
            _tradeSideContext = tradeSideContext;
            _priceLimitValueSource = gslPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            // The limit source's own invalidation is forwarded, so a new limit also refreshes this
            // value.
            _priceLimitValueSource.Invalidated += PriceLimitsValueSourceOnInvalidated;
            _targetContext.Changed += Invalidate;
            _tradeSideContext.ValueChanged += Invalidate;
        }

        public override void Dispose()
        {
            _priceLimitValueSource.Invalidated -= PriceLimitsValueSourceOnInvalidated;
            _targetContext.Changed -= Invalidate;
            _tradeSideContext.ValueChanged -= Invalidate;
            _priceLimitValueSource.Dispose();
            base.Dispose();
        }

        private void PriceLimitsValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            var limit = _priceLimitValueSource.Value;

            // With no target there is no pivot, so the result is null for either side.
            if (_targetContext.Target == null)
                return null;

            var pivot = _targetContext.Target.Pivot;

            switch (_tradeSideContext.Value)
            {
                case TradeSide.Sell:
                    // Sell, limit 1.20, pivot 1.25 gives 1.25.
                    return Math.Max(limit, pivot);
                // Buy, limit 1.30, pivot 1.25 gives 1.25.
                case TradeSide.Buy:
                    return Math.Min(limit, pivot);
                // Any trade side other than Sell or Buy throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}

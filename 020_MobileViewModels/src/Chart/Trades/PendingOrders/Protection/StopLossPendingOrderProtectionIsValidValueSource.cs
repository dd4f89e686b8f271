/*
 * Computes, on the main thread, whether a pending order's stop-loss price is acceptable. It
 * combines the trade side, the protection price and two price limits, one normal and one
 * guaranteed, both measured from the order's entry price. Any change in these four inputs
 * invalidates the cached result so it is recalculated on next read. It creates and disposes both
 * limit sources but only unsubscribes from the trade side context and the protection price source,
 * which stay with the caller.
 */
using Core.Framework.Extension.Threading;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.Domain.Protection.StopLoss;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    public class StopLossPendingOrderProtectionIsValidValueSource : ValueSourcePerDependency<bool>,
        IProtectionIsValidValueSource
    {
        #region Fields

        private readonly IPriceLimitValueSource _guaranteedStopLossPriceLimitValueSource;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
        private readonly StopLossPendingOrderProtection _stopLossPendingOrderProtection;
        private readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        #endregion

        #region Constructors

        public StopLossPendingOrderProtectionIsValidValueSource(ISymbolContext symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext, IEntryPriceContextDisposable entryPriceContextDisposable,
            IProtectionPriceValueSource protectionPriceValueSource,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
            StopLossPendingOrderProtection stopLossPendingOrderProtection) : base(ThreadKind.Main)
        {
            _tradeSideContext = tradeSideContext;
            _protectionPriceValueSource = protectionPriceValueSource;
            _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
            _stopLossPendingOrderProtection = stopLossPendingOrderProtection;
            // A pending order's protection is measured from its entry price, which follows the
            // order line while it is dragged.
            _stopLossPriceLimitValueSource = stopLossPriceLimitValueSourceFactory.CreateForPendingOrder(symbolContext,
                tradeSideContext, entryPriceContextDisposable);
            // Built from the same symbol, side and entry-price contexts, so both limits move
            // together.
            _guaranteedStopLossPriceLimitValueSource = gslPriceLimitValueSourceFactory.CreateForPendingOrder(symbolContext,
                tradeSideContext, entryPriceContextDisposable);

            // Every input that CalculateValue reads is subscribed, so a change in side, price or
            // either limit marks the result stale.
            _tradeSideContext.ValueChanged += Invalidate;
            _protectionPriceValueSource.Invalidated += Invalidate;
            _stopLossPriceLimitValueSource.Invalidated += Invalidate;
            _guaranteedStopLossPriceLimitValueSource.Invalidated += Invalidate;
        }

        #endregion

        #region Base class overrides

        protected override bool CalculateValue()
        {
            // An unset stop-loss price counts as valid; only an entered price can be rejected.
            if (!_protectionPriceValueSource.Value.HasValue)
                return true;

            // The validator returns an error or null, and null means valid. It gets both limits
            // and the guaranteed flag, so it decides which limit applies; the price is converted
            // to decimal for the check.
            return _stopLossBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value,
                _stopLossPendingOrderProtection.IsGuaranteedStopLoss,
                (decimal) _protectionPriceValueSource.Value.Value, _guaranteedStopLossPriceLimitValueSource.Value,
                _stopLossPriceLimitValueSource.Value) == null;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// All four handlers are removed before the two owned limit sources are disposed, so no
        /// late invalidation reaches a disposed object.
        /// </summary>
        public override void Dispose()
        {
            _tradeSideContext.ValueChanged -= Invalidate;
            _protectionPriceValueSource.Invalidated -= Invalidate;
            _stopLossPriceLimitValueSource.Invalidated -= Invalidate;
            _guaranteedStopLossPriceLimitValueSource.Invalidated -= Invalidate;
            _stopLossPriceLimitValueSource.Dispose();
            _guaranteedStopLossPriceLimitValueSource.Dispose();
            base.Dispose();
        }

        #endregion
    }
}

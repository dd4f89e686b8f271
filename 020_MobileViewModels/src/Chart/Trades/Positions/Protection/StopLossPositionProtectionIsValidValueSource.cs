/*
 * Tells whether a stop-loss price on an open position is acceptable for the current trade side. It
 * creates its own guaranteed and plain stop-loss limit sources for the symbol and side. It listens
 * to the side, the price source and both limits, and recomputes on any change. The validator
 * receives the side, the guaranteed flag, the price and both limits. The value is true when the
 * validator reports no error, or when no price is set.
 */
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Common.Domain;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class StopLossPositionProtectionIsValidValueSource : ValueSourcePerDependency<bool>, IProtectionIsValidValueSource
    {
        /// <summary>
        /// This limit is passed to the validator together with the plain limit; the validator
        /// decides which one applies.
        /// </summary>
        private readonly IPriceLimitValueSource _guaranteedStopLossPriceLimitValueSource;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
        /// <summary>
        /// Only its IsGuaranteedStopLoss flag is read here.
        /// </summary>
        private readonly StopLossPositionProtection _stopLossPositionProtection;
        private readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;

        public StopLossPositionProtectionIsValidValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IProtectionPriceValueSource protectionPriceValueSource,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
            StopLossPositionProtection stopLossPositionProtection) : base(ThreadKind.Main)
        {
            _tradeSideContext = tradeSideContext;
            _protectionPriceValueSource = protectionPriceValueSource;
            _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
            _stopLossPositionProtection = stopLossPositionProtection;
            // An open position is protected against the current market price, so the limits are
            // the market-order ones.
            _guaranteedStopLossPriceLimitValueSource = gslPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);
            _stopLossPriceLimitValueSource = stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            // Every input raises an invalidation, so validity follows side switches, price edits
            // and limit moves.
            _tradeSideContext.ValueChanged += Invalidate;
            _protectionPriceValueSource.Invalidated += Invalidate;
            _guaranteedStopLossPriceLimitValueSource.Invalidated += Invalidate;
            _stopLossPriceLimitValueSource.Invalidated += Invalidate;
        }

        protected override bool CalculateValue()
        {
            TradeSide tradeSide = _tradeSideContext.Value;
            double? protectionPrice = _protectionPriceValueSource.Value;
            decimal stopLossPriceLimit = _stopLossPriceLimitValueSource.Value;
            decimal guaranteedStopLossPriceLimit = _guaranteedStopLossPriceLimitValueSource.Value;

            // No price means there is no stop loss to check, so it counts as valid. Example: a
            // null price gives true without calling the validator. A price the validator rejects
            // gives false. Otherwise the double is cast to decimal to match the limits.
            return protectionPrice == null
                || _stopLossBuySellPriceValidator.GetErrorOrNull(tradeSide, _stopLossPositionProtection.IsGuaranteedStopLoss,
                                                                 (decimal) protectionPrice, guaranteedStopLossPriceLimit, stopLossPriceLimit)
                == null;
        }

        /// <summary>
        /// The limit sources were created here and are disposed here; the protection price source
        /// belongs to the caller.
        /// </summary>
        public override void Dispose()
        {
            _tradeSideContext.ValueChanged -= Invalidate;
            _protectionPriceValueSource.Invalidated -= Invalidate;
            _guaranteedStopLossPriceLimitValueSource.Invalidated -= Invalidate;
            _stopLossPriceLimitValueSource.Invalidated -= Invalidate;
            // The handlers were removed above, so disposing the limit sources cannot invalidate
            // this source during teardown.
            _guaranteedStopLossPriceLimitValueSource.Dispose();
            _stopLossPriceLimitValueSource.Dispose();
            base.Dispose();
        }
    }
}

/*
 * Tells whether a take-profit price on an open position is acceptable for the current trade side.
 * It builds its own take-profit limit source for the symbol and side, and invalidates on any
 * change to the side, the price or the limit. It asks the validator for an error; the value is
 * true when there is no error or no price set.
 */
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Common.Domain;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class TakeProfitPositionProtectionIsValidValueSource : ValueSourcePerDependency<bool>, IProtectionIsValidValueSource
    {
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        private readonly IPriceLimitValueSource _takeProfitPriceLimitValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;

        public TakeProfitPositionProtectionIsValidValueSource(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IProtectionPriceValueSource protectionPriceValueSource,
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator) : base(ThreadKind.Main)
        {
            _tradeSideContext = tradeSideContext;
            _protectionPriceValueSource = protectionPriceValueSource;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            // Uses the market-order limit, as the stop-loss check does.
            _takeProfitPriceLimitValueSource = takeProfitPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            _tradeSideContext.ValueChanged += Invalidate;
            _protectionPriceValueSource.Invalidated += Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated += Invalidate;
        }

        protected override bool CalculateValue()
        {
            TradeSide tradeSide = _tradeSideContext.Value;
            double? protectionPrice = _protectionPriceValueSource.Value;
            decimal takeProfitPriceLimit = _takeProfitPriceLimitValueSource.Value;

            // Example: a null price is valid without calling the validator. Otherwise the price is
            // cast to decimal, and any error from the validator makes the value false.
            return protectionPrice == null
                || _takeProfitBuySellPriceValidator.GetErrorOrNull(tradeSide, (decimal) protectionPrice, takeProfitPriceLimit) == null;
        }

        public override void Dispose()
        {
            _tradeSideContext.ValueChanged -= Invalidate;
            _protectionPriceValueSource.Invalidated -= Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated -= Invalidate;
            // Only the limit source is disposed, since it was created here. The trade-side context
            // and the price source were passed in and are just unsubscribed.
            _takeProfitPriceLimitValueSource.Dispose();
            base.Dispose();
        }
    }
}

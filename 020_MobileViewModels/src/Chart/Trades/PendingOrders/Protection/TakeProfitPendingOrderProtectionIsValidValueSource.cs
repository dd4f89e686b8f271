/*
 * Computes, on the main thread, whether a pending order's take-profit price is acceptable. It
 * checks the trade side and the protection price against one take-profit limit measured from the
 * order's entry price. Changes to side, price or limit invalidate the cached result. Only the
 * limit source is created here and later disposed; the contexts and the protection price source
 * stay with the caller.
 */
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Core.Framework.Extension.Threading;
using Common.Domain.ValueSources;
using Mobile.Domain.Context;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    public class TakeProfitPendingOrderProtectionIsValidValueSource : ValueSourcePerDependency<bool>,
        IProtectionIsValidValueSource
    {
        #region Fields

        private readonly IEntryPriceContextDisposable _entryPriceContextDisposable;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        private readonly IPriceLimitValueSource _takeProfitPriceLimitValueSource;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        #endregion

        #region Constructors

        public TakeProfitPendingOrderProtectionIsValidValueSource(ISymbolContext symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext, IEntryPriceContextDisposable entryPriceContextDisposable,
            IProtectionPriceValueSource protectionPriceValueSource,
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator) : base(ThreadKind.Main)
        {
            _tradeSideContext = tradeSideContext;
            _entryPriceContextDisposable = entryPriceContextDisposable;
            _protectionPriceValueSource = protectionPriceValueSource;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            _takeProfitPriceLimitValueSource = takeProfitPriceLimitValueSourceFactory.CreateForPendingOrder(symbolContext,
                tradeSideContext, entryPriceContextDisposable);

            // Exactly the inputs CalculateValue reads are subscribed, so any change among them
            // forces a recalculation.
            _tradeSideContext.ValueChanged += Invalidate;
            _protectionPriceValueSource.Invalidated += Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated += Invalidate;
        }

        #endregion

        #region Base class overrides

        protected override bool CalculateValue()
        {
            // The price is read once into a local, so the null check and the value used come from
            // the same read.
            var protectionPrice = _protectionPriceValueSource.Value;
            // No take-profit price means nothing to reject, so the result is valid.
            if (!protectionPrice.HasValue)
                return true;

            // A null error from the validator means valid. The price is converted to decimal and
            // checked against the limit for the current side.
            return _takeProfitBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value, (decimal) protectionPrice.Value,
                _takeProfitPriceLimitValueSource.Value) == null;
        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Handlers are removed before the owned limit source is disposed; the entry-price context
        /// passed in is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            _tradeSideContext.ValueChanged -= Invalidate;
            _protectionPriceValueSource.Invalidated -= Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated -= Invalidate;
            _takeProfitPriceLimitValueSource.Dispose();
            base.Dispose();
        }

        #endregion
    }
}

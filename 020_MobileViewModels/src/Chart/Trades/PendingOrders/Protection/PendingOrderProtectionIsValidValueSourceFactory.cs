/*
 * Builds the right validity source for a pending order's protection price, chosen by the runtime
 * type of the protection. A stop-loss gets both the normal and the guaranteed stop-loss limit
 * factories and the protection object itself. A take-profit gets only the take-profit limit
 * factory. Both get a new price validator on every call. Any other protection type causes an
 * exception, so callers must pass one of the two handled kinds.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Controls.Protections.Validation.Price;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
    [Export(InstanceKind.Single, "Chart", typeof(global::Mobile.ViewModels.Chart.Trades.PendingOrders.Protection.IPendingOrderProtectionIsValidValueSourceFactory))]
    public class PendingOrderProtectionIsValidValueSourceFactory : IPendingOrderProtectionIsValidValueSourceFactory
    {
        #region Fields

        private readonly IGslPriceLimitValueSourceFactory _gslPriceLimitValueSourceFactory;
        private readonly IStopLossPriceLimitValueSourceFactory _stopLossPriceLimitValueSourceFactory;
        private readonly ITakeProfitPriceLimitValueSourceFactory _takeProfitPriceLimitValueSourceFactory;

        #endregion

        #region Constructors

        public PendingOrderProtectionIsValidValueSourceFactory(
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSourceFactory,
            ITakeProfitPriceLimitValueSourceFactory takeProfitPriceLimitValueSourceFactory)
        {
            _stopLossPriceLimitValueSourceFactory = stopLossPriceLimitValueSourceFactory;
            _gslPriceLimitValueSourceFactory = gslPriceLimitValueSourceFactory;
            _takeProfitPriceLimitValueSourceFactory = takeProfitPriceLimitValueSourceFactory;
        }

        #endregion

        #region IPendingOrderProtectionIsValidValueSourceFactory Members

        public IProtectionIsValidValueSource Create(ISymbolContext symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext, IEntryPriceContextDisposable entryPriceContextDisposable,
            IPendingOrderProtection pendingOrderProtection, IProtectionPriceValueSource protectionPriceValueSource)
        {
            // The stop-loss protection is passed on, so the value source can read its
            // IsGuaranteedStopLoss flag at each recalculation.
            if (pendingOrderProtection is Domain.Protection.StopLoss.StopLossPendingOrderProtection)
                return new StopLossPendingOrderProtectionIsValidValueSource(symbolContext, tradeSideContext, entryPriceContextDisposable,
                    protectionPriceValueSource,
                    _stopLossPriceLimitValueSourceFactory, _gslPriceLimitValueSourceFactory,
                    new Controls.Protections.StopLossBuySellPriceValidator(),
                    (Domain.Protection.StopLoss.StopLossPendingOrderProtection) pendingOrderProtection);

            // The take-profit check needs no data from the protection object, so it is not passed
            // on.
            if (pendingOrderProtection is Domain.Protection.TakeProfit.TakeProfitPendingOrderProtection)
                return new TakeProfitPendingOrderProtectionIsValidValueSource(symbolContext, tradeSideContext,
                    entryPriceContextDisposable,
                    protectionPriceValueSource,
                    _takeProfitPriceLimitValueSourceFactory,
                    new Controls.Protections.TakeProfitBuySellPriceValidator());

            // Reached for any other protection type and also for null, since both type tests fail
            // on null.
            throw new ArgumentOutOfRangeException();
        }

        #endregion
    }
}

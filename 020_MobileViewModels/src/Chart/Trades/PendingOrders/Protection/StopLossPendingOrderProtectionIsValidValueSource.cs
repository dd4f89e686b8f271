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

        #region Base class overrides

        protected override bool CalculateValue()
        {
            // An unset protection price counts as valid, so an empty stop-loss field never blocks
            // the order.
            if (!_protectionPriceValueSource.Value.HasValue)
                return true;

            // The validator receives both the guaranteed and the regular limit, and the
            // IsGuaranteedStopLoss flag decides which one applies. The price is valid only when no
            // error is returned.
            return _stopLossBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value,
                _stopLossPendingOrderProtection.IsGuaranteedStopLoss,
                (decimal) _protectionPriceValueSource.Value.Value, _guaranteedStopLossPriceLimitValueSource.Value,
                _stopLossPriceLimitValueSource.Value) == null;
        }

        #endregion
    }
}

using Mobile.Domain.Context;
using Common.Domain;
using Common.Domain.ValueSources;
using Mobile.Domain.Protection.StopLoss;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// True when no price is set or the validator reports no error against the stop-loss and
    /// guaranteed stop-loss limits.
    /// </summary>
    public class StopLossPositionProtectionIsValidValueSource : ValueSourcePerDependency<bool>, IProtectionIsValidValueSource
    {
        private readonly IPriceLimitValueSource _guaranteedStopLossPriceLimitValueSource;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
        private readonly StopLossPositionProtection _stopLossPositionProtection;
        private readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;
        private readonly IContext<TradeSide> _tradeSideContext;

        protected override bool CalculateValue()
        {
            TradeSide tradeSide = _tradeSideContext.Value;
            double? protectionPrice = _protectionPriceValueSource.Value;
            decimal stopLossPriceLimit = _stopLossPriceLimitValueSource.Value;
            decimal guaranteedStopLossPriceLimit = _guaranteedStopLossPriceLimitValueSource.Value;

            // A null price counts as valid, so an empty protection never shows an error.
            return protectionPrice == null
                || _stopLossBuySellPriceValidator.GetErrorOrNull(tradeSide, _stopLossPositionProtection.IsGuaranteedStopLoss,
                                                                 (decimal) protectionPrice, guaranteedStopLossPriceLimit, stopLossPriceLimit)
                == null;
        }
    }
}

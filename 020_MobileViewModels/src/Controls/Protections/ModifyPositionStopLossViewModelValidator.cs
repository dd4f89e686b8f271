/*
 * Checks the stop-loss pips distance and price on the modify-position screen, returning an error
 * string or null for each property. Two rules are registered, under PipsValue and Price. Each rule
 * skips when the editor is disabled; otherwise it hands the view model's values, together with
 * live minimum distances and price limits, to injected validators. Changes to IsEnabled and
 * IsGuaranteedStopLoss re-run the rules. Invalidation of any of the four distance or limit sources
 * raises RulesChanged through the throttled base.
 */
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Adds no members; it gives the stop-loss validator its own type for the factory to return.
    /// </summary>
    public interface IModifyPositionStopLossViewModelValidator : IModifyPositionProtectionViewModelValidator
    {
    }

    public class ModifyPositionStopLossViewModelValidator : ThrottledRulesChangedViewModelValidator<IModifyPositionStopLossViewModel>, IModifyPositionStopLossViewModelValidator
    {
        private readonly IPriceLimitValueSource _gslPriceLimitValueSource;
        /// <summary>
        /// Minimum distance for a guaranteed stop. The plain-stop minimum is held alongside it, and
        /// the pips validator receives both together with the guaranteed flag.
        /// </summary>
        private readonly Common.Domain.ValueSources.IValueSourcePerDependency<decimal?> _guaranteedStopLossDistanceValueSource;
        private readonly IMinStopLossPipsValueValidator _minStopLossPipsValueValidator;
        private readonly IStopLossBuySellPriceValidator _stopLossBuySellPriceValidator;
        private readonly Common.Domain.ValueSources.IValueSourcePerDependency<decimal?> _stopLossDistanceValueSource;
        private readonly IPriceLimitValueSource _stopLossPriceLimitValueSource;
        private readonly IContext<Common.Domain.TradeSide> _tradeSideContext;

        public ModifyPositionStopLossViewModelValidator(
            ISymbolContext symbolContext,
            IContext<Common.Domain.TradeSide> tradeSideContext,
            IPositionContext positionContext,
            IDeferredEventsFactory deferredEventsFactory,
            IMinStopLossPipsValueValidator minStopLossPipsValueValidator,
            IStopLossBuySellPriceValidator stopLossBuySellPriceValidator,
            IModifyMarketOrderMinDistanceValueSourcesFactory modifyMarketOrderMinDistanceValueSourcesFactory,
            IGslPriceLimitValueSourceFactory gslPriceLimitValueSource,
            IStopLossPriceLimitValueSourceFactory stopLossPriceLimitValueSourceFactory)
            : base(deferredEventsFactory)
        {
            _tradeSideContext = tradeSideContext;
            _minStopLossPipsValueValidator = minStopLossPipsValueValidator;
            _stopLossBuySellPriceValidator = stopLossBuySellPriceValidator;
            // The distance sources are built from the position context. The price limit sources
            // below are built for a market order from the trade side context.
            _guaranteedStopLossDistanceValueSource = modifyMarketOrderMinDistanceValueSourcesFactory.CreateMinGuaranteedStopLossDistanceValueSource(symbolContext, positionContext);
            _stopLossDistanceValueSource = modifyMarketOrderMinDistanceValueSourcesFactory.CreateMinStopLossDistanceValueSource(symbolContext, positionContext);
            _gslPriceLimitValueSource = gslPriceLimitValueSource.CreateForMarketOrder(symbolContext, tradeSideContext);
            _stopLossPriceLimitValueSource = stopLossPriceLimitValueSourceFactory.CreateForMarketOrder(symbolContext, tradeSideContext);

            // Rule names are the view model properties the errors are reported against.
            AddRule("PipsValue", ValidatePips);
            AddRule("Price", ValidatePrice);

            // IsEnabled and IsGuaranteedStopLoss are not rule targets, so listing them here makes
            // a change to either one re-check the rules. Toggling guaranteed changes the flag
            // passed to both validators.
            AddDependentProperty("IsEnabled");
            AddDependentProperty("IsGuaranteedStopLoss");

            _guaranteedStopLossDistanceValueSource.Invalidated += Invalidate;
            _stopLossDistanceValueSource.Invalidated += Invalidate;
            _gslPriceLimitValueSource.Invalidated += Invalidate;
            _stopLossPriceLimitValueSource.Invalidated += Invalidate;
        }

        /// <summary>
        /// Shared handler for all four sources. It only signals that rules changed, leaving
        /// re-validation to the throttled base.
        /// </summary>
        private void Invalidate()
        {
            RaiseRulesChanged();
        }

        private string ValidatePrice(IModifyPositionStopLossViewModel viewModel)
        {
            // A disabled stop loss is never reported as invalid, whatever its price.
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            // Source values are read at call time, so the latest limits are used. The trade side
            // comes from the trade side context, not from the position.
            return _stopLossBuySellPriceValidator.GetErrorOrNull(_tradeSideContext.Value, viewModel.IsGuaranteedStopLoss, viewModel.Price, _gslPriceLimitValueSource.Value, _stopLossPriceLimitValueSource.Value);
        }

        private string ValidatePips(IModifyPositionStopLossViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            return _minStopLossPipsValueValidator.GetErrorOrNull(viewModel.IsGuaranteedStopLoss, viewModel.PipsValue, _guaranteedStopLossDistanceValueSource.Value, _stopLossDistanceValueSource.Value);
        }


        /// <summary>
        /// Handlers are removed before the sources are released, so a late invalidation cannot
        /// reach a validator that is being torn down.
        /// </summary>
        public override void Dispose()
        {
            _guaranteedStopLossDistanceValueSource.Invalidated -= Invalidate;
            _stopLossDistanceValueSource.Invalidated -= Invalidate;
            _gslPriceLimitValueSource.Invalidated -= Invalidate;
            _stopLossPriceLimitValueSource.Invalidated -= Invalidate;

            _guaranteedStopLossDistanceValueSource.Dispose();
            _stopLossDistanceValueSource.Dispose();
            _gslPriceLimitValueSource.Dispose();
            _stopLossPriceLimitValueSource.Dispose();
            base.Dispose();
        }
    }
}

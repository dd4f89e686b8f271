/*
 * Checks a take-profit's pips distance and price on the modify-position screen, returning an error
 * string or null for each. Unlike the stop-loss validator, it receives its two value sources as
 * factory delegates and invokes them once at construction. It takes the trade side for the price
 * check from the position rather than from a trade side context, and it splits the pips check into
 * HasError followed by GetErrorMessage. Invalidation of either source raises RulesChanged, and
 * IsEnabled changes re-run both rules.
 */
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Controls.Protections.PriceLimitValueSource;
using Mobile.ViewModels.Validation;
using System;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Controls.Protections.Validation.Price;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionTakeProfitViewModelValidator : IModifyPositionProtectionViewModelValidator
    {
    }

    public class ModifyPositionTakeProfitViewModelValidator : ThrottledRulesChangedViewModelValidator<IModifyPositionTakeProfitViewModel>, IModifyPositionTakeProfitViewModelValidator
    {
        private readonly IMinTakeProfitPipsValueValidator _minTakeProfitPipsValueValidator;
        private readonly IPositionContext _positionContext;
        private readonly ITakeProfitBuySellPriceValidator _takeProfitBuySellPriceValidator;
        /// <summary>
        /// Minimum take-profit distance, read by ValidatePips when validation runs.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _takeProfitPriceDistanceValueSource;
        private readonly IPriceLimitValueSource _takeProfitPriceLimitValueSource;

        public ModifyPositionTakeProfitViewModelValidator(
            IPositionContext positionContext,
            IDeferredEventsFactory deferredEventsFactory,
            IMinTakeProfitPipsValueValidator minTakeProfitPipsValueValidator,
            ITakeProfitBuySellPriceValidator takeProfitBuySellPriceValidator,
            Func<IPriceLimitValueSource> takeProfitPriceLimitValueSourceFactory,
            Func<IValueSourcePerDependency<decimal?>> takeProfitPriceDistanceValueSourceFactory)
            : base(deferredEventsFactory)
        {
            _positionContext = positionContext;
            _minTakeProfitPipsValueValidator = minTakeProfitPipsValueValidator;
            _takeProfitBuySellPriceValidator = takeProfitBuySellPriceValidator;
            // Each delegate is invoked exactly once, here, so this validator owns the sources they
            // return and disposes them.
            _takeProfitPriceLimitValueSource = takeProfitPriceLimitValueSourceFactory.Invoke();
            _takeProfitPriceDistanceValueSource = takeProfitPriceDistanceValueSourceFactory.Invoke();

            _takeProfitPriceDistanceValueSource.Invalidated += Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated += Invalidate;

            AddRule("PipsValue", ValidatePips);
            AddRule("Price", ValidatePrice);

            // Only IsEnabled is a dependency, since take profit has no guaranteed flag.
            AddDependentProperty("IsEnabled");
        }

        private void Invalidate()
        {
            RaiseRulesChanged();
        }

        private string ValidatePrice(IModifyPositionTakeProfitViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            // The trade side is read from the current position value, so it follows a position
            // change.
            return _takeProfitBuySellPriceValidator.GetErrorOrNull(
                _positionContext.Value.TradeSide,
                viewModel.Price,
                _takeProfitPriceLimitValueSource.Value);
        }

        private string ValidatePips(IModifyPositionTakeProfitViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            // Example: if HasError is true, GetErrorMessage builds the text from the same minimum
            // distance source; if it is false, null is returned and no error shows.
            var hasPipsError = _minTakeProfitPipsValueValidator.HasError(viewModel.PipsValue, _takeProfitPriceDistanceValueSource.Value);

            if (hasPipsError)
            {
                return _minTakeProfitPipsValueValidator.GetErrorMessage(_takeProfitPriceDistanceValueSource.Value);
            }

            return null;
        }

        /// <summary>
        /// Handlers are removed before the sources they were attached to are released.
        /// </summary>
        public override void Dispose()
        {
            _takeProfitPriceDistanceValueSource.Invalidated -= Invalidate;
            _takeProfitPriceLimitValueSource.Invalidated -= Invalidate;

            _takeProfitPriceDistanceValueSource.Dispose();
            _takeProfitPriceLimitValueSource.Dispose();
            base.Dispose();
        }
    }
}

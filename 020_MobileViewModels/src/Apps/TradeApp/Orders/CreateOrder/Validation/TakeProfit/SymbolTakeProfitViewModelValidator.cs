/*
 * Validates the take-profit pips of a protection view model through a single rule on PipsValue.
 * The minimum-distance value source is created once from the supplied factory and is owned by this
 * validator. When that source invalidates, the rules are re-raised so the check follows live
 * inputs. Dispose unsubscribes from the source and disposes it.
 */
using System;
using Common.Domain.ValueSources;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit
{
    public class SymbolTakeProfitViewModelValidator : MobileValidatorBase<Mobile.ViewModels.Controls.Base.IProtectionViewModel>, ISymbolTakeProfitViewModelValidator
    {
        readonly IMinTakeProfitPipsValueValidator _minTakeProfitPipsValueValidator;
        readonly ITakeProfitPipsRangeValidator _pipsRangeValidator;
        readonly IPointSizeValidator _pointSizeValidator;
        readonly IValueSourcePerDependency<decimal?> _takeProfitPriceDistanceValueSource;

        public SymbolTakeProfitViewModelValidator(IMinTakeProfitPipsValueValidator minTakeProfitPipsValueValidator,
            ITakeProfitPipsRangeValidator pipsRangeValidator,
            IPointSizeValidator pointSizeValidator,
            Func<IValueSourcePerDependency<decimal?>> takeProfitPriceDistanceValueSourceFactory)
        {
            // The factory is invoked here, before the rule is registered, so the rule always has a
            // source to read.
            _takeProfitPriceDistanceValueSource = takeProfitPriceDistanceValueSourceFactory();
            _takeProfitPriceDistanceValueSource.Invalidated += Invalidate;

            _pipsRangeValidator = pipsRangeValidator;
            _minTakeProfitPipsValueValidator = minTakeProfitPipsValueValidator;
            _pointSizeValidator = pointSizeValidator;

            AddRule(nameof(Mobile.ViewModels.Controls.Base.IProtectionViewModel.PipsValue), Validate);
        }

        void Invalidate()
        {
            RaiseRulesChanged();
        }

        /// <summary>
        /// Checks run in order and the first failure wins: a disabled protection never errors, then
        /// the range check runs, then the point-size check, then the minimum distance. A null
        /// minimum makes the last check pass.
        /// </summary>
        string Validate(Mobile.ViewModels.Controls.Base.IProtectionViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
                return null;

            var errorMessage = _pipsRangeValidator.GetErrorFor(viewModel);
            if (!string.IsNullOrEmpty(errorMessage))
                return errorMessage;

            if (_pointSizeValidator.HasError(viewModel.PipsValue))
                return _pointSizeValidator.ErrorMessage;

            if (_minTakeProfitPipsValueValidator.HasError(viewModel.PipsValue, _takeProfitPriceDistanceValueSource.Value))
                return _minTakeProfitPipsValueValidator.GetErrorMessage(_takeProfitPriceDistanceValueSource.Value);

            return null;
        }

        /// <summary>
        /// Unsubscribes from the source before disposing the source it created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _takeProfitPriceDistanceValueSource.Invalidated -= Invalidate;
            _takeProfitPriceDistanceValueSource.Dispose();
        }
    }
}

/*
 * Validates a stop-loss view model's pips value. An enabled view model goes through three checks
 * in order: pips range, point size, then minimum distance. Only the first error found is reported.
 * The minimum-distance check compares the entered pips against two injected value sources, one for
 * the Gsl minimum and one for the plain minimum, and the IsGuaranteedStopLoss flag selects between
 * them. Either source's invalidation re-raises the rules, so the error refreshes as prices move.
 * The validator builds both sources in its constructor, owns them, and disposes them in Dispose.
 */
using System;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;


namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolStopLossViewModelValidator))]
    public class SymbolStopLossViewModelValidator : MobileValidatorBase<ISymbolStopLossViewModel>, ISymbolStopLossViewModelValidator
    {
        private readonly IValueSourcePerDependency<decimal?> _guaranteedStopLossPriceDistanceValueSource;
        private readonly IMinStopLossPipsValueValidator _minStopLossPipsValueValidator;
        private readonly IStopLossPipsRangeValidator _pipsRangeValidator;
        private readonly IPointSizeValidator _pointSizeValidator;
        private readonly IValueSourcePerDependency<decimal?> _stopLossPriceDistanceValueSource;

        public SymbolStopLossViewModelValidator(IMinStopLossPipsValueValidator minStopLossPipsValueValidator,
                                                IStopLossPipsRangeValidator pipsRangeValidator,
                                                IPointSizeValidator pointSizeValidator,
                                                Func<IValueSourcePerDependency<decimal?>> guaranteedStopLossPriceDistanceValueSourceFactory,
                                                Func<IValueSourcePerDependency<decimal?>> stopLossPriceDistanceValueSourceFactory)
        {
            _minStopLossPipsValueValidator = minStopLossPipsValueValidator;
            _pipsRangeValidator = pipsRangeValidator;
            _pointSizeValidator = pointSizeValidator;
            // The factory delegates run once here, so each validator owns a fresh pair of value
            // sources. That is why Dispose must dispose both.
            _guaranteedStopLossPriceDistanceValueSource = guaranteedStopLossPriceDistanceValueSourceFactory();
            _stopLossPriceDistanceValueSource = stopLossPriceDistanceValueSourceFactory();
            // The only rule is attached to PipsValue. IsGuaranteedStopLoss is declared as
            // dependent because toggling it changes which minimum applies.
            AddRule(nameof(ISymbolStopLossViewModel.PipsValue), Validate);
            AddDependentProperty(nameof(ISymbolStopLossViewModel.IsGuaranteedStopLoss));
            // A change in either minimum distance can turn a valid pips value invalid without any
            // user edit, so both sources re-raise the rules.
            _guaranteedStopLossPriceDistanceValueSource.Invalidated += RaiseRulesChanged;
            _stopLossPriceDistanceValueSource.Invalidated += RaiseRulesChanged;
        }

        private string Validate(ISymbolStopLossViewModel viewModel)
        {
            // A disabled stop loss is never reported as an error, whatever its pips value.
            if (!viewModel.IsEnabled)
            {
                return null;
            }

            // The range check runs first, so an out-of-range value reports the range error even
            // when the point size is also wrong.
            var error = _pipsRangeValidator.GetErrorFor(viewModel);
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            if (_pointSizeValidator.HasError(viewModel.PipsValue))
            {
                return _pointSizeValidator.ErrorMessage;
            }

            // Both minimum values are passed, and either may be null. The min-distance validator
            // receives the guaranteed flag and the entered pips along with them.
            return _minStopLossPipsValueValidator.GetErrorOrNull(viewModel.IsGuaranteedStopLoss,
                                                                 viewModel.PipsValue,
                                                                 _guaranteedStopLossPriceDistanceValueSource.Value,
                                                                 _stopLossPriceDistanceValueSource.Value);
        }

        public void Dispose()
        {
            // Unsubscribes before disposing so no RaiseRulesChanged call arrives from a source
            // being torn down.
            _guaranteedStopLossPriceDistanceValueSource.Invalidated -= RaiseRulesChanged;
            _stopLossPriceDistanceValueSource.Invalidated -= RaiseRulesChanged;
            _guaranteedStopLossPriceDistanceValueSource.Dispose();
            _stopLossPriceDistanceValueSource.Dispose();
        }
    }
}

/*
 * Single shared validator for the quick trade stop loss pips value. It checks only enabled editors
 * and passes the range check to the injected pips range validator.
 */
using Common.Domain.Trading.Protection;
using Common.ViewModels.Validation;
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    [Export(InstanceKind.Single, typeof(IQuickTradeStopLossViewModelValidator))]
    public class QuickTradeStopLossViewModelValidator : MobileValidatorBase<IProtectionViewModel>, IQuickTradeStopLossViewModelValidator
    {
        private readonly IQuickTradeStopLossPipsRangeValidator _pipRangeValidator;

        public QuickTradeStopLossViewModelValidator(IQuickTradeStopLossPipsRangeValidator pipRangeValidator)
        {
            _pipRangeValidator = pipRangeValidator;
            AddRule("PipsValue", ValidatePips);
        }

        private string ValidatePips(IProtectionViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
                return null;

			var pipRangeError = _pipRangeValidator.GetErrorFor(viewModel);
            // An empty message from the range validator counts as no error, so callers only ever
            // get a real message or null.
            if (!string.IsNullOrEmpty(pipRangeError))
                return pipRangeError;

			return null;
        }
    }
}

/*
 * Single validator for the take profit pips value: it registers one rule for PipsValue that
 * returns no error when protection is disabled and otherwise passes along any message from the
 * injected pip range validator.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Settings.QuickTrade.Validation
{
    [Export(InstanceKind.Single, typeof(IQuickTradeTakeProfitViewModelValidator))]
    public class QuickTradeTakeProfitViewModelValidator : MobileValidatorBase<IProtectionViewModel>,
        IQuickTradeTakeProfitViewModelValidator
    {
        private readonly IQuickTradeTakeProfitPipsRangeValidator _pipRangeValidator;

        public QuickTradeTakeProfitViewModelValidator(IQuickTradeTakeProfitPipsRangeValidator pipRangeValidator)
        {
            _pipRangeValidator = pipRangeValidator;
            AddRule("PipsValue", ValidatePips);
        }

        private string ValidatePips(IProtectionViewModel viewModel)
        {
            if (!viewModel.IsEnabled)
                return null;

            var validationPipRange = _pipRangeValidator.GetErrorFor(viewModel);
            // An empty message counts as no error, so the rule returns null for both null and
            // empty results.
            if (!string.IsNullOrEmpty(validationPipRange))
                return validationPipRange;

            return null;
        }
    }
}

/*
 * Single shared validator for the demo deposit form. It registers one rule per property, for
 * Amount and Comment. Each rule returns a localized error message when the value is invalid and
 * null when it is valid.
 */
using Common.Domain.ProfileManagement.Enums;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.Single, "FundsManagement", typeof(IDepositDemoViewModelValidator))]
    public class DepositDemoViewModelValidator : MobileValidatorBase<IDepositDemoViewModel>, IDepositDemoViewModelValidator
    {
        private readonly IStringLimitValidator _stringLimitValidator;

        public DepositDemoViewModelValidator(IStringLimitValidator stringLimitValidator)
        {
            _stringLimitValidator = stringLimitValidator;
            AddRule(nameof(IDepositDemoViewModel.Amount), ValidateAmount);
            AddRule(nameof(IDepositDemoViewModel.Comment), ValidateComment);
        }

        private static string ValidateAmount(IDepositDemoViewModel viewmodel)
        {
            // An empty amount is not an error here. The view model's CanApply rejects a null
            // amount separately.
            if (viewmodel.Amount == null)
            {
                return null;
            }

            // Rejects zero and every negative value.
            if (viewmodel.Amount <= 0)
            {
                return MobileStrings.PleaseInputValueGreaterThan0;
            }

            // The upper bound is inclusive: 99999999.99 passes, while 100000000 fails.
            if (viewmodel.Amount > 99999999.99M)
            {
                return MobileStrings.PleaseInputValueLessThanOrEqualTo9999999999;
            }

            return null;
        }

        private string ValidateComment(IDepositDemoViewModel viewmodel)
        {
            // Length checking and its message come entirely from the injected string limit
            // validator.
            return _stringLimitValidator.HasError(viewmodel.Comment) ? _stringLimitValidator.ErrorMessage : null;
        }
    }
}

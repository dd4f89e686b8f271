/*
 * Validates the demo withdrawal form. The amount must be positive and no greater than the balance
 * currently available for withdrawal. The comment must pass the shared string-limit check. Rules
 * are registered by property name in the constructor, and each rule returns null when its property
 * is valid.
 */
using Common.Domain.Account;
using Common.ViewModels;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;
using MvvmCross.Localization;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    /// <summary>
    /// Single validator holding one rule per validated property, and each rule returns null
    /// when that property is valid.
    /// </summary>
    [Export(InstanceKind.Single, "FundsManagement", typeof(IWithdrawalDemoViewModelValidator))]
    public class WithdrawalDemoViewModelValidator : MobileValidatorBase<IWithdrawalDemoViewModel>, IWithdrawalDemoViewModelValidator
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly IStringLimitValidator _stringLimitValidator;

        public WithdrawalDemoViewModelValidator(IAccountCalculatedInfoProvider accountCalculatedInfoProvider, IStringLimitValidator stringLimitValidator)
        {
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _stringLimitValidator = stringLimitValidator;
            AddRule(nameof(IWithdrawalDemoViewModel.Amount), ValidateAmount);
            AddRule(nameof(IWithdrawalDemoViewModel.Comment), ValidateComment);
        }

        private string ValidateAmount(IWithdrawalDemoViewModel viewmodel)
        {
            // An empty amount is not reported as an error; the view model's CanApply disables the
            // command for it instead.
            if (viewmodel.Amount == null)
            {
                return null;
            }

            // Zero is rejected along with negative values, so 0 fails and 0.01 passes this step.
            if (viewmodel.Amount <= 0)
            {
                return MobileStrings.PleaseInputValueGreaterThan0;
            }

            // The balance is read at each validation, so the result stays current only while the
            // view model re-runs validation on balance updates; with 100 available, 100 passes and
            // 100.01 fails.
            var availableForWithdrawalAmount = _accountCalculatedInfoProvider.AvailableForWithdrawal;

            if (viewmodel.Amount > availableForWithdrawalAmount)
            {
                return MobileStrings.PleaseInputValueLessThanOrEqualToAvailableForWithdrawalAmount;
            }

            return null;
        }

        private string ValidateComment(IWithdrawalDemoViewModel viewmodel)
        {
            if (_stringLimitValidator.HasError(viewmodel.Comment))
            {
                // Both the check and the message come from the shared string-limit validator.
                return _stringLimitValidator.ErrorMessage;
            }

            return null;
        }
    }
}

/*
 * Validator type declaring nothing beyond IAbstractValidator.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation
{
    public interface IKycProfilePhonePropertyViewModelValidator : IAbstractValidator
    {
    }
}

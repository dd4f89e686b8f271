/*
 * Validator type that adds no members to IAbstractValidator.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties.Validation
{
    public interface IDateOfBirthPropertyValidator : IAbstractValidator
    {
    }
}

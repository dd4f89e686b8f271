/*
 * Separate validator type over IAbstractValidator, with no members of its own.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IUsTaxCitizenValidator : IAbstractValidator
    {
    }
}

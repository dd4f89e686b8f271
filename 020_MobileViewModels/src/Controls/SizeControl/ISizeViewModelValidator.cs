/*
 * Validator type that declares nothing beyond IAbstractValidator.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModelValidator : IAbstractValidator
    {
    }
}

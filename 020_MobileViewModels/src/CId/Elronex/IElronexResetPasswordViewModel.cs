/*
 * Types the reset password screen of this namespace as a view model with validation, adding
 * nothing.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId.Elronex
{
    public interface IElronexResetPasswordViewModel : IViewModelWithValidation
    {
    }
}

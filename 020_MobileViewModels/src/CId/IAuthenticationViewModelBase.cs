/*
 * Declares the authentication view model base as a view model with validation and no members.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CId
{
    public interface IAuthenticationViewModelBase : IViewModelWithValidation
    {
    }
}

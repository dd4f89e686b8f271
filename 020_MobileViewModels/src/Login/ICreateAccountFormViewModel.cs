/*
 * Shared create-account form: a create command, the currency list and the chosen currency, the
 * advanced settings view model and a summary text, with validation from IViewModelWithValidation.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Validation;
using MvvmCross.Core.ViewModels;

namespace Mobile.ViewModels.Login
{
    public interface ICreateAccountFormViewModel : IViewModelWithValidation
    {
        IMobileCommand CreateAccountCommand { get; }
        IEnumerable<string> Currencies { get; }
        string Currency { get; set; }
        IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }

        string Summary { get; }
    }
}

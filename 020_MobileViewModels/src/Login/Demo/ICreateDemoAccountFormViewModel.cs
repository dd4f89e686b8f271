/*
 * Demo account form: the general create-account form plus a deposit view model.
 */
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Login.Demo
{
    public interface ICreateDemoAccountFormViewModel
        : ICreateAccountFormViewModel
    {
        IDepositViewModel DepositViewModel { get; }
    }
}

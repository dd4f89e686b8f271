/*
 * Names the demo deposit validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositDemoViewModelValidator : IAbstractValidator
    {
    }
}

/*
 * Names the demo withdrawal validator; all checking comes from the base contract.
 */
using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalDemoViewModelValidator : IAbstractValidator
    {
    }
}

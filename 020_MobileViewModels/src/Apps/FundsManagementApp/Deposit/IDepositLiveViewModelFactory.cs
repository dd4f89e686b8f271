/*
 * Factory that builds a live deposit view model from an optional starting amount.
 */
namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositLiveViewModelFactory
    {
        IDepositLiveViewModel Create(decimal? amount);
    }
}

/*
 * Menu item type adding no members to IMenuItemViewModelBase.
 */
namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    public interface IWithdrawalMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

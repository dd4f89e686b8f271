/*
 * Menu item view model type with no members of its own.
 */
namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw.Elronex
{
    public interface IQuickDepositMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

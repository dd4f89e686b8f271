/*
 * Separate IMenuItemViewModelBase type that declares no extra members.
 */
namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw
{
    public interface IDepositMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

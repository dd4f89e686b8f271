/*
 * Menu item view model type adding no members to IMenuItemViewModelBase.
 */
namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    public interface IConnectionSettingsMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

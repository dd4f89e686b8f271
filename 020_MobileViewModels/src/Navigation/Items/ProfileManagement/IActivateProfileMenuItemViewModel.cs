/*
 * Separate menu item type with no members beyond its base.
 */
namespace Mobile.ViewModels.Navigation.Items.ProfileManagement
{
    public interface IActivateProfileMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

/*
 * Menu item view model type that adds no members.
 */
namespace Mobile.ViewModels.Navigation.Items.Tutorial
{
    public interface ITutorialMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

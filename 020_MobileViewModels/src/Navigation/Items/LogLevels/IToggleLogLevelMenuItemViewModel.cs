/*
 * Menu item view model type that declares nothing of its own.
 */
namespace Mobile.ViewModels.Navigation.Items.LogLevels
{
    public interface IToggleLogLevelMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

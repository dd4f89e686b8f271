/*
 * An IMenuItemViewModelBase under its own name, adding no members.
 */
namespace Mobile.ViewModels.Navigation.Items.Copy
{
    public interface IBecomeStrategyProviderMenuItemViewModel : IMenuItemViewModelBase
    {
    }
}

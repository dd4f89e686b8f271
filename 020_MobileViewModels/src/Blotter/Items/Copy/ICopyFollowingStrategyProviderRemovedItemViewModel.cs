/*
 * Separates the strategy-provider-removed blotter item by type, adding nothing to the following
 * view model.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public interface ICopyFollowingStrategyProviderRemovedItemViewModel : ICopyFollowingViewModel
    {
    }
}

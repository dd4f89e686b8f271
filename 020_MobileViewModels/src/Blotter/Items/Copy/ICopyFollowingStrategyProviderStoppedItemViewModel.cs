/*
 * Types the strategy-provider-stopped blotter item as a copy following view model with nothing
 * more.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public interface ICopyFollowingStrategyProviderStoppedItemViewModel : ICopyFollowingViewModel
    {
    }
}

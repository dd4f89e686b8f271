/*
 * Types the strategy-provider-resumed blotter item as a copy following view model with no members
 * added.
 */
namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public interface ICopyFollowingStrategyProviderResumedItemViewModel : ICopyFollowingViewModel
    {
    }
}

/*
 * Where a follower action menu appears: the copying tab, follower details, or strategy provider
 * details.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public enum ActionMenuLocation
    {
        CopyingTab,
        FollowerDetailsScreen,
        StrategyProviderDetails
    }
}

/*
 * Tabs of the copy feature: strategy providers, followers and favorite providers.
 */
namespace Mobile.ViewModels.Apps.CopyApp
{
    public enum CopyAppTabKind
    {
        StrategyProvider,
        Follower,
        FavoriteStrategyProviders
    }
}

/*
 * Chooses when a follower screen closes: when the follower is missing, or also when provider
 * details are missing.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen
{
    public enum AutoCloseFollowerScreenSettings
    {
        CloseIfFollowerIsMissing,
        CloseIfFollowerAndStrategyProviderDetailsIsMissing
    }
}

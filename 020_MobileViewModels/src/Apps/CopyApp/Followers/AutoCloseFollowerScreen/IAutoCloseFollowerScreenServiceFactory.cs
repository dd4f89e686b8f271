/*
 * Builds the auto-close service for one screen from a close rule and a provider of the follower
 * item that the service watches.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AutoCloseFollowerScreen
{
    public interface IAutoCloseFollowerScreenServiceFactory
    {
        IAutoCloseFollowerScreenService Create(AutoCloseFollowerScreenSettings autoCloseFollowerScreenSetting, IFullScreenViewModel screenViewModel, IRepositoryItemProvider<IFollower> followerProvider);
    }
}

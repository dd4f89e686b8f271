/*
 * Creates a repository item provider for the follower with the given id.
 */
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public interface IFollowerItemProviderFactory
    {
        IRepositoryItemProvider<IFollower> Create(long itemId);
    }
}

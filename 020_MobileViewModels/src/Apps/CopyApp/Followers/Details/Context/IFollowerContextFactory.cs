/*
 * Builds a follower context for an id asynchronously; the supplied token can cancel the build.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context
{
    public interface IFollowerContextFactory
    {
        Task<IFollowerContext> CreateAsync(long followerId, IPublicCancellationToken cancellationToken);
    }
}

/*
 * Awaitable contract that restarts copying for a given follower and accepts a public cancellation
 * token.
 */
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using System.Threading.Tasks;

namespace  Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
	public interface IRestartCopyingService
	{
		Task RestartCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);
	}
}

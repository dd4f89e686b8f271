/*
 * Supplies a repository collection of followers and, through its base interface, a ready status
 * for that data.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IFollowingStoppedFollowerRepository : IReadyStatusProvider
	{
		IRepositoryItems<IFollower> Followers { get; }
	}
}

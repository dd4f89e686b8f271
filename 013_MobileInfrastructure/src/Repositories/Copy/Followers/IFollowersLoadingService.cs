/*
 * Loads the current followers asynchronously and then reports creations, deletions and updates
 * through events. A deletion passes only the follower's numeric id, while creations and updates
 * pass the whole follower. The service also exposes a ready status.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Repositories.Copy.Followers
{
	using Mobile.Domain.Copy.Followers;

    public interface IFollowersLoadingService : IReadyStatusProvider
    {
	    /// <exception cref="OperationCanceledException" />
	    [NotNull]
	    [ItemNotNull]
	    Task<IEnumerable<IFollower>> LoadFollowers([NotNull] IPublicCancellationToken cancellationToken);

	    event Action<IFollower> FollowerCreated;
	    event Action<long> FollowerDeleted;
	    event Action<IFollower> FollowerUpdated;
    }
}

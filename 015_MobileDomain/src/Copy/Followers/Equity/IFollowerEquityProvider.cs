/*
 * Gets a follower's equity once, asynchronously, as a nullable decimal. It also lets callers
 * register and unregister callbacks per follower that receive equity updates as plain decimals.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Followers.Equity
{
	public interface IFollowerEquityProvider
	{
		Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken);
        void RegisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
        void UnregisterEquityUpdateCallback(IFollower follower, Action<decimal> equityUpdateCallback);
	}
}

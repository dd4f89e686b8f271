/*
 * Loads aggregated per-symbol, per-day statistics for a follower starting from a given date. It
 * also subscribes a callback to statistic updates and returns an IDisposable handle for that
 * subscription.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Statistic;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.Followers
{
	public interface IFollowerStatisticRepository
	{
		Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IFollower follower, DateTime fromDate, IPublicCancellationToken cancellationToken);
		IDisposable SubscribeToStatisticsUpdates(IFollower follower, Action callback);
	}
}

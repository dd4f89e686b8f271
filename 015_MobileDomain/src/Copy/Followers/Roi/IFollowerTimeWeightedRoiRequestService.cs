/*
 * Declares a disposable service with ready status that loads a follower's raw time-weighted Roi
 * points for a period ending at a given time, plus a nullable all-time value. Its ITimeWeightedRoi
 * arrays are the input type that IRoiCalculator accepts.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerTimeWeightedRoiRequestService : IReadyStatusProvider, IDisposable
    {
        Task<ITimeWeightedRoi[]> LoadRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to, IPublicCancellationToken publicCancellationToken);
        Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
    }
}

/*
 * Declares a disposable service with ready status that returns a follower's Roi series for a
 * period ending at a given time, and a nullable all-time value.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerRoiService : IReadyStatusProvider, IDisposable
    {
        /// <summary>
        /// The Copy.Roi.Roi qualifier is needed because, inside namespace
        /// Mobile.Domain.Copy.Followers.Roi, a bare Roi resolves to that namespace rather than the
        /// type.
        /// </summary>
        Task<Copy.Roi.Roi[]> GetRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to, IPublicCancellationToken publicCancellationToken);
        Task<decimal?> GetAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken);
    }
}

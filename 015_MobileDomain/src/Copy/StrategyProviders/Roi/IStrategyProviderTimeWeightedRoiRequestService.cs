/*
 * Declares a disposable ready-status service that loads a strategy provider's time-weighted Roi
 * points for a period; unlike the follower service, it takes no end time.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    public interface IStrategyProviderTimeWeightedRoiRequestService : IReadyStatusProvider, IDisposable
    {
        Task<ITimeWeightedRoi[]> LoadRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, CancellationToken cancellationToken);
    }
}

/*
 * Declares a ready-status service that returns a strategy provider's Roi list for a period;
 * Copy.Roi.Roi avoids the enclosing Roi namespace.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    public interface IStrategyProviderRoiService : IReadyStatusProvider
    {
        Task<IReadOnlyList<Copy.Roi.Roi>> GetRoiAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, CancellationToken cancellationToken);
    }
}

/*
 * Reports per symbol id whether trend bar requests are hanging; StatusChanged passes a long symbol
 * id.
 */
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.Chart
{
    public interface IHangingTrendbarRequestsInfoProvider : IReadyStatusProviderExtended
    {
        event Action<long> StatusChanged;
        bool HasHangingRequests(long symbolId);
    }
}

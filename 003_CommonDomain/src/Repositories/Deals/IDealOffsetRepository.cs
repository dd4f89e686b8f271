/*
 * Holds deal offset collections with readiness and loading status, and looks up the offsets for a
 * closing deal.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;
using Common.Domain.Trading.Deals;
using Common.Domain.Deals;

namespace Common.Domain.Repositories.Deals
{
    public interface IDealOffsetRepository : IReadyStatusProvider, IDisposable, ILoadingStatusProvider
    {
        IRepositoryItems<IDealOffsetCollection> Offsets { get; }

        IDealOffsetCollection TryGetOffsetsForClosingDeal(IBaseDeal deal);
    }
}

/*
 * Disposable source of historical trades kept as sorted repository items, reporting ready and
 * loading status.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Trading.History
{
    public interface ISortedHistoricalTradesRepository : IReadyStatusProvider, ILoadingStatusProvider, IDisposable
    {
        IRepositoryItems<IHistoricalTrade> Trades { get; }
    }
}

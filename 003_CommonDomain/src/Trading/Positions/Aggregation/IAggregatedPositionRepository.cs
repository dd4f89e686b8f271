/*
 * Ready-aware, disposable collection of aggregated positions with argument-less signals for
 * additions and removals.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Trading.Positions.Aggregation
{
    public interface IAggregatedPositionRepository : IReadyStatusProvider, IDisposable
    {
        IRepositoryItems<IAggregatedPosition> Positions { get; }
        event Action ItemsAdded;
        event Action ItemsRemoved;
    }
}

/*
 * A map of entities keyed by long, with ready status, an ItemsAdded event and an on-demand
 * UpdateIfRequired call.
 */
namespace Common.Infrastructure
{
    using System;

    using Common.Domain.Application.Ready;
    using Common.Domain.Repositories;

    public interface IEntitiesContainer<T> : IEntitiesMap<T, long>, IReadyStatusProvider
    {
        event Action ItemsAdded;

        void UpdateIfRequired();
    }
}

/*
 * Repository of domain objects that reports loading and readiness, tells whether items can be
 * requested, and is disposable.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using System;
using Common.Domain.Application;

namespace Common.Domain.Partner
{
    public interface ICustomRangeRepository<TDomainObject> : ILoadingStatusProvider, IDisposable, IReadyStatusProvider
    {
        IRepositoryItems<TDomainObject> Items { get; }

        bool CanRequestItems { get; }

        /// <summary>
        /// Parameterless, so handlers read CanRequestItems again.
        /// </summary>
        event Action CanRequestItemsChanged;
    }
}

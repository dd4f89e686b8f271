/*
 * A disposable alerts repository, covariant in TDomain, exposing notifications and a per-item
 * update event.
 */
using System;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.CId.EmailAlerts
{
    public interface ICIdAlertsRepository<out TDomain> : IDisposable
    {
        IRepositoryItems<TDomain> Notifications { get; }
        event Action<TDomain> NotificationUpdated;
    }
}

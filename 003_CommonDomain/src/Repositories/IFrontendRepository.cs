/*
 * Generic disposable repository that extends the non-generic one with covariant observable items.
 */
using System;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories
{
    public interface IFrontendRepository<out TDomainObject> : IFrontendRepository, IDisposable
    {
        IRepositoryItems<TDomainObject> Items { get; }
    }
}

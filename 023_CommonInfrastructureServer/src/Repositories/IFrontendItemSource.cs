/*
 * Loads an item array through a cancellable promise, and can clear the cache for the current
 * account.
 */
using System.Threading;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Repositories
{
    public interface IFrontendItemSource<TDomainObject>
    {
        Promise<ValuePromiseResult<TDomainObject[]>> LoadAsync(CancellationToken cancellationToken);
        void ClearCacheForCurrentAccount();
    }
}

/*
 * Loads symbol models for a sequence of keys of any type, and the in parameter allows
 * contravariance. Only LoadSymbols accepts a cancellation token, and both methods return the same
 * promise result type.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Repositories.Symbols
{
    public interface ISymbolLoader<in TKey>
    {
        IPromise<GetSeveralSymbolModelsPromiseResult> GetOrLoadSymbols(IEnumerable<TKey> ids);
        IPromise<GetSeveralSymbolModelsPromiseResult> LoadSymbols(IEnumerable<TKey> ids, CancellationToken cancellationToken);
    }
}

/*
 * Gets a symbol description by symbol id asynchronously as a promise, with cancellation support
 * and a ready status.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

namespace Common.Domain.SymbolDescription
{
    public interface ISymbolDescriptionRepository : IReadyStatusProvider
    {
        Promise<SymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken);
    }
}

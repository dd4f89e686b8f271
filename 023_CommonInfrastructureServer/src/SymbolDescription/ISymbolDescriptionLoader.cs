/*
 * Loads the description of one symbol by id and returns a Promise that a CancellationToken can
 * cancel. As an IReadyStatusProvider, it also reports readiness.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.SymbolDescription;

namespace Common.Infrastructure.Server.SymbolDescription;

public interface ISymbolDescriptionLoader : IReadyStatusProvider
{
    Promise<SymbolDescriptionResult> LoadAsync(long symbolId, CancellationToken cancellationToken);
}

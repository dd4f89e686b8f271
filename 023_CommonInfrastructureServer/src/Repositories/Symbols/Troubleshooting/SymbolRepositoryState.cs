/*
 * Snapshot of the symbol repository's readiness, reported under the fixed name SymbolRepository
 * for troubleshooting.
 */
using Common.Domain.Application;

namespace Common.Infrastructure.Server.Repositories.Symbols.Troubleshooting
{
    public class SymbolRepositoryState : IServiceState
    {
        public string Name { get; } = "SymbolRepository";
        public bool IsReady { get; }

        public SymbolRepositoryState(bool isReady)
        {
            IsReady = isReady;
        }
    }
}

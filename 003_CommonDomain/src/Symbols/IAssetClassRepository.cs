/*
 * Holds asset classes keyed by long id, reports a ready status, and refreshes on request through
 * UpdateIfRequired.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Common.Domain.Symbols
{
    public interface IAssetClassRepository : IReadyStatusProvider
    {
        IRepositoryItemsDictionary<long, IAssetClass> AssetClasses { get; }

        void UpdateIfRequired();
    }
}

/*
 * Tradable asset with its id, names, type, deposit flags and extra info. It can be updated from an
 * Asset and notifies when it is updated.
 */
using Common.Domain.Equality;

namespace Common.Domain.Symbols
{
    public interface IAsset : IUpdatable<Asset>, INotifyUpdated
    {
        long AssetId { get; }

        string Name { get; }
        string Description { get; }

        AssetType AssetType { get; }
        bool IsDepositAsset { get; }
        bool IsDepositable { get; }

        string DisplayName { get; }
        bool IsMajor { get; }

        AssetInfo Info { get; }
    }
}

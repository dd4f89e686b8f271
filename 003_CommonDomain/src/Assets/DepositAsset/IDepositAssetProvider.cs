/*
 * The deposit asset with ready events; the obsolete GetDepositAssetOrNull points callers here.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Assets.DepositAsset
{
    public interface IDepositAssetProvider : IReadyStatusProviderExtended
    {
        IAsset DepositAsset { get; }
    }
}

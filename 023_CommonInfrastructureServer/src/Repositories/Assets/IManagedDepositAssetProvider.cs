/*
 * Extends the deposit asset provider with a way to set the asset id.
 */
using Common.Domain.Assets.DepositAsset;

namespace Common.Infrastructure.Server.Repositories.Assets
{
    public interface IManagedDepositAssetProvider: IDepositAssetProvider
    {
        void SetDepositAssetId(long assetId);
    }
}

using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Services;
using Common.Infrastructure.Server.Symbol;

namespace Common.Infrastructure.Server.Translators
{
    public static class AssetTypeExtensions
    {
        /// <summary>
        /// Unlisted server values are passed to HandleUnknownEnumValue with default(AssetType) as
        /// the fallback, so new server types do not throw here.
        /// </summary>
        public static AssetType ToDomain(this ProtoAssetType protoAssetType)
        {
            switch (protoAssetType)
            {
                case ProtoAssetType.Forex:
                    return AssetType.Forex;
                case ProtoAssetType.Cfd:
                    return AssetType.Cfd;
                case ProtoAssetType.Commodity:
                    return AssetType.Commodity;
                case ProtoAssetType.Crypto:
                    return AssetType.Crypto;
                case ProtoAssetType.Index:
                    return AssetType.Index;
                case ProtoAssetType.Option:
                    return AssetType.Option;
                default:
                    return protoAssetType.HandleUnknownEnumValue(default(AssetType), nameof(AssetTypeExtensions));
            }
        }
    }
}

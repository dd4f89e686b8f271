/*
 * Maps the server's protobuf asset type enum onto the domain AssetType. The six known server
 * values each map to one domain value. Any other value goes to the shared unknown-enum helper,
 * which receives the default AssetType as its fallback and this class name as context.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;
using Common.Infrastructure.Services;
using Common.Infrastructure.Server.Symbol;

namespace Common.Infrastructure.Server.Translators
{
    public static class AssetTypeExtensions
    {
        public static AssetType ToDomain(this ProtoAssetType protoAssetType)
        {
            switch (protoAssetType)
            {
                case ProtoAssetType.PROTO_FOREX:
                    return AssetType.Currency;
                case ProtoAssetType.PROTO_STOCK:
                    return AssetType.Stock;
                case ProtoAssetType.PROTO_COMMODITY:
                    return AssetType.Commodity;
                case ProtoAssetType.PROTO_CRYPTO:
                    return AssetType.Crypto;
                case ProtoAssetType.PROTO_INDICES:
                    return AssetType.Indices;
                case ProtoAssetType.PROTO_OPTION:
                    return AssetType.Option;
                default:
                    // Values outside the six cases, such as ones added on the server later, are
                    // passed to the helper instead of throwing here; whatever the helper returns
                    // becomes the result.
                    return UnknownEnumHelper.HandleUnknownEnumValue(protoAssetType, default(AssetType), nameof(AssetTypeExtensions));
            }
        }
    }
}

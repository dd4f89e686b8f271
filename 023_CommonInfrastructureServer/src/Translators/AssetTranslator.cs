using Core.Container.Attributes;
using Common.Infrastructure.Server.Symbol;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof (IAssetTranslator))]
    public sealed class AssetTranslator : IAssetTranslator
    {
        public IAsset ToDomain(ProtoAsset protoObject)
        {
#pragma warning disable 618
            return new Asset(
                CreateAssetInfo(protoObject),
                protoObject.Name,
                protoObject.Description,
                protoObject.Type.ToDomain(),
                protoObject.DepositAsset,
                protoObject.Depositable,
                protoObject.Major);
#pragma warning restore 618
        }

        private static AssetInfo CreateAssetInfo(ProtoAsset protoObject)
        {
            // ShouldSerializeDigits reports whether the digits field was set in the message, so a
            // missing field is not read as zero digits.
            if (protoObject.ShouldSerializeDigits())
            {
#pragma warning disable 618
                return new AssetInfo(protoObject.AssetId, protoObject.DisplayName, protoObject.Digits);
#pragma warning restore 618
            }

            return CreateFallbackAssetInfo(protoObject);
        }

        private static AssetInfo CreateFallbackAssetInfo(ProtoAsset protoObject)
        {
            // on old servers where 'digits' is not specified we just use some useless fallback value
            int digits = protoObject.Name != "JPY" ? 2 : 0;
#pragma warning disable 618
            return new AssetInfo(protoObject.AssetId, protoObject.DisplayName, digits);
#pragma warning restore 618
        }
    }
}

/*
 * Converts one protobuf asset into a domain asset.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol
{
    public interface IAssetTranslator
    {
        IAsset ToDomain(ProtoAsset protoObject);
    }
}

/*
 * Maps a ProtoAssetClass message to the domain IAssetClass type.
 */
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IAssetClassTranslator
{
    IAssetClass ToDomain(ProtoAssetClass protoObject);
}

/*
 * Turns protobuf server symbol messages into ISymbol objects. A live symbol needs its asset class,
 * category and assets supplied; an archived symbol needs only its message.
 */
using Core.Connection.Protobuf.Server.Common;

namespace Common.Domain.Symbols
{
    public interface ISymbolTranslator
    {
        ISymbol Translate(
            ProtoSymbol protoSymbol,
            IAssetClass assetClass,
            ISymbolCategory symbolCategory,
            IAsset baseAsset,
            IAsset quoteAsset
        );

        ISymbol TranslateArchivedSymbol(ProtoArchivedSymbol protoSymbolOrArchivedSymbol);

    }
}

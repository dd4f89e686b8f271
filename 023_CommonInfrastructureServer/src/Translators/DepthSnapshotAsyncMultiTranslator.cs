/*
 * Translates a protobuf price-snapshot response into a depth snapshot bound to its symbol.
 * GetSymbolId gives the base class the symbol id carried in the response. DoTranslate then
 * receives the resolved symbol and converts each snapshot entry with the injected entry
 * translator. The converted entries are kept in their original order as an array.
 */
using System.Linq;
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Domain.PriceSnapshot;
using Common.Domain.Symbols;
using Common.Infrastructure.Server.Deals;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IAsyncMultiTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot>))]
    public class DepthSnapshotAsyncMultiTranslator :
        SymbolDependentTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot>,
        IAsyncMultiTranslator<ProtoTraderGetPriceSnapshotRes, IDepthSnapshot>
    {
        private readonly ITranslator<ProtoDepthSnapshotEntry, DepthSnapshotEntry> _priceSnapshotEntryTranslator;

        public DepthSnapshotAsyncMultiTranslator(ISymbolRepository symbolRepository, ITranslator<ProtoDepthSnapshotEntry, DepthSnapshotEntry> priceSnapshotEntryTranslator, IServerCommunicator serverCommunicator)
            : base(symbolRepository, serverCommunicator)
        {
            _priceSnapshotEntryTranslator = priceSnapshotEntryTranslator;
        }

        protected override long GetSymbolId(ProtoTraderGetPriceSnapshotRes proto)
        {
            return proto.SymbolId;
        }

        protected override IDepthSnapshot DoTranslate(ProtoTraderGetPriceSnapshotRes proto, ISymbol symbolModel)
        {
            // An empty entry list yields a snapshot with no entries rather than null.
            return new DepthSnapshot(
                proto.SnapshotEntry.Select(protoSnapshotEntry => _priceSnapshotEntryTranslator.ToDomain(protoSnapshotEntry)).ToArray(),
                symbolModel);
        }
    }
}

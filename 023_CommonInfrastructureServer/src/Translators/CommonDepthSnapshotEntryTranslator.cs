/*
 * Maps one protobuf depth-snapshot entry to a domain entry. Bid and ask are converted from server
 * quote form using their presence flags, and the volume is converted from cents to money.
 */
using Common.Domain.PriceSnapshot;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ITranslator<ProtoDepthSnapshotEntry, DepthSnapshotEntry>))]
    public class CommonDepthSnapshotEntryTranslator : ITranslator<ProtoDepthSnapshotEntry, DepthSnapshotEntry>
    {
        public DepthSnapshotEntry ToDomain(ProtoDepthSnapshotEntry protoObject)
        {
            // The checked cast throws OverflowException when the volume falls outside the long
            // range, instead of wrapping silently.
            return new DepthSnapshotEntry
            {
                Bid = protoObject.Bid.ToDecimalFromServerQuote(protoObject.ShouldSerializeBid()),

                Ask = protoObject.Ask.ToDecimalFromServerQuote(protoObject.ShouldSerializeAsk()),

                Volume = checked((long)protoObject.Volume).ToMoneyFromCents()
            };
        }
    }
}

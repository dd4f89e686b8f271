/*
 * Protobuf contract that groups four filter-setting messages under one symbol id, together with a
 * last-update timestamp. The symbol id also serves as the object's Id for the IId and
 * IEditableProtoObject contracts and as its IHasSymbolId key. It is the only value written to the
 * log.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoFiltersSettingsBySymbol : IExtensible, IEditableProtoObject, IId, ILoggableProtoObject, IHasSymbolId
    {
        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// The four nested settings messages (fields 1, 2, 3 and 6 aside, tags 2, 3, 5, 6) are all
        /// marked required, alongside the symbol id and timestamp.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"singleFeedNegativeSpreadFilterSettings")]
        public ProtoSingleFeedNegativeSpreadFilterSettings SingleFeedNegativeSpreadFilterSettings { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"aggregatedFeedOffMarketFilterSettings")]
        public ProtoAggregatedFeedOffMarketFilterSettings AggregatedFeedOffMarketFilterSettings { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"singleFeedMaximumSpreadFilterSettings")]
        public ProtoSingleFeedMaximumSpreadFilterSettings SingleFeedMaximumSpreadFilterSettings { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"aggregatedFeedNegativeSpreadFilterSettings")]
        public ProtoAggregatedFeedNegativeSpreadFilterSettings AggregatedFeedNegativeSpreadFilterSettings { get; set; }

        /// <summary>
        /// Id always reflects SymbolId. The setter discards its value, so assigning Id leaves the
        /// object unchanged; set SymbolId to re-key it.
        /// </summary>
        public long Id
        {
            get => SymbolId;
            set { }
        }

        /// <summary>
        /// Only SymbolId is logged; the nested filter settings and the timestamp are left out of
        /// log output.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(SymbolId, nameof(SymbolId));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

/*
 * Reply holding the trade statistics asked for, with an optional payload type at field 1 and a
 * repeated field 2 of ProtoCalculateTradeStatistics. Each record's required SymbolId and Date mark
 * its symbol and day.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The daily trade statistics asked for.
    /// </summary>
    [ProtoContract]
    public class ProtoCalculateTradeStatisticsRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CALCULATE_TRADE_STATISTICS_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Getter-only and never null. protobuf-net appends each decoded record, and an empty reply
        /// leaves the list empty.
        /// </summary>
        [ProtoMember(2, Name = @"statistic")]
        public List<ProtoCalculateTradeStatistics> Statistic { get; } = new List<ProtoCalculateTradeStatistics>();

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

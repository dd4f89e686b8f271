/*
 * Announces that an introduced trader's rebate changed. It carries the trader id and the new rate
 * as required fields, after a payload type that defaults to PROTO_REBATE_RATE_UPDATED_EVENT.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The rebate of an introduced trader changed.
    /// </summary>
    [ProtoContract]
    public class ProtoRebateRateUpdatedEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_REBATE_RATE_UPDATED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_REBATE_RATE_UPDATED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Both fields are plain required properties with no unset state. A fresh event reads 0 for
        /// each until they are assigned, and because they are required, those zeros are still
        /// written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"rebateRate")]
        public int RebateRate { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

/*
 * Reports that a position's trailing stop loss moved to a new stop price. The position id, order
 * id, stop price and update timestamp are all required, in fields 2 to 5. The class also
 * implements IProtoPositionChangedEvent.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The trailing stop loss of a position moved.
    /// </summary>
    [ProtoContract]
    public class ProtoTrailingSLChangedEvent : IExtensible, IHasPayloadType, IProtoPositionChangedEvent
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRAILING_SL_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRAILING_SL_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"positionId")]
        public long PositionId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"orderId")]
        public long OrderId { get; set; }

        /// <summary>
        /// Carried as a double exactly as sent; no rounding to the symbol's digits happens here.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"stopPrice")]
        public double StopPrice { get; set; }

        /// <summary>
        /// Stored as received; this class does not convert it to a DateTime.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

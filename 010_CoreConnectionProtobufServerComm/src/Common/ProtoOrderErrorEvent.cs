/*
 * Reports an order error as a message. It carries a required error code string, optional order and
 * position ids and an optional description, and is tagged with the PROTO_ORDER_ERROR_EVENT payload
 * type. Optional members are written only after they are assigned. Until then the getters read
 * them as 0 or as an empty string.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// An order the server refused before it made an execution.
    /// </summary>
    [ProtoContract]
    public class ProtoOrderErrorEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_ORDER_ERROR_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_ORDER_ERROR_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// A required string, written on every serialization. A new instance leaves it null until a
        /// caller assigns it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"errorCode")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// OrderId and PositionId are each optional, so an error can name an order, a position,
        /// both or neither. A 0 from the getter may mean absent, so ShouldSerializeOrderId is the
        /// way to tell.
        /// </summary>
        private long? __pbn__OrderId;
        [ProtoMember(3, Name = @"orderId")]
        public long OrderId
        {
            get => __pbn__OrderId ?? default;
            set => __pbn__OrderId = value;
        }
        public bool ShouldSerializeOrderId() => __pbn__OrderId != null;
        public void ResetOrderId() => __pbn__OrderId = null;

        private long? __pbn__PositionId;
        [ProtoMember(4, Name = @"positionId")]
        public long PositionId
        {
            get => __pbn__PositionId ?? default;
            set => __pbn__PositionId = value;
        }
        public bool ShouldSerializePositionId() => __pbn__PositionId != null;
        public void ResetPositionId() => __pbn__PositionId = null;

        private string __pbn__Description;
        [ProtoMember(5, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// The checked cast throws OverflowException for an enum value outside the uint range,
        /// instead of wrapping it.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

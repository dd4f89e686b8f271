/*
 * Requests the time bars of one period for a symbol between a from and a to timestamp. Unlike the
 * tick data request, the range is offered only as raw long fields, with no DateTime view.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the time bars of a symbol in a time range.
    /// </summary>
    [ProtoContract]
    public class ProtoGetTrendbarsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TRENDBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TRENDBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Only an explicitly set payload type goes on the wire.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Required, so the period is always written, even at the enum's zero value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"period")]
        public ProtoTrendbarPeriod Period { get; set; }

        /// <summary>
        /// Both bounds are required and are written even when 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

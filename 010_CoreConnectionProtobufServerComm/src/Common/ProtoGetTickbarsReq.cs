/*
 * Requests tick bars for a symbol by period, end timestamp and count; all four data fields are
 * required and always written.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the last tick bars of a symbol up to a time.
    /// </summary>
    [ProtoContract]
    public class ProtoGetTickbarsReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICKBARS_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Required enum: written even when it holds the enum's zero value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"period")]
        public ProtoTickbarPeriod Period { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        /// <summary>
        /// Unsigned, so a count can never be negative; 0 is still sent because the field is
        /// required.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"count")]
        public uint Count { get; set; }

        /// <summary>
        /// With a ProtoCSPayloadType value of -1, this checked cast throws OverflowException rather
        /// than returning 4294967295.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

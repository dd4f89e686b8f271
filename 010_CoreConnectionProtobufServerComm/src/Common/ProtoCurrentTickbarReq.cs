/*
 * Requests the tick bar being built for one symbol and period. Both fields are required and always
 * written, even at their zero values. The payload type reads as PROTO_CURRENT_TICKBAR_REQ until
 * assigned.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the tick bar being built now.
    /// </summary>
    [ProtoContract]
    public class ProtoCurrentTickbarReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CURRENT_TICKBAR_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Unsigned here, whereas ProtoDeal carries SymbolId as a signed long. Moving an id between
        /// the two therefore needs an explicit cast.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public ulong SymbolId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"period")]
        public ProtoTickbarPeriod Period { get; set; }

        /// <summary>
        /// Checked cast: a negative PayloadType throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

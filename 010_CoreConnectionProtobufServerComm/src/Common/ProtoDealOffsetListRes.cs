/*
 * Carries the deal-offset reply as a protobuf-net contract. Field 1 tags the message type, and
 * fields 2 and 3 are repeated ProtoDealOffset entries that the serializer appends into the two
 * lists, which are created with the object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The deals offsetting a deal (OffsetBy) and the deals it offsets (Offsetting).
    /// </summary>
    [ProtoContract]
    public class ProtoDealOffsetListRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that this contract does not declare, so a read-then-write keeps them.
        /// The storage is created only when GetExtensionObject is called with createIfMissing true.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEAL_OFFSET_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEAL_OFFSET_LIST_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"offsetBy")]
        public List<ProtoDealOffset> OffsetBy { get; } = new List<ProtoDealOffset>();

        [ProtoMember(3, Name = @"offsetting")]
        public List<ProtoDealOffset> Offsetting { get; } = new List<ProtoDealOffset>();

        /// <summary>
        /// The cast is checked, so a PayloadType value that does not fit in uint throws
        /// OverflowException instead of wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

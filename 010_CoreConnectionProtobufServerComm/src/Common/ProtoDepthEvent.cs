/*
 * Carries incremental market depth for one symbol as a protobuf-net contract. NewQuotes holds
 * levels to add or change, and DeletedQuotes holds ulong ids of the same type as
 * ProtoDepthQuote.Id. The serializer fills both lists on read, and either may be empty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Changes of a symbol's market depth: levels added or changed, and ids of levels removed.
    /// </summary>
    [ProtoContract]
    public class ProtoDepthEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_DEPTH_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DEPTH_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so it is always written, even when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public ulong SymbolId { get; set; }

        [ProtoMember(3, Name = @"newQuotes")]
        public List<ProtoDepthQuote> NewQuotes { get; } = new List<ProtoDepthQuote>();

        /// <summary>
        /// Holds only ids, not full quotes. An empty list writes nothing for field 4.
        /// </summary>
        [ProtoMember(4, Name = @"deletedQuotes")]
        public List<ulong> DeletedQuotes { get; } = new List<ulong>();

        /// <summary>
        /// Throws OverflowException if PayloadType holds a value outside uint's range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

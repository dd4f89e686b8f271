/*
 * Replies with a symbol description, wrapped as an optional nested message next to the payload
 * type.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The long description of a symbol, when it has one.
    /// </summary>
    [ProtoContract]
    public class ProtoGetSymbolDescriptionRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Lazily holds unknown fields from the wire so they are written back out on re-serialize.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_SYMBOL_DESCRIPTION_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_SYMBOL_DESCRIPTION_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// A plain reference with no presence flag: it stays null when the reply carries no
        /// description, and protobuf-net writes nothing for null, so callers must check for null
        /// before use.
        /// </summary>
        [ProtoMember(2, Name = @"symbolDescription")]
        public ProtoSymbolDescription SymbolDescription { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

/*
 * Requests the symbols linking two assets, given as the first and last asset ids, both required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the chain of symbols that converts one asset into another.
    /// </summary>
    [ProtoContract]
    public class ProtoGetSymbolsForConversionReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_SYMBOLS_FOR_CONVERSION_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // The fallback keeps IHasPayloadType correct for a message built in code without
            // setting PayloadType.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_SYMBOLS_FOR_CONVERSION_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required fields are always written, so an id of 0 still goes on the wire rather than
        /// being dropped as a default.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"firstAssetId")]
        public long FirstAssetId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"lastAssetId")]
        public long LastAssetId { get; set; }

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

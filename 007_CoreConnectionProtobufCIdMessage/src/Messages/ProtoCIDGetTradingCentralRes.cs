/*
 * Defines a protobuf-net message whose field 2 is a repeated list of ProtoCIDTradingCentral
 * entries. Field 1 tags the message kind and falls back to CID_GET_TRADING_CENTRAL_RES when it was
 * never set.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetTradingCentralRes : IExtensible, IHasPayloadType
    {
        /// <summary>
        /// Holds wire fields that the contract does not declare, so they are written back out on
        /// re-serialization; the library creates it lazily through the ref.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_TRADING_CENTRAL_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Getter-only and created up front, so Data is never null; deserialization appends into
        /// this list, and an empty list writes nothing for field 2.
        /// </summary>
        [ProtoMember(2, Name = "data")]
        public List<ProtoCIDTradingCentral> Data { get; } = new List<ProtoCIDTradingCentral>();

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

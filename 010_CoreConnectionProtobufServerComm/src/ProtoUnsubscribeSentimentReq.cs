/*
 * Asks to unsubscribe from sentiment for one symbol, identified by the required SymbolId in field
 * 2. It is serialized by protobuf-net, and PayloadType names the message kind, with a default when
 * unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoUnsubscribeSentimentReq : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SENTIMENT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // With no stored value, the getter answers PROTO_UNSUBSCRIBE_SENTIMENT_REQ.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SENTIMENT_REQ; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The id is a plain varint via TwosComplement. Since the field is required, it is written
        /// even while it is zero.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "symbolId", DataFormat = DataFormat.TwosComplement)]
        public long SymbolId { get; set; }

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            // The method returns true only after a value has been stored. After ResetPayloadType
            // it returns false again.
            return this.__pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            this.__pbn__PayloadType = null;
        }

        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}

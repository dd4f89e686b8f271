/*
 * Event carrying a sentiment value for a symbol, serialized by protobuf-net. SymbolId (field 2)
 * and Sentiment (field 3) are both required, so they are written even when zero. PayloadType tags
 * the event and defaults when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSentimentEvent : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_SENTIMENT_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SENTIMENT_EVENT; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The symbol id is encoded as a plain varint through TwosComplement. Negative ids
        /// therefore take ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "symbolId", DataFormat = DataFormat.TwosComplement)]
        public long SymbolId { get; set; }

        /// <summary>
        /// The value is a signed int written as a plain varint. A negative value is sign-extended
        /// and also takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "sentiment", DataFormat = DataFormat.TwosComplement)]
        public int Sentiment { get; set; }

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            // The checked conversion makes a negative enum value throw OverflowException instead
            // of wrapping.
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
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

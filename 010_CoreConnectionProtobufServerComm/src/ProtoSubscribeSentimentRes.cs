/*
 * Answers a sentiment subscription request. Its only declared member is the payload type, which
 * defaults to the subscribe-response kind when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoSubscribeSentimentRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_SENTIMENT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // The getter falls back to PROTO_SUBSCRIBE_SENTIMENT_RES while the backing field is
            // null.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_SENTIMENT_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        /// <summary>
        /// An untouched response writes no declared fields, because this stays false until a value
        /// is stored.
        /// </summary>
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
            // Fields with tags this class does not declare are kept here. The storage is allocated
            // lazily, only when createIfMissing is true.
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}

/*
 * Answers an unsubscribe-sentiment request. Its only declared member is the payload type, which
 * falls back to the unsubscribe-response kind when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoUnsubscribeSentimentRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SENTIMENT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_UNSUBSCRIBE_SENTIMENT_RES; }
            // Assigning any value, including the default, marks field 1 for writing through
            // ShouldSerializePayloadType.
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            return this.__pbn__PayloadType != null;
        }

        public void ResetPayloadType()
        {
            // Returning to null drops field 1 from output. The getter then reports
            // PROTO_UNSUBSCRIBE_SENTIMENT_RES.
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

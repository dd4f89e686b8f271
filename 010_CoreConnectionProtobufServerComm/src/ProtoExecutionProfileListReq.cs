/*
 * Requests the list of execution profiles. Its only declared content is the payload type, so on
 * the wire it may carry nothing, or just field 1 when that has been set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoExecutionProfileListReq : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // With no stored value, the getter answers PROTO_EXECUTION_PROFILE_LIST_REQ.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_EXECUTION_PROFILE_LIST_REQ; }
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
            // After a reset the message serializes with no declared fields.
            this.__pbn__PayloadType = null;
        }

        private IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Unknown fields from the wire are held here and created only when createIfMissing
            // asks for it.
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}

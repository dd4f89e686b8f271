/*
 * Requests the list of volume profiles. Its only declared content is the payload type, which
 * defaults to the list-request kind when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoVolumeProfileListReq : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_VOLUME_PROFILE_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            // The getter returns PROTO_VOLUME_PROFILE_LIST_REQ when nothing was stored.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_VOLUME_PROFILE_LIST_REQ; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            // The explicit IHasPayloadType view casts the enum to uint under checked, throwing
            // OverflowException for a negative value.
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

/*
 * Requests a CRUD operation on one volume profile over protobuf-net. Field 2 holds the operation,
 * defaulting to create, and field 3 holds the profile. PayloadType names the message kind, with a
 * default used when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCrudVolumeProfileReq : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_VOLUME_PROFILE_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_VOLUME_PROFILE_REQ; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The profile is null until a caller assigns it. It is a nested message encoded with the
        /// default format, under tag 3 despite its declaration order.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "volumeProfile", DataFormat = DataFormat.Default)]
        public ProtoVolumeProfile VolumeProfile { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "operation", DataFormat = DataFormat.TwosComplement)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            // The checked conversion throws OverflowException for a negative enum value, rather
            // than handing IHasPayloadType a wrapped number.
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

        /// <summary>
        /// Keeps fields read from the wire whose tags this class does not declare. The storage is
        /// created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }
    }
}

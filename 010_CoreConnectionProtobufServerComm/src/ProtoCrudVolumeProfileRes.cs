/*
 * Answers a volume-profile CRUD request over protobuf-net. It reports the operation in field 2 and
 * the affected profile's id in field 3, both written even when they hold defaults because they are
 * marked required. PayloadType tags the response kind.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCrudVolumeProfileRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_CRUD_VOLUME_PROFILE_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CRUD_VOLUME_PROFILE_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The id is encoded as a plain varint via TwosComplement. It is zero until set, and being
        /// required, zero is still written.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "volumeProfileId", DataFormat = DataFormat.TwosComplement)]
        public long VolumeProfileId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = "operation", DataFormat = DataFormat.TwosComplement)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            // The method is true only after a value has been stored through the setter or by
            // deserialization. Otherwise protobuf-net skips field 1 and readers fall back to the
            // getter's default.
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

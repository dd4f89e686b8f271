/*
 * Announces that a volume profile changed. It carries the full profile in field 3 and the kind of
 * change in field 2, serialized by protobuf-net. PayloadType marks the event kind and defaults
 * when unset.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoVolumeProfileChangedEvent : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_VOLUME_PROFILE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_VOLUME_PROFILE_CHANGED_EVENT; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The member is required but not initialized, so it remains null until a profile is
        /// assigned. It is encoded as a nested message under tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "volumeProfile", DataFormat = DataFormat.Default)]
        public ProtoVolumeProfile VolumeProfile { get; set; }

        /// <summary>
        /// The value defaults to PROTO_CREATE. Because the field is required, it is written even
        /// when left at that value.
        /// </summary>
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
            // The method is false until PayloadType is stored, so a freshly built event omits
            // field 1.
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

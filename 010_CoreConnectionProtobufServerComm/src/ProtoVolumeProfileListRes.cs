/*
 * Returns volume profiles as a protobuf-net message. Repeated field 2 holds the profiles, and
 * PayloadType tags the message, defaulting to the list-response kind when unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoVolumeProfileListRes : IExtensible, IHasPayloadType
    {
        //
        // Properties
        //
        [ProtoMember(1, IsRequired = false, Name = "payloadType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(ProtoCSPayloadType.PROTO_VOLUME_PROFILE_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // While the backing field is null, the getter answers PROTO_VOLUME_PROFILE_LIST_RES.
            get { return this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_VOLUME_PROFILE_LIST_RES; }
            set { this.__pbn__PayloadType = new ProtoCSPayloadType?(value); }
        }

        /// <summary>
        /// The list is get-only and starts empty, so it is never null. Decoded profiles are
        /// appended to it, and an empty list writes no field-2 entries.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "volumeProfile", DataFormat = DataFormat.Default)]
        public List<ProtoVolumeProfile> VolumeProfile { get; } = new List<ProtoVolumeProfile>();

        //
        // Methods
        //
        uint IHasPayloadType.PayloadType
        {
            get { return checked((uint) PayloadType); }
        }

        public bool ShouldSerializePayloadType()
        {
            // protobuf-net checks this before writing field 1. The method is true only after
            // PayloadType has been assigned or read.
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

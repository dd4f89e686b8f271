/*
 * Defines the protobuf event for a newly stored object: its kind, key, version and serialized
 * bytes, all required in fields 2 to 5. It carries the same key, version and data as
 * ProtoHubCloudObject plus the object type. Like the hub cloud requests and replies, it reports
 * its payload type through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// An object was stored from another session of the user.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudCreateEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means unset: PayloadType still reads CID_HUB_CLOUD_CREATE_EVENT, but field 1 is not
        /// written until it is assigned.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_HUB_CLOUD_CREATE_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_HUB_CLOUD_CREATE_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"type")]
        public ProtoHubCloudObjectType Type { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"key")]
        public string Key { get; set; }

        /// <summary>
        /// Required, so a Version of 0 is still written rather than dropped as a default.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"version")]
        public long Version { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"data")]
        public byte[] Data { get; set; }

        /// <summary>
        /// A negative or out-of-range enum value throws OverflowException here.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

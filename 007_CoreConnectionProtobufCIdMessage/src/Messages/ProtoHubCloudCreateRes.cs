/*
 * Defines the protobuf reply to a create request: a required status and an optional new version.
 * It implements IHubCloudProtoResponseObject, as do the get-all, remove and search replies.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Outcome of storing a new object, with its first version.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudCreateRes : IExtensible, IHasPayloadType, IHubCloudProtoResponseObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While null, field 1 is not written and the getter answers CID_HUB_CLOUD_CREATE_RES.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_HUB_CLOUD_CREATE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_HUB_CLOUD_CREATE_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required field 2. ProtoHubCloudOperationStatus has no zero member, so a Status left at
        /// its default of 0 matches none of the named outcomes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"status")]
        public ProtoHubCloudOperationStatus Status { get; set; }

        /// <summary>
        /// NewVersion is optional and reads 0 when the reply left it out. Use
        /// ShouldSerializeNewVersion() to tell an absent version from an explicit 0.
        /// </summary>
        private long? __pbn__NewVersion;
        [ProtoMember(3, Name = @"newVersion")]
        public long NewVersion
        {
            get => __pbn__NewVersion ?? default;
            set => __pbn__NewVersion = value;
        }
        public bool ShouldSerializeNewVersion() => __pbn__NewVersion != null;
        public void ResetNewVersion() => __pbn__NewVersion = null;

        /// <summary>
        /// Throws OverflowException for a value outside the uint range instead of wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

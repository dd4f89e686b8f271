/*
 * Defines the protobuf reply to a remove request. Besides its payload type it holds only a
 * required status, and it implements IHubCloudProtoResponseObject like the other hub cloud
 * replies.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Outcome of removing a stored object.
    /// </summary>
    [ProtoContract]
    public class ProtoHubCloudRemoveRes : IExtensible, IHasPayloadType, IHubCloudProtoResponseObject
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// While null, field 1 is omitted and the getter returns CID_HUB_CLOUD_REMOVE_RES.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_HUB_CLOUD_REMOVE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_HUB_CLOUD_REMOVE_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// ProtoHubCloudOperationStatus has no zero member, so a Status left at its default reads 0
        /// and matches none of the names. Because the field is required, that 0 is still written.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"status")]
        public ProtoHubCloudOperationStatus Status { get; set; }

        /// <summary>
        /// Throws OverflowException for a value outside the uint range.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

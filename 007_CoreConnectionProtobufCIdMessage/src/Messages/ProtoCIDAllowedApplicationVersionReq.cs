/*
 * Protobuf-net request for CID_ALLOWED_APPLICATION_VERSION_REQ carrying the payload-type tag in
 * field 1 and a required application id in field 2; IHasPayloadType exposes the tag as a uint.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDAllowedApplicationVersionReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Marked required and without the nullable and ShouldSerialize pair, so this class tracks
        /// no unset state. As with any string auto-property, the value is null until assigned.
        /// </summary>
        [ProtoMember(2, Name = "applicationId", IsRequired = true)]
        public string ApplicationId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

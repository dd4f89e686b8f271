/*
 * Response message carrying a list of ProtoJMTWRoiByProvider entries under the matching response
 * payload type. protobuf-net fills that list in place during deserialization.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMTWRoiByProviderRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoJMPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoJMPayloadType.JMTW_ROI_BY_PROVIDER_RES)]
        public ProtoJMPayloadType PayloadType
        {
            // When unset this reads as the response constant, and ResetPayloadType returns it to
            // that state so field 1 is no longer written.
            get => this.__pbn__PayloadType ?? ProtoJMPayloadType.JMTW_ROI_BY_PROVIDER_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Get-only and created with the object, so it is never null; an empty list writes no roi
        /// field.
        /// </summary>
        [ProtoMember(2, Name = "roi")]
        public List<ProtoJMTWRoiByProvider> Roi { get; } = new List<ProtoJMTWRoiByProvider>();

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

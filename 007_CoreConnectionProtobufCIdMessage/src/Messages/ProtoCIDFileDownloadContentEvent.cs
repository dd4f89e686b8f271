/*
 * Defines the file-download content event message. It pairs a required file id with the required
 * raw content bytes, plus an optional payload type tag that defaults to
 * CID_FILE_DOWNLOAD_CONTENT_EVENT.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDFileDownloadContentEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_FILE_DOWNLOAD_CONTENT_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_FILE_DOWNLOAD_CONTENT_EVENT;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Has the same field number and type as FileId in ProtoCIDFileDownloadReq. It is required,
        /// so it is written even when 0.
        /// </summary>
        [ProtoMember(2, Name = "fileId", IsRequired = true)]
        public long FileId { get; set; }

        /// <summary>
        /// Written on every serialization because it is required. The whole array is held in memory
        /// as one field.
        /// </summary>
        [ProtoMember(3, Name = "content", IsRequired = true)]
        public byte[] Content { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

/*
 * Defines a protobuf request that names a broker and a file and gives the file's size. It also
 * exposes its payload type as a uint through IHasPayloadType.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDStartFileUploadReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the payload type was never set. The getter then reports
        /// CID_START_FILE_UPLOAD_REQ, and ShouldSerializePayloadType keeps field 1 out of the
        /// output. An explicit set, even to that same value, makes field 1 serialized.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_START_FILE_UPLOAD_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_START_FILE_UPLOAD_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Fields 2 to 4 are IsRequired, so each is always written, even when FileSize is 0.
        /// </summary>
        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = "fileName", IsRequired = true)]
        public string FileName { get; set; }

        [ProtoMember(4, Name = "fileSize", IsRequired = true)]
        public long FileSize { get; set; }

        /// <summary>
        /// Checked cast: an enum value that does not fit in uint, such as -1, throws
        /// OverflowException instead of wrapping to a large number.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

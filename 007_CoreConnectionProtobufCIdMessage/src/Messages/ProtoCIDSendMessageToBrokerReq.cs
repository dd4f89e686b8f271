/*
 * Sends a message to the broker named in a required field, with optional text and an optional file
 * id. Each optional member uses a nullable backing field. ShouldSerialize reports whether that
 * field was set, and Reset clears it. protobuf-net writes only the fields a caller actually
 * assigned, and IHasPayloadType exposes the tag as a uint.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDSendMessageToBrokerReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Stores unrecognised wire fields so that re-serialising the message writes them back.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_SEND_MESSAGE_TO_BROKER_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_SEND_MESSAGE_TO_BROKER_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Required, so field 2 is always written, even when it holds the default value.
        /// </summary>
        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        private string __pbn__Text;
        [ProtoMember(3, Name = "text")]
        [DefaultValue("")]
        public string Text { get => this.__pbn__Text ?? ""; set => this.__pbn__Text = value; }
        /// <summary>
        /// Assigning "" still makes this true, so an explicitly empty text is sent while an
        /// untouched one is omitted.
        /// </summary>
        public bool ShouldSerializeText() => this.__pbn__Text != null;
        public void ResetText() => this.__pbn__Text = null;

        private long? __pbn__FileId;
        [ProtoMember(4, Name = "fileId")]
        public long FileId { get => this.__pbn__FileId ?? default; set => this.__pbn__FileId = value; }
        /// <summary>
        /// Field 4 is written for any assigned id, 0 included; ResetFileId removes it from the
        /// output again.
        /// </summary>
        public bool ShouldSerializeFileId() => this.__pbn__FileId != null;
        public void ResetFileId() => this.__pbn__FileId = null;

        /// <summary>
        /// Throws OverflowException if the tag is negative.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

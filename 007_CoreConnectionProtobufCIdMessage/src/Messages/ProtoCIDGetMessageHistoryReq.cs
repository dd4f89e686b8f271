/*
 * Request message asking for a broker's message history: a required broker name, two optional
 * flags and an optional range of message ids. Each optional field keeps a nullable backing value,
 * so protobuf-net writes it only when assigned, and each getter reports false or 0 when unset.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDGetMessageHistoryReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_GET_MESSAGE_HISTORY_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        /// <summary>
        /// Unset reads as false and is omitted. ResetLastMessages restores that state after an
        /// assignment.
        /// </summary>
        private bool? __pbn__LastMessages;
        [ProtoMember(3, Name = "lastMessages")]
        public bool LastMessages { get => this.__pbn__LastMessages ?? default; set => this.__pbn__LastMessages = value; }
        public bool ShouldSerializeLastMessages() => this.__pbn__LastMessages != null;
        public void ResetLastMessages() => this.__pbn__LastMessages = null;

        private bool? __pbn__NewOnly;
        [ProtoMember(4, Name = "newOnly")]
        public bool NewOnly { get => this.__pbn__NewOnly ?? default; set => this.__pbn__NewOnly = value; }
        public bool ShouldSerializeNewOnly() => this.__pbn__NewOnly != null;
        public void ResetNewOnly() => this.__pbn__NewOnly = null;

        /// <summary>
        /// Presence matters here. Unset reads as 0 and is omitted, while assigning 0 makes
        /// ShouldSerializeFromMessageId true and writes field 5 with 0, so a receiver can tell the
        /// two cases apart.
        /// </summary>
        private long? __pbn__FromMessageId;
        [ProtoMember(5, Name = "fromMessageId")]
        public long FromMessageId { get => this.__pbn__FromMessageId ?? default; set => this.__pbn__FromMessageId = value; }
        public bool ShouldSerializeFromMessageId() => this.__pbn__FromMessageId != null;
        public void ResetFromMessageId() => this.__pbn__FromMessageId = null;

        /// <summary>
        /// The same rule applies to field 6. The two bounds are independent of each other here, so
        /// a FromMessageId of 50 with a ToMessageId of 10 is serialized as given.
        /// </summary>
        private long? __pbn__ToMessageId;
        [ProtoMember(6, Name = "toMessageId")]
        public long ToMessageId { get => this.__pbn__ToMessageId ?? default; set => this.__pbn__ToMessageId = value; }
        public bool ShouldSerializeToMessageId() => this.__pbn__ToMessageId != null;
        public void ResetToMessageId() => this.__pbn__ToMessageId = null;

        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

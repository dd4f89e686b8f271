/*
 * Protobuf-net contract for a request carrying a broker name and a blotter message, sent either to
 * all groups or to the listed group ids, and in all preferred languages or only the listed ones.
 * When the payload type is unset it reads as this request's enum value, and it is exposed as an
 * unsigned number through IHasPayloadType.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerSendBlotterMessageReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // A null backing field reads as the default, so a message without field 1 still
            // reports its type.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_REQ;
            set => this.__pbn__PayloadType = value;
        }
        /// <summary>
        /// Protobuf-net checks this and writes field 1 only after an explicit set, even one equal
        /// to the default.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        
        [ProtoMember(2, Name = "brokerName", IsRequired = true)]
        public string BrokerName { get; set; }

        [ProtoMember(3, Name = "allGroups", IsRequired = true)]
        public bool AllGroups { get; set; }

        [ProtoMember(4, Name = "groupId")]
        public long[] GroupId { get; set; }

        [ProtoMember(5, Name = "allPreferredLanguages", IsRequired = true)]
        public bool AllPreferredLanguages { get; set; }

        [ProtoMember(6, Name = "preferredLanguage")]
        public List<string> PreferredLanguage { get; } = new List<string>();

        [ProtoMember(7, Name = "message", IsRequired = true)]
        public ProtoCIDBlotterMessage Message { get; set; }

        /// <summary>
        /// The checked cast throws OverflowException for a negative enum value.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

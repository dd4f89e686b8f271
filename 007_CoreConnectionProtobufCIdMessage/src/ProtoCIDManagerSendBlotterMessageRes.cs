/*
 * Protobuf-net contract for the reply to the blotter-message request, carrying the users count in
 * required field 2. An unset payload type reads as this response's enum value and is exposed as an
 * unsigned number through IHasPayloadType.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDManagerSendBlotterMessageRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        
        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_SEND_BLOTTER_MESSAGE_RES;
            set => this.__pbn__PayloadType = value;
        }
        /// <summary>
        /// ResetPayloadType clears the field, so it reads as the default again and is no longer
        /// written.
        /// </summary>
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;
        
        [ProtoMember(2, Name = "usersAmount", IsRequired = true)]
        public int UsersAmount { get; set; }

        /// <summary>
        /// Throws OverflowException if the enum value is negative.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

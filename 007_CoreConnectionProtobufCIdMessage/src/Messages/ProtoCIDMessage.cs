/*
 * Describes one chat message as a protobuf-net contract. The id and creation time are required,
 * the sender and text are optional and tracked through nullable backing fields, and an attachment
 * can be nested as a ProtoCIDMessageFile. It has no payload type of its own, so it travels only
 * inside wrappers such as ProtoCIDNewMessageEvent.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// A chat message; ManagerId is present only on messages the broker sent. CreateTimestamp is
    /// in Unix milliseconds (UTC); File is present only on messages with an attachment.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDMessage : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private long? __pbn__ManagerId;
        [ProtoMember(1, Name = "managerId")]
        public long ManagerId { get => this.__pbn__ManagerId ?? default; set => this.__pbn__ManagerId = value; }
        /// <summary>
        /// Lets a reader tell an absent managerId from an explicit 0, since the getter returns 0 in
        /// both cases.
        /// </summary>
        public bool ShouldSerializeManagerId() => this.__pbn__ManagerId != null;
        public void ResetManagerId() => this.__pbn__ManagerId = null;

        [ProtoMember(2, Name = "messageId", IsRequired = true)]
        public long MessageId { get; set; }

        private string __pbn__Text;
        [ProtoMember(3, Name = "text")]
        [DefaultValue("")]
        public string Text { get => this.__pbn__Text ?? ""; set => this.__pbn__Text = value; }
        /// <summary>
        /// An explicitly set empty string still counts as present and is written. Only a null
        /// backing value leaves field 3 out.
        /// </summary>
        public bool ShouldSerializeText() => this.__pbn__Text != null;
        public void ResetText() => this.__pbn__Text = null;

        [ProtoMember(4, Name = "createTimestamp", IsRequired = true)]
        public long CreateTimestamp { get; set; }

        [ProtoMember(5, Name = "file")]
        public ProtoCIDMessageFile File { get; set; }
    }
}

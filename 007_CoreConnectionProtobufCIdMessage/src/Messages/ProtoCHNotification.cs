/*
 * Nested notification record with a required type and three optional members, and no payload type.
 * Each optional member keeps a nullable backing field, so an unset value reads as false or 0 and
 * is left off the wire.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHNotification : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "notificationType", IsRequired = true)]
        public ProtoCHNotificationType NotificationType { get; set; }

        private bool? __pbn__SendEmail;
        [ProtoMember(2, Name = "sendEmail")]
        public bool SendEmail { get => this.__pbn__SendEmail ?? default; set => this.__pbn__SendEmail = value; }
        /// <summary>
        /// Example: SendEmail = false makes this true, so an explicit false is written. After
        /// ResetSendEmail it is false again and nothing is written, yet SendEmail still reads
        /// false.
        /// </summary>
        public bool ShouldSerializeSendEmail() => this.__pbn__SendEmail != null;
        public void ResetSendEmail() => this.__pbn__SendEmail = null;

        private bool? __pbn__SendPush;
        [ProtoMember(3, Name = "sendPush")]
        public bool SendPush { get => this.__pbn__SendPush ?? default; set => this.__pbn__SendPush = value; }
        public bool ShouldSerializeSendPush() => this.__pbn__SendPush != null;
        public void ResetSendPush() => this.__pbn__SendPush = null;

        private long? __pbn__UtcLastUpdateTimestamp;
        /// <summary>
        /// Reads 0 when unset, so callers must use ShouldSerializeUtcLastUpdateTimestamp to tell 0
        /// apart from absent.
        /// </summary>
        [ProtoMember(4, Name = "utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => this.__pbn__UtcLastUpdateTimestamp ?? default; set => this.__pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp = null;
    }
}

/*
 * Nested data record rather than a top-level message: it has no payload type and is embedded as
 * the marginCall field of the margin call update request and event. Two members are required and
 * always written, while the timestamp is optional and reads 0 when unset.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHMarginCall : IExtensible
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = "notificationType", IsRequired = true)]
        public ProtoCHNotificationType NotificationType { get; set; }

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, unlike the optional
        /// timestamp below.
        /// </summary>
        [ProtoMember(2, Name = "marginLevelThreshold", IsRequired = true)]
        public double MarginLevelThreshold { get; set; }

        private long? __pbn__UtcLastUpdateTimestamp;
        [ProtoMember(3, Name = "utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get => this.__pbn__UtcLastUpdateTimestamp ?? default; set => this.__pbn__UtcLastUpdateTimestamp = value; }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => this.__pbn__UtcLastUpdateTimestamp = null;
    }
}

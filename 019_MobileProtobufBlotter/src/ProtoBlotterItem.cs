/*
 * Wraps one blotter entry as a protobuf message: an id, an optional trader login, two millisecond
 * timestamps, an item type and an opaque byte payload. Log converts each timestamp with
 * UnixTimeFormatHelper and records both the converted and the raw value. It also passes presence
 * flags for the two optional ids.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;

namespace Mobile.Protobuf.Blotter
{
    [ProtoContract]
    public class ProtoBlotterItem : IExtensible, ILoggableProtoObject
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        /// <summary>
        /// ItemId and TraderLogin read as 0 when absent. The nullable backing field and the
        /// ShouldSerialize method let callers and the logger tell an unset value from a real 0.
        /// </summary>
        [ProtoMember(1, Name = @"itemId")]
        public long ItemId
        {
            get => __pbn__ItemId ?? 0L;
            set => __pbn__ItemId = value;
        }
        public bool ShouldSerializeItemId() => __pbn__ItemId != null;
        public void ResetItemId() => __pbn__ItemId = null;
        private long? __pbn__ItemId;

        [ProtoMember(2, Name = @"traderLogin")]
        public long TraderLogin
        {
            get => __pbn__TraderLogin ?? 0L;
            set => __pbn__TraderLogin = value;
        }
        public bool ShouldSerializeTraderLogin() => __pbn__TraderLogin != null;
        public void ResetTraderLogin() => __pbn__TraderLogin = null;
        private long? __pbn__TraderLogin;

        /// <summary>
        /// Both timestamps are required, so they are always written. A value never assigned goes
        /// out as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"utcItemTimestamp")]
        public long UtcItemTimestamp { get; set; }
        
        [ProtoMember(4, IsRequired = true, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp { get; set; }

        /// <summary>
        /// ItemType is required and starts at PellaroLogin, so an instance that never sets it is
        /// still written with that value.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"itemType")]
        public ProtoBlotterItemType ItemType { get; set; } = ProtoBlotterItemType.PellaroLogin;

        [ProtoMember(6, IsRequired = true, Name = @"itemPayload")]
        public byte[] ItemPayload { get; set; }
        
        /// <summary>
        /// Only the payload length is logged, not its bytes. The null-conditional makes a missing
        /// payload log as null instead of throwing. Each timestamp appears twice: once as a
        /// DateTime and once under a "(Unix)" suffixed name with the raw millisecond number.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
            => protoLogger.Property(ItemId, ShouldSerializeItemId(), nameof(ItemId))
                .Property(ItemType, nameof(ItemType))
                .Property(ItemPayload?.Length, $"{nameof(ItemPayload)}.{nameof(ItemPayload.Length)}")
                .Property(TraderLogin, ShouldSerializeTraderLogin(), nameof(TraderLogin))
                .Property(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(UtcItemTimestamp), nameof(UtcItemTimestamp))
                .Property(UnixTimeFormatHelper.GetDateTimeFromMilliseconds(UtcLastUpdateTimestamp), nameof(UtcLastUpdateTimestamp))
                .Property(UtcItemTimestamp, $"{nameof(UtcItemTimestamp)} (Unix)")
                .Property(UtcLastUpdateTimestamp, $"{nameof(UtcLastUpdateTimestamp)} (Unix)");
    }
}

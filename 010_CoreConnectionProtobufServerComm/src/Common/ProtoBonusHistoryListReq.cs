/*
 * Request for the bonus changes between two timestamps. Only the payload type and the two long
 * fields are serialized. From and To are DateTime views that convert through the framework time
 * helper in both directions. This lets range code set the bounds as dates while the message itself
 * holds only the longs.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the bonus changes of a time range.
    /// </summary>
    [ProtoContract]
    public class ProtoBonusHistoryListReq : IExtensible, IHasPayloadType, IRangeable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_BONUS_HISTORY_LIST_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Both bounds are required, so protobuf-net writes them even when they are 0. This class
        /// doesn't compare FromTimestamp with ToTimestamp.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// The setter stores only the converted long, so a DateTime read back is whatever the
        /// helper rebuilds from that long.
        /// </summary>
        public DateTime From { get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(FromTimestamp); set => FromTimestamp = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value); }

        public DateTime To { get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ToTimestamp); set => ToTimestamp = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value); }
    }
}

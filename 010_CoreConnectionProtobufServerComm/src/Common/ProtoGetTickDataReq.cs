/*
 * Requests the ticks of one quote side for a symbol between two long timestamps. Through
 * IRangeable<DateTime> callers can also work with the range as DateTime values, which read and
 * write the same two timestamp fields.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the ticks of one quote side of a symbol in a time range.
    /// </summary>
    [ProtoContract]
    public class ProtoGetTickDataReq : IExtensible, IHasPayloadType, IRangeable<DateTime>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_GET_TICK_DATA_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_TICK_DATA_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Required: the quote side is always written, even when it holds the enum's zero value.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"type")]
        public ProtoQuoteType Type { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"fromTimestamp")]
        public long FromTimestamp { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"toTimestamp")]
        public long ToTimestamp { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// No separate storage: setting From converts the DateTime with
        /// GetTotalMillisecondsFrom1970 and overwrites FromTimestamp, and reading converts it back,
        /// so both views always agree.
        /// </summary>
        public DateTime From { get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(FromTimestamp); set => FromTimestamp = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value); }

        /// <summary>
        /// Same round trip as From, over ToTimestamp; keeping To after From is left to the caller.
        /// </summary>
        public DateTime To { get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ToTimestamp); set => ToTimestamp = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value); }
    }
}

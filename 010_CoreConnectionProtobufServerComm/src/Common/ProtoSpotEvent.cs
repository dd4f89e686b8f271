/*
 * Carries a price update for one subscribed symbol as a protobuf-net message. Only the symbol id
 * is required. Bid, ask, session close, high, low and timestamp are each optional, with a nullable
 * backing field. Live time bars and tick bars arrive in two repeated lists. Because every unset
 * price reads as 0, a reader should check the ShouldSerialize methods rather than the values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// New prices of a symbol the trader subscribed to, with the live bars when asked for. Prices in
    /// server format (price times 10^5).
    /// </summary>
    [ProtoContract]
    public class ProtoSpotEvent : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SPOT_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SPOT_EVENT;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Bid and ask are separate optional fields, so either can be missing on its own. Bid reads
        /// 0 when absent, and ShouldSerializeBid is the way to tell absent from set. With prices
        /// scaled by 10^5, a Bid of 123456 stands for 1.23456.
        /// </summary>
        private ulong? __pbn__Bid;
        [ProtoMember(3, Name = @"bid")]
        public ulong Bid
        {
            get => __pbn__Bid ?? default;
            set => __pbn__Bid = value;
        }
        public bool ShouldSerializeBid() => __pbn__Bid != null;
        public void ResetBid() => __pbn__Bid = null;

        /// <summary>
        /// Ask follows the same rule as Bid. The prices are unsigned, so a negative value cannot be
        /// stored.
        /// </summary>
        private ulong? __pbn__Ask;
        [ProtoMember(4, Name = @"ask")]
        public ulong Ask
        {
            get => __pbn__Ask ?? default;
            set => __pbn__Ask = value;
        }
        public bool ShouldSerializeAsk() => __pbn__Ask != null;
        public void ResetAsk() => __pbn__Ask = null;

        /// <summary>
        /// These get-only lists start empty and are filled by protobuf-net during decoding. They
        /// stay empty unless the event carries bars.
        /// </summary>
        [ProtoMember(5, Name = @"trendbar")]
        public List<ProtoTrendbar> Trendbar { get; } = new List<ProtoTrendbar>();

        [ProtoMember(6, Name = @"tickbar")]
        public List<ProtoTickbar> Tickbar { get; } = new List<ProtoTickbar>();

        /// <summary>
        /// Session close, high and low follow the same optional pattern as the bid, and each reads
        /// 0 until it is set.
        /// </summary>
        private ulong? __pbn__SessionClose;
        [ProtoMember(7, Name = @"sessionClose")]
        public ulong SessionClose
        {
            get => __pbn__SessionClose ?? default;
            set => __pbn__SessionClose = value;
        }
        public bool ShouldSerializeSessionClose() => __pbn__SessionClose != null;
        public void ResetSessionClose() => __pbn__SessionClose = null;

        private ulong? __pbn__High;
        [ProtoMember(8, Name = @"high")]
        public ulong High
        {
            get => __pbn__High ?? default;
            set => __pbn__High = value;
        }
        public bool ShouldSerializeHigh() => __pbn__High != null;
        public void ResetHigh() => __pbn__High = null;

        private ulong? __pbn__Low;
        [ProtoMember(9, Name = @"low")]
        public ulong Low
        {
            get => __pbn__Low ?? default;
            set => __pbn__Low = value;
        }
        public bool ShouldSerializeLow() => __pbn__Low != null;
        public void ResetLow() => __pbn__Low = null;

        /// <summary>
        /// Unlike the prices, this field is signed. An unset timestamp reads 0, so check
        /// ShouldSerializeTimestamp before treating the value as a real time.
        /// </summary>
        private long? __pbn__Timestamp;
        [ProtoMember(10, Name = @"timestamp")]
        public long Timestamp
        {
            get => __pbn__Timestamp ?? default;
            set => __pbn__Timestamp = value;
        }
        public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;
        public void ResetTimestamp() => __pbn__Timestamp = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

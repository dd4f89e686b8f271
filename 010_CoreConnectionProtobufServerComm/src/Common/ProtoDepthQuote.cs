/*
 * Describes one depth level as a protobuf-net contract. Id and Size are required and always
 * written. Bid, Ask and FractionalSize are optional, each backed by a nullable field, so a reader
 * can tell a sent value from a missing one.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One level of the market depth: its id, size and price on one side, price in server format.
    /// </summary>
    [ProtoContract]
    public class ProtoDepthQuote : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"id")]
        public ulong Id { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"size")]
        public ulong Size { get; set; }

        /// <summary>
        /// Nothing here limits a level to one side: Bid and Ask may both be set or both unset. An
        /// unset side reads as 0, so use ShouldSerializeBid and ShouldSerializeAsk to find which
        /// side the level is on.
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

        private ulong? __pbn__Ask;
        [ProtoMember(4, Name = @"ask")]
        public ulong Ask
        {
            get => __pbn__Ask ?? default;
            set => __pbn__Ask = value;
        }
        public bool ShouldSerializeAsk() => __pbn__Ask != null;
        public void ResetAsk() => __pbn__Ask = null;

        private uint? __pbn__FractionalSize;
        [ProtoMember(5, Name = @"fractionalSize")]
        public uint FractionalSize
        {
            // Unset reads as 0, the same as a zero that was actually sent.
            get => __pbn__FractionalSize ?? default;
            set => __pbn__FractionalSize = value;
        }
        public bool ShouldSerializeFractionalSize() => __pbn__FractionalSize != null;
        public void ResetFractionalSize() => __pbn__FractionalSize = null;
    }
}

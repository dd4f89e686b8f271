/*
 * Holds one snapshot entry as a protobuf-net contract: a required Volume plus optional Bid and Ask
 * prices. Each price has a nullable backing field that records whether it was set.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One entry of a price snapshot taken when a deal filled.
    /// </summary>
    [ProtoContract]
    public class ProtoDepthSnapshotEntry : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"volume")]
        public ulong Volume { get; set; }

        /// <summary>
        /// An unset Bid reads as 0 while ShouldSerializeBid returns false. For example, an entry
        /// with only Ask set gives Bid 0 and is written without field 2.
        /// </summary>
        private ulong? __pbn__Bid;
        [ProtoMember(2, Name = @"bid")]
        public ulong Bid
        {
            get => __pbn__Bid ?? default;
            set => __pbn__Bid = value;
        }
        public bool ShouldSerializeBid() => __pbn__Bid != null;
        public void ResetBid() => __pbn__Bid = null;

        private ulong? __pbn__Ask;
        [ProtoMember(3, Name = @"ask")]
        public ulong Ask
        {
            get => __pbn__Ask ?? default;
            set => __pbn__Ask = value;
        }
        public bool ShouldSerializeAsk() => __pbn__Ask != null;
        public void ResetAsk() => __pbn__Ask = null;
    }
}

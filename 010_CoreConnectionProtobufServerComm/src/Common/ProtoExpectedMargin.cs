/*
 * Gives the margin for a buy and for a sell as a protobuf-net contract. BuyMargin and SellMargin
 * are required and always written, while Volume and Stake are optional.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The margin a buy and a sell of one volume or stake would take.
    /// </summary>
    [ProtoContract]
    public class ProtoExpectedMargin : IExtensible
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Volume and Stake each read 0 when unset, and ShouldSerializeVolume and
        /// ShouldSerializeStake show which was actually sent. For example, an entry sent with only
        /// a stake has ShouldSerializeVolume false and Volume 0.
        /// </summary>
        private long? __pbn__Volume;
        [ProtoMember(1, Name = @"volume")]
        public long Volume
        {
            get => __pbn__Volume ?? default;
            set => __pbn__Volume = value;
        }
        public bool ShouldSerializeVolume() => __pbn__Volume != null;
        public void ResetVolume() => __pbn__Volume = null;

        private long? __pbn__Stake;
        [ProtoMember(2, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        /// <summary>
        /// Required, so a zero margin is still written.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"buyMargin")]
        public long BuyMargin { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"sellMargin")]
        public long SellMargin { get; set; }
    }
}

/*
 * Holds what is traded in an order or position as a protobuf message. Symbol, volume and side are
 * required; every other field is optional, with its presence kept apart from its value. Absent
 * optional numbers and flags read as 0 or false, and absent optional strings read as an empty
 * string. Each optional field has ShouldSerialize and Reset methods that protobuf-net and callers
 * use to write it or clear it.
 */
using System.ComponentModel;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What an order or position trades: symbol, side and size (volume or stake in cents).
    /// </summary>
    [ProtoContract]
    public class ProtoTradeData : IExtensible
    {
        /// <summary>
        /// Stores wire fields unknown to this contract so they are kept when the message is read
        /// and written back.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// IsRequired makes protobuf-net write these three fields on every serialization, even when
        /// they hold 0 or the enum's 0 value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"tradeSide")]
        public ProtoTradeSide TradeSide { get; set; }

        /// <summary>
        /// Null means absent: Stake then reads 0 and ShouldSerializeStake returns false, so field 4
        /// is left out. Assigning any value, 0 included, makes it written, and ResetStake clears it
        /// again.
        /// </summary>
        private long? __pbn__Stake;
        [ProtoMember(4, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        /// <summary>
        /// A bool? gives three states: unset, false and true. The getter folds unset into false, so
        /// only ShouldSerializeSpreadBetting tells them apart.
        /// </summary>
        private bool? __pbn__SpreadBetting;
        [ProtoMember(5, Name = @"spreadBetting")]
        public bool SpreadBetting
        {
            get => __pbn__SpreadBetting ?? default;
            set => __pbn__SpreadBetting = value;
        }
        public bool ShouldSerializeSpreadBetting() => __pbn__SpreadBetting != null;
        public void ResetSpreadBetting() => __pbn__SpreadBetting = null;

        /// <summary>
        /// The getter returns an empty string when nothing is set. Assigning an empty string still
        /// marks the field present and writes it, so presence must be checked through
        /// ShouldSerializeMeasurementUnits.
        /// </summary>
        private string __pbn__MeasurementUnits;
        [ProtoMember(6, Name = @"measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }
        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;

        private long? __pbn__LotSize;
        [ProtoMember(7, Name = @"lotSize")]
        public long LotSize
        {
            get => __pbn__LotSize ?? default;
            set => __pbn__LotSize = value;
        }
        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;

        private string __pbn__Label;
        [ProtoMember(8, Name = @"label")]
        [DefaultValue("")]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        private string __pbn__Comment;
        [ProtoMember(9, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        private string __pbn__Channel;
        [ProtoMember(10, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        /// <summary>
        /// Both timestamps are optional and read as 0 when absent, so a reader needs
        /// ShouldSerializeOpenTimestamp or ShouldSerializeCloseTimestamp to tell a missing time
        /// from a stored 0.
        /// </summary>
        private long? __pbn__OpenTimestamp;
        [ProtoMember(11, Name = @"openTimestamp")]
        public long OpenTimestamp
        {
            get => __pbn__OpenTimestamp ?? default;
            set => __pbn__OpenTimestamp = value;
        }
        public bool ShouldSerializeOpenTimestamp() => __pbn__OpenTimestamp != null;
        public void ResetOpenTimestamp() => __pbn__OpenTimestamp = null;

        private long? __pbn__CloseTimestamp;
        [ProtoMember(12, Name = @"closeTimestamp")]
        public long CloseTimestamp
        {
            get => __pbn__CloseTimestamp ?? default;
            set => __pbn__CloseTimestamp = value;
        }
        public bool ShouldSerializeCloseTimestamp() => __pbn__CloseTimestamp != null;
        public void ResetCloseTimestamp() => __pbn__CloseTimestamp = null;

        /// <summary>
        /// This is the same three-state flag as SpreadBetting: unset reads as false.
        /// </summary>
        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(13, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;
    }
}

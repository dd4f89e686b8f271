/*
 * Records one order execution. Ten required fields are always written: ids, both volumes, symbol,
 * both timestamps, side and status. The optional price, costs, labels and sizing data each keep a
 * nullable backing field, so they are written only once assigned. A closing deal carries its money
 * result as a nested ProtoClosePositionDetail, omitted while null. IId keys the deal by DealId,
 * and IStampable<DateTime> dates it by its execution time, converted on each read.
 * IProtoMoneyDigits exposes the scale of its money fields.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// One execution of an order: the volume filled at one price. Money in units of 10^-MoneyDigits,
    /// volumes in cents.
    /// </summary>
    [ProtoContract]
    public class ProtoDeal : IExtensible, IId, IStampable<DateTime>, IProtoMoneyDigits
    {
        /// <summary>
        /// Stores undeclared wire fields, created only when requested with createIfMissing, so they
        /// are re-emitted when the deal is written again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"dealId")]
        public long DealId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"orderId")]
        public long OrderId { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"positionId")]
        public long PositionId { get; set; }

        /// <summary>
        /// Both volumes are in cents, so 150000 stands for 1500.00. As required fields they are
        /// always written, even when 0.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"volume")]
        public long Volume { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"filledVolume")]
        public long FilledVolume { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Both timestamps are required. Only ExecutionTimestamp feeds CreationStamp below.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"createTimestamp")]
        public long CreateTimestamp { get; set; }

        [ProtoMember(8, IsRequired = true, Name = @"executionTimestamp")]
        public long ExecutionTimestamp { get; set; }

        private long? __pbn__UtcLastUpdateTimestamp;
        [ProtoMember(9, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        /// <summary>
        /// Reads as 0 when omitted, so ShouldSerializeExecutionPrice, not a zero test, shows
        /// whether a price was given.
        /// </summary>
        private double? __pbn__ExecutionPrice;
        [ProtoMember(10, Name = @"executionPrice")]
        public double ExecutionPrice
        {
            get => __pbn__ExecutionPrice ?? default;
            set => __pbn__ExecutionPrice = value;
        }
        public bool ShouldSerializeExecutionPrice() => __pbn__ExecutionPrice != null;
        public void ResetExecutionPrice() => __pbn__ExecutionPrice = null;

        /// <summary>
        /// TradeSide and DealStatus are required, so even their zero-valued members are always
        /// written.
        /// </summary>
        [ProtoMember(11, IsRequired = true, Name = @"tradeSide")]
        public ProtoTradeSide TradeSide { get; set; }

        [ProtoMember(12, IsRequired = true, Name = @"dealStatus")]
        public ProtoDealStatus DealStatus { get; set; }

        /// <summary>
        /// When unset, this reads as the enum's zero member, like the other optional enums here.
        /// </summary>
        private ProtoDealType? __pbn__DealType;
        [ProtoMember(13, Name = @"dealType")]
        public ProtoDealType DealType
        {
            get => __pbn__DealType ?? default;
            set => __pbn__DealType = value;
        }
        public bool ShouldSerializeDealType() => __pbn__DealType != null;
        public void ResetDealType() => __pbn__DealType = null;

        private double? __pbn__MarginRate;
        [ProtoMember(14, Name = @"marginRate")]
        public double MarginRate
        {
            get => __pbn__MarginRate ?? default;
            set => __pbn__MarginRate = value;
        }
        public bool ShouldSerializeMarginRate() => __pbn__MarginRate != null;
        public void ResetMarginRate() => __pbn__MarginRate = null;

        /// <summary>
        /// Scaled by this deal's MoneyDigits. A Commission of -350 with MoneyDigits 2 means -3.50,
        /// but it reads as -350 whole units if MoneyDigits was never set.
        /// </summary>
        private long? __pbn__Commission;
        [ProtoMember(15, Name = @"commission")]
        public long Commission
        {
            get => __pbn__Commission ?? default;
            set => __pbn__Commission = value;
        }
        public bool ShouldSerializeCommission() => __pbn__Commission != null;
        public void ResetCommission() => __pbn__Commission = null;

        private double? __pbn__BaseToUsdConversionRate;
        [ProtoMember(16, Name = @"baseToUsdConversionRate")]
        public double BaseToUsdConversionRate
        {
            get => __pbn__BaseToUsdConversionRate ?? default;
            set => __pbn__BaseToUsdConversionRate = value;
        }
        public bool ShouldSerializeBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate != null;
        public void ResetBaseToUsdConversionRate() => __pbn__BaseToUsdConversionRate = null;

        /// <summary>
        /// A reference member with no nullable backing field or ShouldSerialize method.
        /// protobuf-net skips it while null, so a null check on this property itself tells whether
        /// close details were sent.
        /// </summary>
        [ProtoMember(17, Name = @"closePositionDetail")]
        public ProtoClosePositionDetail ClosePositionDetail { get; set; }

        /// <summary>
        /// An absent value reads as "". Assigning "" still sends an empty string, while assigning
        /// null unsets the field. Label, Comment, Channel and MeasurementUnits follow the same
        /// rule.
        /// </summary>
        private string __pbn__RejectReason;
        [ProtoMember(18, Name = @"rejectReason")]
        [DefaultValue("")]
        public string RejectReason
        {
            get => __pbn__RejectReason ?? "";
            set => __pbn__RejectReason = value;
        }
        public bool ShouldSerializeRejectReason() => __pbn__RejectReason != null;
        public void ResetRejectReason() => __pbn__RejectReason = null;

        private string __pbn__Label;
        [ProtoMember(19, Name = @"label")]
        [DefaultValue("")]
        public string Label
        {
            get => __pbn__Label ?? "";
            set => __pbn__Label = value;
        }
        public bool ShouldSerializeLabel() => __pbn__Label != null;
        public void ResetLabel() => __pbn__Label = null;

        private string __pbn__Comment;
        [ProtoMember(20, Name = @"comment")]
        [DefaultValue("")]
        public string Comment
        {
            get => __pbn__Comment ?? "";
            set => __pbn__Comment = value;
        }
        public bool ShouldSerializeComment() => __pbn__Comment != null;
        public void ResetComment() => __pbn__Comment = null;

        private string __pbn__Channel;
        [ProtoMember(21, Name = @"channel")]
        [DefaultValue("")]
        public string Channel
        {
            get => __pbn__Channel ?? "";
            set => __pbn__Channel = value;
        }
        public bool ShouldSerializeChannel() => __pbn__Channel != null;
        public void ResetChannel() => __pbn__Channel = null;

        private long? __pbn__LotSize;
        [ProtoMember(22, Name = @"lotSize")]
        public long LotSize
        {
            get => __pbn__LotSize ?? default;
            set => __pbn__LotSize = value;
        }
        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;

        private long? __pbn__Stake;
        [ProtoMember(23, Name = @"stake")]
        public long Stake
        {
            get => __pbn__Stake ?? default;
            set => __pbn__Stake = value;
        }
        public bool ShouldSerializeStake() => __pbn__Stake != null;
        public void ResetStake() => __pbn__Stake = null;

        private long? __pbn__IntroducingBrokerCommission;
        [ProtoMember(24, Name = @"introducingBrokerCommission")]
        public long IntroducingBrokerCommission
        {
            get => __pbn__IntroducingBrokerCommission ?? default;
            set => __pbn__IntroducingBrokerCommission = value;
        }
        public bool ShouldSerializeIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission != null;
        public void ResetIntroducingBrokerCommission() => __pbn__IntroducingBrokerCommission = null;

        private long? __pbn__MirroringCommission;
        [ProtoMember(25, Name = @"mirroringCommission")]
        public long MirroringCommission
        {
            get => __pbn__MirroringCommission ?? default;
            set => __pbn__MirroringCommission = value;
        }
        public bool ShouldSerializeMirroringCommission() => __pbn__MirroringCommission != null;
        public void ResetMirroringCommission() => __pbn__MirroringCommission = null;

        /// <summary>
        /// Reads as false when absent, which only ShouldSerializeInnerMirroringFee distinguishes
        /// from an explicit false.
        /// </summary>
        private bool? __pbn__InnerMirroringFee;
        [ProtoMember(26, Name = @"innerMirroringFee")]
        public bool InnerMirroringFee
        {
            get => __pbn__InnerMirroringFee ?? default;
            set => __pbn__InnerMirroringFee = value;
        }
        public bool ShouldSerializeInnerMirroringFee() => __pbn__InnerMirroringFee != null;
        public void ResetInnerMirroringFee() => __pbn__InnerMirroringFee = null;

        private long? __pbn__PriceSnapshotId;
        [ProtoMember(27, Name = @"priceSnapshotId")]
        public long PriceSnapshotId
        {
            get => __pbn__PriceSnapshotId ?? default;
            set => __pbn__PriceSnapshotId = value;
        }
        public bool ShouldSerializePriceSnapshotId() => __pbn__PriceSnapshotId != null;
        public void ResetPriceSnapshotId() => __pbn__PriceSnapshotId = null;

        /// <summary>
        /// Scales this deal's own long money fields. It is separate from
        /// ClosePositionDetail.MoneyDigits, and nothing here copies one into the other.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(28, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        // Fields 29 and 30 are chosen here (no number is given elsewhere); they carry what
        // ProtoTradeData carries under the same names, so a deal can be sized on its own.
        private bool? __pbn__SpreadBetting;
        [ProtoMember(29, Name = @"spreadBetting")]
        public bool SpreadBetting
        {
            get => __pbn__SpreadBetting ?? default;
            set => __pbn__SpreadBetting = value;
        }
        public bool ShouldSerializeSpreadBetting() => __pbn__SpreadBetting != null;
        public void ResetSpreadBetting() => __pbn__SpreadBetting = null;

        private string __pbn__MeasurementUnits;
        [ProtoMember(30, Name = @"measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }
        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;

        /// <summary>
        /// A read-only alias of DealId for IId consumers; it has no ProtoMember, so it is never
        /// serialized.
        /// </summary>
        public long Id => DealId;

        /// <summary>
        /// Recomputed on every read from ExecutionTimestamp, not CreateTimestamp, by
        /// GetDateTimeFromMilliseconds. It therefore follows later changes to that field and is not
        /// serialized itself.
        /// </summary>
        public DateTime CreationStamp => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ExecutionTimestamp);
    }
}

/*
 * Describes one tradable symbol as a protobuf-net message with fifty fields. Identity and price
 * precision are required. Everything else is optional: volume and stake limits, swap and rollover
 * settings, commission, trading schedule, display data, protection distances and aliases. Each
 * optional scalar keeps a nullable backing field. When it is unset, the getter returns 0, false,
 * the enum's zero value or an empty string, ShouldSerializeX reports whether it was set, and
 * ResetX clears it. Only set fields are written. Repeated fields are get-only lists that are never
 * null. Id maps SymbolId onto IId and is not serialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Framework.Extension.Connection;
using Core.Connection.Protobuf.Server.Interfaces;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A tradable symbol with its trading, swap, commission and protection settings. Volumes and money are in cents.
    /// </summary>
    [ProtoContract]
    public class ProtoSymbol : IExtensible, IId, IProtoSymbol
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// This is the required key of the symbol. Id at the end of the class returns the same
        /// value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// The name is required and is a plain string with no empty-string fallback. Unlike the
        /// optional strings below, a fresh instance reads null here.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        /// <summary>
        /// This is a required flag and is always written. A fresh instance reads false until it is
        /// set.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// The base asset id, quote asset id and category id are required plain longs. All three
        /// read 0 until they are assigned, and they are written even then.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"baseAssetId")]
        public long BaseAssetId { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"quoteAssetId")]
        public long QuoteAssetId { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"symbolCategoryId")]
        public long SymbolCategoryId { get; set; }

        /// <summary>
        /// In this first optional string, the getter turns null into an empty string, and
        /// DefaultValue("") matches that fallback. An unset description and an empty one read the
        /// same, and only ShouldSerializeDescription tells them apart.
        /// </summary>
        private string __pbn__Description;
        [ProtoMember(7, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// Digits and PipPosition are required integers and are always written. They have no unset
        /// state, so a 0 left on a fresh instance is sent as a real value.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"digits")]
        public int Digits { get; set; }

        [ProtoMember(9, IsRequired = true, Name = @"pipPosition")]
        public int PipPosition { get; set; }

        /// <summary>
        /// LotSize reads 0 when unset. A caller that divides by LotSize should check
        /// ShouldSerializeLotSize first, because dividing a long by 0 throws DivideByZeroException.
        /// </summary>
        private long? __pbn__LotSize;
        [ProtoMember(10, Name = @"lotSize")]
        public long LotSize
        {
            get => __pbn__LotSize ?? default;
            set => __pbn__LotSize = value;
        }
        public bool ShouldSerializeLotSize() => __pbn__LotSize != null;
        public void ResetLotSize() => __pbn__LotSize = null;

        /// <summary>
        /// The volume limits and step are in cents, as the type comment states, so 100000 stands
        /// for 1000.00 units. Each is optional and reads 0 when none was sent, so a 0 read back is
        /// ambiguous without ShouldSerializeMinVolume.
        /// </summary>
        private long? __pbn__MinVolume;
        [ProtoMember(11, Name = @"minVolume")]
        public long MinVolume
        {
            get => __pbn__MinVolume ?? default;
            set => __pbn__MinVolume = value;
        }
        public bool ShouldSerializeMinVolume() => __pbn__MinVolume != null;
        public void ResetMinVolume() => __pbn__MinVolume = null;

        /// <summary>
        /// An unset maximum reads 0. A check against MaxVolume that skips ShouldSerializeMaxVolume
        /// would treat every positive volume as too large.
        /// </summary>
        private long? __pbn__MaxVolume;
        [ProtoMember(12, Name = @"maxVolume")]
        public long MaxVolume
        {
            get => __pbn__MaxVolume ?? default;
            set => __pbn__MaxVolume = value;
        }
        public bool ShouldSerializeMaxVolume() => __pbn__MaxVolume != null;
        public void ResetMaxVolume() => __pbn__MaxVolume = null;

        /// <summary>
        /// StepVolume reads 0 when unset. Taking a long volume modulo a step of 0 throws
        /// DivideByZeroException, so check ShouldSerializeStepVolume first.
        /// </summary>
        private long? __pbn__StepVolume;
        [ProtoMember(13, Name = @"stepVolume")]
        public long StepVolume
        {
            get => __pbn__StepVolume ?? default;
            set => __pbn__StepVolume = value;
        }
        public bool ShouldSerializeStepVolume() => __pbn__StepVolume != null;
        public void ResetStepVolume() => __pbn__StepVolume = null;

        /// <summary>
        /// The stake limits and step mirror the three volume fields. Each is optional, with its own
        /// nullable field and the same read-as-0 rule.
        /// </summary>
        private long? __pbn__MinStake;
        [ProtoMember(14, Name = @"minStake")]
        public long MinStake
        {
            get => __pbn__MinStake ?? default;
            set => __pbn__MinStake = value;
        }
        public bool ShouldSerializeMinStake() => __pbn__MinStake != null;
        public void ResetMinStake() => __pbn__MinStake = null;

        private long? __pbn__MaxStake;
        [ProtoMember(15, Name = @"maxStake")]
        public long MaxStake
        {
            get => __pbn__MaxStake ?? default;
            set => __pbn__MaxStake = value;
        }
        public bool ShouldSerializeMaxStake() => __pbn__MaxStake != null;
        public void ResetMaxStake() => __pbn__MaxStake = null;

        private long? __pbn__StepStake;
        [ProtoMember(16, Name = @"stepStake")]
        public long StepStake
        {
            get => __pbn__StepStake ?? default;
            set => __pbn__StepStake = value;
        }
        public bool ShouldSerializeStepStake() => __pbn__StepStake != null;
        public void ResetStepStake() => __pbn__StepStake = null;

        /// <summary>
        /// Unlike the integer money fields, the swap rates are doubles. Unset reads 0.0, which
        /// cannot be told apart from a set zero swap without ShouldSerializeSwapLong.
        /// </summary>
        private double? __pbn__SwapLong;
        [ProtoMember(17, Name = @"swapLong")]
        public double SwapLong
        {
            get => __pbn__SwapLong ?? default;
            set => __pbn__SwapLong = value;
        }
        public bool ShouldSerializeSwapLong() => __pbn__SwapLong != null;
        public void ResetSwapLong() => __pbn__SwapLong = null;

        /// <summary>
        /// SwapShort works like SwapLong for the short side. The two are set and reset
        /// independently.
        /// </summary>
        private double? __pbn__SwapShort;
        [ProtoMember(18, Name = @"swapShort")]
        public double SwapShort
        {
            get => __pbn__SwapShort ?? default;
            set => __pbn__SwapShort = value;
        }
        public bool ShouldSerializeSwapShort() => __pbn__SwapShort != null;
        public void ResetSwapShort() => __pbn__SwapShort = null;

        /// <summary>
        /// Unset reads default(ProtoDayOfWeek), the enum's zero value, so the getter alone cannot
        /// tell an unset day from that day. Use ShouldSerializeSwapRollover3Days.
        /// </summary>
        private ProtoDayOfWeek? __pbn__SwapRollover3Days;
        [ProtoMember(19, Name = @"swapRollover3Days")]
        public ProtoDayOfWeek SwapRollover3Days
        {
            get => __pbn__SwapRollover3Days ?? default;
            set => __pbn__SwapRollover3Days = value;
        }
        public bool ShouldSerializeSwapRollover3Days() => __pbn__SwapRollover3Days != null;
        public void ResetSwapRollover3Days() => __pbn__SwapRollover3Days = null;

        /// <summary>
        /// This uses the same enum and the same rule as SwapRollover3Days, but it is a separate
        /// field and can hold a different day.
        /// </summary>
        private ProtoDayOfWeek? __pbn__RolloverCommission3Days;
        [ProtoMember(20, Name = @"rolloverCommission3Days")]
        public ProtoDayOfWeek RolloverCommission3Days
        {
            get => __pbn__RolloverCommission3Days ?? default;
            set => __pbn__RolloverCommission3Days = value;
        }
        public bool ShouldSerializeRolloverCommission3Days() => __pbn__RolloverCommission3Days != null;
        public void ResetRolloverCommission3Days() => __pbn__RolloverCommission3Days = null;

        /// <summary>
        /// Unset reads the enum's zero value. Code that picks a swap formula from this type falls
        /// into the zero case when the server sent none.
        /// </summary>
        private ProtoSwapCalculationType? __pbn__SwapCalculationType;
        [ProtoMember(21, Name = @"swapCalculationType")]
        public ProtoSwapCalculationType SwapCalculationType
        {
            get => __pbn__SwapCalculationType ?? default;
            set => __pbn__SwapCalculationType = value;
        }
        public bool ShouldSerializeSwapCalculationType() => __pbn__SwapCalculationType != null;
        public void ResetSwapCalculationType() => __pbn__SwapCalculationType = null;

        /// <summary>
        /// RolloverCommission is optional and reads 0 when unset. Unlike the swap rates, it is a
        /// long rather than a double.
        /// </summary>
        private long? __pbn__RolloverCommission;
        [ProtoMember(22, Name = @"rolloverCommission")]
        public long RolloverCommission
        {
            get => __pbn__RolloverCommission ?? default;
            set => __pbn__RolloverCommission = value;
        }
        public bool ShouldSerializeRolloverCommission() => __pbn__RolloverCommission != null;
        public void ResetRolloverCommission() => __pbn__RolloverCommission = null;

        /// <summary>
        /// This is an int count. The type allows negative values, and unset reads 0.
        /// </summary>
        private int? __pbn__SkipRolloverDays;
        [ProtoMember(23, Name = @"skipRolloverDays")]
        public int SkipRolloverDays
        {
            get => __pbn__SkipRolloverDays ?? default;
            set => __pbn__SkipRolloverDays = value;
        }
        public bool ShouldSerializeSkipRolloverDays() => __pbn__SkipRolloverDays != null;
        public void ResetSkipRolloverDays() => __pbn__SkipRolloverDays = null;

        /// <summary>
        /// Unset reads the enum's zero value, so a switch on CommissionType takes that member's
        /// branch even when the server sent nothing.
        /// </summary>
        private ProtoCommissionType? __pbn__CommissionType;
        [ProtoMember(24, Name = @"commissionType")]
        public ProtoCommissionType CommissionType
        {
            get => __pbn__CommissionType ?? default;
            set => __pbn__CommissionType = value;
        }
        public bool ShouldSerializeCommissionType() => __pbn__CommissionType != null;
        public void ResetCommissionType() => __pbn__CommissionType = null;

        /// <summary>
        /// The commission rate and minimum are kept as integers, and each reads 0 when unset.
        /// ShouldSerializePreciseTradingCommissionRate and ShouldSerializePreciseMinCommission tell
        /// whether each was sent.
        /// </summary>
        private long? __pbn__PreciseTradingCommissionRate;
        [ProtoMember(25, Name = @"preciseTradingCommissionRate")]
        public long PreciseTradingCommissionRate
        {
            get => __pbn__PreciseTradingCommissionRate ?? default;
            set => __pbn__PreciseTradingCommissionRate = value;
        }
        public bool ShouldSerializePreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate != null;
        public void ResetPreciseTradingCommissionRate() => __pbn__PreciseTradingCommissionRate = null;

        private long? __pbn__PreciseMinCommission;
        [ProtoMember(26, Name = @"preciseMinCommission")]
        public long PreciseMinCommission
        {
            get => __pbn__PreciseMinCommission ?? default;
            set => __pbn__PreciseMinCommission = value;
        }
        public bool ShouldSerializePreciseMinCommission() => __pbn__PreciseMinCommission != null;
        public void ResetPreciseMinCommission() => __pbn__PreciseMinCommission = null;

        /// <summary>
        /// MinCommissionType is another optional enum with the same zero-value caveat: check
        /// ShouldSerializeMinCommissionType before relying on the value.
        /// </summary>
        private ProtoMinCommissionType? __pbn__MinCommissionType;
        [ProtoMember(27, Name = @"minCommissionType")]
        public ProtoMinCommissionType MinCommissionType
        {
            get => __pbn__MinCommissionType ?? default;
            set => __pbn__MinCommissionType = value;
        }
        public bool ShouldSerializeMinCommissionType() => __pbn__MinCommissionType != null;
        public void ResetMinCommissionType() => __pbn__MinCommissionType = null;

        /// <summary>
        /// This is an optional asset name for the minimum commission. Like Description, null reads
        /// as an empty string.
        /// </summary>
        private string __pbn__MinCommissionAsset;
        [ProtoMember(28, Name = @"minCommissionAsset")]
        [DefaultValue("")]
        public string MinCommissionAsset
        {
            get => __pbn__MinCommissionAsset ?? "";
            set => __pbn__MinCommissionAsset = value;
        }
        public bool ShouldSerializeMinCommissionAsset() => __pbn__MinCommissionAsset != null;
        public void ResetMinCommissionAsset() => __pbn__MinCommissionAsset = null;

        /// <summary>
        /// These are repeated trading intervals. The list is get-only and never null, and
        /// protobuf-net appends to it when reading, so an empty list means no intervals were sent.
        /// </summary>
        [ProtoMember(29, Name = @"schedule")]
        public List<ProtoInterval> Schedule { get; } = new List<ProtoInterval>();

        /// <summary>
        /// This is optional time zone text that goes with Schedule. Null reads as an empty string.
        /// </summary>
        private string __pbn__ScheduleTimeZone;
        [ProtoMember(30, Name = @"scheduleTimeZone")]
        [DefaultValue("")]
        public string ScheduleTimeZone
        {
            get => __pbn__ScheduleTimeZone ?? "";
            set => __pbn__ScheduleTimeZone = value;
        }
        public bool ShouldSerializeScheduleTimeZone() => __pbn__ScheduleTimeZone != null;
        public void ResetScheduleTimeZone() => __pbn__ScheduleTimeZone = null;

        /// <summary>
        /// This is an optional update time, and unset reads 0. A caller comparing timestamps to
        /// detect a change should check ShouldSerializeUtcLastUpdateTimestamp first.
        /// </summary>
        private long? __pbn__UtcLastUpdateTimestamp;
        [ProtoMember(31, Name = @"utcLastUpdateTimestamp")]
        public long UtcLastUpdateTimestamp
        {
            get => __pbn__UtcLastUpdateTimestamp ?? default;
            set => __pbn__UtcLastUpdateTimestamp = value;
        }
        public bool ShouldSerializeUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp != null;
        public void ResetUtcLastUpdateTimestamp() => __pbn__UtcLastUpdateTimestamp = null;

        /// <summary>
        /// Unset reads 0.0, so if symbols are ordered by this number, those with no value sort
        /// together with those set to 0.
        /// </summary>
        private double? __pbn__SortingNumber;
        [ProtoMember(32, Name = @"sortingNumber")]
        public double SortingNumber
        {
            get => __pbn__SortingNumber ?? default;
            set => __pbn__SortingNumber = value;
        }
        public bool ShouldSerializeSortingNumber() => __pbn__SortingNumber != null;
        public void ResetSortingNumber() => __pbn__SortingNumber = null;

        /// <summary>
        /// This is optional text that reads as an empty string when unset.
        /// </summary>
        private string __pbn__MeasurementUnits;
        [ProtoMember(33, Name = @"measurementUnits")]
        [DefaultValue("")]
        public string MeasurementUnits
        {
            get => __pbn__MeasurementUnits ?? "";
            set => __pbn__MeasurementUnits = value;
        }
        public bool ShouldSerializeMeasurementUnits() => __pbn__MeasurementUnits != null;
        public void ResetMeasurementUnits() => __pbn__MeasurementUnits = null;

        /// <summary>
        /// Favorite and EnableShortSelling are optional flags that each read false when unset. An
        /// explicit false is still written, but an unset flag is not.
        /// </summary>
        private bool? __pbn__Favorite;
        [ProtoMember(34, Name = @"favorite")]
        public bool Favorite
        {
            get => __pbn__Favorite ?? default;
            set => __pbn__Favorite = value;
        }
        public bool ShouldSerializeFavorite() => __pbn__Favorite != null;
        public void ResetFavorite() => __pbn__Favorite = null;

        private bool? __pbn__EnableShortSelling;
        [ProtoMember(35, Name = @"enableShortSelling")]
        public bool EnableShortSelling
        {
            get => __pbn__EnableShortSelling ?? default;
            set => __pbn__EnableShortSelling = value;
        }
        public bool ShouldSerializeEnableShortSelling() => __pbn__EnableShortSelling != null;
        public void ResetEnableShortSelling() => __pbn__EnableShortSelling = null;

        /// <summary>
        /// Tags is a repeated string field that is get-only and never null. A symbol with no tags
        /// sends no field 36.
        /// </summary>
        [ProtoMember(36, Name = @"tags")]
        public List<string> Tags { get; } = new List<string>();

        /// <summary>
        /// This is optional alias text, and null reads as an empty string.
        /// </summary>
        private string __pbn__InternalAlias;
        [ProtoMember(37, Name = @"internalAlias")]
        [DefaultValue("")]
        public string InternalAlias
        {
            get => __pbn__InternalAlias ?? "";
            set => __pbn__InternalAlias = value;
        }
        public bool ShouldSerializeInternalAlias() => __pbn__InternalAlias != null;
        public void ResetInternalAlias() => __pbn__InternalAlias = null;

        /// <summary>
        /// This is an optional flag, and unset and false read the same.
        /// </summary>
        private bool? __pbn__LpEnabled;
        [ProtoMember(38, Name = @"lpEnabled")]
        public bool LpEnabled
        {
            get => __pbn__LpEnabled ?? default;
            set => __pbn__LpEnabled = value;
        }
        public bool ShouldSerializeLpEnabled() => __pbn__LpEnabled != null;
        public void ResetLpEnabled() => __pbn__LpEnabled = null;

        /// <summary>
        /// This is an optional reference id, and unset reads 0. ShouldSerializeLeverageId tells
        /// whether the symbol names one.
        /// </summary>
        private long? __pbn__LeverageId;
        [ProtoMember(39, Name = @"leverageId")]
        public long LeverageId
        {
            get => __pbn__LeverageId ?? default;
            set => __pbn__LeverageId = value;
        }
        public bool ShouldSerializeLeverageId() => __pbn__LeverageId != null;
        public void ResetLeverageId() => __pbn__LeverageId = null;

        /// <summary>
        /// This is an optional enum. Unset reads the enum's zero value, with the same caveat as
        /// CommissionType.
        /// </summary>
        private ProtoTradingMode? __pbn__TradingMode;
        [ProtoMember(40, Name = @"tradingMode")]
        public ProtoTradingMode TradingMode
        {
            get => __pbn__TradingMode ?? default;
            set => __pbn__TradingMode = value;
        }
        public bool ShouldSerializeTradingMode() => __pbn__TradingMode != null;
        public void ResetTradingMode() => __pbn__TradingMode = null;

        /// <summary>
        /// This is an optional flag. Unset reads false, as an explicit false does, but only the
        /// explicit value is written.
        /// </summary>
        private bool? __pbn__GuaranteedStopLoss;
        [ProtoMember(41, Name = @"guaranteedStopLoss")]
        public bool GuaranteedStopLoss
        {
            get => __pbn__GuaranteedStopLoss ?? default;
            set => __pbn__GuaranteedStopLoss = value;
        }
        public bool ShouldSerializeGuaranteedStopLoss() => __pbn__GuaranteedStopLoss != null;
        public void ResetGuaranteedStopLoss() => __pbn__GuaranteedStopLoss = null;

        /// <summary>
        /// This is an optional ProtoSymbolDistanceType. Unset reads the enum's zero value, so
        /// ShouldSerializeDistanceSetIn tells whether one was sent.
        /// </summary>
        private ProtoSymbolDistanceType? __pbn__DistanceSetIn;
        [ProtoMember(42, Name = @"distanceSetIn")]
        public ProtoSymbolDistanceType DistanceSetIn
        {
            get => __pbn__DistanceSetIn ?? default;
            set => __pbn__DistanceSetIn = value;
        }
        public bool ShouldSerializeDistanceSetIn() => __pbn__DistanceSetIn != null;
        public void ResetDistanceSetIn() => __pbn__DistanceSetIn = null;

        /// <summary>
        /// TpDistance, SlDistance and GslDistance are unsigned and optional. Each reads 0 when
        /// unset, so its ShouldSerialize method tells a sent 0 from no value.
        /// </summary>
        private uint? __pbn__TpDistance;
        [ProtoMember(43, Name = @"tpDistance")]
        public uint TpDistance
        {
            get => __pbn__TpDistance ?? default;
            set => __pbn__TpDistance = value;
        }
        public bool ShouldSerializeTpDistance() => __pbn__TpDistance != null;
        public void ResetTpDistance() => __pbn__TpDistance = null;

        private uint? __pbn__SlDistance;
        [ProtoMember(44, Name = @"slDistance")]
        public uint SlDistance
        {
            get => __pbn__SlDistance ?? default;
            set => __pbn__SlDistance = value;
        }
        public bool ShouldSerializeSlDistance() => __pbn__SlDistance != null;
        public void ResetSlDistance() => __pbn__SlDistance = null;

        private uint? __pbn__GslDistance;
        [ProtoMember(45, Name = @"gslDistance")]
        public uint GslDistance
        {
            get => __pbn__GslDistance ?? default;
            set => __pbn__GslDistance = value;
        }
        public bool ShouldSerializeGslDistance() => __pbn__GslDistance != null;
        public void ResetGslDistance() => __pbn__GslDistance = null;

        /// <summary>
        /// GslCharge and GslScheduleId are optional longs that read 0 when unset.
        /// </summary>
        private long? __pbn__GslCharge;
        [ProtoMember(46, Name = @"gslCharge")]
        public long GslCharge
        {
            get => __pbn__GslCharge ?? default;
            set => __pbn__GslCharge = value;
        }
        public bool ShouldSerializeGslCharge() => __pbn__GslCharge != null;
        public void ResetGslCharge() => __pbn__GslCharge = null;

        private long? __pbn__GslScheduleId;
        [ProtoMember(47, Name = @"gslScheduleId")]
        public long GslScheduleId
        {
            get => __pbn__GslScheduleId ?? default;
            set => __pbn__GslScheduleId = value;
        }
        public bool ShouldSerializeGslScheduleId() => __pbn__GslScheduleId != null;
        public void ResetGslScheduleId() => __pbn__GslScheduleId = null;

        /// <summary>
        /// Unlike the long ids above, this id is an int. Unset reads 0.
        /// </summary>
        private int? __pbn__UnifiedSymbolId;
        [ProtoMember(48, Name = @"unifiedSymbolId")]
        public int UnifiedSymbolId
        {
            get => __pbn__UnifiedSymbolId ?? default;
            set => __pbn__UnifiedSymbolId = value;
        }
        public bool ShouldSerializeUnifiedSymbolId() => __pbn__UnifiedSymbolId != null;
        public void ResetUnifiedSymbolId() => __pbn__UnifiedSymbolId = null;

        /// <summary>
        /// The two alias strings follow the same null-to-empty rule as InternalAlias.
        /// </summary>
        private string __pbn__TradingCentralAlias;
        [ProtoMember(49, Name = @"tradingCentralAlias")]
        [DefaultValue("")]
        public string TradingCentralAlias
        {
            get => __pbn__TradingCentralAlias ?? "";
            set => __pbn__TradingCentralAlias = value;
        }
        public bool ShouldSerializeTradingCentralAlias() => __pbn__TradingCentralAlias != null;
        public void ResetTradingCentralAlias() => __pbn__TradingCentralAlias = null;

        private string __pbn__AutochartistAlias;
        [ProtoMember(50, Name = @"autochartistAlias")]
        [DefaultValue("")]
        public string AutochartistAlias
        {
            get => __pbn__AutochartistAlias ?? "";
            set => __pbn__AutochartistAlias = value;
        }
        public bool ShouldSerializeAutochartistAlias() => __pbn__AutochartistAlias != null;
        public void ResetAutochartistAlias() => __pbn__AutochartistAlias = null;

        /// <summary>
        /// Id has no ProtoMember attribute, so it is computed from SymbolId for IId and is never
        /// written to or read from the wire.
        /// </summary>
        public long Id => SymbolId;
    }
}

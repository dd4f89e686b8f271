/*
 * Daily trading statistics for one symbol, kept as long/short pairs of profit sums, commissions,
 * trade counts, extreme trades, pips, durations and traded volume. Two variance values and the
 * money digits follow the pairs. Only SymbolId and Date are required. Every other field has a
 * nullable backing field, a getter that returns 0 when unset, a ShouldSerialize method that keeps
 * unset fields off the wire and a Reset method that returns the field to unset. CreationStamp
 * turns Date into a DateTime, so the record can be handled as IStampable<DateTime>.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The trade statistics of one symbol on one day, longs and shorts apart.
    /// </summary>
    [ProtoContract]
    public class ProtoCalculateTradeStatistics : IExtensible, IStampable<DateTime>, IProtoMoneyDigits
    {
        /// <summary>
        /// Fields read from the wire that this contract lacks are kept here and written back when
        /// the record is serialized again.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required together with Date, so both are written even at 0. The pair marks which symbol
        /// and day the rest of the record describes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Stored as a long. CreationStamp reads it through GetDateTimeFromMilliseconds, so there
        /// it is taken as a millisecond count.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"date")]
        public long Date { get; set; }

        /// <summary>
        /// Fields 3 to 22 come in pairs, with the Long member at the odd number and the Short
        /// member at the next even one. Numbers, not names, identify fields on the wire, so
        /// renumbering breaks compatibility with existing peers.
        /// </summary>
        private long? __pbn__PositiveNetProfitLong;
        [ProtoMember(3, Name = @"positiveNetProfitLong")]
        public long PositiveNetProfitLong
        {
            get => __pbn__PositiveNetProfitLong ?? default;
            set => __pbn__PositiveNetProfitLong = value;
        }
        /// <summary>
        /// True only after a value has been assigned, even 0. A record with PositiveNetProfitLong
        /// explicitly set to 0 still writes field 3, while a fresh record writes nothing for it.
        /// </summary>
        public bool ShouldSerializePositiveNetProfitLong() => __pbn__PositiveNetProfitLong != null;
        /// <summary>
        /// Returns the field to unset; the getter then yields 0 and field 3 is left out.
        /// </summary>
        public void ResetPositiveNetProfitLong() => __pbn__PositiveNetProfitLong = null;

        private long? __pbn__PositiveNetProfitShort;
        [ProtoMember(4, Name = @"positiveNetProfitShort")]
        public long PositiveNetProfitShort
        {
            get => __pbn__PositiveNetProfitShort ?? default;
            set => __pbn__PositiveNetProfitShort = value;
        }
        public bool ShouldSerializePositiveNetProfitShort() => __pbn__PositiveNetProfitShort != null;
        public void ResetPositiveNetProfitShort() => __pbn__PositiveNetProfitShort = null;

        /// <summary>
        /// Stored and returned exactly as given; no sign convention is applied here, so the
        /// sender's convention carries through.
        /// </summary>
        private long? __pbn__NegativeNetProfitLong;
        [ProtoMember(5, Name = @"negativeNetProfitLong")]
        public long NegativeNetProfitLong
        {
            get => __pbn__NegativeNetProfitLong ?? default;
            set => __pbn__NegativeNetProfitLong = value;
        }
        public bool ShouldSerializeNegativeNetProfitLong() => __pbn__NegativeNetProfitLong != null;
        public void ResetNegativeNetProfitLong() => __pbn__NegativeNetProfitLong = null;

        private long? __pbn__NegativeNetProfitShort;
        [ProtoMember(6, Name = @"negativeNetProfitShort")]
        public long NegativeNetProfitShort
        {
            get => __pbn__NegativeNetProfitShort ?? default;
            set => __pbn__NegativeNetProfitShort = value;
        }
        public bool ShouldSerializeNegativeNetProfitShort() => __pbn__NegativeNetProfitShort != null;
        public void ResetNegativeNetProfitShort() => __pbn__NegativeNetProfitShort = null;

        /// <summary>
        /// Commission per side, held as a plain long like the profit sums. Any scaling comes from
        /// outside these properties, with MoneyDigits carried alongside.
        /// </summary>
        private long? __pbn__CommissionLong;
        [ProtoMember(7, Name = @"commissionLong")]
        public long CommissionLong
        {
            get => __pbn__CommissionLong ?? default;
            set => __pbn__CommissionLong = value;
        }
        public bool ShouldSerializeCommissionLong() => __pbn__CommissionLong != null;
        public void ResetCommissionLong() => __pbn__CommissionLong = null;

        private long? __pbn__CommissionShort;
        [ProtoMember(8, Name = @"commissionShort")]
        public long CommissionShort
        {
            get => __pbn__CommissionShort ?? default;
            set => __pbn__CommissionShort = value;
        }
        public bool ShouldSerializeCommissionShort() => __pbn__CommissionShort != null;
        public void ResetCommissionShort() => __pbn__CommissionShort = null;

        /// <summary>
        /// Trade counts use int, not long, and map to 32-bit protobuf fields. An unset count reads
        /// as 0, the same as a day with no winning trades, unless ShouldSerializeWinningTradesLong
        /// is checked.
        /// </summary>
        private int? __pbn__WinningTradesLong;
        [ProtoMember(9, Name = @"winningTradesLong")]
        public int WinningTradesLong
        {
            get => __pbn__WinningTradesLong ?? default;
            set => __pbn__WinningTradesLong = value;
        }
        public bool ShouldSerializeWinningTradesLong() => __pbn__WinningTradesLong != null;
        public void ResetWinningTradesLong() => __pbn__WinningTradesLong = null;

        private int? __pbn__WinningTradesShort;
        [ProtoMember(10, Name = @"winningTradesShort")]
        public int WinningTradesShort
        {
            get => __pbn__WinningTradesShort ?? default;
            set => __pbn__WinningTradesShort = value;
        }
        public bool ShouldSerializeWinningTradesShort() => __pbn__WinningTradesShort != null;
        public void ResetWinningTradesShort() => __pbn__WinningTradesShort = null;

        /// <summary>
        /// Same int pattern as the winning counts, at fields 11 and 12. No total is derived here,
        /// so a caller that wants trades per side adds winning and losing itself.
        /// </summary>
        private int? __pbn__LosingTradesLong;
        [ProtoMember(11, Name = @"losingTradesLong")]
        public int LosingTradesLong
        {
            get => __pbn__LosingTradesLong ?? default;
            set => __pbn__LosingTradesLong = value;
        }
        public bool ShouldSerializeLosingTradesLong() => __pbn__LosingTradesLong != null;
        public void ResetLosingTradesLong() => __pbn__LosingTradesLong = null;

        private int? __pbn__LosingTradesShort;
        [ProtoMember(12, Name = @"losingTradesShort")]
        public int LosingTradesShort
        {
            get => __pbn__LosingTradesShort ?? default;
            set => __pbn__LosingTradesShort = value;
        }
        public bool ShouldSerializeLosingTradesShort() => __pbn__LosingTradesShort != null;
        public void ResetLosingTradesShort() => __pbn__LosingTradesShort = null;

        /// <summary>
        /// A single largest trade per side, not a sum. An unset value reads as 0, which a reader
        /// cannot tell from a trade of exactly 0 without the ShouldSerialize method.
        /// </summary>
        private long? __pbn__LargestWinningTradeLong;
        [ProtoMember(13, Name = @"largestWinningTradeLong")]
        public long LargestWinningTradeLong
        {
            get => __pbn__LargestWinningTradeLong ?? default;
            set => __pbn__LargestWinningTradeLong = value;
        }
        public bool ShouldSerializeLargestWinningTradeLong() => __pbn__LargestWinningTradeLong != null;
        public void ResetLargestWinningTradeLong() => __pbn__LargestWinningTradeLong = null;

        private long? __pbn__LargestWinningTradeShort;
        [ProtoMember(14, Name = @"largestWinningTradeShort")]
        public long LargestWinningTradeShort
        {
            get => __pbn__LargestWinningTradeShort ?? default;
            set => __pbn__LargestWinningTradeShort = value;
        }
        public bool ShouldSerializeLargestWinningTradeShort() => __pbn__LargestWinningTradeShort != null;
        public void ResetLargestWinningTradeShort() => __pbn__LargestWinningTradeShort = null;

        /// <summary>
        /// Stored as given; whether losses arrive positive or negative is up to the sender, because
        /// no sign is applied here.
        /// </summary>
        private long? __pbn__LargestLosingTradeLong;
        [ProtoMember(15, Name = @"largestLosingTradeLong")]
        public long LargestLosingTradeLong
        {
            get => __pbn__LargestLosingTradeLong ?? default;
            set => __pbn__LargestLosingTradeLong = value;
        }
        public bool ShouldSerializeLargestLosingTradeLong() => __pbn__LargestLosingTradeLong != null;
        public void ResetLargestLosingTradeLong() => __pbn__LargestLosingTradeLong = null;

        private long? __pbn__LargestLosingTradeShort;
        [ProtoMember(16, Name = @"largestLosingTradeShort")]
        public long LargestLosingTradeShort
        {
            get => __pbn__LargestLosingTradeShort ?? default;
            set => __pbn__LargestLosingTradeShort = value;
        }
        public bool ShouldSerializeLargestLosingTradeShort() => __pbn__LargestLosingTradeShort != null;
        public void ResetLargestLosingTradeShort() => __pbn__LargestLosingTradeShort = null;

        /// <summary>
        /// Pips won per side, at fields 17 and 18. Held as longs, and an unset value reads as 0.
        /// </summary>
        private long? __pbn__TotalPipsWonLong;
        [ProtoMember(17, Name = @"totalPipsWonLong")]
        public long TotalPipsWonLong
        {
            get => __pbn__TotalPipsWonLong ?? default;
            set => __pbn__TotalPipsWonLong = value;
        }
        public bool ShouldSerializeTotalPipsWonLong() => __pbn__TotalPipsWonLong != null;
        public void ResetTotalPipsWonLong() => __pbn__TotalPipsWonLong = null;

        private long? __pbn__TotalPipsWonShort;
        [ProtoMember(18, Name = @"totalPipsWonShort")]
        public long TotalPipsWonShort
        {
            get => __pbn__TotalPipsWonShort ?? default;
            set => __pbn__TotalPipsWonShort = value;
        }
        public bool ShouldSerializeTotalPipsWonShort() => __pbn__TotalPipsWonShort != null;
        public void ResetTotalPipsWonShort() => __pbn__TotalPipsWonShort = null;

        /// <summary>
        /// Average duration per side as a long. This class doesn't fix the unit, and an unset value
        /// reads as 0.
        /// </summary>
        private long? __pbn__AverageTradeDurationLong;
        [ProtoMember(19, Name = @"averageTradeDurationLong")]
        public long AverageTradeDurationLong
        {
            get => __pbn__AverageTradeDurationLong ?? default;
            set => __pbn__AverageTradeDurationLong = value;
        }
        public bool ShouldSerializeAverageTradeDurationLong() => __pbn__AverageTradeDurationLong != null;
        public void ResetAverageTradeDurationLong() => __pbn__AverageTradeDurationLong = null;

        private long? __pbn__AverageTradeDurationShort;
        [ProtoMember(20, Name = @"averageTradeDurationShort")]
        public long AverageTradeDurationShort
        {
            get => __pbn__AverageTradeDurationShort ?? default;
            set => __pbn__AverageTradeDurationShort = value;
        }
        public bool ShouldSerializeAverageTradeDurationShort() => __pbn__AverageTradeDurationShort != null;
        public void ResetAverageTradeDurationShort() => __pbn__AverageTradeDurationShort = null;

        /// <summary>
        /// Traded volume per side as a long, at fields 21 and 22. Like the other optional values,
        /// it is written only once assigned.
        /// </summary>
        private long? __pbn__UsdVolumeTradedLong;
        [ProtoMember(21, Name = @"usdVolumeTradedLong")]
        public long UsdVolumeTradedLong
        {
            get => __pbn__UsdVolumeTradedLong ?? default;
            set => __pbn__UsdVolumeTradedLong = value;
        }
        public bool ShouldSerializeUsdVolumeTradedLong() => __pbn__UsdVolumeTradedLong != null;
        public void ResetUsdVolumeTradedLong() => __pbn__UsdVolumeTradedLong = null;

        private long? __pbn__UsdVolumeTradedShort;
        [ProtoMember(22, Name = @"usdVolumeTradedShort")]
        public long UsdVolumeTradedShort
        {
            get => __pbn__UsdVolumeTradedShort ?? default;
            set => __pbn__UsdVolumeTradedShort = value;
        }
        public bool ShouldSerializeUsdVolumeTradedShort() => __pbn__UsdVolumeTradedShort != null;
        public void ResetUsdVolumeTradedShort() => __pbn__UsdVolumeTradedShort = null;

        /// <summary>
        /// Variance and VarianceNegative are single values, not long/short pairs, at fields 23 and
        /// 24.
        /// </summary>
        private long? __pbn__Variance;
        [ProtoMember(23, Name = @"variance")]
        public long Variance
        {
            get => __pbn__Variance ?? default;
            set => __pbn__Variance = value;
        }
        public bool ShouldSerializeVariance() => __pbn__Variance != null;
        public void ResetVariance() => __pbn__Variance = null;

        private long? __pbn__VarianceNegative;
        [ProtoMember(24, Name = @"varianceNegative")]
        public long VarianceNegative
        {
            get => __pbn__VarianceNegative ?? default;
            set => __pbn__VarianceNegative = value;
        }
        public bool ShouldSerializeVarianceNegative() => __pbn__VarianceNegative != null;
        public void ResetVarianceNegative() => __pbn__VarianceNegative = null;

        /// <summary>
        /// The last field, 25. An absent value reads as 0, so check ShouldSerializeMoneyDigits
        /// before relying on 0 digits.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(25, Name = @"moneyDigits")]
        public uint MoneyDigits
        {
            get => __pbn__MoneyDigits ?? default;
            set => __pbn__MoneyDigits = value;
        }
        public bool ShouldSerializeMoneyDigits() => __pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => __pbn__MoneyDigits = null;

        /// <summary>
        /// Computed from Date on every read and never serialized, because it has no ProtoMember
        /// attribute. Setting Date changes it at once.
        /// </summary>
        public DateTime CreationStamp => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Date);
    }
}

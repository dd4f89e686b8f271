/*
 * Per-day, per-symbol trading statistics record, split into long and short sides and used as an
 * element of ProtoJMTraderStatisticsRes. Only SymbolId and Date are required. Every other member
 * pairs a nullable backing field with three parts: a getter that returns 0 when unset, a
 * ShouldSerialize method that protobuf-net checks before writing, and a Reset method that clears
 * the value. MoneyDigits, exposed through IProtoMoneyDigits, sets the scale of the money fields,
 * so a reader needs it before turning the raw integers into amounts.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Trading results of one day and symbol, split by long and short trades. Profits and commissions are in units of 10^-MoneyDigits; volumes and variances in cents.
    /// </summary>
    [ProtoContract]
    public class ProtoJMTraderStatistics : IExtensible, IProtoMoneyDigits
    {
        /// <summary>
        /// Keeps fields this class does not map, so decoding and re-encoding a record preserves
        /// them.
        /// </summary>
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// Required, so it is written on every serialization, even when 0.
        /// </summary>
        [ProtoMember(1, Name = "symbolId", IsRequired = true)]
        public long SymbolId { get; set; }

        /// <summary>
        /// Required alongside SymbolId; these two are the only members guaranteed to be on the
        /// wire.
        /// </summary>
        [ProtoMember(2, Name = "date", IsRequired = true)]
        public long Date { get; set; }

        /// <summary>
        /// A money field scaled by MoneyDigits: with MoneyDigits 2, a raw 12345 stands for 123.45.
        /// When unset, the getter yields 0, which looks like a real 0 unless
        /// ShouldSerializePositiveNetProfitLong is checked.
        /// </summary>
        private long? __pbn__PositiveNetProfitLong;
        [ProtoMember(3, Name = "positiveNetProfitLong")]
        public long PositiveNetProfitLong { get => this.__pbn__PositiveNetProfitLong ?? default; set => this.__pbn__PositiveNetProfitLong = value; }
        /// <summary>
        /// protobuf-net calls this before writing field 3; it is true after any assignment,
        /// including an assignment of 0.
        /// </summary>
        public bool ShouldSerializePositiveNetProfitLong() => this.__pbn__PositiveNetProfitLong != null;
        /// <summary>
        /// Clears the value back to unset, so field 3 disappears from the next serialization.
        /// </summary>
        public void ResetPositiveNetProfitLong() => this.__pbn__PositiveNetProfitLong = null;

        /// <summary>
        /// The setter accepts any long; no sign or range check is applied.
        /// </summary>
        private long? __pbn__NegativeNetProfitLong;
        [ProtoMember(4, Name = "negativeNetProfitLong")]
        public long NegativeNetProfitLong { get => this.__pbn__NegativeNetProfitLong ?? default; set => this.__pbn__NegativeNetProfitLong = value; }
        public bool ShouldSerializeNegativeNetProfitLong() => this.__pbn__NegativeNetProfitLong != null;
        public void ResetNegativeNetProfitLong() => this.__pbn__NegativeNetProfitLong = null;

        /// <summary>
        /// Short-side counterpart of the long profit pair above, on the same 10^-MoneyDigits scale.
        /// </summary>
        private long? __pbn__PositiveNetProfitShort;
        [ProtoMember(5, Name = "positiveNetProfitShort")]
        public long PositiveNetProfitShort { get => this.__pbn__PositiveNetProfitShort ?? default; set => this.__pbn__PositiveNetProfitShort = value; }
        public bool ShouldSerializePositiveNetProfitShort() => this.__pbn__PositiveNetProfitShort != null;
        public void ResetPositiveNetProfitShort() => this.__pbn__PositiveNetProfitShort = null;

        private long? __pbn__NegativeNetProfitShort;
        [ProtoMember(6, Name = "negativeNetProfitShort")]
        public long NegativeNetProfitShort { get => this.__pbn__NegativeNetProfitShort ?? default; set => this.__pbn__NegativeNetProfitShort = value; }
        public bool ShouldSerializeNegativeNetProfitShort() => this.__pbn__NegativeNetProfitShort != null;
        public void ResetNegativeNetProfitShort() => this.__pbn__NegativeNetProfitShort = null;

        /// <summary>
        /// Commission is also scaled by MoneyDigits: with MoneyDigits 3, a raw 2500 is 2.500.
        /// </summary>
        private long? __pbn__CommissionLong;
        [ProtoMember(7, Name = "commissionLong")]
        public long CommissionLong { get => this.__pbn__CommissionLong ?? default; set => this.__pbn__CommissionLong = value; }
        public bool ShouldSerializeCommissionLong() => this.__pbn__CommissionLong != null;
        public void ResetCommissionLong() => this.__pbn__CommissionLong = null;

        private long? __pbn__CommissionShort;
        [ProtoMember(8, Name = "commissionShort")]
        public long CommissionShort { get => this.__pbn__CommissionShort ?? default; set => this.__pbn__CommissionShort = value; }
        public bool ShouldSerializeCommissionShort() => this.__pbn__CommissionShort != null;
        public void ResetCommissionShort() => this.__pbn__CommissionShort = null;

        /// <summary>
        /// Trade counts are int rather than long. An unset count reads as 0, so through the getter
        /// a record with no winning trades looks the same as one that omits the field.
        /// </summary>
        private int? __pbn__WinningTradesLong;
        [ProtoMember(9, Name = "winningTradesLong")]
        public int WinningTradesLong { get => this.__pbn__WinningTradesLong ?? default; set => this.__pbn__WinningTradesLong = value; }
        public bool ShouldSerializeWinningTradesLong() => this.__pbn__WinningTradesLong != null;
        public void ResetWinningTradesLong() => this.__pbn__WinningTradesLong = null;

        /// <summary>
        /// Short-side winning count, with the same rule that it reads as 0 when unset.
        /// </summary>
        private int? __pbn__WinningTradesShort;
        [ProtoMember(10, Name = "winningTradesShort")]
        public int WinningTradesShort { get => this.__pbn__WinningTradesShort ?? default; set => this.__pbn__WinningTradesShort = value; }
        public bool ShouldSerializeWinningTradesShort() => this.__pbn__WinningTradesShort != null;
        public void ResetWinningTradesShort() => this.__pbn__WinningTradesShort = null;

        private int? __pbn__LosingTradesLong;
        [ProtoMember(11, Name = "losingTradesLong")]
        public int LosingTradesLong { get => this.__pbn__LosingTradesLong ?? default; set => this.__pbn__LosingTradesLong = value; }
        public bool ShouldSerializeLosingTradesLong() => this.__pbn__LosingTradesLong != null;
        public void ResetLosingTradesLong() => this.__pbn__LosingTradesLong = null;

        /// <summary>
        /// Short-side losing count; ResetLosingTradesShort removes it from the output entirely
        /// rather than writing 0.
        /// </summary>
        private int? __pbn__LosingTradesShort;
        [ProtoMember(12, Name = "losingTradesShort")]
        public int LosingTradesShort { get => this.__pbn__LosingTradesShort ?? default; set => this.__pbn__LosingTradesShort = value; }
        public bool ShouldSerializeLosingTradesShort() => this.__pbn__LosingTradesShort != null;
        public void ResetLosingTradesShort() => this.__pbn__LosingTradesShort = null;

        /// <summary>
        /// Single-trade extremes for each side. Each is optional and independent, so any subset of
        /// the four may be present.
        /// </summary>
        private long? __pbn__LargestWinningTradeLong;
        [ProtoMember(13, Name = "largestWinningTradeLong")]
        public long LargestWinningTradeLong { get => this.__pbn__LargestWinningTradeLong ?? default; set => this.__pbn__LargestWinningTradeLong = value; }
        public bool ShouldSerializeLargestWinningTradeLong() => this.__pbn__LargestWinningTradeLong != null;
        public void ResetLargestWinningTradeLong() => this.__pbn__LargestWinningTradeLong = null;

        /// <summary>
        /// Short-side largest win, set and reset independently of the long-side value.
        /// </summary>
        private long? __pbn__LargestWinningTradeShort;
        [ProtoMember(14, Name = "largestWinningTradeShort")]
        public long LargestWinningTradeShort { get => this.__pbn__LargestWinningTradeShort ?? default; set => this.__pbn__LargestWinningTradeShort = value; }
        public bool ShouldSerializeLargestWinningTradeShort() => this.__pbn__LargestWinningTradeShort != null;
        public void ResetLargestWinningTradeShort() => this.__pbn__LargestWinningTradeShort = null;

        /// <summary>
        /// Optional; when absent the getter gives 0, which could also be a real value, so consult
        /// ShouldSerializeLargestLosingTradeLong.
        /// </summary>
        private long? __pbn__LargestLosingTradeLong;
        [ProtoMember(15, Name = "largestLosingTradeLong")]
        public long LargestLosingTradeLong { get => this.__pbn__LargestLosingTradeLong ?? default; set => this.__pbn__LargestLosingTradeLong = value; }
        public bool ShouldSerializeLargestLosingTradeLong() => this.__pbn__LargestLosingTradeLong != null;
        public void ResetLargestLosingTradeLong() => this.__pbn__LargestLosingTradeLong = null;

        private long? __pbn__LargestLosingTradeShort;
        [ProtoMember(16, Name = "largestLosingTradeShort")]
        public long LargestLosingTradeShort { get => this.__pbn__LargestLosingTradeShort ?? default; set => this.__pbn__LargestLosingTradeShort = value; }
        public bool ShouldSerializeLargestLosingTradeShort() => this.__pbn__LargestLosingTradeShort != null;
        public void ResetLargestLosingTradeShort() => this.__pbn__LargestLosingTradeShort = null;

        /// <summary>
        /// Stored as a double, unlike the scaled integer money fields.
        /// </summary>
        private double? __pbn__TotalPipsWonLong;
        [ProtoMember(17, Name = "totalPipsWonLong")]
        public double TotalPipsWonLong { get => this.__pbn__TotalPipsWonLong ?? default; set => this.__pbn__TotalPipsWonLong = value; }
        public bool ShouldSerializeTotalPipsWonLong() => this.__pbn__TotalPipsWonLong != null;
        public void ResetTotalPipsWonLong() => this.__pbn__TotalPipsWonLong = null;

        /// <summary>
        /// Short-side pip total. An explicitly assigned 0.0 is still serialized, because the check
        /// is for null and not for 0.
        /// </summary>
        private double? __pbn__TotalPipsWonShort;
        [ProtoMember(18, Name = "totalPipsWonShort")]
        public double TotalPipsWonShort { get => this.__pbn__TotalPipsWonShort ?? default; set => this.__pbn__TotalPipsWonShort = value; }
        public bool ShouldSerializeTotalPipsWonShort() => this.__pbn__TotalPipsWonShort != null;
        public void ResetTotalPipsWonShort() => this.__pbn__TotalPipsWonShort = null;

        /// <summary>
        /// Average duration as a double; an unset value reads as 0.0, like the pip totals.
        /// </summary>
        private double? __pbn__AverageTradeDurationLong;
        [ProtoMember(19, Name = "averageTradeDurationLong")]
        public double AverageTradeDurationLong { get => this.__pbn__AverageTradeDurationLong ?? default; set => this.__pbn__AverageTradeDurationLong = value; }
        public bool ShouldSerializeAverageTradeDurationLong() => this.__pbn__AverageTradeDurationLong != null;
        public void ResetAverageTradeDurationLong() => this.__pbn__AverageTradeDurationLong = null;

        private double? __pbn__AverageTradeDurationShort;
        [ProtoMember(20, Name = "averageTradeDurationShort")]
        public double AverageTradeDurationShort { get => this.__pbn__AverageTradeDurationShort ?? default; set => this.__pbn__AverageTradeDurationShort = value; }
        public bool ShouldSerializeAverageTradeDurationShort() => this.__pbn__AverageTradeDurationShort != null;
        public void ResetAverageTradeDurationShort() => this.__pbn__AverageTradeDurationShort = null;

        /// <summary>
        /// Volume in cents, so a raw 1234567 means 12345.67 and does not depend on MoneyDigits.
        /// </summary>
        private long? __pbn__UsdVolumeTradedLong;
        [ProtoMember(21, Name = "usdVolumeTradedLong")]
        public long UsdVolumeTradedLong { get => this.__pbn__UsdVolumeTradedLong ?? default; set => this.__pbn__UsdVolumeTradedLong = value; }
        public bool ShouldSerializeUsdVolumeTradedLong() => this.__pbn__UsdVolumeTradedLong != null;
        public void ResetUsdVolumeTradedLong() => this.__pbn__UsdVolumeTradedLong = null;

        /// <summary>
        /// Short-side volume in the same cents unit; for example, a raw 50000 is 500.00.
        /// </summary>
        private long? __pbn__UsdVolumeTradedShort;
        [ProtoMember(22, Name = "usdVolumeTradedShort")]
        public long UsdVolumeTradedShort { get => this.__pbn__UsdVolumeTradedShort ?? default; set => this.__pbn__UsdVolumeTradedShort = value; }
        public bool ShouldSerializeUsdVolumeTradedShort() => this.__pbn__UsdVolumeTradedShort != null;
        public void ResetUsdVolumeTradedShort() => this.__pbn__UsdVolumeTradedShort = null;

        /// <summary>
        /// Variance is also in cents, so a raw 250 is 2.50; VarianceNegative uses the same unit.
        /// </summary>
        private long? __pbn__Variance;
        [ProtoMember(23, Name = "variance")]
        public long Variance { get => this.__pbn__Variance ?? default; set => this.__pbn__Variance = value; }
        public bool ShouldSerializeVariance() => this.__pbn__Variance != null;
        public void ResetVariance() => this.__pbn__Variance = null;

        private long? __pbn__VarianceNegative;
        [ProtoMember(24, Name = "varianceNegative")]
        public long VarianceNegative { get => this.__pbn__VarianceNegative ?? default; set => this.__pbn__VarianceNegative = value; }
        public bool ShouldSerializeVarianceNegative() => this.__pbn__VarianceNegative != null;
        public void ResetVarianceNegative() => this.__pbn__VarianceNegative = null;

        /// <summary>
        /// Scale for the money fields, read through IProtoMoneyDigits. When unset the getter
        /// returns 0, so raw values would be taken as whole units; check ShouldSerializeMoneyDigits
        /// to see whether the sender supplied it.
        /// </summary>
        private uint? __pbn__MoneyDigits;
        [ProtoMember(25, Name = "moneyDigits")]
        public uint MoneyDigits { get => this.__pbn__MoneyDigits ?? default; set => this.__pbn__MoneyDigits = value; }
        /// <summary>
        /// Because it is optional, MoneyDigits is left out of the output until it is assigned, even
        /// though every money field depends on it.
        /// </summary>
        public bool ShouldSerializeMoneyDigits() => this.__pbn__MoneyDigits != null;
        public void ResetMoneyDigits() => this.__pbn__MoneyDigits = null;
    }
}

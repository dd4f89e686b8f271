/*
 * Turns a protobuf trader-statistics message into an immutable per-symbol, per-day statistic that
 * the rest of the app reads through ISymbolDayStatistic. Translate maps every field in one pass.
 * The date is rebuilt from Unix milliseconds, and profit, commission and largest-trade amounts go
 * through the message's own ToMoneyWithPrecision. Trade counts pass through as longs, pips and
 * durations are plain decimal casts, and volume and variance fields go through ToMoneyFromCents.
 * CopySymbolDayStatistic only stores those values in getter-only properties set once by its
 * constructor, so a translated object never changes after creation.
 */
using System;
using Common.Infrastructure.Server.Statistic;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Mobile.Infrastructure.Repositories.Copy
{
    /// <summary>
    /// Registered as a single shared instance under the "Copy" key; Translate keeps no state, so
    /// one instance can serve every caller.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(ICopyStatisticTranslator))]
    public class CopyStatisticTranslator : ICopyStatisticTranslator
    {
        /// <summary>
        /// Builds a new statistic object on every call, so results from separate messages never
        /// share state.
        /// </summary>
        public ISymbolDayStatistic Translate(ProtoJMTraderStatistics protoJMTraderStatistics)
        {
            // Arguments are positional and most are decimal, so they must stay in the exact order
            // of the CopySymbolDayStatistic constructor; swapping two neighbouring amounts, such
            // as a Long and a Short value, would still compile and silently mislabel the data.
            return new CopySymbolDayStatistic(
                protoJMTraderStatistics.SymbolId,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoJMTraderStatistics.Date),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitLong),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitLong),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.PositiveNetProfitShort),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.NegativeNetProfitShort),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionLong),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.CommissionShort),
                protoJMTraderStatistics.WinningTradesLong,
                protoJMTraderStatistics.WinningTradesShort,
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeLong),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestWinningTradeShort),
                protoJMTraderStatistics.LosingTradesLong,
                protoJMTraderStatistics.LosingTradesShort,
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeLong),
                protoJMTraderStatistics.ToMoneyWithPrecision(protoJMTraderStatistics.LargestLosingTradeShort),
                (decimal)protoJMTraderStatistics.TotalPipsWonLong,
                (decimal)protoJMTraderStatistics.TotalPipsWonShort,
                (decimal)protoJMTraderStatistics.AverageTradeDurationLong,
                (decimal)protoJMTraderStatistics.AverageTradeDurationShort,
                protoJMTraderStatistics.UsdVolumeTradedLong.ToMoneyFromCents(),
                protoJMTraderStatistics.UsdVolumeTradedShort.ToMoneyFromCents(),
                protoJMTraderStatistics.Variance.ToMoneyFromCents(),
                protoJMTraderStatistics.VarianceNegative.ToMoneyFromCents());
        }
    }

    /// <summary>
    /// Read-only holder for one symbol's figures on one day, split into long-side and short-side
    /// values; internal, so outside code sees it only as ISymbolDayStatistic.
    /// </summary>
    internal class CopySymbolDayStatistic : ISymbolDayStatistic
    {
        /// <summary>
        /// Copies each argument into its property with no validation or conversion, so unit and
        /// money handling must already be done by the caller, as Translate does.
        /// </summary>
        public CopySymbolDayStatistic(long symbolId, DateTime date, decimal positiveNetProfitLong, decimal negativeNetProfitLong, decimal positiveNetProfitShort, decimal negativeNetProfitShort, decimal commissionLong, decimal commissionShort, long winningTradesLong, long winningTradesShort, decimal largestWinningTradeLong, decimal largestWinningTradeShort, long losingTradesLong, long losingTradesShort, decimal largestLosingTradeLong, decimal largestLosingTradeShort, decimal totalPipsWonLong, decimal totalPipsWonShort, decimal averageTradeDurationLong, decimal averageTradeDurationShort, decimal usdVolumeTradedLong, decimal usdVolumeTradedShort, decimal variance, decimal varianceNegative)
        {
            this.SymbolId = symbolId;
            this.Date = date;
            this.PositiveNetProfitLong = positiveNetProfitLong;
            this.NegativeNetProfitLong = negativeNetProfitLong;
            this.PositiveNetProfitShort = positiveNetProfitShort;
            this.NegativeNetProfitShort = negativeNetProfitShort;
            this.CommissionLong = commissionLong;
            this.CommissionShort = commissionShort;
            this.WinningTradesLong = winningTradesLong;
            this.WinningTradesShort = winningTradesShort;
            this.LargestWinningTradeLong = largestWinningTradeLong;
            this.LargestWinningTradeShort = largestWinningTradeShort;
            this.LosingTradesLong = losingTradesLong;
            this.LosingTradesShort = losingTradesShort;
            this.LargestLosingTradeLong = largestLosingTradeLong;
            this.LargestLosingTradeShort = largestLosingTradeShort;
            this.TotalPipsWonLong = totalPipsWonLong;
            this.TotalPipsWonShort = totalPipsWonShort;
            // The duration arguments land in properties named InSeconds; Translate only casts the
            // message values to decimal, so the unit is whatever the message carries.
            this.AverageTradeDurationLongInSeconds = averageTradeDurationLong;
            this.AverageTradeDurationShortInSeconds = averageTradeDurationShort;
            this.UsdVolumeTradedLong = usdVolumeTradedLong;
            this.UsdVolumeTradedShort = usdVolumeTradedShort;
            this.Variance = variance;
            this.VarianceNegative = varianceNegative;
        }

        public long SymbolId { get; }

        /// <summary>
        /// Day of the statistic as returned by GetDateTimeFromMilliseconds.
        /// </summary>
        public DateTime Date { get; }

        public decimal PositiveNetProfitLong { get; }

        public decimal NegativeNetProfitLong { get; }

        public decimal PositiveNetProfitShort { get; }

        public decimal NegativeNetProfitShort { get; }

        public decimal CommissionLong { get; }

        public decimal CommissionShort { get; }

        /// <summary>
        /// Trade counts stay long and are copied unchanged from the message, unlike the monetary
        /// fields.
        /// </summary>
        public long WinningTradesLong { get; }

        public long WinningTradesShort { get; }

        public decimal LargestWinningTradeLong { get; }

        public decimal LargestWinningTradeShort { get; }

        public long LosingTradesLong { get; }

        public long LosingTradesShort { get; }

        public decimal LargestLosingTradeLong { get; }

        public decimal LargestLosingTradeShort { get; }

        public decimal TotalPipsWonLong { get; }

        public decimal TotalPipsWonShort { get; }

        public decimal AverageTradeDurationLongInSeconds { get; }

        public decimal AverageTradeDurationShortInSeconds { get; }

        public decimal UsdVolumeTradedLong { get; }

        public decimal UsdVolumeTradedShort { get; }

        /// <summary>
        /// Variance and VarianceNegative are, besides the volumes, the only figures Translate
        /// passes through ToMoneyFromCents.
        /// </summary>
        public decimal Variance { get; }

        public decimal VarianceNegative { get; }
    }
}

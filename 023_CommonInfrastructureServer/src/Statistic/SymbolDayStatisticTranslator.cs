/*
 * Maps protobuf daily statistics records to SymbolDayStatistic domain objects. Profits,
 * commissions and largest trades go through the record's ToMoneyWithPrecision, USD volumes and
 * variances through ToMoneyFromCents, and the millisecond date becomes a DateTime. Trade counts,
 * pips and durations pass through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Statistic
{
	[Export(InstanceKind.Single, typeof(ISymbolDayStatisticTranslator))]
	public class SymbolDayStatisticTranslator : ISymbolDayStatisticTranslator
	{
		public IEnumerable<ISymbolDayStatistic> ToDomain(IEnumerable<ProtoCalculateTradeStatistics> protoCalculateTradeStatisticsList)
		{
			// The Select is deferred, so records are translated each time the result is
			// enumerated. The repository materializes it once with ToArray.
			return protoCalculateTradeStatisticsList.Select(Translate);
		}

		private static ISymbolDayStatistic Translate(ProtoCalculateTradeStatistics proto)
		{
			// Arguments are positional and must follow the constructor's parameter order, long
			// before short in each pair. Swapping two same-typed values would still compile.
			return new SymbolDayStatistic(
				proto.SymbolId,
				proto.Date.GetDateTimeFromMilliseconds(),
				proto.ToMoneyWithPrecision(proto.PositiveNetProfitLong),
				proto.ToMoneyWithPrecision(proto.NegativeNetProfitLong),
				proto.ToMoneyWithPrecision(proto.PositiveNetProfitShort),
				proto.ToMoneyWithPrecision(proto.NegativeNetProfitShort),
				proto.ToMoneyWithPrecision(proto.CommissionLong),
				proto.ToMoneyWithPrecision(proto.CommissionShort),
				proto.WinningTradesLong,
				proto.WinningTradesShort,
				proto.ToMoneyWithPrecision(proto.LargestWinningTradeLong),
				proto.ToMoneyWithPrecision(proto.LargestWinningTradeShort),
				proto.LosingTradesLong,
				proto.LosingTradesShort,
				proto.ToMoneyWithPrecision(proto.LargestLosingTradeLong),
				proto.ToMoneyWithPrecision(proto.LargestLosingTradeShort),
				proto.TotalPipsWonLong,
				proto.TotalPipsWonShort,
				proto.AverageTradeDurationLong,
				proto.AverageTradeDurationShort,
				proto.UsdVolumeTradedLong.ToMoneyFromCents(),
				proto.UsdVolumeTradedShort.ToMoneyFromCents(),
				proto.Variance.ToMoneyFromCents(),
				proto.VarianceNegative.ToMoneyFromCents());
		}
	}
}

/*
 * Turns aggregated day statistics for a symbol into a sequence of statistic report rows.
 */
using System.Collections.Generic;
using Common.Domain.Statistic;
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticsProvider
	{
		[NotNull]
		IEnumerable<IServerTradeStatisticItem> CreateReportStatistics(
			[NotNull] IAggregatedSymbolDayStatistic aggregatedSymbolDayStatistic);
	}
}

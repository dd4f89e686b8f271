/*
 * Creates the statistics view model from an aggregated day statistic for a symbol.
 */
using Common.Domain.Statistic;
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticsViewModelFactory
	{
		[NotNull]
		IServerTradeStatisticsViewModel Create([NotNull] IAggregatedSymbolDayStatistic statistic);
	}
}

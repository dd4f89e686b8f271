/*
 * A disposable symbol overview card that lists server trade statistic item view models.
 */
using System.Collections.Generic;
using Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Common.ViewModels.SymbolInfo
{
	public interface ISymbolOverviewTradeStatisticsCardViewModel : ISymbolOverviewCardViewModel, System.IDisposable
	{
		IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
	}
}

/*
 * Builds a statistic item in which every text and value may be null. The @ prefix lets the
 * keywords long and short be used as parameter names.
 */
using Common.Domain.TradeStatistics;
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticItemFactory
	{
		[NotNull]
		IServerTradeStatisticItem Create(
			[CanBeNull] string name,
			[CanBeNull] decimal? all,
			[CanBeNull] decimal? @long,
			[CanBeNull] decimal? @short,
			TradeStatisticItemType type,
			[CanBeNull] string toolTip);
	}
}

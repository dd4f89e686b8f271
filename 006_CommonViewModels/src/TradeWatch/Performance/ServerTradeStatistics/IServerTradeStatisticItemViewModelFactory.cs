/*
 * Converts one statistic item into its display view model, which holds only strings.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticItemViewModelFactory
	{
		[NotNull]
		IServerTradeStatisticItemViewModel Create([NotNull] IServerTradeStatisticItem item);
	}
}

/*
 * Creates a server trade statistics provider without taking any input.
 */
using JetBrains.Annotations;

namespace Common.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
	public interface IServerTradeStatisticsProviderFactory
	{
		[NotNull]
		IServerTradeStatisticsProvider Create();
	}
}

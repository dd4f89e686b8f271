/*
 * Sets three months as the default trade statistic period. Because it is a const, its value is
 * compiled into every caller.
 */
using Mobile.Domain.Copy.Roi;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public static class StrategyProviderConstants
	{
		public const TradeStatisticPeriod DefaultStatisticPeriod = TradeStatisticPeriod.ThreeMonths;
	}
}

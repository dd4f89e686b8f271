/*
 * Turns a followers chart and the provider details into a sequence of follower chart months. The
 * method name describes these as averages over the last three months.
 */
using System.Collections.Generic;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	public interface IStrategyProviderAverageFollowersCalculator
	{
		IEnumerable<IStrategyProviderFollowersChartMonth> GetAverageFollowersForLastThreeMonth(
			IStrategyProviderFollowersChart strategyProviderFollowersChart,
			IStrategyProviderDetails strategyProviderDetails);
	}
}

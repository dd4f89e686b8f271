/*
 * Converts the current strategy-provider filter settings into a filter-applied analytics event,
 * copying twelve settings one to one and in a fixed order.
 */
using Mobile.Domain.Analytic.Events.Copy;
using Mobile.Domain.Copy.StrategyProviders.Filter;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Filter
{
	public static class StrategyProvidersFilterSettingsExtensions
	{
		public static StrategiesFilterAppliedEvent ToAnalyticEvent(this IStrategyProvidersFilterSettings filterSettings)
		{
			// The arguments are positional, so their order must match the event constructor's
			// parameter order; swapping two values of the same type would compile but record them
			// under the wrong fields.
			return new StrategiesFilterAppliedEvent
			(
				filterSettings.AccountType,
				filterSettings.Age,
				filterSettings.Roi,
				filterSettings.RoiPeriod,
				filterSettings.FollowersAmount,
				filterSettings.FundsInManagement,
				filterSettings.CommissionRateFrom,
				filterSettings.CommissionRateTo,
				filterSettings.ManagementFeeFrom,
				filterSettings.ManagementFeeTo,
				filterSettings.PerformanceFeeFrom,
				filterSettings.PerformanceFeeTo
			);
		}
	}
}

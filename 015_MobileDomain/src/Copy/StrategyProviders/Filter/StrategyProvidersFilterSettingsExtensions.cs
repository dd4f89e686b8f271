/*
 * Converts any filter settings object into the immutable snapshot by copying each of its fifteen
 * members.
 */
namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public static class StrategyProvidersFilterSettingsExtensions
    {
        /// <summary>
        /// Always builds a new instance, even when the input is already immutable; the sorting
        /// type, direction and search text arguments sit before the fee and rate bounds to match
        /// the constructor's order. A null receiver throws NullReferenceException on the first
        /// member read.
        /// </summary>
        public static ImmutableStrategyProvidersFilterSettings ToImmutable(this IStrategyProvidersFilterSettings strategyProvidersFilterSettings)
        {
            return new ImmutableStrategyProvidersFilterSettings(
                strategyProvidersFilterSettings.AccountType,
                strategyProvidersFilterSettings.Age, 
                strategyProvidersFilterSettings.Roi,
                strategyProvidersFilterSettings.RoiPeriod, 
                strategyProvidersFilterSettings.FollowersAmount, 
                strategyProvidersFilterSettings.FundsInManagement, 
                strategyProvidersFilterSettings.SortingType, 
                strategyProvidersFilterSettings.SortDirection, 
                strategyProvidersFilterSettings.SearchText, 
                strategyProvidersFilterSettings.CommissionRateFrom, 
                strategyProvidersFilterSettings.CommissionRateTo, 
                strategyProvidersFilterSettings.ManagementFeeFrom, 
                strategyProvidersFilterSettings.ManagementFeeTo, 
                strategyProvidersFilterSettings.PerformanceFeeFrom, 
                strategyProvidersFilterSettings.PerformanceFeeTo);
        }
    }
}

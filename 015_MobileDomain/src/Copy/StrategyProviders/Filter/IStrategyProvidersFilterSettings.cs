/*
 * Declares read-only filter and sort choices for the strategy provider list: enum options for
 * account type, age, Roi, followers and managed funds, an Roi period, commission and fee ranges,
 * sorting and search text. IEquatable<IStrategyProvidersFilterSettings> lets two settings objects
 * be compared through Equals.
 */
using System;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.Domain.Copy.Roi;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public interface IStrategyProvidersFilterSettings : IEquatable<IStrategyProvidersFilterSettings>
    {
        StrategyProviderAccountType AccountType { get; }
        StrategyAge Age { get; }
        StrategyRoi Roi { get; }
        StrategyRoiPeriod RoiPeriod { get; }
        StrategyFollowersAmount FollowersAmount { get; }
        StrategyFundsInManagement FundsInManagement { get; }
        /// <summary>
        /// Each range is a separate From and To decimal, and the order between the two is left to
        /// implementations.
        /// </summary>
        decimal CommissionRateFrom { get; }
        decimal CommissionRateTo { get; }
        decimal ManagementFeeFrom { get; }
        decimal ManagementFeeTo { get; }
        decimal PerformanceFeeFrom { get; }
        decimal PerformanceFeeTo { get; }
        StrategyProvidersSortingType SortingType { get; }
        SortDirection SortDirection { get; }
        string SearchText { get; }
    }
}

/*
 * Immutable analytic snapshot of an applied strategy filter: six option values from the filter
 * options and Roi types, plus three decimal ranges, each a From/To pair for commission rate,
 * management fee and performance fee.
 */
using Common.Domain.Analytic.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Domain.Analytic.Events.Copy
{
    public class StrategiesFilterAppliedEvent : IAnalyticEvent
    {
        /// <summary>
        /// No range is checked, so a From above its To, negative numbers or zero defaults are
        /// recorded exactly as passed; each parameter maps one to one onto the property of the same
        /// name.
        /// </summary>
        public StrategiesFilterAppliedEvent(StrategyProviderAccountType accountType, StrategyAge age, StrategyRoi roi,
            StrategyRoiPeriod roiPeriod, StrategyFollowersAmount followersAmount, StrategyFundsInManagement fundsInManagement,
            decimal commissionRateFrom, decimal commissionRateTo,
            decimal managementFeeFrom, decimal managementFeeTo, decimal performanceFeeFrom, decimal performanceFeeTo)
        {
            AccountType = accountType;
            Age = age;
            Roi = roi;
            RoiPeriod = roiPeriod;
            FollowersAmount = followersAmount;
            FundsInManagement = fundsInManagement;
            CommissionRateFrom = commissionRateFrom;
            CommissionRateTo = commissionRateTo;
            ManagementFeeFrom = managementFeeFrom;
            ManagementFeeTo = managementFeeTo;
            PerformanceFeeFrom = performanceFeeFrom;
            PerformanceFeeTo = performanceFeeTo;
        }

        public StrategyProviderAccountType AccountType { get; }
        public StrategyAge Age { get; }
        public StrategyRoi Roi { get; }
        public StrategyRoiPeriod RoiPeriod { get; }
        public StrategyFollowersAmount FollowersAmount { get; }
        public StrategyFundsInManagement FundsInManagement { get; }
        /// <summary>
        /// Each From/To pair is two independent decimals; nothing beyond naming links
        /// CommissionRateFrom to CommissionRateTo, and the same holds for the fee pairs below.
        /// </summary>
        public decimal CommissionRateFrom { get; }
        public decimal CommissionRateTo { get; }
        public decimal ManagementFeeFrom { get; }
        public decimal ManagementFeeTo { get; }
        public decimal PerformanceFeeFrom { get; }
        public decimal PerformanceFeeTo { get; }
    }
}

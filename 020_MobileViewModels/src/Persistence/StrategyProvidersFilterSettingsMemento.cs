/*
 * A root memento holding the strategy provider filter and sort choices. Properties with
 * initialisers start at the values shown. Age, Roi, FollowersAmount, FundsInManagement and
 * SortingType start at their enum's zero value.
 */
using Common.Domain.Persistence;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.ViewModels.Persistence
{
    public class StrategyProvidersFilterSettingsMemento : IRootMemento
    {
        public StrategyProviderAccountType AccountType { get; set; } = StrategyProviderAccountType.All;
        
        public StrategyRoiPeriod RoiPeriod { get; set; } = StrategyRoiPeriod.SixMonths;

        public StrategyAge Age { get; set; }

        public StrategyRoi Roi { get; set; }

        public StrategyFollowersAmount FollowersAmount { get; set; }

        public StrategyFundsInManagement FundsInManagement { get; set; }

        /// <summary>
        /// The commission, management and performance fees each form a From–To range. Each From
        /// starts at 0, and the To bounds default to 100.00, 10.00 and 50.00.
        /// </summary>
        public decimal CommissionRateFrom { get; set; }
        
        public decimal CommissionRateTo { get; set; } = 100.00m;

        public decimal ManagementFeeFrom { get; set; }
        
        public decimal ManagementFeeTo { get; set; } = 10.00m;

        public decimal PerformanceFeeFrom { get; set; }
        
        public decimal PerformanceFeeTo { get; set; } = 50.00m;
        
        public StrategyProvidersSortingType SortingType { get; set; }

        /// <summary>
        /// Sorting defaults to descending, while SortingType is left at its zero value.
        /// </summary>
        public SortDirection SortDirection { get; set; } = SortDirection.Descending;
    }
}

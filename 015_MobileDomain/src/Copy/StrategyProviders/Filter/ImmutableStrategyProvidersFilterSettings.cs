/*
 * Snapshot of strategy provider filter and sorting settings with value equality over all fifteen
 * members. The fee, rate, type, age, ROI, follower and funds values are fixed once built. Search
 * text, sorting type and sort direction have private setters only so the With methods can copy the
 * snapshot through the private constructor and change those fields on the copy, leaving the
 * original unchanged. Equals, GetHashCode and the operators all use the same fifteen values, so
 * snapshots that compare equal also hash alike.
 */
using System;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;

namespace Mobile.Domain.Copy.StrategyProviders.Filter
{
    public class ImmutableStrategyProvidersFilterSettings : IStrategyProvidersFilterSettings, IEquatable<IStrategyProvidersFilterSettings>
    {
        /// <summary>
        /// Parameter order differs from property order: sorting type, direction and search text
        /// come before the six fee and rate bounds, so callers passing these by position must keep
        /// that order.
        /// </summary>
        public ImmutableStrategyProvidersFilterSettings(StrategyProviderAccountType accountType, StrategyAge age, StrategyRoi roi, StrategyRoiPeriod roiPeriod, StrategyFollowersAmount followersAmount, StrategyFundsInManagement fundsInManagement,
            StrategyProvidersSortingType sortingType, SortDirection sortDirection, string searchText, decimal commissionRateFrom, decimal commissionRateTo, decimal managementFeeFrom, decimal managementFeeTo, decimal performanceFeeFrom, decimal performanceFeeTo)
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
            SortingType = sortingType;
            SortDirection = sortDirection;
            SearchText = searchText;
        }

        /// <summary>
        /// Copies every member of any settings instance through the public constructor; the With
        /// methods then override fields in an object initializer.
        /// </summary>
        private ImmutableStrategyProvidersFilterSettings(IStrategyProvidersFilterSettings settings) : this(
            settings.AccountType, settings.Age, settings.Roi, settings.RoiPeriod, settings.FollowersAmount,
            settings.FundsInManagement, settings.SortingType, settings.SortDirection, settings.SearchText,
            settings.CommissionRateFrom, settings.CommissionRateTo, settings.ManagementFeeFrom, settings.ManagementFeeTo,
            settings.PerformanceFeeFrom, settings.PerformanceFeeTo)
        {
        }

        public decimal CommissionRateFrom { get; }
        public decimal CommissionRateTo { get; }
        public decimal ManagementFeeFrom { get; }
        public decimal ManagementFeeTo { get; }
        public decimal PerformanceFeeFrom { get; }
        public decimal PerformanceFeeTo { get; }
        public string SearchText { get; private set; }
        public StrategyProvidersSortingType SortingType { get; private set; }
        public SortDirection SortDirection { get; private set; }
        public StrategyProviderAccountType AccountType { get; }
        public StrategyAge Age { get; }
        public StrategyRoi Roi { get; }
        public StrategyRoiPeriod RoiPeriod { get; }
        public StrategyFollowersAmount FollowersAmount { get; }
        public StrategyFundsInManagement FundsInManagement { get; }

        /// <summary>
        /// Compares against any settings implementation, not only this class, member by member;
        /// search text uses ordinal, case-sensitive string equality, so "Abc" and "abc" differ.
        /// </summary>
        public bool Equals(IStrategyProvidersFilterSettings? other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            
            // All fifteen members must match, so a single difference, such as CommissionRateTo 5
            // against 5.5, gives false; decimal equality is by value, so 5.0 equals 5.00.
            return CommissionRateFrom == other.CommissionRateFrom && CommissionRateTo == other.CommissionRateTo 
                                                                  && ManagementFeeFrom == other.ManagementFeeFrom && ManagementFeeTo == other.ManagementFeeTo
                                                                  && PerformanceFeeFrom == other.PerformanceFeeFrom && PerformanceFeeTo == other.PerformanceFeeTo 
                                                                  && SearchText == other.SearchText && SortingType == other.SortingType
                                                                  && SortDirection == other.SortDirection && AccountType == other.AccountType && Age == other.Age 
                                                                  && Roi == other.Roi && RoiPeriod == other.RoiPeriod && FollowersAmount == other.FollowersAmount 
                                                                  && FundsInManagement == other.FundsInManagement;
        }

        /// <summary>
        /// Unlike the interface overload, this one also requires the exact same runtime type, so
        /// another settings implementation with the same values passed as object is not equal.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != GetType())
                return false;
            return Equals((IStrategyProvidersFilterSettings)obj);
        }

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.Add(CommissionRateFrom);
            hash.Add(CommissionRateTo);
            hash.Add(ManagementFeeFrom);
            hash.Add(ManagementFeeTo);
            hash.Add(PerformanceFeeFrom);
            hash.Add(PerformanceFeeTo);
            hash.Add(SearchText);
            hash.Add(SortingType);
            hash.Add(SortDirection);
            hash.Add(AccountType);
            hash.Add(Age);
            hash.Add(Roi);
            hash.Add(RoiPeriod);
            hash.Add(FollowersAmount);
            hash.Add(FundsInManagement);
            return hash.ToHashCode();
        }
        
        /// <summary>
        /// Static object.Equals treats two nulls as equal and one null as unequal, and otherwise
        /// calls the Equals(object) override above.
        /// </summary>
        public static bool operator ==(ImmutableStrategyProvidersFilterSettings? left, ImmutableStrategyProvidersFilterSettings? right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ImmutableStrategyProvidersFilterSettings? left, ImmutableStrategyProvidersFilterSettings? right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Returns a new snapshot that differs only in sort direction; the current instance is not
        /// modified.
        /// </summary>
        public ImmutableStrategyProvidersFilterSettings WithSortingDirection(SortDirection sortDirection)
        {
            var newObject = new ImmutableStrategyProvidersFilterSettings(this)
            {
                SortDirection = sortDirection
            };
            return newObject;
        }

        /// <summary>
        /// Changes sorting type and direction together on a copy, keeping all filters and the
        /// search text.
        /// </summary>
        public ImmutableStrategyProvidersFilterSettings WithSorting(StrategyProvidersSortingType sortingType, SortDirection sortDirection)
        {
            var newObject = new ImmutableStrategyProvidersFilterSettings(this)
            {
                SortingType = sortingType,
                SortDirection = sortDirection,
            };
            return newObject;
        }

        /// <summary>
        /// Copy with new search text; the value is stored as given, without trimming or null
        /// checks.
        /// </summary>
        public ImmutableStrategyProvidersFilterSettings WithSearchText(string searchText)
        {
            var newObject = new ImmutableStrategyProvidersFilterSettings(this)
            {
                SearchText = searchText
            };
            return newObject;
        }
    }
}

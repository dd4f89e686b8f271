/*
 * Computes the average daily follower count for each of the last three calendar months of a
 * strategy from its daily chart data. The current time is captured once in the constructor,
 * preferring server time over local time, so every call on one instance uses the same reference
 * date. Each month's average is the sum of that month's daily counts divided by a day count that
 * depends on where the creation date and now fall, rounded up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview 
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderAverageFollowersCalculator))]
    public class StrategyProviderAverageFollowersCalculator
        : IStrategyProviderAverageFollowersCalculator
    {
        /// <summary>
        /// Fixed at construction; a long-lived instance keeps using this moment.
        /// </summary>
        private readonly DateTime _utcNow;

        public StrategyProviderAverageFollowersCalculator(ITimeService timeService, ILocalTimeService localTimeService)
        {
            _utcNow = timeService.ServerUtcNow ?? localTimeService.LocalUtcNow;
        }

        /// <summary>
        /// The current month and the two before it, oldest first. Months before the strategy was
        /// created are left out, so a young strategy yields fewer than three.
        /// </summary>
        public IEnumerable<IStrategyProviderFollowersChartMonth> GetAverageFollowersForLastThreeMonth(
            IStrategyProviderFollowersChart strategyProviderFollowersChart,
            IStrategyProviderDetails strategyProviderDetails)
        {
            DateTime strategyCreationUtcTime = strategyProviderDetails.CreationUtcTime;
            DateTime currentMonth = _utcNow.TruncateToMonth();

            var months = new List<IStrategyProviderFollowersChartMonth>();
            for (var monthsBack = 2; monthsBack >= 0; monthsBack--)
            {
                DateTime month = currentMonth.AddMonths(-monthsBack);
                if (month < strategyCreationUtcTime.TruncateToMonth())
                {
                    continue;
                }

                months.Add(new StrategyProviderFollowersChartMonth(month,
                    CalculateFollowersAverageCount(month, strategyProviderFollowersChart.Days, strategyCreationUtcTime)));
            }

            return months;
        }

        private long CalculateFollowersAverageCount(DateTime month,
            IReadOnlyList<IStrategyProviderFollowersChartDay> followersChartDays, DateTime strategyCreationUtcTime)
        {
            var records = followersChartDays
                .Where(record => record.DayUtc.TruncateToMonth() == month)
                .ToList();

            // A month with no chart days reports zero instead of dividing.
            if (!records.Any())
            {
                return 0;
            }

            var daysInMonth = GetDaysInMonth(month, strategyCreationUtcTime);

            // Decimal division before the ceiling means any remainder rounds up. For example,
            // counts summing to 100 over 31 days give about 3.23, which becomes 4.
            return (long) Math.Ceiling(records.Sum(day => day.FollowersCount) / Convert.ToDecimal(daysInMonth));
        }

        /// <summary>
        /// The cases are checked in order and the first match wins. A strategy created today gives
        /// 1. One created earlier in the current month gives the days elapsed, e.g. created on the
        /// 3rd with now on the 10th gives 7. In its creation month the count is the days left after
        /// creation, at least 1.
        /// </summary>
        private int GetDaysInMonth(DateTime month,
            DateTime strategyCreationUtcTime)
        {
            if (strategyCreationUtcTime.Date == _utcNow.Date)
            {
                return 1;
            }
            
            if (strategyCreationUtcTime.TruncateToMonth() == _utcNow.TruncateToMonth())
            {
                return _utcNow.Day - strategyCreationUtcTime.Day;
            }

            if (month == strategyCreationUtcTime.TruncateToMonth())
            {
                return Math.Max(1, strategyCreationUtcTime.TruncateToMonth().GetDaysInMonth() - strategyCreationUtcTime.Day);
            }

            // The current month counts only the days so far, e.g. 15 when now is the 15th; any
            // other month uses its full length.
            if (month == _utcNow.TruncateToMonth())
            {
                return _utcNow.Day;
            }

            return month.GetDaysInMonth();
        }
    }
}

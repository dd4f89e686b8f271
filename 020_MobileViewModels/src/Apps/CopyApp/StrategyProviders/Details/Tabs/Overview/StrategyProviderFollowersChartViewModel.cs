/*
 * Turns a provider's follower chart into three bars, one per month, each with a label and a
 * percent relative to the busiest month. The constructor asks the average-followers calculator for
 * the last three months. It scales them in CalculatePercents and reads slots 1 to 3 of the result
 * into six read-only properties. All values are computed once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderFollowersChartViewModel))]
    public class StrategyProviderFollowersChartViewModel : ViewModel, IStrategyProviderFollowersChartViewModel
    {
        /// <summary>
        /// Localized format that takes the short month name as {0} and the year as {1}; it is read
        /// once and shared by all instances.
        /// </summary>
        private static readonly string _monthShortAndYearFormat = MobileStrings.MonthShort_YearFormat;
        private readonly IEnumerable<IStrategyProviderFollowersChartMonth> _averageFollowersChartMonths;

        public StrategyProviderFollowersChartViewModel(IStrategyProviderFollowersChart strategyProviderFollowersChart,
            IStrategyProviderDetails strategyProviderDetails,
            IStrategyProviderAverageFollowersCalculator strategyProviderAverageFollowersCalculator,
            IShortMonthFormatService shortMonthFormatService)
        {
            _averageFollowersChartMonths =
                strategyProviderAverageFollowersCalculator.GetAverageFollowersForLastThreeMonth(
                    strategyProviderFollowersChart, strategyProviderDetails);

            (int, int, int)[] percents = CalculatePercents();

            // Slot 0 of percents is never filled, so the labels read indices 1 to 3.
            Month1FormattedLabel = string.Format(_monthShortAndYearFormat,
                shortMonthFormatService.Format(percents[1].Item2), percents[1].Item1);
            Month2FormattedLabel = string.Format(_monthShortAndYearFormat,
                shortMonthFormatService.Format(percents[2].Item2), percents[2].Item1);
            Month3FormattedLabel = string.Format(_monthShortAndYearFormat,
                shortMonthFormatService.Format(percents[3].Item2), percents[3].Item1);

            Month1Percent = percents[1].Item3;
            Month2Percent = percents[2].Item3;
            Month3Percent = percents[3].Item3;
        }

        public int Month1Percent { get; }

        public string Month1FormattedLabel { get; }

        public int Month2Percent { get; }

        public string Month2FormattedLabel { get; }

        public int Month3Percent { get; }

        public string Month3FormattedLabel { get; }

        private (int, int, int)[] CalculatePercents()
        {
            // Four slots with index 0 left at its default, so the Nth month of the sequence lands
            // at index N.
            var percents = new (int year, int month, int percent)[4];

            // The largest monthly average becomes the 100 percent reference.
            long max = _averageFollowersChartMonths.Max(record => record.FollowersAverageCount);

            var index = 1;
            foreach (IStrategyProviderFollowersChartMonth chartMonth in _averageFollowersChartMonths)
            {
                int percent = CalculatePercent(chartMonth.FollowersAverageCount, max);
                percents[index] = (chartMonth.MonthInUtc.Year, chartMonth.MonthInUtc.Month, percent);
                index++;
            }

            return percents;
        }

        /// <summary>
        /// Scales a count against the maximum using integer division, which truncates: with
        /// averages 40, 80 and 30, max is 80 and the percents are 50, 100 and 37.
        /// </summary>
        private int CalculatePercent(long followersCount, long maxFollowersCount)
        {
            // Avoids dividing by zero; in that case every bar gets 0.
            if (maxFollowersCount == 0)
            {
                return 0;
            }

            // The product is computed as a long; checked makes the narrowing to int throw
            // OverflowException instead of wrapping.
            return checked((int) (followersCount * 100 / maxFollowersCount));
        }
    }
}

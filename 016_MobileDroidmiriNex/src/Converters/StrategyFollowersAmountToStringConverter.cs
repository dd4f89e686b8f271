/*
 * Two-way mapping between follower-count filter options and their display labels. FromZero uses
 * the localized Any string while the thresholds use fixed "> N" labels. ConvertBack reverses the
 * mapping by exact string comparison, so a round trip works only when it gets back the exact text
 * Convert produced.
 */
using System;
using System.Globalization;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyFollowersAmountToStringConverter : MvxValueConverter<StrategyFollowersAmount, string>
    {
        /// <summary>
        /// These labels are not localized and also serve as the keys ConvertBack matches, so
        /// editing a text here changes both directions.
        /// </summary>
        private const string FromTen = "> 10";
        private const string FromFifty = "> 50";
        private const string FromOneHundred = "> 100";
        private const string FromTwoHundredAndFifty = "> 250";
        private const string FromFiveHundred = "> 500";

        public static StrategyFollowersAmountToStringConverter Instance { get; } = new StrategyFollowersAmountToStringConverter();

        protected override string Convert(StrategyFollowersAmount value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyFollowersAmount.FromZero:
                    return MobileStrings.Any;
                case StrategyFollowersAmount.FromTen:
                    return FromTen;
                case StrategyFollowersAmount.FromFifty:
                    return FromFifty;
                case StrategyFollowersAmount.FromOneHundred:
                    return FromOneHundred;
                case StrategyFollowersAmount.FromTwoHundredAndFifty:
                    return FromTwoHundredAndFifty;
                case StrategyFollowersAmount.FromFiveHundred:
                    return FromFiveHundred;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override StrategyFollowersAmount ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Checked with an if, because a localized property is not a constant and cannot be a
            // case label.
            if (value == MobileStrings.Any)
            {
                return StrategyFollowersAmount.FromZero;
            }

            // Matching is ordinal and exact: ">10" or "> 10 " falls through to the exception.
            switch (value)
            {
                case FromTen:
                    return StrategyFollowersAmount.FromTen;
                case FromFifty:
                    return StrategyFollowersAmount.FromFifty;
                case FromOneHundred:
                    return StrategyFollowersAmount.FromOneHundred;
                case FromTwoHundredAndFifty:
                    return StrategyFollowersAmount.FromTwoHundredAndFifty;
                case FromFiveHundred:
                    return StrategyFollowersAmount.FromFiveHundred;

                default:
                    // Unknown text, null included, throws rather than defaulting to a filter
                    // value.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

/*
 * Converts a ROI filter threshold to display text and back. Every threshold except Any uses a
 * fixed, unlocalized percentage label held in a private constant, while Any uses the localized
 * MobileStrings.Any. Convert maps the enum to a label with one switch. ConvertBack first checks
 * the localized Any text, then switches over the constants and throws for anything unmatched.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyRoiToStringConverter : MvxValueConverter<StrategyRoi, string>
    {
        /// <summary>
        /// These labels must be compile-time constants because ConvertBack uses them as case
        /// labels. Each one is both emitted by Convert and matched by ConvertBack, so editing the
        /// constant keeps both directions consistent.
        /// </summary>
        private const string MoreThanZeroPercent = "> 0%";
        private const string MoreThanFivePercents = "> 5%";
        private const string MoreThanTenPercents = "> 10%";
        private const string MoreThanFifteenPercents = "> 15%";
        private const string MoreThanTwentyFiveFivePercents = "> 25%";
        private const string MoreThanFiftyPercents = "> 50%";

        protected override string Convert(StrategyRoi value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyRoi.Any:
                    return MobileStrings.Any;

                case StrategyRoi.MoreThanZeroPercent:
                    return MoreThanZeroPercent;

                case StrategyRoi.MoreThanFivePercents:
                    return MoreThanFivePercents;
                
                case StrategyRoi.MoreThanTenPercents:
                    return MoreThanTenPercents;

                case StrategyRoi.MoreThanFifteenPercents:
                    return MoreThanFifteenPercents;
                
                case StrategyRoi.MoreThanTwentyFiveFivePercents:
                    return MoreThanTwentyFiveFivePercents;
                
                case StrategyRoi.MoreThanFiftyPercents:
                    return MoreThanFiftyPercents;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override StrategyRoi ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // MobileStrings.Any is not a constant, so it cannot be a case label and is tested with
            // an if before the switch.
            if (value == MobileStrings.Any)
            {
                return StrategyRoi.Any;
            }
            
            switch (value)
            {
                case MoreThanZeroPercent:
                    return StrategyRoi.MoreThanZeroPercent;

                case MoreThanFivePercents:
                    return StrategyRoi.MoreThanFivePercents;
                
                case MoreThanTenPercents:
                    return StrategyRoi.MoreThanTenPercents;

                case MoreThanFifteenPercents:
                    return StrategyRoi.MoreThanFifteenPercents;
                
                case MoreThanTwentyFiveFivePercents:
                    return StrategyRoi.MoreThanTwentyFiveFivePercents;
                
                case MoreThanFiftyPercents:
                    return StrategyRoi.MoreThanFiftyPercents;

                // A null string also lands here, since it matches none of the case constants.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public static StrategyRoiToStringConverter Instance { get; } = new StrategyRoiToStringConverter();
    }
}

/*
 * Converts a ROI period option to its localized label and back. Convert returns the MobileStrings
 * entry for each of the seven periods, with no prefix. ConvertBack tests the incoming text against
 * the same entries in a fixed order, and any other value throws in either direction.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.Domain.Copy.Roi;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyRoiPeriodToStringConverter : MvxValueConverter<StrategyRoiPeriod, string>
    {
        protected override string Convert(StrategyRoiPeriod value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyRoiPeriod.All:
                    return MobileStrings.All;

                case StrategyRoiPeriod.OneDay:
                    return MobileStrings.OneDay;

                case StrategyRoiPeriod.OneWeek:
                    return MobileStrings.OneWeek;

                case StrategyRoiPeriod.OneMonth:
                    return MobileStrings.OneMonth;

                case StrategyRoiPeriod.ThreeMonths:
                    return MobileStrings.ThreeMonths;

                case StrategyRoiPeriod.SixMonths:
                    return MobileStrings.SixMonths;

                case StrategyRoiPeriod.OneYear:
                    return MobileStrings.OneYear;

                // Enum values outside the seven listed periods throw instead of falling back to
                // some label.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// MobileStrings entries are read again on every call and compared with ordinal equality,
        /// so the text must be exactly what Convert returned. If two entries ever held the same
        /// text, the first matching test would win; for example, All is checked before OneDay.
        /// </summary>
        protected override StrategyRoiPeriod ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == MobileStrings.All)
            {
                return StrategyRoiPeriod.All;
            }
            
            if (value == MobileStrings.OneDay)
            {
                return StrategyRoiPeriod.OneDay;
            }
            
            if (value == MobileStrings.OneWeek)
            {
                return StrategyRoiPeriod.OneWeek;
            }
            
            if (value == MobileStrings.OneMonth)
            {
                return StrategyRoiPeriod.OneMonth;
            }
            
            if (value == MobileStrings.ThreeMonths)
            {
                return StrategyRoiPeriod.ThreeMonths;
            }
            
            if (value == MobileStrings.SixMonths)
            {
                return StrategyRoiPeriod.SixMonths;
            }
            
            if (value == MobileStrings.OneYear)
            {
                return StrategyRoiPeriod.OneYear;
            }
            
            // Null or unknown text ends here, because there is no default period.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        public static StrategyRoiPeriodToStringConverter Instance { get; } = new StrategyRoiPeriodToStringConverter();
    }
}

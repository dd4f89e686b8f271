/*
 * Converts a strategy-age filter option to its display text and back. Convert builds each label
 * from localized strings and prefixes every option except Any with "> ". ConvertBack rebuilds each
 * candidate label in the same way and matches the incoming text against it. The two directions
 * must stay in step: a label that Convert produces but ConvertBack does not rebuild makes the
 * reverse binding throw.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyAgeToStringConverter : MvxValueConverter<StrategyAge, string>
    {
        /// <summary>
        /// Shared prefix for all the "more than" labels; for example, MoreThanOneMonth becomes
        /// "&gt; " followed by MobileStrings.OneMonth.
        /// </summary>
        private const string MoreThan = "> ";

        protected override string Convert(StrategyAge value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyAge.Any:
                    return MobileStrings.Any;

                case StrategyAge.MoreThanOneWeek:
                    return MoreThan + MobileStrings.OneWeek;

                case StrategyAge.MoreThanOneMonth:
                    return MoreThan + MobileStrings.OneMonth;
                
                case StrategyAge.MoreThanThreeMonths:
                    return MoreThan + MobileStrings.ThreeMonths;

                case StrategyAge.MoreThanSixMonths:
                    return MoreThan + MobileStrings.SixMonths;

                case StrategyAge.MoreThanOneYear:
                    return MoreThan + MobileStrings.OneYear;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        /// <summary>
        /// Each label is recomputed on every call and compared with ordinal string equality. A
        /// null, padded or differently worded string therefore matches nothing and reaches the
        /// throw at the end.
        /// </summary>
        protected override StrategyAge ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == MobileStrings.Any)
            {
                return StrategyAge.Any;
            }
            
            if (value == MoreThan + MobileStrings.OneWeek)
            {
                return StrategyAge.MoreThanOneWeek;
            }
            
            if (value == MoreThan + MobileStrings.OneMonth)
            {
                return StrategyAge.MoreThanOneMonth;
            }
            
            if (value == MoreThan + MobileStrings.ThreeMonths)
            {
                return StrategyAge.MoreThanThreeMonths;
            }
            
            if (value == MoreThan + MobileStrings.SixMonths)
            {
                return StrategyAge.MoreThanSixMonths;
            }
            
            if (value == MoreThan + MobileStrings.OneYear)
            {
                return StrategyAge.MoreThanOneYear;
            }
            
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        public static StrategyAgeToStringConverter Instance { get; } = new StrategyAgeToStringConverter();
    }
}

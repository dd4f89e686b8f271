/*
 * Two-way mapping between account-type filter values and their labels All, Demo and Live. All
 * three labels come from localized strings, which cannot be switch case labels, so ConvertBack
 * uses a chain of ifs. Any unmatched value throws in either direction.
 */
using System;
using System.Globalization;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyProviderAccountTypeToStringConverter : MvxValueConverter<StrategyProviderAccountType, string>
    {
        public static StrategyProviderAccountTypeToStringConverter Instance { get; } = new StrategyProviderAccountTypeToStringConverter();

        protected override string Convert(StrategyProviderAccountType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyProviderAccountType.All:
                    return MobileStrings.All;
                case StrategyProviderAccountType.Demo:
                    return MobileStrings.Demo;
                case StrategyProviderAccountType.Live:
                    return MobileStrings.Live;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override StrategyProviderAccountType ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each check is an ordinal == against the MobileStrings value, so only the exact text
            // that Convert returned maps back.
            if (value == MobileStrings.All)
            {
                return StrategyProviderAccountType.All;
            }
            if (value == MobileStrings.Demo)
            {
                return StrategyProviderAccountType.Demo;
            }
            if (value == MobileStrings.Live)
            {
                return StrategyProviderAccountType.Live;
            }

            // Reached for null or any other text.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }
}

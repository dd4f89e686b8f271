/*
 * Two-way mapping between funds-under-management filter options and short labels. FromZero shows
 * the localized Any text, and each threshold shows a fixed label such as "> 50k". ConvertBack
 * checks Any first and then switches over the same constants, so every label must round-trip
 * exactly. Any text or enum member with no match throws ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;
using Mobile.Domain.Copy.StrategyProviders.Filter.Options;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StrategyFundsInManagementToStringConverter : MvxValueConverter<StrategyFundsInManagement, string>
    {
        /// <summary>
        /// k means thousands and M millions; these constants are also the keys ConvertBack matches,
        /// so editing one label changes both directions.
        /// </summary>
        private const string FromOneThousand = "> 1k";
        private const string FromTenThousand = "> 10k";
        private const string FromFiftyThousand = "> 50k";
        private const string FromOneHundredThousand = "> 100k";
        private const string FromFiveHundredThousand = "> 500k";
        private const string FromOneMillion = "> 1M";

        public static StrategyFundsInManagementToStringConverter Instance { get; } = new StrategyFundsInManagementToStringConverter();

        protected override string Convert(StrategyFundsInManagement value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StrategyFundsInManagement.FromZero:
                    return MobileStrings.Any;
                case StrategyFundsInManagement.FromOneThousand:
                    return FromOneThousand;
                case StrategyFundsInManagement.FromTenThousand:
                    return FromTenThousand;
                case StrategyFundsInManagement.FromFiftyThousand:
                    return FromFiftyThousand;
                case StrategyFundsInManagement.FromOneHundredThousand:
                    return FromOneHundredThousand;
                case StrategyFundsInManagement.FromFiveHundredThousand:
                    return FromFiveHundredThousand;
                case StrategyFundsInManagement.FromOneMillion:
                    return FromOneMillion;

                default:
                    // A member added to StrategyFundsInManagement without a case here throws when
                    // it is displayed.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        protected override StrategyFundsInManagement ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Compared before the switch because the localized Any property is not a compile-time
            // constant and so cannot be a case label.
            if (value == MobileStrings.Any)
            {
                return StrategyFundsInManagement.FromZero;
            }

            // String switch matching is ordinal and exact: "> 1K" or ">1k" does not match "> 1k"
            // and ends in the exception.
            switch (value)
            {
                case FromOneThousand:
                    return StrategyFundsInManagement.FromOneThousand;
                case FromTenThousand:
                    return StrategyFundsInManagement.FromTenThousand;
                case FromFiftyThousand:
                    return StrategyFundsInManagement.FromFiftyThousand;
                case FromOneHundredThousand:
                    return StrategyFundsInManagement.FromOneHundredThousand;
                case FromFiveHundredThousand:
                    return StrategyFundsInManagement.FromFiveHundredThousand;
                case FromOneMillion:
                    return StrategyFundsInManagement.FromOneMillion;

                default:
                    // Null or unexpected text throws instead of falling back to FromZero.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

/*
 * Formats a nullable daily change with one decimal place and an explicit sign, or a dash when
 * there is no value.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters.Symbols
{
    public class DailyChangePipsConverter : MvxValueConverter<decimal?, string>
    {
        public static readonly DailyChangePipsConverter Instance = new DailyChangePipsConverter();

        private const string NullString = "-";

        protected override string Convert(decimal? value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        public static string Convert(decimal? value)
        {
            // Example: 12.34 gives "+12.3". The static overload formats with the current culture,
            // not the converter's culture argument.
            return value != null ? value.Value.ToString("+0.0;-0.0;0.0") : NullString;
        }
    }
}

/*
 * Two-way conversion between a nullable int and its text.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullableIntToStringConverter : MvxValueConverter<int?, string>
    {
        public static NullableIntToStringConverter Instance = new NullableIntToStringConverter();

        protected override string Convert(int? value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives an empty string, because Nullable.ToString returns "" when HasValue is
            // false.
            return value.ToString();
        }

        protected override int? ConvertBack(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // Text such as "12a" throws FormatException and values beyond int range throw
            // OverflowException; blank text has already mapped back to null.
            return System.Convert.ToInt32(value);
        }
    }
}

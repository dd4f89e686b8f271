/*
 * Turns a string into a flag that is true only when the string has at least one character.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullOrEmptyStringToFalseOtherwiseToTrueConverter : MvxValueConverter<string, bool>
    {
        public static readonly NullOrEmptyStringToFalseOtherwiseToTrueConverter Instance = new NullOrEmptyStringToFalseOtherwiseToTrueConverter();
        protected override bool Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Whitespace-only text such as " " still gives true.
            return !string.IsNullOrEmpty(value);
        }
    }
}

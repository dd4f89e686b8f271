/*
 * Formats a bound value with a composite format string passed as the converter parameter, and
 * shows a dash when either the value or the parameter is null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public class ValueToFormattedStringOrDashConverter : MvxValueConverter
    {
        public static readonly ValueToFormattedStringOrDashConverter Instance = new ValueToFormattedStringOrDashConverter();

        /// <summary>
        /// The protected constructor leaves the shared Instance as the way to use it outside
        /// subclasses.
        /// </summary>
        protected ValueToFormattedStringOrDashConverter()
        {
        }

        public override Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return "-";
            }
            else
            {
                return String.Format(parameter as String, value);
            }
        }
    }
}

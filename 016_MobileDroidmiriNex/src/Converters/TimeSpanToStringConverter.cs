/*
 * Formats a TimeSpan as text with seconds by delegating to
 * TimeSpanConversions.ConvertTimespanToStringWithSeconds, so the exact format is defined there.
 * Only Convert is overridden here.
 */
using System;
using System.Globalization;
using Common.ViewModels;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TimeSpanToStringConverter : MvxValueConverter<TimeSpan, string>
    {
        public static readonly TimeSpanToStringConverter Instance = new TimeSpanToStringConverter();

        protected override string Convert(TimeSpan value, Type targetType, object parameter, CultureInfo culture)
        {
            return TimeSpanConversions.ConvertTimespanToStringWithSeconds(value);
        }
    }
}

/*
 * Displays a time zone offset as text such as UTC+2:00; values that are not a TimeSpan pass
 * through unchanged.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public class UtcTimeOffsetConverter : IMvxValueConverter
    {
        public static readonly UtcTimeOffsetConverter Instance = new UtcTimeOffsetConverter();

        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (!(value is TimeSpan))
            {
                return value;
            }

            var timeSpan = (TimeSpan)value;
            // The sign is chosen from TotalSeconds because the h and mm parts print without a
            // sign: an offset of -5:30 gives UTC-5:30.
            return String.Format("UTC{0}{1:h\\:mm}", timeSpan.TotalSeconds < 0 ? "-" : "+", timeSpan);
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}

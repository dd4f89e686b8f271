/*
 * Untyped binding converter that shows a view for a non-null, non-zero decimal and removes it from
 * layout for null or zero.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullOrZeroToGoneNotNullToVisibleConverter : IMvxValueConverter
    {
        public static readonly NullOrZeroToGoneNotNullToVisibleConverter Instance = new NullOrZeroToGoneNotNullToVisibleConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The boxed value is unboxed as decimal, so a boxed int or double throws
            // InvalidCastException. For example 0m gives Gone and 0.5m gives Visible.
            return value != null && ((decimal)value) != decimal.Zero ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back reports UnsetValue, so nothing is pushed back to the source.
            return MvxBindingConstant.UnsetValue;
        }
    }
}

/*
 * Shows a view only when the bound value equals the binding parameter, the inverse of
 * EqualToGoneConverter. The public interface method forwards to a private typed overload.
 */
using System;
using System.Globalization;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class EqualToVisibleNotEqualToGoneConverter : IMvxValueConverter
    {
        public static readonly EqualToVisibleNotEqualToGoneConverter Instance = new EqualToVisibleNotEqualToGoneConverter();

        private EqualToVisibleNotEqualToGoneConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, parameter);

        /// <summary>
        /// Reverse binding is not supported and throws.
        /// </summary>
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) => throw new NotImplementedException();

        /// <summary>
        /// Uses object.Equals, so null equals null, while a boxed int 2 differs from the string "2"
        /// and leaves the view Gone.
        /// </summary>
        private ViewStates Convert(object value, object parameter) => Equals(value, parameter) ? ViewStates.Visible : ViewStates.Gone;
    }
}

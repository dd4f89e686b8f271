/*
 * Binding converter that shows a view only when the bound string is null or empty, and otherwise
 * removes it from layout.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullOrEmptyStringToVisibleOtherwiseGoneConverter : MvxValueConverter<string, ViewStates>
    {
        /// <summary>
        /// The constructor is private, so the static Instance is the only way to get this
        /// converter.
        /// </summary>
        private NullOrEmptyStringToVisibleOtherwiseGoneConverter()
        {
        }

        protected override ViewStates Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null and "" count as empty, so whitespace such as " " has content and makes the
            // view Gone.
            return string.IsNullOrEmpty(value) ? ViewStates.Visible : ViewStates.Gone;
        }

        public static readonly NullOrEmptyStringToVisibleOtherwiseGoneConverter Instance = new NullOrEmptyStringToVisibleOtherwiseGoneConverter();
    }
}

/*
 * Shows a view when the bound value is non-null and removes it from layout when it is null; any
 * non-null object, even an empty string or zero, counts as present.
 */
using System;
using System.Globalization;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullToGoneNotNullToVisibleConverter : IMvxValueConverter
    {
        public static readonly NullToGoneNotNullToVisibleConverter Instance = new NullToGoneNotNullToVisibleConverter();
        
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) => value != null ? ViewStates.Visible : ViewStates.Gone;

        /// <summary>
        /// Reverse binding yields UnsetValue instead of a value for the source.
        /// </summary>
        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture) => MvxBindingConstant.UnsetValue;
    }
}

/*
 * Hides a view when the bound value equals the binding parameter: Gone on a match, Visible
 * otherwise.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    using System;
    using System.Globalization;
    using Android.Views;

    public class EqualToGoneConverter : IMvxValueConverter
    {
        public static readonly EqualToGoneConverter Instance = new EqualToGoneConverter();

        private EqualToGoneConverter()
        {
        }

        /// <summary>
        /// object.Equals treats two nulls as equal and compares boxed values by type and value, so
        /// a boxed int 1 does not match a boxed long 1.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, parameter) ? ViewStates.Gone : ViewStates.Visible;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => MvxBindingConstant.UnsetValue;
    }
}

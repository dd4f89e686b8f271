/*
 * Inverse of NullToGoneNotNullToVisibleConverter: the view is Visible only while the bound value
 * is null, and Gone for anything else.
 */
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    using System;
    using System.Globalization;

    public class NullToVisibleNotNullToGoneConverter : IMvxValueConverter
    {
        /// <summary>
        /// Exposed as a get-only property rather than a field; the implicit public constructor
        /// still allows other instances.
        /// </summary>
        public static NullToVisibleNotNullToGoneConverter Instance { get; } = new NullToVisibleNotNullToGoneConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value == null ? ViewStates.Visible : ViewStates.Gone;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => MvxBindingConstant.DoNothing;
    }
}

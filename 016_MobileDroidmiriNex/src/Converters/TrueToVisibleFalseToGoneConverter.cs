/*
 * Non-nullable counterpart of the true-to-visible converter: true shows the view, and false
 * removes it from layout with Gone instead of leaving blank space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrueToVisibleFalseToGoneConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }

        public static TrueToVisibleFalseToGoneConverter Instance { get; } = new TrueToVisibleFalseToGoneConverter();
    }
}

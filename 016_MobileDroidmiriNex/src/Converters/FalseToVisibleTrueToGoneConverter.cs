/*
 * Binding converter that inverts a bool into visibility: false shows the view, and true removes it
 * from layout (Gone), through the shared Instance.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FalseToVisibleTrueToGoneConverter : MvxValueConverter<bool, ViewStates>
    {
        public static FalseToVisibleTrueToGoneConverter Instance { get; } = new FalseToVisibleTrueToGoneConverter();

        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}

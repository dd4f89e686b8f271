/*
 * Shows a view only when the nullable flag is explicitly true. False and null both give Gone, so
 * an unset value hides the view, just as it does in the false-only converter.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrueToVisibleFalseOrNullToInVisibleConverter : MvxValueConverter<bool?, ViewStates>
    {
        protected override ViewStates Convert(bool? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return ViewStates.Gone;
            }

            return value == true
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        public static TrueToVisibleFalseOrNullToInVisibleConverter Instance { get; } =
            new TrueToVisibleFalseOrNullToInVisibleConverter();
    }
}

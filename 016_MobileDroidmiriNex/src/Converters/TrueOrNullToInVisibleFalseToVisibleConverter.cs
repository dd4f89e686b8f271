/*
 * Shows a view only when the nullable flag is explicitly false. Both true and null give Gone, so
 * an unset value hides the view just as true does.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class TrueOrNullToInVisibleFalseToVisibleConverter : MvxValueConverter<bool?, ViewStates>
    {
        protected override ViewStates Convert(bool? value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return ViewStates.Gone;
            }

            return value == false
                ? ViewStates.Visible
                : ViewStates.Gone;
        }

        public static TrueOrNullToInVisibleFalseToVisibleConverter Instance { get; } =
            new TrueOrNullToInVisibleFalseToVisibleConverter();
    }
}

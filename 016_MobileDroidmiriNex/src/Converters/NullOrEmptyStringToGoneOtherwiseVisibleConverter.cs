/*
 * Gives bindings a shared converter that hides a view with Gone when its bound string is null or
 * empty and shows it otherwise; the private constructor leaves the static Instance as the only
 * object.
 */
using System.Globalization;
using System;
using static Android.Views.ViewStates;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class NullOrEmptyStringToGoneOtherwiseVisibleConverter : MvxValueConverter<string, Android.Views.ViewStates>
    {
        private NullOrEmptyStringToGoneOtherwiseVisibleConverter()
        {
        }
        
        protected override Android.Views.ViewStates Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value) ? Gone : Visible;
        }

        public static readonly NullOrEmptyStringToGoneOtherwiseVisibleConverter Instance = new NullOrEmptyStringToGoneOtherwiseVisibleConverter();
    }
}

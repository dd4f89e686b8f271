/*
 * Binds a status button's state to visibility: Enabled shows the view, Disabled removes it from
 * layout with Gone, and any other value throws ArgumentOutOfRangeException. Instance offers a
 * shared object, although the implicit public constructor still lets callers create more.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Symbols.Trade;

namespace Mobile.Droid.miriNex.Converters
{
    public class StatusButtonStatusToVisibleConverter : MvxValueConverter<StatusButtonStatus, ViewStates>
    {
        protected override ViewStates Convert(StatusButtonStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StatusButtonStatus.Disabled:
                     return ViewStates.Gone;

                case StatusButtonStatus.Enabled:
                    return ViewStates.Visible;
                
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public static StatusButtonStatusToVisibleConverter Instance { get; } = new StatusButtonStatusToVisibleConverter();
    }
}

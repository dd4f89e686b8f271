/*
 * Shows the favorite button only when its status is Enabled. Disabled removes the button with
 * Gone, and any other enum value throws ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;
using Android.Views;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FavoriteButtonStatusToVisibleConverter : MvxValueConverter<FavoriteButtonStatus, ViewStates>
    {
        public static FavoriteButtonStatusToVisibleConverter Instance { get; } = new FavoriteButtonStatusToVisibleConverter();

        protected override ViewStates Convert(FavoriteButtonStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case FavoriteButtonStatus.Disabled:
                    // Gone, unlike Invisible, also frees the button's space in the layout.
                    return ViewStates.Gone;
                case FavoriteButtonStatus.Enabled:
                    return ViewStates.Visible;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

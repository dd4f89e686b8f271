/*
 * Binding converter that shows a connection-status view only while a connection is pending and
 * hides it in the settled states, through the single private-constructed Instance.
 */
using System;
using System.Globalization;
using Android.Views;
using Mobile.ViewModels.Main.ConnectionStatus;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class ConnectionStatusToVisibilityConverter : MvxValueConverter<ConnectionStatusType, ViewStates>
    {
        private ConnectionStatusToVisibilityConverter()
        {
        }

        protected override ViewStates Convert(ConnectionStatusType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {

                // Connected and NotInitialized both collapse the view (Gone), so it takes no
                // layout space when nothing is in progress.
                case ConnectionStatusType.Connected:
                case ConnectionStatusType.NotInitialized:
                    return ViewStates.Gone;

                // The view shows while connecting or while waiting for a network to come back.
                case ConnectionStatusType.Connecting:
                case ConnectionStatusType.WaitingForNetwork:
                    return ViewStates.Visible;
                    
                // Any other status value throws ArgumentOutOfRangeException, so a new
                // ConnectionStatusType member must be added to this switch or the binding fails.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public static ConnectionStatusToVisibilityConverter Instance { get; } = new ConnectionStatusToVisibilityConverter();

    }
}

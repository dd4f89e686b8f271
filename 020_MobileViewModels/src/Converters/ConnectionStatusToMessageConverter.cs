/*
 * Chooses the localized message for the no-connection view from the current connection status, for
 * a one-way binding.
 */
using System;
using System.Globalization;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Main.ConnectionStatus;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
	public class ConnectionStatusToMessageConverter : MvxValueConverter<ConnectionStatusType, string>
	{
		/// <summary>
		/// Exposed as a read-only property, where the sibling converters use public fields.
		/// </summary>
		public static ConnectionStatusToMessageConverter Instance { get; } = new ConnectionStatusToMessageConverter();

		protected override string Convert(ConnectionStatusType value, Type targetType, object parameter, CultureInfo culture)
		{
			switch (value)
			{
				case ConnectionStatusType.Connecting:
					return MobileStrings.NoConnectionView_Connecting;

				case ConnectionStatusType.WaitingForNetwork:
					return MobileStrings.NoConnectionView_WaitingForNetwork;

				default:
					// Every other status gives an empty string, so the view shows no text rather
					// than failing.
					return string.Empty;
			}
		}
	}
}

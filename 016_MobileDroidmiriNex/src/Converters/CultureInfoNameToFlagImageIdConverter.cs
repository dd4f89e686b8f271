/*
 * Binding converter that maps a culture name to a flag image resource id, or to null when no name
 * is given. The lookup itself is done by CountryFlags.
 */
using System;
using System.Globalization;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using MvvmCross.Platform.Converters;


namespace Mobile.Droid.miriNex.Converters
{
    public class CultureInfoNameToFlagImageIdConverter : MvxValueConverter<string, int?>
    {
        public static readonly CultureInfoNameToFlagImageIdConverter Instance = new CultureInfoNameToFlagImageIdConverter();

        protected override int? Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        private static int? Convert(string countryCode)
        {
            // A null name returns null without calling CountryFlags, so a missing culture gives no
            // image id.
            if (countryCode == null)
                return null;

            // Any non-null name, including an empty one, is passed on as is, and the result for it
            // is whatever CountryFlags returns.
            return CountryFlags.GetImageResourceIdByCultureInfoName(countryCode);
        }
    }
}

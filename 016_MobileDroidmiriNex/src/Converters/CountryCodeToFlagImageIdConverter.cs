/*
 * Maps a country code to a flag image resource id for bindings and returns null for a null code.
 * The public static Convert lets other code do the same lookup directly, and CountryFlags holds
 * the actual table.
 */
using System;
using System.Globalization;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.News;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class CountryCodeToFlagImageIdConverter : MvxValueConverter<string, int?>
    {
        public static readonly CountryCodeToFlagImageIdConverter Instance = new CountryCodeToFlagImageIdConverter();

        protected override int? Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// Only null is short-circuited; an empty or unknown code goes to CountryFlags as is.
        /// </summary>
        public static int? Convert(string countryCode)
        {
            if (countryCode == null)
            {
                return null;
            }

            return CountryFlags.GetImageResourceIdByCountryCode(countryCode);
        }
    }
}

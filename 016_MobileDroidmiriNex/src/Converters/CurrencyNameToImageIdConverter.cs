/*
 * Binding converter that maps an ISO-style currency code to its currency icon drawable, or to a
 * zero sentinel when no icon exists. The public static Convert and EmptyIcon let
 * CurrencyNameToIconVisibilityConverter reuse the same table.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class CurrencyNameToImageIdConverter : MvxValueConverter<string, int>
    {
        public static readonly CurrencyNameToImageIdConverter Instance = new CurrencyNameToImageIdConverter();
        /// <summary>
        /// This is the sentinel returned for any unmatched name.
        /// CurrencyNameToIconVisibilityConverter compares against it to hide the icon, so changing
        /// it here changes what counts as missing there too.
        /// </summary>
        public const int EmptyIcon = 0;

        /// <summary>
        /// The target type, parameter and culture are ignored, and the call forwards to the static
        /// overload.
        /// </summary>
        protected override int Convert(string currencyName, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(currencyName);
        }

        /// <summary>
        /// The method is public and static so other code can share the mapping without going
        /// through binding. Matching is exact and case-sensitive on the whole string, with no
        /// trimming.
        /// </summary>
        public static int Convert(string currencyName)
        {
            // A switch on a null string goes to the default branch, so null needs no separate
            // check here.
            switch (currencyName)
            {
                case "AUD":
                    return Resource.Drawable.icon_currency_aud;

                case "CAD":
                    return Resource.Drawable.icon_currency_cad;

                case "CHF":
                    return Resource.Drawable.icon_currency_chf;

                case "CNH":
                    return Resource.Drawable.icon_currency_cnh;

                case "CZK":
                    return Resource.Drawable.icon_currency_czk;

                case "DKK":
                    return Resource.Drawable.icon_currency_dkk;

                case "EUR":
                    return Resource.Drawable.icon_currency_eur;

                case "GBP":
                    return Resource.Drawable.icon_currency_gbp;

                case "HKD":
                    return Resource.Drawable.icon_currency_hkd;

                case "HUF":
                    return Resource.Drawable.icon_currency_huf;

                case "JPY":
                    return Resource.Drawable.icon_currency_jpy;

                case "MXN":
                    return Resource.Drawable.icon_currency_mxn;

                case "NOK":
                    return Resource.Drawable.icon_currency_nok;

                case "NZD":
                    return Resource.Drawable.icon_currency_nzd;

                case "PLN":
                    return Resource.Drawable.icon_currency_pln;

                case "RUB":
                    return Resource.Drawable.icon_currency_rub;

                case "SEK":
                    return Resource.Drawable.icon_currency_sek;

                case "SGD":
                    return Resource.Drawable.icon_currency_sgd;

                case "THB":
                    return Resource.Drawable.icon_currency_thb;

                case "TRY":
                    return Resource.Drawable.icon_currency_try;

                case "USD":
                    return Resource.Drawable.icon_currency_usd;

                case "ZAR":
                    return Resource.Drawable.icon_currency_zar;

                // Every code not listed returns EmptyIcon, including null, an empty string, padded
                // or lower-case codes, e.g. "usd" or " USD" give 0 while "USD" gives
                // icon_currency_usd.
                default:
                    return EmptyIcon;
            }
        }
    }
}

/*
 * Binding converter that shows a currency icon view only when CurrencyNameToImageIdConverter has a
 * drawable for the currency name.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class CurrencyNameToIconVisibilityConverter : MvxValueConverter<string, ViewStates>
    {
        public static readonly CurrencyNameToIconVisibilityConverter Instance = new CurrencyNameToIconVisibilityConverter();

        protected override ViewStates Convert(string currencyName, Type targetType, object parameter, CultureInfo culture)
        {
            // This reuses the static lookup, so both converters agree. Null, unknown or lower-case
            // codes map to EmptyIcon and hide the view, e.g. "EUR" is Visible and "eur" is Gone.
            return CurrencyNameToImageIdConverter.Convert(currencyName) != CurrencyNameToImageIdConverter.EmptyIcon
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}

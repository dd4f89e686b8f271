/*
 * Sets the text direction of an editable string field: Latin-alphabet fields are forced to
 * left-to-right, and every other kind follows the locale's direction.
 */
using System;
using System.Globalization;
using Android.Views;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class StringPropertyKindToTextDirectionConverter : MvxValueConverter<StringPropertyKind, TextDirection>
    {
        public static readonly StringPropertyKindToTextDirectionConverter Instance = new StringPropertyKindToTextDirectionConverter();
        protected override TextDirection Convert(StringPropertyKind value, Type targetType, object parameter, CultureInfo culture)
        {
            // Forcing Ltr keeps Latin input left-to-right even when the app runs in a
            // right-to-left locale such as Arabic.
            return value == StringPropertyKind.LatinAlphabet
                ? TextDirection.Ltr
                : TextDirection.Locale;
        }
    }
}

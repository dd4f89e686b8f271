/*
 * Parses an HTML string into a spannable for display and returns null for null input.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Text;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class HtmlStringFormatConverter : MvxValueConverter<string, ISpannable>
    {
        public static readonly HtmlStringFormatConverter Instance = new HtmlStringFormatConverter();

        protected override ISpannable Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // From API 24 (N) the overload with flags is used in legacy mode; older devices have
            // only the single-argument FromHtml.
            var spannedText = Build.VERSION.SdkInt >= BuildVersionCodes.N ?
                Html.FromHtml(value, FromHtmlOptions.ModeLegacy) :
                Html.FromHtml(value);

            // Wrapped in a SpannableString so the result implements ISpannable, which a plain
            // Spanned need not.
            return new SpannableString(spannedText);
        }
    }
}

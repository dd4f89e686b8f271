using System.Text.RegularExpressions;
using Android.Text.Style;
using Android.Widget;

namespace Android.Text.Util
{
    /// <summary>Finds web addresses, e-mail addresses and phone numbers in a text view's text and makes them URLSpans.</summary>
    public static class Linkify
    {
        private static readonly Regex WebUrl = new Regex(@"\b(?:https?://|www\.)[^\s<>""]+", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Email = new Regex(@"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex Phone = new Regex(@"\+?\d[\d\s\-()]{6,}\d", RegexOptions.Compiled);

        public static bool AddLinks(TextView text, MatchOptions mask)
        {
            var spannable = text.TextFormatted as ISpannable ?? new SpannableString(text.TextFormatted);
            var added = AddLinks(spannable, mask);
            // Android also gives the view LinkMovementMethod so the links can be clicked; this
            // stub does not.
            if (added)
                text.SetText(spannable, TextView.BufferType.Spannable);
            return added;
        }

        /// <summary>
        /// Existing URL spans stay and block overlapping matches, while Android's removes them
        /// first; MapAddresses finds nothing here.
        /// </summary>
        public static bool AddLinks(ISpannable text, MatchOptions mask)
        {
            var found = false;
            var value = text.ToString();
            if (mask.HasFlag(MatchOptions.WebUrls))
                found |= Add(text, value, WebUrl, m => m.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? "http://" + m : m);
            if (mask.HasFlag(MatchOptions.EmailAddresses))
                found |= Add(text, value, Email, m => "mailto:" + m);
            if (mask.HasFlag(MatchOptions.PhoneNumbers))
                found |= Add(text, value, Phone, m => "tel:" + Regex.Replace(m, @"[^\d+]", string.Empty));
            return found;
        }

        public static void AddLinks(TextView text, Java.Util.Regex.Pattern pattern, string scheme)
        {
            var spannable = text.TextFormatted as ISpannable ?? new SpannableString(text.TextFormatted);
            if (Add(spannable, spannable.ToString(), new Regex(pattern.ToString()), m => m.Contains("://") ? m : scheme + m))
                text.SetText(spannable, TextView.BufferType.Spannable);
        }

        private static bool Add(ISpannable text, string value, Regex regex, Func<string, string> toUrl)
        {
            var found = false;
            foreach (Match match in regex.Matches(value))
            {
                if (text.GetSpans(match.Index, match.Index + match.Length, Java.Lang.Class.FromType(typeof(URLSpan))).Length > 0)
                    continue;
                text.SetSpan(new URLSpan(toUrl(match.Value)), match.Index, match.Index + match.Length, SpanTypes.ExclusiveExclusive);
                found = true;
            }
            return found;
        }
    }
}

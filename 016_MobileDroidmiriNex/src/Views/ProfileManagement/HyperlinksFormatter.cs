/*
 * Builds one spannable text from a list of hyperlink view models. Each title is underlined, tinted
 * with the accent blue colour and made clickable by a CommandSpan that runs that link's command.
 * The titles are joined by a comma and a space.
 */
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels.Controls.Hyperlink;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public static class HyperlinksFormatter
    {
        /// <summary>
        /// These two spans are single shared instances; every link in a converted text gets its own
        /// wrapper of them.
        /// </summary>
        private static readonly UnderlineSpan _underlineSpan = new UnderlineSpan();

        /// <summary>
        /// Both shared spans are created once, when the class is first used, so the colour is
        /// resolved from the resource only at that point.
        /// </summary>
        private static readonly ForegroundColorSpan _hyperlinkColorSpan = new ForegroundColorSpan(Resource.Color.accentBlue.ColorFromResourceId());

        public static ISpannable Convert(IEnumerable<IHyperlinkViewModel> hyperlinks)
        {
            var stringBuilder = new SpannableStringBuilder();

            // The source is turned into a list once, so the loop and the IsLast check work on the
            // same items.
            var links = hyperlinks.ToList();
            
            foreach (var hyperlink in links)
            {
                var stringToSpan = new SpannableString(hyperlink.Title);
                var spanLength = hyperlink.Title.Length;

                var linkSpan = new CommandSpan
                {
                    Command = hyperlink.Command
                };
                
                // Without the wrappers, appending the next link would set the same span object
                // again in the builder, which would move it off the earlier link.
                stringToSpan.SetSpan(CharacterStyle.Wrap(_underlineSpan), 0, spanLength, SpanTypes.ExclusiveExclusive);
                stringToSpan.SetSpan(CharacterStyle.Wrap(_hyperlinkColorSpan), 0, spanLength, SpanTypes.ExclusiveExclusive);
                stringToSpan.SetSpan(linkSpan, 0, spanLength, SpanTypes.ExclusiveExclusive);
                
                stringBuilder.Append(stringToSpan);

                // Example: titles A, B and C give "A, B, C". The separators carry no span, so they
                // are neither underlined nor clickable.
                if (!links.IsLast(hyperlink))
                {
                    stringBuilder.Append(", ");
                }
            }
            
            // An empty input gives an empty text.
            return stringBuilder;
        }
    }
}

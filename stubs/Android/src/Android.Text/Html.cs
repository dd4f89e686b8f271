using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Text.Style;

namespace Android.Text
{
    /// <summary>Plain HTML to styled text: paragraphs and line breaks, links, bold, italic and underline; other tags dropped.</summary>
    public static class Html
    {
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)", RegexOptions.Compiled);
        private static readonly Regex Href = new Regex(@"href\s*=\s*[""']([^""']*)[""']", RegexOptions.Compiled | RegexOptions.IgnoreCase);

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>
        /// Flags are ignored, so compact mode gives the same text as legacy, while Android's
        /// compact mode uses single line breaks between blocks.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var builder = new SpannableStringBuilder();
            var open = new Stack<(string Tag, int Start, Java.Lang.Object Span)>();
            foreach (Match match in Token.Matches(source ?? string.Empty))
            {
                if (match.Groups[4].Success)
                {
                    var text = Regex.Replace(WebUtility.HtmlDecode(match.Groups[4].Value), @"\s+", " ");
                    builder.Append(text);
                    continue;
                }
                var closing = match.Groups[1].Value == "/";
                var tag = match.Groups[2].Value.ToLowerInvariant();
                switch (tag)
                {
                    case "br":
                        builder.Append("\n");
                        continue;
                    case "p":
                    case "div":
                        if (builder.Length() > 0)
                            builder.Append(closing ? "\n\n" : string.Empty);
                        continue;
                }
                if (!closing)
                {
                    Java.Lang.Object span = tag switch
                    {
                        "a" => new URLSpan(Href.Match(match.Groups[3].Value) is { Success: true } href ? WebUtility.HtmlDecode(href.Groups[1].Value) : string.Empty),
                        "b" or "strong" => new StyleSpan(TypefaceStyle.Bold),
                        "i" or "em" => new StyleSpan(TypefaceStyle.Italic),
                        "u" => new UnderlineSpan(),
                        _ => null,
                    };
                    if (span != null)
                        open.Push((tag, builder.Length(), span));
                    continue;
                }
                if (open.Count > 0 && open.Peek().Tag == tag)
                {
                    var (_, start, what) = open.Pop();
                    builder.SetSpan(what, start, builder.Length(), SpanTypes.ExclusiveExclusive);
                }
            }
            return builder;
        }
    }
}

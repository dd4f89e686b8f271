/*
 * Turns an FXStreet news item into HTML for an in-app viewer. The provider picks a body text and
 * passes it through a chain of string extensions. The chain replaces inline styles that mention
 * width or height with a max-width rule, unwraps anchor tags to their inner text, and justifies
 * paragraphs. Finally, it prepends an encoded headline and a centred image.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events.FxStreetNews;

namespace Mobile.ViewModels.Blotter.Items.FxStreetNews
{
    public interface IFxStreetHtmlDescriptionProvider
    {
        string GetHtml(IFxStreetNewsItem fxStreetNewsItem);
    }

    [Export(InstanceKind.Single, typeof(IFxStreetHtmlDescriptionProvider))]
    public class FxStreetHtmlDescriptionProvider : IFxStreetHtmlDescriptionProvider
    {
        public string GetHtml(IFxStreetNewsItem fxStreetNewsItem)
        {
            // A description shorter than 20 characters is treated as too thin, and the summary is
            // used instead. Either way, the chosen text goes through the same chain of steps.
            return (fxStreetNewsItem.HtmlDescription.Length < 20
                    ? fxStreetNewsItem.Summary
                    : fxStreetNewsItem.HtmlDescription)
                .SetMaxWidth100PercentsInsteadOfHardcodedWidthAndHeight()
                .RemoveHyperlinks()
                .Replace("<p>", "<p align=\"justify\">")
                .AddFxStreetHeader(fxStreetNewsItem.Title, fxStreetNewsItem.ImageUrl);
        }
    }

    public static class HtmlExtensions
    {
        public static string SetMaxWidth100PercentsInsteadOfHardcodedWidthAndHeight(this string html)
        {
            // The non-greedy pattern captures one style value that mentions width or height. For
            // example, style="width: 300px" captures width: 300px, which is replaced with
            // max-width: 100%. string.Replace swaps every occurrence of that captured text
            // anywhere in the html.
            Regex styleRegex = new Regex("style=\"(?<content>.*?(width|height).*?)\"");
            foreach (Match match in styleRegex.Matches(html))
            {
                if (!match.Success)
                {
                    continue;
                }
                html = html.Replace(match.Groups["content"].Value, "max-width: 100%;");
            } 
            return html;
        }

        public static string RemoveHyperlinks(this string html)
        {
            // The pattern keeps the link text and drops the opening and closing tags, so <a
            // href="x">Read</a> becomes Read. Without the Singleline option, a dot does not match
            // newlines, so a link whose tag or text spans several lines is left as is.
            Regex styleRegex = new Regex("<a\\s.*?>(?<content>.*?)<\\/a\\s*>");

            return styleRegex.Replace(html, m => m.Groups["content"].Value);
        }

        public static string AddFxStreetHeader(this string html, string title, string imageUrl)
        {
            StringBuilder sb = new StringBuilder();
            // The title and image URL are HTML-encoded before insertion, while the body html is
            // appended unchanged after the image paragraph.
            sb.AppendFormat("<h2 class=\"fxs_headline_medium\">{0}</h2>", WebUtility.HtmlEncode(title));
            sb.AppendLine();
            sb.AppendFormat("<p><center><img alt=\"\" src=\"{0}\" style=\"max-width: 100%\" /></center></p>", WebUtility.HtmlEncode(imageUrl));
            sb.Append(html);
            return sb.ToString();
        }
    }
}

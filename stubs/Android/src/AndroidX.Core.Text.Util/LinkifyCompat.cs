using Android.Text.Util;
using Android.Widget;

namespace AndroidX.Core.Text.Util
{
    /// <summary>Turns the links in a TextView's text into links, through the platform's Linkify.</summary>
    public sealed class LinkifyCompat : Java.Lang.Object
    {
        public static bool AddLinks(TextView text, int mask) => Linkify.AddLinks(text, (MatchOptions)mask);

        public static void AddLinks(TextView text, Java.Util.Regex.Pattern pattern, string scheme) => Linkify.AddLinks(text, pattern, scheme);
    }
}

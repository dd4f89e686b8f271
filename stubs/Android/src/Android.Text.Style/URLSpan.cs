using Android.Content;
using Android.Views;

namespace Android.Text.Style
{
    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url) => URL = url;

        public virtual string URL { get; }

        /// <summary>Opens the address as Android does: an ACTION_VIEW intent.</summary>
        public override void OnClick(View widget) =>
            widget.Context?.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }
}

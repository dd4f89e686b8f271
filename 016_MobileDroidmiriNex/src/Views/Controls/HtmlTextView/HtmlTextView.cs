using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    /// <summary>
    /// TextView showing an HTML fragment as styled text, with its links tappable.
    /// </summary>
    [Register("mirinex.HtmlTextView")]
    public class HtmlTextView : TextView
    {
        private string _html;

        public HtmlTextView(Context context) : base(context)
        {
        }

        public HtmlTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected HtmlTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The HTML last set; null or empty clears the text.
        /// </summary>
        public string Html
        {
            get => _html;
            set
            {
                _html = value;

                if (string.IsNullOrEmpty(value))
                {
                    Text = string.Empty;
                    return;
                }

                // Same legacy mode on every API level, as the converters of the app use.
                var spanned = Build.VERSION.SdkInt >= BuildVersionCodes.N
                    ? Android.Text.Html.FromHtml(value, FromHtmlOptions.ModeLegacy)
                    : Android.Text.Html.FromHtml(value);
                SetText(new SpannableString(spanned), BufferType.Spannable);
                MovementMethod = LinkMovementMethod.Instance;
            }
        }
    }
}

/*
 * Text view that underlines whatever text it is given. Each non-null text is wrapped in a
 * spannable string with one underline span over its full length, stored as spannable, and the text
 * size is set to 16. Null text passes through unchanged.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mobile.droid.ctrader.views.controls.HyperlinkView")]
    public class HyperlinkView : TextView
    {
        #region Ctor

        public HyperlinkView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected HyperlinkView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion Ctor

        #region Methods

        public override void SetText(ICharSequence text, BufferType type)
        {
            if (text != null)
            {
                var spannableString = new SpannableString(text);
                // With ExclusiveExclusive, characters later inserted at either end of the span are
                // not underlined.
                spannableString.SetSpan(new UnderlineSpan(), 0, text.Length(), SpanTypes.ExclusiveExclusive);
                base.SetText(spannableString, BufferType.Spannable);
                // Reapplied on every non-null SetText, so any size set earlier is overwritten.
                TextSize = 16f;
            }
            else
            {
                base.SetText(text, type);
            }
        }

        #endregion Methods
    }
}

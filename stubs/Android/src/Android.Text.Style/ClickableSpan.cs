using Android.Runtime;
using Android.Views;

namespace Android.Text.Style
{
    /// <summary>A span that LinkMovementMethod clicks when the user taps its text.</summary>
    public abstract class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan() { }

        protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnClick(View widget);

    }
}

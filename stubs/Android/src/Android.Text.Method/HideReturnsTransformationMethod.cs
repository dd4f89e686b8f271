using Android.Graphics;
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    /// <summary>Shows line breaks as spaces.</summary>
    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        private static HideReturnsTransformationMethod _instance;

        public static HideReturnsTransformationMethod Instance => _instance ??= new HideReturnsTransformationMethod();

        /// <summary>
        /// Replaces both \r and \n with spaces and drops spans, while Android's hides only \r, as a
        /// zero-width no-break space.
        /// </summary>
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) =>
            source == null ? null : new Java.Lang.String(source.ToString().Replace('\r', ' ').Replace('\n', ' '));

        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
    }
}

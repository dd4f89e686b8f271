using Android.Graphics;
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    /// <summary>Shows each character as a dot.</summary>
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        private static PasswordTransformationMethod _instance;

        public static PasswordTransformationMethod Instance => _instance ??= new PasswordTransformationMethod();

        /// <summary>
        /// Every character is a dot at once, while Android can briefly show the last character
        /// typed.
        /// </summary>
        public ICharSequence GetTransformationFormatted(ICharSequence source, View view) =>
            new Java.Lang.String(new string('\u2022', source?.Length() ?? 0));

        public void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Rect previouslyFocusedRect) { }
    }
}

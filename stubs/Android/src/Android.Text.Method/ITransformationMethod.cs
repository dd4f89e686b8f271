using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Text.Method
{
    public interface ITransformationMethod : IJavaObject
    {
        ICharSequence GetTransformationFormatted(ICharSequence source, View view);

        void OnFocusChanged(View view, ICharSequence sourceText, bool focused, FocusSearchDirection direction, Rect previouslyFocusedRect);
    }
}

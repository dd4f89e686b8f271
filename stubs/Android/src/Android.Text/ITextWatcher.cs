using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface ITextWatcher : IJavaObject
    {
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);

        void OnTextChanged(ICharSequence s, int start, int before, int count);

        void AfterTextChanged(IEditable s);
    }
}

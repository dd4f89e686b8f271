using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public interface IInputFilter : IJavaObject
    {
        /// <summary>Returns the text to put in place of source[start..end], or null to keep it as typed.</summary>
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }
}

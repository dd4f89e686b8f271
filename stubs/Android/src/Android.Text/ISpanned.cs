using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);

        int GetSpanStart(Java.Lang.Object tag);

        int GetSpanEnd(Java.Lang.Object tag);

        SpanTypes GetSpanFlags(Java.Lang.Object tag);

        int NextSpanTransition(int start, int limit, Class type);
    }
}

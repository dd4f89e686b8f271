using Java.Lang;

namespace Android.Text
{
    /// <summary>Keeps a text at most Max characters long.</summary>
    public class InputFilterLengthFilter : Java.Lang.Object, IInputFilter
    {
        public InputFilterLengthFilter(int max) => Max = max;

        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - ((dest?.Length() ?? 0) - (dend - dstart));
            if (keep <= 0)
                return new Java.Lang.String(string.Empty);
            if (keep >= end - start)
                return null;
            // This can split a surrogate pair, while Android's filter drops one more character to
            // keep the pair whole.
            return source.SubSequenceFormatted(start, start + keep);
        }
    }
}

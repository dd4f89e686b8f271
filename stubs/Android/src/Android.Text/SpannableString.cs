using System.Collections;
using Java.Lang;

namespace Android.Text
{
    public class SpannableString : Java.Lang.Object, ISpannable
    {
        private readonly string _text;
        private readonly SpanStore _spans = new SpanStore();

        public SpannableString(ICharSequence source)
        {
            _text = source?.ToString() ?? string.Empty;
            _spans.CopyFrom(source);
        }

        public SpannableString(string source) => _text = source ?? string.Empty;

        public static SpannableString ValueOf(ICharSequence source) => source as SpannableString ?? new SpannableString(source);

        public char CharAt(int index) => _text[index];

        public int Length() => _text.Length;

        /// <summary>
        /// Returns plain text with no spans; Android's SpannableString.subSequence returns a
        /// SpannableString that keeps the spans in the range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(_text.Substring(start, end - start));

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => _spans.Set(what, start, end, flags);

        public void RemoveSpan(Java.Lang.Object what) => _spans.Remove(what);

        public Java.Lang.Object[] GetSpans(int start, int end, Class type) => _spans.Get(start, end, type);

        public int GetSpanStart(Java.Lang.Object tag) => _spans.StartOf(tag);

        public int GetSpanEnd(Java.Lang.Object tag) => _spans.EndOf(tag);

        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => _spans.FlagsOf(tag);

        public int NextSpanTransition(int start, int limit, Class type) => _spans.NextTransition(start, limit, type);

        public IEnumerator<char> GetEnumerator() => _text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => _text;
    }
}

using System.Collections;
using System.Text;
using Java.Lang;

namespace Android.Text
{
    /// <summary>Editable text with spans; also what an EditText holds while the user types.</summary>
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        private readonly StringBuilder _text = new StringBuilder();
        private readonly SpanStore _spans = new SpanStore();
        private IInputFilter[] _filters = Array.Empty<IInputFilter>();

        public SpannableStringBuilder() { }

        public SpannableStringBuilder(ICharSequence text)
        {
            _text.Append(text?.ToString());
            _spans.CopyFrom(text);
        }

        public SpannableStringBuilder(string text) => _text.Append(text);

        public char CharAt(int index) => _text[index];

        public int Length() => _text.Length;

        /// <summary>
        /// Returns plain text with no spans; Android returns a SpannableStringBuilder that carries
        /// the spans in the range.
        /// </summary>
        public ICharSequence SubSequenceFormatted(int start, int end) => new Java.Lang.String(_text.ToString(start, end - start));

        public SpannableStringBuilder Append(string text) => Replace(_text.Length, _text.Length, text);

        public SpannableStringBuilder Append(char text) => Append(text.ToString());

        public SpannableStringBuilder Append(ICharSequence text) => (SpannableStringBuilder)Replace(_text.Length, _text.Length, text);

        public SpannableStringBuilder Append(ICharSequence text, Java.Lang.Object what, SpanTypes flags)
        {
            var start = _text.Length;
            Append(text);
            SetSpan(what, start, _text.Length, flags);
            return this;
        }

        IEditable IEditable.Append(ICharSequence text) => Append(text);

        public SpannableStringBuilder Replace(int st, int en, string text) => (SpannableStringBuilder)Replace(st, en, text == null ? null : new Java.Lang.String(text));

        /// <summary>
        /// Unlike Android's replace, this notifies no TextWatcher spans, and it takes a null text
        /// as empty text where Android would throw.
        /// </summary>
        public IEditable Replace(int st, int en, ICharSequence text)
        {
            foreach (var filter in _filters)
            {
                var filtered = filter.FilterFormatted(text, 0, text?.Length() ?? 0, this, st, en);
                if (filtered != null)
                    text = filtered;
            }
            var value = text?.ToString() ?? string.Empty;
            _text.Remove(st, en - st);
            _text.Insert(st, value);
            _spans.Replaced(st, en, value.Length);
            _spans.CopyFrom(text, st);
            return this;
        }

        public IEditable Insert(int where, ICharSequence text) => Replace(where, where, text);

        public IEditable Delete(int st, int en) => Replace(st, en, (ICharSequence)null);

        public void Clear() => Replace(0, _text.Length, (ICharSequence)null);

        public void ClearSpans() => _spans.Clear();

        public IInputFilter[] GetFilters() => _filters;

        public void SetFilters(IInputFilter[] filters) => _filters = filters ?? Array.Empty<IInputFilter>();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => _spans.Set(what, start, end, flags);

        public void RemoveSpan(Java.Lang.Object what) => _spans.Remove(what);

        public Java.Lang.Object[] GetSpans(int start, int end, Class type) => _spans.Get(start, end, type);

        public int GetSpanStart(Java.Lang.Object tag) => _spans.StartOf(tag);

        public int GetSpanEnd(Java.Lang.Object tag) => _spans.EndOf(tag);

        public SpanTypes GetSpanFlags(Java.Lang.Object tag) => _spans.FlagsOf(tag);

        public int NextSpanTransition(int start, int limit, Class type) => _spans.NextTransition(start, limit, type);

        public IEnumerator<char> GetEnumerator() => _text.ToString().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => _text.ToString();
    }
}

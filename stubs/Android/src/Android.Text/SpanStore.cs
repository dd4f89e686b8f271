using Java.Lang;

namespace Android.Text
{
    /// <summary>The spans of a text: what, where, with which flags; shifted when the text is edited.</summary>
    internal sealed class SpanStore
    {
        private readonly List<Span> _spans = new List<Span>();

        private sealed class Span
        {
            public Java.Lang.Object What;
            public int Start;
            public int End;
            public SpanTypes Flags;
        }

        public void CopyFrom(ICharSequence source, int offset = 0)
        {
            if (source is not ISpanned spanned)
                return;
            foreach (var what in spanned.GetSpans(0, spanned.Length(), null))
                Set(what, spanned.GetSpanStart(what) + offset, spanned.GetSpanEnd(what) + offset, spanned.GetSpanFlags(what));
        }

        public void Set(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            var span = _spans.FirstOrDefault(s => ReferenceEquals(s.What, what));
            if (span == null)
                _spans.Add(span = new Span { What = what });
            span.Start = start;
            span.End = end;
            span.Flags = flags;
        }

        public void Remove(Java.Lang.Object what) => _spans.RemoveAll(s => ReferenceEquals(s.What, what));

        public void Clear() => _spans.Clear();

        public Java.Lang.Object[] Get(int start, int end, Class type) =>
            _spans.Where(s => s.Start <= end && s.End >= start && (type == null || type.IsInstance(s.What)))
                .Select(s => s.What)
                .ToArray();

        public int StartOf(Java.Lang.Object what) => _spans.FirstOrDefault(s => ReferenceEquals(s.What, what))?.Start ?? -1;

        public int EndOf(Java.Lang.Object what) => _spans.FirstOrDefault(s => ReferenceEquals(s.What, what))?.End ?? -1;

        public SpanTypes FlagsOf(Java.Lang.Object what) => _spans.FirstOrDefault(s => ReferenceEquals(s.What, what))?.Flags ?? 0;

        public int NextTransition(int start, int limit, Class type)
        {
            var next = limit;
            foreach (var span in _spans.Where(s => type == null || type.IsInstance(s.What)))
            {
                if (span.Start > start && span.Start < next)
                    next = span.Start;
                if (span.End > start && span.End < next)
                    next = span.End;
            }
            return next;
        }

        /// <summary>Text from st to en was replaced by count characters.</summary>
        public void Replaced(int st, int en, int count)
        {
            var delta = count - (en - st);
            foreach (var span in _spans)
            {
                span.Start = Shift(span.Start, st, en, delta);
                span.End = Shift(span.End, st, en, delta);
            }
            _spans.RemoveAll(s => s.End < s.Start);
        }

        /// <summary>
        /// Span flags play no part here: text inserted where a span ends goes inside it, and text
        /// inserted where a span starts goes before it. For example, with a span at 2..5, inserting
        /// 3 characters at 5 gives 2..8, and inserting them at 2 gives 5..8. Android instead
        /// follows each span's inclusive and exclusive flags, so an exclusive end stays at 5.
        /// </summary>
        private static int Shift(int position, int st, int en, int delta) =>
            position >= en ? position + delta : position > st ? st : position;
    }
}

using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public abstract class Layout : Java.Lang.Object
    {
        protected Layout() { }

        protected Layout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int LineCount { get; }

        public abstract int GetLineStart(int line);

        public int GetLineEnd(int line) => line + 1 < LineCount ? GetLineStart(line + 1) : Text.Length();

        public abstract int GetLineTop(int line);

        public abstract int GetLineForVertical(int vertical);

        public abstract int GetOffsetForHorizontal(int line, float horiz);

        public abstract ICharSequence Text { get; }
    }

    /// <summary>Lines split at line breaks; each character as wide as half the text size, each line as high as the text size.</summary>
    internal sealed class PlainLayout : Layout
    {
        private readonly ICharSequence _text;
        private readonly float _textSize;
        private readonly List<int> _lineStarts = new List<int> { 0 };

        public PlainLayout(ICharSequence text, float textSize)
        {
            _text = text ?? new Java.Lang.String(string.Empty);
            _textSize = textSize <= 0 ? 1 : textSize;
            var value = _text.ToString();
            for (var i = 0; i < value.Length; i++)
                if (value[i] == '\n')
                    _lineStarts.Add(i + 1);
        }

        public override ICharSequence Text => _text;

        public override int LineCount => _lineStarts.Count;

        /// <summary>
        /// Out-of-range lines are clamped here, so GetLineStart(LineCount) gives the last line's
        /// start, whereas Android gives the text length.
        /// </summary>
        public override int GetLineStart(int line) => _lineStarts[System.Math.Clamp(line, 0, _lineStarts.Count - 1)];

        public override int GetLineTop(int line) => (int)(line * _textSize);

        public override int GetLineForVertical(int vertical) => System.Math.Clamp((int)(vertical / _textSize), 0, _lineStarts.Count - 1);

        public override int GetOffsetForHorizontal(int line, float horiz)
        {
            var start = GetLineStart(line);
            var end = line + 1 < LineCount ? GetLineStart(line + 1) - 1 : _text.Length();
            return System.Math.Clamp(start + (int)(horiz / (_textSize / 2)), start, end);
        }
    }
}

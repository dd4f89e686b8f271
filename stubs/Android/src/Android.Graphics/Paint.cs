namespace Android.Graphics
{
    /// <summary>Drawing settings; text is measured plainly: each char is half the text size wide.</summary>
    public partial class Paint : Java.Lang.Object
    {
        private PaintFlags _flags;

        public Paint()
        {
        }

        public Paint(PaintFlags flags)
        {
            _flags = flags;
        }

        public Paint(Paint paint)
        {
            Set(paint);
        }

        public PaintFlags Flags
        {
            get => _flags;
            set => _flags = value;
        }

        public bool AntiAlias
        {
            get => (_flags & PaintFlags.AntiAlias) != 0;
            set => SetFlag(PaintFlags.AntiAlias, value);
        }

        public bool Dither
        {
            get => (_flags & PaintFlags.Dither) != 0;
            set => SetFlag(PaintFlags.Dither, value);
        }

        public bool FilterBitmap
        {
            get => (_flags & PaintFlags.FilterBitmap) != 0;
            set => SetFlag(PaintFlags.FilterBitmap, value);
        }

        public bool UnderlineText
        {
            get => (_flags & PaintFlags.UnderlineText) != 0;
            set => SetFlag(PaintFlags.UnderlineText, value);
        }

        public bool FakeBoldText
        {
            get => (_flags & PaintFlags.FakeBoldText) != 0;
            set => SetFlag(PaintFlags.FakeBoldText, value);
        }

        public Color Color { get; set; } = Color.Black;

        public int Alpha
        {
            get => Color.A;
            set => Color = new Color(Color.R, Color.G, Color.B, Math.Clamp(value, 0, 255));
        }

        public float StrokeWidth { get; set; }

        public float StrokeMiter { get; set; } = 4;

        public Cap StrokeCap { get; set; } = Cap.Butt;

        public Join StrokeJoin { get; set; } = Join.Miter;

        public float TextSize { get; set; } = 12;

        public float TextScaleX { get; set; } = 1;

        public float LetterSpacing { get; set; }

        public Align TextAlign { get; set; } = Align.Left;

        public Typeface Typeface { get; set; }

        public float FontSpacing => TextSize * 1.2f;

        public void SetStyle(Style style) => CurrentStyle = style ?? Style.Fill;

        public Style GetStyle() => CurrentStyle;

        public void SetARGB(int a, int r, int g, int b) => Color = new Color(r, g, b, a);

        public void SetColor(int color) => Color = new Color(color);

        public void SetStrokeCap(Cap cap) => StrokeCap = cap;

        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

        public ColorFilter ColorFilter { get; private set; }

        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public PathEffect PathEffect { get; private set; }

        public PathEffect SetPathEffect(PathEffect effect) => PathEffect = effect;

        public Shader Shader { get; private set; }

        public Shader SetShader(Shader shader) => Shader = shader;

        /// <summary>
        /// Shadow layers are dropped here, whereas Android stores the shadow and draws it with
        /// later text.
        /// </summary>
        public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor)
        {
        }

        public void ClearShadowLayer()
        {
        }

        public void Set(Paint src)
        {
            _flags = src._flags;
            Color = src.Color;
            StrokeWidth = src.StrokeWidth;
            StrokeMiter = src.StrokeMiter;
            StrokeCap = src.StrokeCap;
            StrokeJoin = src.StrokeJoin;
            TextSize = src.TextSize;
            TextScaleX = src.TextScaleX;
            LetterSpacing = src.LetterSpacing;
            TextAlign = src.TextAlign;
            Typeface = src.Typeface;
            CurrentStyle = src.CurrentStyle;
            ColorFilter = src.ColorFilter;
            PathEffect = src.PathEffect;
            Shader = src.Shader;
        }

        public void Reset() => Set(new Paint());

        /// <summary>
        /// The width here ignores Typeface and LetterSpacing, both of which Android's measurement
        /// takes into account.
        /// </summary>
        public float MeasureText(string text) => MeasureLength(text?.Length ?? 0);

        public float MeasureText(string text, int start, int end) => MeasureLength(end - start);

        public float MeasureText(char[] text, int index, int count) => MeasureLength(count);

        public float MeasureText(Java.Lang.ICharSequence text, int start, int end) => MeasureLength(end - start);

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            var metrics = GetFontMetrics();
            bounds.Set(0, (int)Math.Floor(metrics.Ascent), (int)Math.Ceiling(MeasureLength(end - start)), (int)Math.Ceiling(metrics.Descent));
        }

        public void GetTextBounds(char[] text, int index, int count, Rect bounds) => GetTextBounds(new string(text), index, index + count, bounds);

        public int BreakText(string text, bool measureForwards, float maxWidth, float[] measuredWidth)
        {
            var perChar = MeasureLength(1);
            var count = perChar <= 0 ? text.Length : Math.Min(text.Length, (int)(maxWidth / perChar));
            if (measuredWidth != null && measuredWidth.Length > 0)
            {
                measuredWidth[0] = MeasureLength(count);
            }

            return count;
        }

        public FontMetrics GetFontMetrics()
        {
            var metrics = new FontMetrics();
            GetFontMetrics(metrics);
            return metrics;
        }

        /// <summary>
        /// Metrics and the returned line spacing are fixed fractions of TextSize rather than values
        /// read from the Typeface as in Android. For example, TextSize 20 gives ascent -18, descent
        /// 5 and spacing 23.
        /// </summary>
        public float GetFontMetrics(FontMetrics metrics)
        {
            if (metrics != null)
            {
                metrics.Top = -TextSize;
                metrics.Ascent = -TextSize * 0.9f;
                metrics.Descent = TextSize * 0.25f;
                metrics.Bottom = TextSize * 0.3f;
                metrics.Leading = 0;
            }

            return TextSize * 1.15f;
        }

        public float Ascent() => -TextSize * 0.9f;

        public float Descent() => TextSize * 0.25f;

        private Style CurrentStyle { get; set; } = Style.Fill;

        private float MeasureLength(int chars) => chars * TextSize * 0.5f * TextScaleX;

        private void SetFlag(PaintFlags flag, bool on) => _flags = on ? _flags | flag : _flags & ~flag;
    }
}

namespace Android.Graphics
{
    /// <summary>A font family name and a style; no glyphs are loaded.</summary>
    public class Typeface : Java.Lang.Object
    {
        public static readonly Typeface Default = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface DefaultBold = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static readonly Typeface SansSerif = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface Serif = new Typeface("serif", TypefaceStyle.Normal);
        public static readonly Typeface Monospace = new Typeface("monospace", TypefaceStyle.Normal);

        protected Typeface(string familyName, TypefaceStyle style)
        {
            FamilyName = familyName;
            Style = style;
        }

        public string FamilyName { get; }

        public TypefaceStyle Style { get; }

        public bool IsBold => (Style & TypefaceStyle.Bold) != 0;

        public bool IsItalic => (Style & TypefaceStyle.Italic) != 0;

        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName ?? "sans-serif", style);

        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.FamilyName ?? "sans-serif", style);

        public static Typeface Create(Typeface family, int weight, bool italic) =>
            new Typeface(family?.FamilyName ?? "sans-serif", (weight >= 600 ? TypefaceStyle.Bold : TypefaceStyle.Normal) | (italic ? TypefaceStyle.Italic : 0));

        public static Typeface DefaultFromStyle(TypefaceStyle style) => new Typeface("sans-serif", style);

        /// <summary>
        /// Nothing is read and a missing file does not throw, whereas Android loads the font and
        /// fails when it cannot; "fonts/Title.ttf" gives the family "Title".
        /// </summary>
        public static Typeface CreateFromFile(string path) => new Typeface(System.IO.Path.GetFileNameWithoutExtension(path), TypefaceStyle.Normal);

        /// <summary>
        /// The asset manager is ignored and the path is taken as a file path, whereas Android reads
        /// the font from the app's assets.
        /// </summary>
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => CreateFromFile(path);

        public override bool Equals(object obj) => obj is Typeface t && t.FamilyName == FamilyName && t.Style == Style;

        public override int GetHashCode() => HashCode.Combine(FamilyName, Style);

        public override string ToString() => $"{FamilyName} {Style}";
    }
}

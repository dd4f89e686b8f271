using System.Globalization;

namespace Java.Util
{
    public sealed class Locale : Java.Lang.Object
    {
        private static Locale _default;

        public static readonly Locale English = new Locale("en");
        public static readonly Locale Us = new Locale("en", "US");
        public static readonly Locale Uk = new Locale("en", "GB");
        public static readonly Locale Root = new Locale(string.Empty);

        public Locale(string language)
            : this(language, string.Empty)
        {
        }

        public Locale(string language, string country)
            : this(language, country, string.Empty)
        {
        }

        public Locale(string language, string country, string variant)
        {
            Language = (language ?? string.Empty).ToLowerInvariant();
            Country = (country ?? string.Empty).ToUpperInvariant();
            Variant = variant ?? string.Empty;
        }

        /// <summary>The process default; starts as the .NET current culture.</summary>
        public static Locale Default
        {
            get => _default ??= FromCulture(CultureInfo.CurrentCulture);
            set => _default = value ?? throw new Java.Lang.NullPointerException("Can't set default locale to NULL");
        }

        public string Language { get; }

        public string Country { get; }

        public string Variant { get; }

        /// <summary>
        /// Uses the whole culture's name, so en-US gives a name like "English (United States)",
        /// where Java's getDisplayLanguage gives only the language, "English".
        /// </summary>
        public string DisplayLanguage => Culture()?.DisplayName ?? Language;

        public string DisplayName => Culture()?.DisplayName ?? ToString();

        public string ISO3Language => Culture()?.ThreeLetterISOLanguageName ?? Language;

        public static Locale ForLanguageTag(string languageTag)
        {
            var parts = (languageTag ?? string.Empty).Split('-', '_');
            return new Locale(parts[0], parts.Length > 1 ? parts[1] : string.Empty);
        }

        public static Locale GetDefault() => Default;

        public string ToLanguageTag() => Country.Length == 0 ? (Language.Length == 0 ? "und" : Language) : Language + "-" + Country;

        /// <summary>
        /// The variant is left out here, while Java's toString appends it, as in "en_US_POSIX".
        /// </summary>
        public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;

        public override bool Equals(object obj) => obj is Locale l && l.Language == Language && l.Country == Country && l.Variant == Variant;

        public override int GetHashCode() => HashCode.Combine(Language, Country, Variant);

        private static Locale FromCulture(CultureInfo culture)
        {
            var name = culture.Name;
            if (string.IsNullOrEmpty(name))
            {
                return new Locale("en", "US");
            }

            var parts = name.Split('-');
            return new Locale(parts[0], parts.Length > 1 ? parts[^1] : string.Empty);
        }

        private CultureInfo Culture()
        {
            try
            {
                return Language.Length == 0 ? null : CultureInfo.GetCultureInfo(ToLanguageTag());
            }
            catch (CultureNotFoundException)
            {
                return null;
            }
        }
    }
}

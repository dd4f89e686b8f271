using Java.Util;

namespace Android.OS
{
    public sealed class LocaleList : Java.Lang.Object
    {
        private static LocaleList _default;
        private readonly Locale[] _locales;

        /// <summary>
        /// Null or repeated locales are kept here, while Android's constructor throws for either.
        /// </summary>
        public LocaleList(params Locale[] list)
        {
            _locales = list ?? Array.Empty<Locale>();
        }

        public static LocaleList Default
        {
            get => _default ?? new LocaleList(Locale.Default);
            set => _default = value;
        }

        public static LocaleList EmptyLocaleList => new LocaleList();

        public static LocaleList GetDefault() => Default;

        public bool IsEmpty => _locales.Length == 0;

        public Locale Get(int index) => index >= 0 && index < _locales.Length ? _locales[index] : null;

        public int Size() => _locales.Length;

        public string ToLanguageTags() => string.Join(",", _locales.Select(l => l.ToLanguageTag()));

        public override string ToString() => "[" + string.Join(",", _locales.Select(l => l.ToString())) + "]";
    }
}
